/*
 * Makes a head material flicker while Animat is true. At random intervals it toggles the emission
 * between the glow and off colours and plays a random glitch clip at a varied pitch. When Animat
 * turns off, the glow is restored once.
 */
using UnityEngine;

public class ControllerLight_HomeHeads : MonoBehaviour
{
public bool Animat;
public float TimerUpdate = 0.4f;

public Material HeadMat;
public bool GlowState = true;
public Color GlowColor;
public Color OffColor;

public AudioSource GlitchSound;
public AudioClip[] GlitchSoundClip;
public int GlitchSoundID;

void Start()
{
HeadMat.SetColor("_EmissionColor", GlowColor*1.3f);
}

void ActFunc()
{
GlowState = !GlowState;

if(GlowState == true)
{
HeadMat.SetColor("_EmissionColor", GlowColor*1.3f);
}
else
{
HeadMat.SetColor("_EmissionColor", OffColor);
}


// The integer range excludes 6, so it picks 0 to 5, and GlitchSoundClip needs at least six
// entries.
GlitchSoundID = Random.Range(0,6);
GlitchSound.clip = GlitchSoundClip[GlitchSoundID];
GlitchSound.pitch = Random.Range(0.9f, 1.1f);
GlitchSound.Play();
}


void Update()
{

  if(Animat == true)
  {

   TimerUpdate -= Time.deltaTime;
   if(TimerUpdate <= 0)
   {
   ActFunc();
   // Each next toggle comes 0.08 to 0.22 seconds later.
   TimerUpdate = Random.Range(0.08f, 0.22f);
   }
  }
  else
  {
    if(GlowState == false)
     {
     HeadMat.SetColor("_EmissionColor", GlowColor*1.3f);
     GlowState = true;
     }
  }



}


}
