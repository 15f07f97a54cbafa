/*
 * Every frame, spins four bones by their own per-second rotation vectors, scaled by Speed, and
 * ties the audio source's volume and pitch to the same Speed.
 */
using UnityEngine;

public class RAN_Roof_Engine : MonoBehaviour
{
    public float Speed = 1;
    public float SoundLevel = 1;
    public float SoundPtchLevel = 1;
    public float PitchSoundAdd = 0.2f;

    public Vector3 Rot_1 ;
    public Vector3 Rot_2 ;
    public Vector3 Rot_3 ;
    public Vector3 Rot_4 ;

    public Transform Bone_1;
    public Transform Bone_2;
    public Transform Bone_3;
    public Transform Bone_4;
    public AudioSource Sound;

    void Start()
    {
        
    }

    void Update()
    {
        Bone_1.transform.Rotate(Rot_1 * Time.deltaTime * Speed);
        Bone_2.transform.Rotate(Rot_2 * Time.deltaTime * Speed);
        Bone_3.transform.Rotate(Rot_3 * Time.deltaTime * Speed);
        Bone_4.transform.Rotate(Rot_4 * Time.deltaTime * Speed);
        // PitchSoundAdd is added to both volume and pitch. For example, Speed 0.5, SoundLevel 1
        // and PitchSoundAdd 0.2 give volume 0.7.
        Sound.volume = SoundLevel * Speed + PitchSoundAdd;
        Sound.pitch = SoundPtchLevel * Speed + PitchSoundAdd;
    }
}
