/*
 * Plays a horn that opens with one-shot sounds, then swells a looping layer, and can fade that
 * loop out. HornStart_Play plays the first sound, waits 2 s, starts the lighter sound and the loop
 * at StartPitch and zero volume, and after 1 s more sets MuhomorUpdate. The forest variant skips
 * the first sound and the 2 s wait. While MuhomorUpdate is set, Update raises the volume by
 * VolumeSpeed and the pitch by PitchSpeed per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MuhomorHornSound : MonoBehaviour
{

    public float StartPitch = 0.4f; 
    public float PitchSpeed = 0.01f;
    public float VolumeSpeed = 0.02f;
    public bool MuhomorUpdate;
    public bool MuhomorOff;
    public AudioSource HornStart;
    public AudioSource HornStart2_Lite;    
    public AudioSource HornLoop;

    public void HornStart_Play()
    {
        StartCoroutine(HornStart_Play_Corut());
    }

    IEnumerator HornStart_Play_Corut()
    {
        HornStart.Play();
        yield return new WaitForSeconds(2);

        HornStart2_Lite.Play();

        HornLoop.pitch = StartPitch;  
        HornLoop.volume = 0;
        HornLoop.Play();
        yield return new WaitForSeconds(1);
        MuhomorUpdate = true;
    }

    public void HornStart_Play_Forest()
    {
        StartCoroutine(HornStart_Play_Forest_Corut());
    }

    IEnumerator HornStart_Play_Forest_Corut()
    {


        HornStart2_Lite.Play();

        HornLoop.pitch = StartPitch;  
        HornLoop.volume = 0;
        HornLoop.Play();
        yield return new WaitForSeconds(1);
        MuhomorUpdate = true;
    }

    public void HornLoop_Play()
    {
       // With the defaults, volume reaches about 1 after roughly 50 s, and pitch climbs from 0.4
       // to about 1.2 in roughly 80 s.
       if(HornLoop.volume <= 0.99f) HornLoop.volume += Time.deltaTime * VolumeSpeed;
       if(HornLoop.pitch <= 1.2f) HornLoop.pitch += Time.deltaTime * PitchSpeed;
    }

    public void HornLoop_Low()
    {
        // Fades at 0.2 per second and stops the loop once the volume is at or below 0.02.
        if(HornLoop.volume >= 0.02f)HornLoop.volume -= Time.deltaTime * 0.2f;
        if(HornLoop.volume <= 0.02f)HornLoop.Stop();
    }




    void Update()
    {
        if(MuhomorUpdate) HornLoop_Play();

        if(MuhomorOff) HornLoop_Low();
    }
}
