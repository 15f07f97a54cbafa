/*
 * Drives a wiper-cleared windscreen, with GlassMat updated by SetParam at the end of each Update.
 * Update runs a two-state cycle: dirt builds on the glass, then dirt and the wiper arc value reset
 * and the arc sweeps back up. The wiper animation trigger and its sounds fire once per sweep, in
 * the pattern chosen by Mode. Snow or Rain fade a separate overall dirt level in and out and pick
 * the glass texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Car_Window_Animation : MonoBehaviour {



   
	public int Mode ; // 0 = разовый  1 = двойной , 2 = тройной
    public Material GlassMat;
   /// <summary>
   /// Dirt and Duga both run from 0 to about 0.98 and reset to 0 together when dirt peaks; Duga
   /// reaches the shader scaled by 0.3.
   /// </summary>
   float Dirt;
    float Duga;

    // Выталкивание грязи как по идее она выглядела бы без дворников и снега //

    public bool Snow;
    public bool Rain;
    float SnowRainLerp;

    float AllDirtLevel;

    
    public Texture2D SnowTexture;
    public Texture2D RainTexture;

    //  дворники//
    public bool Dvornik_Play;
    public Animator Dvornik_Anim;
    /// <summary>
    /// Set when a sweep has fired the wiper trigger, and cleared at the end of the sweep so the
    /// next cycle can fire again.
    /// </summary>
    bool DvornikAnim;

    //звук
    public AudioSource SoundDvornik;
    public bool SoundCan = true;

    public float SpeedAnim=1;

    float Timer = 2;
    bool Dirty = true;
    public float Speed = 0.2f;

	// Use this for initialization
	void Start ()
    {


    }

   public void SetParam()
    {
        if (Mode != 2)
        {
            GlassMat.SetFloat("_Dirt", Dirt);
            GlassMat.SetFloat("_Duga", Duga * 0.3f);
        }


        // Mode 2 pins the shader to clean glass with a full arc, and Speed stays 4 afterwards,
        // which shortens each dirt phase.
        if (Mode == 2)
        {
            GlassMat.SetFloat("_Dirt", 0);
            GlassMat.SetFloat("_Duga", 1);
           

            Speed = 4;
        }

        GlassMat.SetFloat("_All_Dirt_Level", AllDirtLevel);

         if (Rain)
        {
            GlassMat.SetFloat("_Snow_Rain", 1);
            GlassMat.SetTexture("_MainTex", RainTexture);

        }

        // Checked after Rain, so when both are on the snow settings win.
        if (Snow)
        {

            GlassMat.SetFloat("_Snow_Rain", 0.2f);
            GlassMat.SetTexture("_MainTex", SnowTexture);

        }

    }
	
    IEnumerator DvornikSound_Dual()
    {

        if (SoundCan)
        {
            SoundDvornik.Play();
        }
              
        yield return new WaitForSeconds(2);
        if (SoundCan)
        {
            SoundDvornik.Play();
        }
      


    }
    IEnumerator DvornikSound_Tri()
    {
        if (SoundCan)
        {
            SoundDvornik.Play();
        }
       
            yield return new WaitForSeconds(1);
        if (SoundCan)
        {
            SoundDvornik.Play();
        }
       
        yield return new WaitForSeconds(1);
        if (SoundCan)
        {
            SoundDvornik.Play();
        }
      
    }

	// Update is called once per frame
	void Update () {


        if (Snow || Rain)
        {
            // Lerp by deltaTime each frame closes about 63% of the gap per second.
            AllDirtLevel = Mathf.Lerp(AllDirtLevel, 1, Time.deltaTime);
        }
        else
        {
            AllDirtLevel =  Mathf.Lerp(AllDirtLevel, 0, Time.deltaTime);
        }

      


        if (!Dirty)
        {

            if (Duga <= 0.98f)
            {


                if (Dvornik_Play)
                {
                    // At 0.81 per second, a sweep from 0 to 0.98 takes about 1.2 s.
                    Duga = Duga + Time.deltaTime * 0.3f * 2.7f;
                }

                // Without the wiper playing, a Duga of 0 after a reset never grows, so the cycle
                // waits here until Dvornik_Play is set.
                if (!Dvornik_Play && Duga >= 0.05f)
                {
                    Duga = Duga + Time.deltaTime * 0.3f * 2.7f;
                }

            }

            if (Duga >= 0.98f)
            {
                DvornikAnim = false;
                Dirty = true;

            }

        }

        if (Dirty)
        {


            

            if (Dirt <= 0.98f)
            {
                // Aiming past 0.98 lets the threshold be reached; at the default Speed 0.2 that
                // takes about 27 s, at Speed 4 about 1.4 s.
                Dirt = Mathf.Lerp(Dirt, 1.05f,  Time.deltaTime * Speed * 0.5f);
            }

            if (Dirt >= 0.98f)
            {

                Dirt = 0;
                Duga = 0;
                Dirty = false;
            }

        }


        // The narrow Duga window just after a reset fires the wiper once per sweep.
        if (Dvornik_Play && Duga >= 0.01f && Duga <= 0.03f && !DvornikAnim)
        {

            if (Mode == 0)
            {
                Dvornik_Anim.SetTrigger("Dvornik_On");
                SoundDvornik.Play();
            }

          

            if (Mode == 1)
            {
                Dvornik_Anim.SetTrigger("Dvornik_On_Dual");
                StartCoroutine(DvornikSound_Dual());
               
            }

            if (Mode == 2)
            {
                Dvornik_Anim.SetFloat("Speed_Anim", SpeedAnim);
                Dvornik_Anim.SetTrigger("Dvornik_On_Tri");
                StartCoroutine(DvornikSound_Tri());
            }

            DvornikAnim = true;

        }





        SetParam();



    }
}
