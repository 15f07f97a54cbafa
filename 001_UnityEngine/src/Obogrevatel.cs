/*
 * Runs a heater powered by the player's condenser charge. While ObogrevOn is set and the charge is
 * at least 0.1, Update draws power each frame and raises the light intensity toward about 2. Every
 * 0.5 s, CheckObogrev sets Frost_System.KosterTeplo and the particles. When the charge falls below
 * 0.1 or the heater is off, the light fades. Light intensity alone drives the material glow (×0.7)
 * and the sound volume (×0.5), so the On and Off functions only start or stop the sound, light and
 * particles.
 */
using UnityEngine;

public class Obogrevatel : MonoBehaviour
{
    public PlayerController Player_Controller;

    public Frost_System FrostSystem;

    public Material ObogrevMat;

    public ParticleSystem SmallPart;

    public Light LightGO;

    public AudioSource SoundObogrev;

    public bool ObogrevOn;

    public float UpdateTimer = 0.5f;

    public void ObogrevOn_Func()
    {
        SmallPart.Clear();
        // Glow and volume start at zero, then follow the light intensity as Update ramps it up.
        ObogrevMat.SetFloat("_GlowPower", 0f);

        if (Player_Controller.InventarController.CondensatorPower >= 0.1f)
        {
            SoundObogrev.Play();
            LightGO.enabled = true;
        }

        SoundObogrev.volume = 0f;
    }

    public void ObogrevOff_Func()
    {
        LightGO.enabled = false;
        SmallPart.Stop();
        ObogrevMat.SetFloat("_GlowPower", 0f);

        SoundObogrev.Stop();
    }


    public void PartOn()
    {
        if (Player_Controller.InventarController.CondensatorPower >= 0.1f)
            SmallPart.Play();
    }

    public void CheckObogrev()
    {
        if (Player_Controller.InventarController.CondensatorPower >= 0.1f)
        {
            FrostSystem.KosterTeplo = true;
            // Particles are restarted on each check if they have stopped, for example after
            // running out of charge.
            if (SmallPart.isPlaying == false)
            {
                SmallPart.Play();
            }
        }
        else // Если запас <= 0
        {
            FrostSystem.KosterTeplo = false;
            if (SmallPart.isPlaying == true)
            {
                SmallPart.Stop();
            }
        }
    }

    void Update()
    {
        if (Player_Controller && ObogrevOn)
        {
            // Power is drawn only while the heater is on.
            if (Player_Controller.InventarController.CondensatorPower >= 0.1f)
                Player_Controller.InventarController.CondensatorPower_Rashod(4, false);
        }

        if (ObogrevOn)
        {
            UpdateTimer -= Time.deltaTime;
            if (UpdateTimer <= 0)
            {
                CheckObogrev();
                UpdateTimer = 0.5f;
            }
        }
        
        // This block and CheckObogrev use Player_Controller without a null check, so it must be
        // assigned before ObogrevOn is set.
        if (ObogrevOn == true)
        {
            if (Player_Controller.InventarController.CondensatorPower >= 0.1f)
            {
                if (LightGO.intensity <= 2f)
                {
                    // At 0.5 per second, the light goes from 0 to about 2 in 4 s.
                    LightGO.intensity += Time.deltaTime * 0.5f;
                }
            }
            else // Если запас <= 0
            {
                if (LightGO.intensity >= 0.01f)
                {
                    // An empty charge fades the light at 2 per second, faster than the 1.7 per
                    // second used when the heater is off.
                    LightGO.intensity -= Time.deltaTime * 2f;
                }
            }
        }

        if (ObogrevOn == false)
            if (LightGO.intensity >= 0.01f)
            {
                LightGO.intensity -= Time.deltaTime * 1.7f;
            }

        // At intensity 2, the glow is 1.4 and the volume is 1.0.
        ObogrevMat.SetFloat("_GlowPower", LightGO.intensity * 0.7f);
        SoundObogrev.volume = LightGO.intensity*0.5f;
    }
}
