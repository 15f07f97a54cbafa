/*
 * Each time the object is enabled, it plays one of the first four clips at a random pitch between
 * 0.9 and 1.1.
 */
using UnityEngine;

public class ExplodeSound_OnEnable : MonoBehaviour
{
    public int RandomSound;
    public AudioClip[] AudioSoundClip;
    public AudioSource AudioSound;

    private void OnEnable()
    {
        RandomSound = Random.Range(0, 4);
        AudioSound.clip = AudioSoundClip[RandomSound];
        AudioSound.pitch = Random.Range(0.9f, 1.1f);
        AudioSound.Play();
    }
}
