/*
 * Drives a water trail that follows the player. Each frame it passes the player's x and z
 * position, the texture scale and the offsets to WaterMaterial. It also places WaterCamera 2 units
 * above the player at a fixed rotation. The same step runs from OnDrawGizmos, so it also updates
 * in the editor. Every 0.2 s it refreshes the player from Scene_Loaded and, in splash mode, snaps
 * each emitter onto its target's x and z. Every 0.6 s it measures how far each emitter has moved
 * and starts or stops its wake and splash particles based on that distance.
 */
using UnityEngine;

public class Water_trail_Podval : MonoBehaviour 
{
    public Camera CameraComp;
    public Transform PlayerTR;
    public SceneLoaded  Scene_Loaded;
    public Transform WaterCamera;
    public Vector3 WaterCameraRot;
    public Vector3 WaterCameraPos;
    public Material WaterMaterial;

    public float WaterScale_Texture = 1;
    public float Water_Texture_Offset_X;
    public float Water_Texture_Offset_Z;

    [Header("WaterSplash _______")]
    public bool WaterSplash_Mode = true;
    public Transform[] Particle_Target;
    public Transform[] Particle_TR;
    public ParticleSystem[] Particle_Comp;
    public float[] Particle_Speed;
    public Vector3[] startPoint;
    public Vector3[] finishPoint;
    public Transform[] Splash_TR;
    public ParticleSystem[] Splash_Comp;

    /// <summary>
    /// The camera's current position is only a starting value, since its x, y and z are all
    /// replaced.
    /// </summary>
    public void WaterCamera_RotSet()
    {
        WaterCamera.eulerAngles = WaterCameraRot;
        WaterCameraPos = WaterCamera.position;
        WaterCameraPos.x = PlayerTR.position.x;
        WaterCameraPos.z = PlayerTR.position.z;
        WaterCameraPos.y = PlayerTR.position.y + 2;
        WaterCamera.position = WaterCameraPos;
    } 

    public void TranslatePlayerPose()
    {       
        WaterMaterial.SetFloat("_Player_X", PlayerTR.position.x);
        WaterMaterial.SetFloat("_Player_Z", PlayerTR.position.z);

        WaterMaterial.SetFloat("_PlayerScale", WaterScale_Texture);
        WaterMaterial.SetFloat("_Water_Texture_Offset_X", Water_Texture_Offset_X);
        WaterMaterial.SetFloat("_Water_Texture_Offset_Z", Water_Texture_Offset_Z);

        WaterCamera_RotSet ();
    }

    public float TimerFindPlayer = 0.2f;
    public float TimerSpeedUpdate = 0.6f;

    /// <summary>
    /// Keeps the current PlayerTR when Scene_Loaded has none.
    /// </summary>
    public void FindPlayer()
    {
        if (Scene_Loaded.Player_TR)
        {
            if(PlayerTR != Scene_Loaded.Player_TR)
            {
                PlayerTR = Scene_Loaded.Player_TR;
            }
        }
    }

    void OnEnable() 
    {
        if (CameraComp)
        {
            CameraComp.enabled = true;
        }
    }

    void OnDrawGizmos()   
    {
        TranslatePlayerPose();
    }

    // Update is called once per frame
    void Update () 
    {

        TimerFindPlayer -= Time.deltaTime;
        if (TimerFindPlayer <= 0)
        {
            FindPlayer ();
            if (WaterSplash_Mode)
            {
               Check_PlayParticle();
            }
            // The timers reset to a fixed 0.2 s and 0.6 s, so the inspector values only set the
            // first delay.
            TimerFindPlayer = 0.2f;
        }     
        
        TimerSpeedUpdate -= Time.deltaTime;
        if (TimerSpeedUpdate <= 0)
        {
            Check_Speed ();
            TimerSpeedUpdate = 0.6f;
        }

        TranslatePlayerPose();
    }

    /// <summary>
    /// The loop runs over Particle_Speed's length, so Particle_TR, finishPoint and Particle_Comp
    /// need at least as many entries. finishPoint holds the previous sample, so the speed is the
    /// distance moved per 0.6 s interval. For example, a move of 0.1 plays the wake (0.1 ≥ 0.07)
    /// but stops the splash (0.1 &lt; 0.26).
    /// </summary>
    public void Check_Speed ()
    {
        for (int i = 0; i < Particle_Speed.Length; i++)
        {
            Particle_Speed [i] =Vector3.Distance (Particle_TR [i].position, finishPoint [i]);
            finishPoint[i] = Particle_TR [i].position;

            if (Particle_Speed [i] >= 0.07f)
            {
                Particle_Comp [i].Play();
            }
            else
            {
                Particle_Comp [i].Stop();
            }
            if (WaterSplash_Mode && Splash_TR[i])
            {
                // The splash keeps its own height and takes only the emitter's x and z.
                Splash_TR [i].position = new Vector3 (Particle_TR [i].position.x, Splash_TR [i].position.y, Particle_TR [i].position.z);
                if (Particle_Speed [i] >= 0.26f)
                {
                    Splash_Comp [i].Play ();
                }
                else
                {
                    Splash_Comp [i].Stop ();
                }
            }
        }
    }

    public void Check_PlayParticle ()
    {
        for (int i = 0; i < Particle_TR.Length; i++)
        {
            // A null target is skipped, which leaves that emitter where it is.
            if (Particle_Target[i] != null)
            {
                Particle_TR [i].position = new Vector3(Particle_Target[i].position.x, Particle_TR [i].position.y, Particle_Target[i].position.z);
            }
        }
    }
}
