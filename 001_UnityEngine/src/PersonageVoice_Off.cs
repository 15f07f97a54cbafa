/*
 * Stops every AudioSource in SoundVoice when Voice_OFF is called.
 */
using UnityEngine;

public class PersonageVoice_Off : MonoBehaviour
{
    public AudioSource[] SoundVoice;
        
    public void Voice_OFF()
    {
        foreach (var obj in SoundVoice)
        {
            obj.Stop();
        }
    }
}
