/*
 * Updates scene effects around the player every frame. A rain volume follows the player. A
 * screen-rain amount, RainLerp, is eased toward 0.8 when nothing blocks the sky overhead and
 * toward 0 otherwise. A halo is kept at the player, and volumetric light coefficients are blended
 * by the player's distance from Center. LateUpdate sends RainLerp to the camera's post-process
 * object and repeats the overhead sphere cast about once a second. That cast sets RainVisible,
 * which Update reads when easing RainLerp.
 */
using UnityEngine;

public class Scene_VFX : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public SceneLoaded Scene_Loaded;
    public Transform PlayerPosition_Marker;
    public Transform Center;

    /// <summary>
    /// The first overhead check comes half a second after rain becomes active. After that, the
    /// timer is reset to one second.
    /// </summary>
    float RainUpdateTimer = 0.5f;
    float RainLerp = .5f;

    public VolumetricLight Light_Volumetric;
    [Header("Volumetric Light _____________________________")]
    public bool VolumetricLight_Change;
    public float Timer_VL;
    /// <summary>
    /// After each recompute this holds the player's distance from Center divided by Max_Dist. It is
    /// capped at 1 and raised to at least MinPredel.
    /// </summary>
    public float Dist;  
    public float Max_Dist;
    [Header(" ___________________________")]
    public float[] ScatteringCoef;
    public float[] ExtinctionCoef;
    public float[] MieG;
    /// <summary>
    /// Starts at 0, so the first frames use values close to index 0 and drift toward Dist from
    /// there.
    /// </summary>
    float DistLerp;
    [Header(" Чем ближе к 1, тем слабее свет___________________________")]
    public float MinPredel;

    [Header(" Halo___________________________")]
    public Transform HaloTr;
    public Transform HaloLookAtTr;

    [Header(" Rain___________________________")]
    RaycastHit hit;

    public bool Rain; //при включении дождя надо включать тригер в плеере
    public Transform Rain_TR;
    public ParticleSystem Rain_Particle;
    public bool RainVisible;
    public Material RainMaterial;

    void Start()
    {

    }
    /// <summary>
    /// Casts a sphere of the controller's radius 30 units upward from the player's foot point,
    /// against SitlayerMask. A hit means cover overhead, so the rain is hidden.
    /// </summary>
    public void RaycastRain()
	{
        if (Physics.SphereCast(Scene_Loaded.Menu_Script.Player_Controller.FootPoint.position, Scene_Loaded.Menu_Script.Player_Controller.controller.radius, transform.up, out hit, 30f, Scene_Loaded.Menu_Script.Player_Controller.SitlayerMask))
        {
            RainVisible = false;
        }
        else
        {
            RainVisible = true;
        }
    }
    void LateUpdate()
    {
        if (Rain && Rain_TR.gameObject.activeSelf)
        {
            // When no post-process object is cached yet, this frame only fetches the camera's
            // GameObject, and sending starts on the next frame.
            if (CutScene_ContComp.PostProcessControllerAnim)
                CutScene_ContComp.PostProcessControllerAnim.SendMessage("RainScreen_Lerp", RainLerp);
            else
                CutScene_ContComp.PostProcessControllerAnim = Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.gameObject;

            RainUpdateTimer -= Time.deltaTime;
            if (RainUpdateTimer <= 0)
            {
                RaycastRain();
                RainUpdateTimer = 1;
            }
        }
    }
    void Update()
    {
        if (Scene_Loaded.Menu_Script)
        {
            if (Rain)
            {
                if (Rain_TR.gameObject.activeSelf)
                    Rain_TR.position = Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position;

                // Eases toward 0.8 at half speed, for example from 0.5 to 0.503 with a 0.02 s
                // frame. When the rain object is inactive, the next step then pulls the value back
                // toward 0 in the same frame.
                if (RainVisible)
                    RainLerp = Mathf.Lerp(RainLerp, 0.8f, Time.deltaTime * 0.5f);
                if (!RainVisible || !Rain_TR.gameObject.activeSelf)
                    RainLerp = Mathf.Lerp(RainLerp, 0f, Time.deltaTime);

                // Passes the rain volume's position and current amount to the rain material every
                // frame.
                RainMaterial.SetVector("_ObjPos", new Vector4(Rain_TR.position.x, Rain_TR.position.y, Rain_TR.position.z, 0f));
                RainMaterial.SetFloat("_Point", RainLerp);
            }       
         
            // Only HaloTr is checked, so HaloLookAtTr must be assigned whenever HaloTr is.
            if (HaloTr)
			{
                HaloTr.position = Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position;
                HaloLookAtTr.LookAt(Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position);
            }
        }
        if (VolumetricLight_Change)
        {
            Timer_VL -= Time.deltaTime;

            if (Timer_VL <= 0)
            {
                // If the player is missing, the marker keeps its last position and the distance is
                // measured from there.
                if (Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Loader_Script.PlayerGO)
                    PlayerPosition_Marker.position = Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position;
                Dist = Vector3.Distance(PlayerPosition_Marker.position, Center.position);
                if (Dist >= Max_Dist)
                {
                    Dist = Max_Dist;
                }
                // Example: Max_Dist 50 and a distance of 20 give 0.4. With MinPredel 0.5, Dist
                // becomes 0.5.
                Dist = Dist / Max_Dist;
                if (Dist <= MinPredel)
                {
                    Dist = MinPredel;
                }

                Timer_VL = 0.6f;
            }

            // Using deltaTime as the blend factor makes DistLerp approach Dist gradually, so
            // coefficient changes are smoothed between the 0.6 s updates.
            DistLerp = Mathf.Lerp(DistLerp, Dist, Time.deltaTime);
            Light_Volumetric.ScatteringCoef = Mathf.Lerp(ScatteringCoef[0], ScatteringCoef[1], DistLerp);
            Light_Volumetric.ExtinctionCoef = Mathf.Lerp(ExtinctionCoef[0], ExtinctionCoef[1], DistLerp);
            Light_Volumetric.MieG = Mathf.Lerp(MieG[0], MieG[1], DistLerp);
        }
    }

}
