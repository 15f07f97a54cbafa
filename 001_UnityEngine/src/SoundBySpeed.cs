/*
 * Fades an audio source in and up to pitch 1 while the watched transform's local z rotation
 * changes between frames, and fades it to silence and pitch 0.9 when it holds still.
 */
using UnityEngine;

public class SoundBySpeed : MonoBehaviour {
    public Transform ObjTr;
    public AudioSource SoundScrip;
    public float RotPoseCash;
    public float RotRaznica = 0;

    void Update() {
        
        // Rotation change since the previous frame, in degrees; a 359 to 0 wrap reads as 359 and
        // counts as moving.
        RotRaznica = RotPoseCash - ObjTr.localEulerAngles.z;
        
        if (RotRaznica >= .2f ||RotRaznica  <= -.2f) {
            
            if (!SoundScrip.isPlaying) {
                SoundScrip.Play();
            }
            
            // Eases toward the target at a rate of 3 per second of frame time rather than jumping.
            SoundScrip.volume = Mathf.Lerp(SoundScrip.volume,1,Time.deltaTime * 3);
            SoundScrip.pitch = Mathf.Lerp(SoundScrip.pitch,1,Time.deltaTime * 3);
            
        }
        else {
            
            SoundScrip.volume = Mathf.Lerp(SoundScrip.volume,0,Time.deltaTime * 3);
            SoundScrip.pitch = Mathf.Lerp(SoundScrip.pitch,.9f,Time.deltaTime * 3);
            
        }
        
        // Caches this frame's angle so the next Update can compare against it.
        RotPoseCash = ObjTr.localEulerAngles.z;
        
    }
    
}
