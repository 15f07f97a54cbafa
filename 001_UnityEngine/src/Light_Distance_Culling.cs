/*
 * Culls objects by their distance to the active camera. On a repeating timer in Update, it
 * switches tagged realtime lights on and off, opens or closes occlusion portals, lowers terrain
 * detail near marker points, and hides or shows outdoor objects and a directional light as the
 * camera nears entry and exit checkpoints. Before any comparison runs, Awake gathers the lights
 * and transforms through FindLight and captures the terrain defaults; Start may then override
 * NeedCull from the menu config. Check_Distance finds the player and cutscene cameras through
 * SceneLoaded_Comp and runs each sub-check against whichever camera is enabled. Reflection probes
 * are checked separately, in round-robin batches every 0.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class Light_Distance_Culling : MonoBehaviour
{
    public SceneLoaded SceneLoaded_Comp;

    public bool NeedCull = true;

    /// <summary>
    /// Seconds between Check_Distance passes. Timer starts at 1, so the first pass happens about
    /// one second after the scene starts.
    /// </summary>
    public float TimerRef = 1f;
    private float Timer = 1f;
    private float TimerOcclusion = 1f;

    public bool DronSignalCheck;

    [Header("  Light Far ________________________________________________________")]

    public GameObject[] LightGO;
    public Light[] LightComp;
    private Transform[] LightTR;
    [Header("  Light Near ________________________________________________________")]

    public GameObject[] LightGO2;
    public Light[] LightComp2;
    private Transform[] LightTR2;

    /// <summary>
    /// Distance[0] is the cull radius for the far-light group and Distance[1] for the near-light
    /// group, so the array needs at least two entries.
    /// </summary>
    public float[] Distance;

    public Transform CameraTR;
    public Transform CameraTR_Player;
    public Transform CameraTR_Cut;

    public Camera Camera_Player;
    public Camera Camera_Cut;

    public Shadow_Resolution Light_ShadowResolution;

    [Header("  Direct Light New Cull  ________________________________________________________")]

    public bool DirectLight_FadeNew;

    /// <summary>
    /// True makes Update fade DirectLight_FadeNew_Light out, and false fades it back in.
    /// Check_Distance_Outdoor sets it from the checkpoints.
    /// </summary>
    public bool DirectLight_FadeNew_Fact = false;
    public Light DirectLight_FadeNew_Light;
    /// <summary>
    /// Intensity captured in Awake; it is the level the fade-in climbs back to.
    /// </summary>
    private float DirectLight_FadeNew_Cash = 1f;

    [Header("  Outdoor OFF  ________________________________________________________")]

    public Light DirectLight_SoftFade;
    private float DL_IntensDef = 1f;
    public GameObject DirectLight_Parent;
    public bool DL_SoftFade = false;
    private bool DL_SoftFade_Fact = true;

    /// <summary>
    /// Enables Check_Distance_Outdoor. CheckPoints_ON are the positions that show the outdoor set,
    /// and CheckPoints_OFF the positions that hide it, each within DistOutdoor of the camera.
    /// </summary>
    public bool Outdoor_OFF;
    public float DistOutdoor = 3f;
    /// <summary>
    /// True while the outdoor set is shown. Check_DronSignal copies this value into the player's
    /// inventory.
    /// </summary>
    public bool Outdoor_On_Off_Fact = true;
    public Terrain[] Outdoor_Terrain;
    public GameObject[] Outdoor_GO;

    public Transform[] CheckPoints_ON;
    public Transform[] CheckPoints_OFF;
    public Base_Door_Script Base_DoorScript;

    [Header("  Terrain Optimization ________________________________________________________")]

    public Terrain TerrainGO;
    public float Terrain_Distance = 30f;
    /// <summary>
    /// Marker positions; the camera coming within Terrain_Distance of any one of them switches
    /// TerrainGO to its reduced-detail values.
    /// </summary>
    public Transform[] TerrainPoint;

    public float Terrain_Default_pixelError = 7f;
    public float Terrain_Default_DetailDist = 40f;
    public float Terrain_Default_BaseMap = 600f;

    /// <summary>
    /// Working values rebuilt on every Check_Distance_Terrain call before they are compared with
    /// the terrain's current settings.
    /// </summary>
    private float PixelError_Cash = 300f;
    private float DetailDist_Cash;
    private float BaseMap_Cash;

    public float DetailDist_Min;
    public float PixelError_LOD = 200f;

    private bool TerrainOptimiz;
    /// <summary>
    /// When set, the reduced terrain detail applies regardless of distance, but only if
    /// TerrainPoint has at least one entry.
    /// </summary>
    public bool HardCulTer;

    [Header("  Portals  ________________________________________________________")]

    public OcclusionPortal[] Portal;
    /// <summary>
    /// Parallel to Portal and Portal_Distance; index i in each of the three arrays refers to the
    /// same portal.
    /// </summary>
    public Transform[] PortalTR;
    public float[] Portal_Distance;

    [Header("  ReflectionProbes  ________________________________________________________")]

    public ReflectionProbe[] Reflection_Probes;
    public Transform[] Reflection_Probes_TR;
    public float[] Reflection_Probes_Distance;
    /// <summary>
    /// Batch size and rolling start index for Check_ReflectionProbes_GPT.
    /// </summary>
    private int probesPerFrame = 1;
    private int currentIndex = 0;

    /// <summary>
    /// Terrain_Two pairs two terrains, and each array below must hold at least two entries.
    /// Terrain_Two_PixelError is overwritten in Awake with each terrain's starting pixel error.
    /// </summary>
    public bool Terrain_Two;
    public Terrain[] Terrain_Two_GO;
    public Transform[] Terrain_Two_Target;
    public float[] Terrain_Two_Dist;
    public float[] Terrain_Two_PixelError;
    public float[] Terrain_Two_Dist_Ref;
    private void Awake()
    {
        if (Terrain_Two)
        {
            // The saved errors are what Terrain_Two_PixelError_Func restores when the camera moves
            // away again.
            Terrain_Two_PixelError[0] = Terrain_Two_GO[0].heightmapPixelError;
            Terrain_Two_PixelError[1] = Terrain_Two_GO[1].heightmapPixelError;
        }
        // FindLight must run before Update, because every distance check indexes the transform
        // arrays it builds.
        FindLight();
        TerrainSaveParam();

        DL_SoftFade = false;
        DirectLight_SoftFade = null;
        if (DL_SoftFade)
        {
            DL_IntensDef = DirectLight_SoftFade.intensity;
        }
        // Only caches the intensity when a fade light is assigned; Update reads
        // DirectLight_FadeNew_Light without a null check whenever DirectLight_FadeNew is set.
        if (DirectLight_FadeNew_Light)
        {
            DirectLight_FadeNew_Cash = DirectLight_FadeNew_Light.intensity;
        }

        if (Reflection_Probes != null && Reflection_Probes.Length > 0)
        {
            // About a tenth of the probes are checked per 0.1 s tick, with at least one. For
            // example, 25 probes give 2 per tick, so a full cycle takes 13 ticks, about 1.3 s; 5
            // probes give 1 per tick.
            probesPerFrame = Mathf.Max(1, Reflection_Probes.Length / 10);

            // Чтобы раз в 0.1 секунды проверять несколько пробников
            InvokeRepeating(nameof(Check_ReflectionProbes_GPT), 0f, 0.1f);
        }
    }

    private void Start()
    {
        // When the menu config is reachable, its _CULL value decides culling: 1 turns it on and
        // anything else turns it off. Otherwise the Inspector value of NeedCull is kept.
        if (SceneLoaded_Comp && SceneLoaded_Comp.Menu_Script && SceneLoaded_Comp.Menu_Script.ConfigComponentNew)
        {
            if (SceneLoaded_Comp.Menu_Script.ConfigComponentNew._CULL == 1)
            {
                NeedCull = true;
            }
            else
            {
                NeedCull = false;
            }
        }
    }

    public void FindLight()
    {
        // Lights are found by tag at Awake only, so lights spawned or tagged later are not culled
        // until FindLight is called again.
        LightGO = GameObject.FindGameObjectsWithTag("Realtime_Light");
        LightComp = new Light[LightGO.Length];
        LightTR = new Transform[LightGO.Length];

        // Portal and Reflection_Probes must be assigned, even if empty, because their Length is
        // read here.
        PortalTR = new Transform[Portal.Length];

        Reflection_Probes_TR = new Transform[Reflection_Probes.Length];


        LightGO2 = GameObject.FindGameObjectsWithTag("Realtime_Light_NearCul");
        LightComp2 = new Light[LightGO2.Length];
        LightTR2 = new Transform[LightGO2.Length];

        for (int i = 0; i < LightGO.Length; i++)
        {
            LightComp[i] = LightGO[i].GetComponent<Light>();
            LightTR[i] = LightGO[i].GetComponent<Transform>();

            // A helper redirects culling: the tagged object's own Light is switched off for good,
            // and the helper's target Light and transform take its slot, so distance is measured
            // at the target's position.
            if (LightGO[i].GetComponent<LightCullingHelper>())
            {
                LightComp[i] = LightGO[i].GetComponent<LightCullingHelper>()._LightGO.GetComponent<Light>();
                LightTR[i] = LightGO[i].GetComponent<LightCullingHelper>()._LightGO.GetComponent<Transform>();
                LightGO[i].GetComponent<Light>().enabled = false;
                GameObject NewsGO = LightGO[i].GetComponent<LightCullingHelper>()._LightGO;
                LightGO[i] = NewsGO;
            }
        }
        for (int i = 0; i < LightGO2.Length; i++)
        {
            LightComp2[i] = LightGO2[i].GetComponent<Light>();
            LightTR2[i] = LightGO2[i].GetComponent<Transform>();
        }
        // Transforms are cached once so the timed checks do not look them up on every pass.
        for (int i = 0; i < PortalTR.Length; i++)
        {
            PortalTR[i] = Portal[i].gameObject.GetComponent<Transform>();
        }
        for (int i = 0; i < Reflection_Probes_TR.Length; i++)
        {
            Reflection_Probes_TR[i] = Reflection_Probes[i].gameObject.GetComponent<Transform>();
        }

    }
    private void TerrainSaveParam()
    {
        if (TerrainGO)
        {
            // The terrain's scene settings replace the Inspector defaults; Check_Distance_Terrain
            // restores these values whenever no terrain point is near.
            Terrain_Default_pixelError = TerrainGO.heightmapPixelError;
            Terrain_Default_DetailDist = TerrainGO.detailObjectDistance;
            Terrain_Default_BaseMap = TerrainGO.basemapDistance;
        }
    }
    void Update()
    {
        // With NeedCull false, nothing in Update runs: no fading and no timed distance checks.
        if (NeedCull)
        {
            if (DirectLight_FadeNew)
            {
                // Fade-out lowers intensity by 1.5 per second and snaps it to 0 and disables the
                // light once it reaches 0.01 or less. From 1.0 this takes about 0.67 s. If the
                // light is already disabled, this branch does nothing.
                if (DirectLight_FadeNew_Fact && DirectLight_FadeNew_Light.enabled)
                {
                    if (DirectLight_FadeNew_Light.intensity >= 0.01f)
                    {
                        DirectLight_FadeNew_Light.intensity -= Time.deltaTime * 1.5f;
                    }
                    if (DirectLight_FadeNew_Light.intensity <= 0.01f)
                    {
                        DirectLight_FadeNew_Light.intensity = 0f;
                        DirectLight_FadeNew_Light.enabled = false;
                    }
                }
                if (!DirectLight_FadeNew_Fact)
                {
                    // Fade-in raises intensity by 1.5 per second while it is at or below the
                    // cached value, so it can end up to one frame's step above that value. The
                    // light is re-enabled once intensity reaches 0.02.
                    if (DirectLight_FadeNew_Light.intensity <= DirectLight_FadeNew_Cash)
                    {
                        DirectLight_FadeNew_Light.intensity += Time.deltaTime * 1.5f;
                    }
                    if (!DirectLight_FadeNew_Light.enabled && DirectLight_FadeNew_Light.intensity >= 0.02f)
                    {
                        DirectLight_FadeNew_Light.enabled = true;
                    }
                }
            }

            if (DL_SoftFade)
            {
                if (DL_SoftFade_Fact && DirectLight_SoftFade.intensity <= DL_IntensDef)
                {
                    DirectLight_SoftFade.intensity += Time.deltaTime * 2f;
                }
                if (!DL_SoftFade_Fact && DirectLight_SoftFade.intensity >= 0.1f)
                {
                    DirectLight_SoftFade.intensity -= Time.deltaTime * 3f;
                }
            }

            Timer -= Time.deltaTime;
            // Check_Distance runs when no SceneLoaded_Comp is assigned, or when one is assigned
            // and has its Menu_Script. With a SceneLoaded_Comp but no Menu_Script, the pass is
            // skipped and the timer still resets.
            if (Timer <= 0)
            {
                if (!SceneLoaded_Comp)
                {
                    Check_Distance();
                }
                if (SceneLoaded_Comp && SceneLoaded_Comp.Menu_Script)
                {
                    Check_Distance();
                }

                Timer = TimerRef;
            }
        }
    }

    public void Check_Distance()
    {
        // The cameras are resolved once, from the player controller and the cutscene controller,
        // when CameraTR is first empty and a player exists.
        if (CameraTR == null && SceneLoaded_Comp.Player_TR)
        {
            if (CameraTR_Player == null)
            {
                CameraTR_Player = SceneLoaded_Comp.Menu_Script.Player_Controller.PlayerCamera_TR;
                Camera_Player = CameraTR_Player.gameObject.GetComponent<Camera>();
                CameraTR_Cut = SceneLoaded_Comp.CutSceneController.CameraCutScene.gameObject.transform;
                Camera_Cut = CameraTR_Cut.gameObject.GetComponent<Camera>();
            }
            CameraTR = CameraTR_Player;
        }
        if (CameraTR) // есть камера
        {
            // Both cameras are tested in turn, so the cutscene camera wins if both are enabled. If
            // neither is enabled, the previous choice stays.
            if (Camera_Player.enabled)
            {
                CameraTR = CameraTR_Player;
            }
            if (Camera_Cut.enabled)
            {
                CameraTR = CameraTR_Cut;
            }

            // Sub-checks run before the light loops, each only when its feature is configured, and
            // all of them use the CameraTR chosen above.
            if (Light_ShadowResolution)
            {
                Light_ShadowResolution.Check_Quality();
            }
            if (Terrain_Two)
            {
                Terrain_Two_PixelError_Func();
            }
            if (Outdoor_OFF)
            {
                Check_Distance_Outdoor();
            }
            if (TerrainGO)
            {
                Check_Distance_Terrain();
            }
            for (int i = 0; i < LightTR.Length; i++)
            {
                // A light is on only while strictly closer than the radius. With Distance[0] = 30,
                // a light at 29.9 stays on and one at exactly 30 is switched off. The enabled test
                // avoids writing an unchanged value.
                if (Vector3.Distance(LightTR[i].position, CameraTR.position) >= Distance[0])
                {
                    if (LightComp[i].enabled)
                    {
                        LightComp[i].enabled = false;
                    }
                }
                else
                {
                    if (!LightComp[i].enabled)
                    {
                        LightComp[i].enabled = true;
                    }
                }
            }
            for (int i = 0; i < LightTR2.Length; i++)
            {
                // The near group uses the same rule with Distance[1].
                if (Vector3.Distance(LightTR2[i].position, CameraTR.position) >= Distance[1])
                {
                    if (LightComp2[i].enabled)
                    {
                        LightComp2[i].enabled = false;
                    }
                }
                else
                {
                    if (!LightComp2[i].enabled)
                    {
                        LightComp2[i].enabled = true;
                    }
                }
            }
        }
        // Runs only once a camera has been found.
        if (CameraTR)
        {
            Check_OcclusionPortal();
        }
    }
    /// <summary>
    /// A portal opens while the camera is within Portal_Distance[i], inclusive. Unlike the lights,
    /// a portal exactly at the radius counts as near.
    /// </summary>
    public void Check_OcclusionPortal()
    {
        for (int i = 0; i < Portal.Length; i++)
        {
            // PortalTR and Portal_Distance must be at least as long as Portal.
            if (Vector3.Distance(PortalTR[i].position, CameraTR.position) <= Portal_Distance[i])
            {
                if (!Portal[i].open) // Если еще не показан - включить
                {
                    Portal[i].open = true;
                }
            }
            else
            {
                if (Portal[i].open) // Показан, выключаем
                {
                    Portal[i].open = false;
                }
            }
        }

    }

    /// <summary>
    /// Applies probe and portal culling at once for the given camera transform instead of waiting
    /// for the next timed pass. Lights, terrain and outdoor objects are not touched here.
    /// </summary>
    public void FastCull(Transform _CameraTR) // Переключения с первого лица
    {
        if (NeedCull)
        {
            Check_ReflectionProbes_Fast(_CameraTR);
            Check_OcclusionPortal_Fast(_CameraTR);
        }
    }
    /// <summary>
    /// A full pass over every probe against CameraTR, using the same inclusive radius rule as the
    /// portals.
    /// </summary>
    public void Check_ReflectionProbes()
    {
        if (NeedCull)
        {
            for (int i = 0; i < Reflection_Probes.Length; i++)
            {
                if (Vector3.Distance(Reflection_Probes_TR[i].position, CameraTR.position) <= Reflection_Probes_Distance[i])
                {
                    if (!Reflection_Probes[i].enabled) // Если еще не показан - включить
                    {
                        Reflection_Probes[i].enabled = true;
                    }
                }
                else
                {
                    if (Reflection_Probes[i].enabled) // Показан, выключаем
                    {
                        Reflection_Probes[i].enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same as Check_ReflectionProbes, but measured from the passed camera transform instead of
    /// CameraTR.
    /// </summary>
    public void Check_ReflectionProbes_Fast(Transform _CameraTR) // Включение с первого лица
    {
        if (NeedCull)
        {
            for (int i = 0; i < Reflection_Probes.Length; i++)
            {
                if (Vector3.Distance(Reflection_Probes_TR[i].position, _CameraTR.position) <= Reflection_Probes_Distance[i])
                {
                    if (!Reflection_Probes[i].enabled) // Если еще не показан - включить
                    {
                        Reflection_Probes[i].enabled = true;
                    }
                }
                else
                {
                    if (Reflection_Probes[i].enabled) // Показан, выключаем
                    {
                        Reflection_Probes[i].enabled = false;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Same as Check_OcclusionPortal, but measured from the passed camera transform and skipped
    /// when NeedCull is false.
    /// </summary>
    public void Check_OcclusionPortal_Fast(Transform _CameraTR) // Включение с первого лица
    {
        if (NeedCull)
        {
            for (int i = 0; i < Portal.Length; i++)
            {
                if (Vector3.Distance(PortalTR[i].position, _CameraTR.position) <= Portal_Distance[i])
                {
                    if (!Portal[i].open) // Если еще не показан - включить
                    {
                        Portal[i].open = true;
                    }
                }
                else
                {
                    if (Portal[i].open) // Показан, выключаем
                    {
                        Portal[i].open = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called every 0.1 s by the InvokeRepeating set up in Awake. It waits for CameraTR, but
    /// NeedCull is not checked here, so probes keep being toggled even when culling is off.
    /// </summary>
    public void Check_ReflectionProbes_GPT()
    {
        if (CameraTR)
        {
            int checks = Mathf.Min(probesPerFrame, Reflection_Probes.Length);

            for (int i = 0; i < checks; i++)
            {
                // Indexes wrap around the array. With 25 probes and a batch of 2, a currentIndex
                // of 24 checks probes 24 and 0, and the next call starts at (24 + 2) % 25 = 1.
                int idx = (currentIndex + i) % Reflection_Probes.Length;

                if (Vector3.Distance(Reflection_Probes_TR[idx].position, CameraTR.position) <= Reflection_Probes_Distance[idx])
                {
                    if (!Reflection_Probes[idx].enabled)
                    {
                        Reflection_Probes[idx].enabled = true;
                    }
                }
                else
                {
                    if (Reflection_Probes[idx].enabled)
                    {
                        Reflection_Probes[idx].enabled = false;
                    }
                }
            }
            // Переходим к следующему "пакету" пробников
            currentIndex = (currentIndex + probesPerFrame) % Reflection_Probes.Length;
        }
    }

    public void Check_Distance_Outdoor()
    {
        // A closed door blocks showing the outdoor set, but the light fade-in below still runs.
        bool DoorCheck = true;
        if (Base_DoorScript)
        {
            if (Base_DoorScript.DoorClose)
            {
                DoorCheck = false;
            }
        }

        // The ON checkpoints are handled first, so if the camera is near both an ON and an OFF
        // point, the OFF handling in the same pass decides what stays visible.
        for (int i = 0; i < CheckPoints_ON.Length; i++)
        {
            if (Vector3.Distance(CheckPoints_ON[i].position, CameraTR.position) <= DistOutdoor)
            {
                foreach (GameObject GO in Outdoor_GO)
                {
                    if (DoorCheck && !GO.activeSelf)
                    {
                        GO.SetActive(true);
                    }
                }
                if (DirectLight_SoftFade)
                {
                    DirectLight_Soft_On();
                }
                // Clearing the flag makes Update start fading the direct light back in.
                if (DirectLight_FadeNew)
                {
                    DirectLight_FadeNew_Fact = false;
                }

                foreach (Terrain Terr in Outdoor_Terrain)
                {
                    if (DoorCheck && !Terr.enabled)
                    {
                        Terr.enabled = true;
                    }
                    // The flag is set inside the terrain loop, so it changes only when
                    // Outdoor_Terrain has at least one entry.
                    Outdoor_On_Off_Fact = true;
                }
            }
        }
        for (int i = 0; i < CheckPoints_OFF.Length; i++)
        {
            if (Vector3.Distance(CheckPoints_OFF[i].position, CameraTR.position) <= DistOutdoor)
            {
                // With a door script, the outdoor set is hidden only while the door is closed, and
                // the direct light is left as it is. Without a door script, hiding is
                // unconditional and the light fades out.
                if (Base_DoorScript)
                {
                    if (Base_DoorScript.DoorClose)
                    {
                        foreach (GameObject GO in Outdoor_GO)
                        {
                            if (GO.activeSelf)
                            {
                                GO.SetActive(false);
                            }
                        }
                        foreach (Terrain Terr in Outdoor_Terrain)
                        {
                            if (Terr.enabled)
                            {
                                Terr.enabled = false;
                            }
                            Outdoor_On_Off_Fact = false;
                        }
                    }

                }
                else
                {
                    foreach (GameObject GO in Outdoor_GO)
                    {
                        if (GO.activeSelf)
                        {
                            GO.SetActive(false);
                        }
                    }
                    if (DirectLight_SoftFade)
                    {
                        DirectLight_Soft_Off();
                    }
                    if (DirectLight_FadeNew)
                    {
                        DirectLight_FadeNew_Fact = true;
                    }
                    foreach (Terrain Terr in Outdoor_Terrain)
                    {
                        if (Terr.enabled)
                        {
                            Terr.enabled = false;
                        }
                        Outdoor_On_Off_Fact = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Publishes whether the outdoor set is shown as the player's drone signal, when the player
    /// controller can be reached.
    /// </summary>
    public void Check_DronSignal()
    {
        if (SceneLoaded_Comp && SceneLoaded_Comp.Menu_Script && SceneLoaded_Comp.Menu_Script.Player_Controller)
        {
            SceneLoaded_Comp.Menu_Script.Player_Controller.InventarController.DronSignal = Outdoor_On_Off_Fact;
        }
    }


    public void Terrain_Two_PixelError_Func()
    {
        // Cross-linked: the distance to target 0 sets terrain 1's pixel error, and the distance to
        // target 1 sets terrain 0's. Terrain_Two_Dist holds the latest two distances.
        Terrain_Two_Dist[0] = Vector3.Distance(Terrain_Two_Target[0].position, CameraTR.position);
        Terrain_Two_Dist[1] = Vector3.Distance(Terrain_Two_Target[1].position, CameraTR.position);

        // For example, with Terrain_Two_Dist_Ref[0] = 50, a camera 40 away from target 0 forces
        // terrain 1 to 200, and at 60 away terrain 1 gets its saved error back. A higher heightmap
        // pixel error gives a coarser terrain mesh.
        if (Terrain_Two_Dist[0] > Terrain_Two_Dist_Ref[0])
        {
            if (Terrain_Two_GO[1].heightmapPixelError != Terrain_Two_PixelError[1])
            {
                Terrain_Two_GO[1].heightmapPixelError = Terrain_Two_PixelError[1];
            }
        }
        else
        {
            if (Terrain_Two_GO[1].heightmapPixelError != 200f)
            {
                Terrain_Two_GO[1].heightmapPixelError = 200f;
            }
        }
        if (Terrain_Two_Dist[1] > Terrain_Two_Dist_Ref[1])
        {
            if (Terrain_Two_GO[0].heightmapPixelError != Terrain_Two_PixelError[0])
            {
                Terrain_Two_GO[0].heightmapPixelError = Terrain_Two_PixelError[0];
            }
        }
        else
        {
            if (Terrain_Two_GO[0].heightmapPixelError != 200f)
            {
                Terrain_Two_GO[0].heightmapPixelError = 200f;
            }
        }
    }
    public void Check_Distance_Terrain()
    {
        // Starts each call from the defaults, so detail returns to normal as soon as no point
        // qualifies.
        TerrainOptimiz = false;
        PixelError_Cash = Terrain_Default_pixelError;
        DetailDist_Cash = Terrain_Default_DetailDist;
        BaseMap_Cash = Terrain_Default_BaseMap;

        for (int i = 0; i < TerrainPoint.Length; i++)
        {
            // Once one point qualifies, the flag makes later points skip their distance test; the
            // loop itself still runs to the end.
            if (!TerrainOptimiz)
            {
                if (Vector3.Distance(TerrainPoint[i].position, CameraTR.position) <= Terrain_Distance || HardCulTer)
                {
                    // Reduced detail: pixel error PixelError_LOD, detail objects drawn out to
                    // DetailDist_Min, and a fixed base map distance of 60.
                    PixelError_Cash = PixelError_LOD;
                    DetailDist_Cash = DetailDist_Min;
                    BaseMap_Cash = 60;
                    TerrainOptimiz = true;
                }
            }
        }
        // Each property is written only when it differs, which avoids re-setting a terrain that is
        // already configured.
        if (TerrainGO.heightmapPixelError != PixelError_Cash)
        {
            TerrainGO.heightmapPixelError = PixelError_Cash;
        }
        if (TerrainGO.detailObjectDistance != DetailDist_Cash)
        {
            TerrainGO.detailObjectDistance = DetailDist_Cash;
        }
        if (TerrainGO.basemapDistance != BaseMap_Cash)
        {
            TerrainGO.basemapDistance = BaseMap_Cash;
        }
    }

    /// <summary>
    /// Clears the soft-fade flag at once and deactivates DirectLight_Parent 0.3 s later.
    /// </summary>
    public void DirectLight_Soft_Off()
    {
        DL_SoftFade_Fact = false;
        StartCoroutine(DirectLight_Soft_Off_Corut());
    }
    IEnumerator DirectLight_Soft_Off_Corut()
    {
        // The coroutine is not stopped by DirectLight_Soft_On, so the parent is still deactivated
        // 0.3 s after any Off call, even if On came in between.
        yield return new WaitForSeconds(.3f);
        DirectLight_Parent.SetActive(false);
    }

    /// <summary>
    /// Reactivates the parent immediately and sets the soft-fade flag back on.
    /// </summary>
    public void DirectLight_Soft_On()
    {
        DirectLight_Parent.SetActive(true);
        DL_SoftFade_Fact = true;
    }

    IEnumerator Act()
    {
        yield return new WaitForSeconds(1f);
    }
}
