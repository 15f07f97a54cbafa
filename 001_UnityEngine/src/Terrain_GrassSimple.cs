/*
 * Copies inspector values for terrain, grass, snow, lighting, particles, wind, holes and trail
 * rendering into global shader properties and keywords, and writes hole positions onto one terrain
 * material. Two throttled pushers share the work: ParameSet sends most values at most once per 0.2
 * s of accumulated call time, and LightmapSet sends the selected terrain's lightmap and placement
 * at most once per 0.35 s. Each pusher counts down on every call and fires only when its timer
 * reaches zero. Update drives both for five seconds after each enable, and LightmapSet runs
 * without that limit when AlwaysLightUpd is set. OnValidate and the gizmo callbacks drive them in
 * the editor, and with Compact_TrailTexture on, Update keeps an orthographic trail camera near a
 * target and republishes its centre after each jump.
 */
using UnityEngine;


public class Terrain_GrassSimple : MonoBehaviour
{
       private readonly WaitForSeconds wfs_008 = new WaitForSeconds(0.08f);
      [Header("СКРИПТ для передачи переменных, глобавльных текстур, света и т.д.  ________________________________________________________")]
     public SceneLoaded Scene_Loaded;
     public bool LightmapTranslate = true;
     public bool TerrainParam_Translate = true;

     public bool AlwaysLightUpd;

    public bool GizmoUpdate;


     /// <summary>
     /// When set, Start overwrites TrailScale_Texture and both trail offsets, so their serialized
     /// values do not reach the shaders at runtime. Update then moves the trail camera to follow a
     /// target.
     /// </summary>
     public bool Compact_TrailTexture;
     public float Trail_Texture_Offset_X;
     public float Trail_Texture_Offset_Z;
     public float TrailScale_Texture = 1f;
     [Header("  ________ ____")]
     // Textures Global
    public Texture GlobalNoiseTerrain;
    public float Snow_Tile_Global = 1f;
    [Header("  ________________________________________________________")]
    public float GrassMetallic;
    public float GrassGlossiness;
    public float GrassSnowLevel;
    public float SmoothnessTerrain_Global = 1f;
    public float Terrain_Brithness = 1f;
    public float _Terrain_Brithness_SimpleTer = 1f;
    public float Global_TerDet_Norm = 1f;
    public float SnowSpecNoiseLevel_Detail = 1f;

    /// <summary>
    /// ParameSet's countdown. It reloads to 0.2 after each push, and Start and OnValidate zero it
    /// so the next call pushes at once.
    /// </summary>
    private float Timer = 0.5f;
    /// <summary>
    /// LightmapSet's countdown. It reloads to 0.35 after each push and is zeroed the same way as
    /// Timer.
    /// </summary>
    private float TimerLightmap = 0.5f;
    /// <summary>
    /// Seconds left in which Update keeps calling ParameSet, and LightmapSet unless AlwaysLightUpd
    /// is set. OnEnable refills it to 5, and once it goes negative those per-frame calls stop until
    /// the next enable.
    /// </summary>
    private float TimerOff = 5f;
    public float Global_Tile = 1f;

     public Texture2D GlobalNoiseTexture;
      
       
     public Texture2D GlobalSoftNoise;
     public Texture2D SnowSpec;
     public Texture2D Noise_LOD;
     public Vector2 Terrain1_XY_Invert = new Vector2(1, 1);
    public Vector2 Terrain2_XY_Invert = new Vector2(1, 1);
    // Trail Texture
    public RenderTexture TerrainTrail;
    public Texture2D TerrainMask;
    public Texture2D TerrainTrailN;
    public float TrailPowerNorm = 1f;
    public float DisplaceCorrect = 1f;
    public float GlobalTrail_Color = 1f;
    public Camera CameraTerrain;
    public Transform CameraTerrainTR;
    /// <summary>
    /// Scratch position for moving the trail camera: the target's X and Z with the camera's own
    /// height.
    /// </summary>
    private Vector3 CameraTerrainTRCash;
    public Transform PlayerCamTR;
    public Transform CameraTerrainReference;
    /// <summary>
    /// Cooldown between trail camera jumps. It starts at 0, so the first distance check runs on the
    /// first Update, and it is set to 1.3 s only after a jump.
    /// </summary>
    private float TimerCameraTerrain;
    public Transform HardCamerTrailTarget;
    /// <summary>
    /// Horizontal (X, Z) offset from the trail camera to its target. Height is ignored when
    /// deciding whether to move.
    /// </summary>
    private Vector2 delta;
    // Track SnowTexture Terrain
    [Header(" Следы ________________________________________________________")]
     public bool TreeSnowTrail;
      // Terrain Params
     [Header(" ___________________")]
     public Transform TerrainTR;
     public Transform TerrainTR2;
     public float TerrainSize;
     /// <summary>
     /// Filled on the first LightmapSet for terrain 0 from the Terrain component on TerrainTR. It
     /// is only read again afterwards, not reassigned.
     /// </summary>
     TerrainData terraindata;
     public Texture2D blendmap;
     TerrainData terraindata2;
     public Texture2D blendmap2;
     public float TerrainSize2;
    [Header(" ___________________")]
    public Material TerrainMat;

     [Header(" Освещение ________________________________________________________")]
    public int Terrain_ID;
    public Color GlobalLightColor;
    public Color GlobalColor_DistanceCity;
    public Texture2D Lightmap;
    public Texture2D Lightmap_Terrain_2;
    public Texture2D Blendnormalmap;
    public float Global_Probe_Particle_Contrast;
    public float Global_Probe_Particle_Gray;
    [Header("Новый вариант освещения, переделал два шейдера Probe и Multilight ________________________________________________________")]
    public Cubemap CubemapGlobal;
    public Light DirLight;

    [Header(" Ветер террейна________________________________________")]
    public Vector3 Terrain_Wind_Vector;
    [Header(" Vegetation_Shaders  ________________________________________________________")]
    public Material[] Vegetation_Mat_Phong;
    public Shader Vegetation_Shader_Phong;

    // Tesselation
    [Header(" Tesselation ________________________________________________________")]
    public float TesselationPower = 1f;
    public float Tess_Noise_Tile = 1f;
    public float TessDist = 16f;
    public float Tess_Details = 6f;
    [Header(" Доп. Параметры ________________________________________________________")]
    // Доп параметры для шейдера
    public float Add_layer_level = 0.7f;
    public float TerrainOcclusion_Base = 1f;
    public float TerrainOcclusion_Albedo = 1f;
    public float DecalOcclusionGlobal = 0.5f;
    public Color GlobalGlassColor = Color.white;
    public Color GlobalLightColor_Grass = Color.grey;
    public Color GlobalColor_Grass = Color.white;
    public float Global_AddOcclusion = 1f;
    public float GlobalCloudSpeed = 0.05f;
    public float GlobalCloudTile = 1f;
    public float Lightmap_Contrast = 1f;
    public Color LightmapColor = Color.white;
    public Color LightmapColor_White = Color.black;
    public Color Color_LightmapBlend = Color.grey;
    public Color Global_Probe_Color_Particle = Color.grey;
    public float Global_Probe_Particle_Saturate = 1f;
    public bool CanTranslate_DirLightParam = true;
    public Color ProbePower = Color.white;
    public float DirLightPower = 1f;
    public float LightPower_ForGunSmoke = 1f;
    [Header(" Свет умных частиц, именно солнца, когда применяем Shadow Map ________________________________________________________")]
    public Color GlobalColor_Particle_Emission = Color.black;
    public Color GlobalColor_Particle_SunColor = Color.gray;
    [Header(" Освещение New LightProbe ________________________________________________________")]
    public Color Global_Probe_Color_New = Color.grey;
    public Color Global_Fog_Color_Alpha = Color.grey;
    // Ветер
    [Header(" Погода Ветер ________________________________________________________")]
    public float GlobalWind = 1f;
    public float DinamicCable_Global = 1f;
    public float Terrain_Wind_Level = 0.5f;
    public float Terrain_Wind_Blur = 0.1f;
    // Terrain Blend
    [Header(" Terrain Blend  ________________________________________________________")]
    public float Offset_Terrain_Y = 1f;
    public float Coorect_LightmapUV = 1f;
    [Header(" Яркость пара изо рта ________________________________________________________")]
    public float FrozenSmoke_Level = 1f;

    [Header(" Hole ________________________________________________________")]
    public bool HoleOn = false;
    public Transform Hole_1;
    public Transform Hole_2;
    public float Radius_1 = 0f;
    public float Radius_2 = 0f;
    public bool HoleSecondOn = false;
    public Transform Hole2_1;
    public Transform Hole2_2;
    public Transform Hole2_3;
    public float Radius2_1 = 0f;
    public float Radius2_2 = 0f;
    public float Radius2_3 = 0f;

    void OnEnable()
    {
        // Each enable grants another five seconds of per-frame parameter pushes from Update.
        TimerOff = 5f;
    }
    void Awake()
    {

        // Overrides the serialized value at runtime, so OnValidate and the gizmo callbacks push
        // parameters after the object wakes.
        TerrainParam_Translate = true;
    }
    void Start()
    {
        // Zeroing the countdown first makes the call below pass its check at once, because 0 minus
        // deltaTime is not above zero. The same applies to TimerLightmap below.
        Timer = 0f;
        ParameSet();
        TimerLightmap = 0f;
        LightmapSet();
        if (CameraTerrain)
        {
            CameraTerrain.enabled = true;
            // The trail camera is forced to vertex-lit rendering and switched on here, whatever
            // its serialized state.
            CameraTerrain.renderingPath = RenderingPath.VertexLit;
            CameraTerrain.gameObject.SetActive(true);

            if (Compact_TrailTexture)
            {
                // An orthographic size of 100 gives a view 200 units tall. The scale 0.005 equals
                // 1/200, and the offsets of 100 equal half that span. The globals are published
                // right away so the shaders have a centre before the first camera jump.
                CameraTerrain.orthographicSize = 100f; 
                CameraTerrainTR = CameraTerrain.gameObject.transform;
                TrailScale_Texture = 0.005f;
                Trail_Texture_Offset_X = 100f;
                Trail_Texture_Offset_Z = 100f;
                Trail_Globals_Set();
            }
        }
    }
    /// <summary>
    /// Publishes the directional light's colour and intensity, or black and zero when there is no
    /// usable light. The probe power and gun-smoke light values are sent in every case. It is
    /// public, and ParameSet calls it when CanTranslate_DirLightParam is set.
    /// </summary>
    public void DirLightParam()
    {
        if (DirLight)
        {
            // activeSelf checks only the light's own GameObject flag. A light whose parent is
            // inactive still passes this test.
            if (DirLight.enabled && DirLight.gameObject.activeSelf)
            {
                Shader.SetGlobalColor("_GlobaDirLightColor", DirLight.color);
                Shader.SetGlobalFloat("_GlobaDirLightIntens", DirLight.intensity);
                Shader.SetGlobalFloat("_DirLightPower", DirLightPower);
            }
            else
            {
                Shader.SetGlobalColor("_GlobaDirLightColor", Color.black);
                Shader.SetGlobalFloat("_GlobaDirLightIntens", 0f);
                Shader.SetGlobalFloat("_DirLightPower", 0f);
            }
        }

        else
        {
            Shader.SetGlobalColor("_GlobaDirLightColor", Color.black);
            Shader.SetGlobalFloat("_GlobaDirLightIntens", 0f);
            Shader.SetGlobalFloat("_DirLightPower", 0f);

        }
        Shader.SetGlobalColor("_GlobaProbePower", ProbePower);
        Shader.SetGlobalFloat("_LightPower_ForGunSmoke", LightPower_ForGunSmoke);
    }
    void Update()
    {

        // Lightmap pushes need LightmapTranslate. With AlwaysLightUpd they are attempted every
        // frame, throttled only by LightmapSet's own 0.35 s timer; without it they stop once
        // TimerOff runs out.
        if (LightmapTranslate)
        {
            if (AlwaysLightUpd)
            {
                LightmapSet();
            }
            if (!AlwaysLightUpd)
            {
                if (TimerOff >= 0f) { LightmapSet(); }
            }
        }




        // ParameSet still throttles itself to one push per 0.2 s. At 60 fps that is about one push
        // in twelve frames, or roughly 25 pushes over the five-second window.
        if (TimerOff >= 0f)
        {
            ParameSet();
            TimerOff -= Time.deltaTime;
        }

        if (Compact_TrailTexture)
        {
            // The player camera is looked up every frame until it is found, because the menu and
            // player objects it comes from may not exist yet.
            FindPlayerCameraTR();
            if (PlayerCamTR != null || HardCamerTrailTarget != null)
            {
                TimerCameraTerrain -= Time.deltaTime;
                // The trail camera is checked only after its cooldown expires. If the target is
                // still close, the timer stays at or below zero and the check repeats every frame.
                if (TimerCameraTerrain <= 0f)
                {
                    // A fixed trail target takes priority over the player camera whenever both are
                    // set.
                    if (HardCamerTrailTarget != null)
                    {

                        delta = new Vector2((HardCamerTrailTarget.position.x - CameraTerrainTR.position.x), (HardCamerTrailTarget.position.z - CameraTerrainTR.position.z));
                    }
                    else
                    {
                        delta = new Vector2((PlayerCamTR.position.x - CameraTerrainTR.position.x), (PlayerCamTR.position.z - CameraTerrainTR.position.z));

                    }

                    // Worked case: target at (130, y, 50) and camera at (100, 40, 50) gives a
                    // delta of (30, 0) with magnitude 30. That is above 20, so the camera moves to
                    // (130, 40, 50). A delta of exactly 20 does not trigger a move.
                    if (delta.magnitude > 20f)
                    {
                        if (HardCamerTrailTarget != null)
                        {
                            CameraTerrainTRCash = HardCamerTrailTarget.position;
                        }
                        else
                        {
                            CameraTerrainTRCash = PlayerCamTR.position;
                        }
                        // The camera keeps its own height and only its X and Z are moved.
                        CameraTerrainTRCash.y = CameraTerrainTR.position.y;
                        CameraTerrainTR.position = CameraTerrainTRCash;

                        // Trail globals are sent at Start and again whenever the camera moves,
                        // because the shader needs the new centre to match the re-rendered texture.
                        Trail_Globals_Set();
                        TimerCameraTerrain = 1.3f;
                    }

                }
            }
        }






    }
    /// <summary>
    /// This also runs in the editor while the object is selected. The pushers remain throttled, so
    /// not every gizmo draw sends values.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        if (TerrainParam_Translate)
        {

            ParameSet();
            LightmapSet();
        }
    }
    private void OnDrawGizmos()
    {
        // Unlike the selected-only callback, this one runs every gizmo pass, so it is opt-in
        // through GizmoUpdate.
        if (GizmoUpdate)
        {

            if (TerrainParam_Translate)
            {
                ParameSet();
                LightmapSet();
            }
        }

    }

    /// <summary>
    /// These menu commands toggle a global shader keyword, which affects every shader variant that
    /// uses _TreeTess and not just this object's materials.
    /// </summary>
    [ContextMenu("_TreeTesselation_On")]
    void TreeTesselation_On()
    {
        Shader.EnableKeyword("_TreeTess");
    }
    [ContextMenu("_TreeTesselation_Off")]
    void TreeTesselation_Off()
    {
        Shader.DisableKeyword("_TreeTess");
    }
    void OnValidate()
    {
        if (TerrainParam_Translate)
        {
            // An inspector edit zeroes both countdowns so the changed values are pushed
            // immediately instead of after the throttle delay.
            TimerLightmap = 0f;
            Timer = 0;
            ParameSet();
            LightmapSet();
        }
    }

    // The trail camera's centre, scale and offsets, which the shaders read as globals.
    void Trail_Globals_Set()
    {
        // This reads CameraTerrainTR, which Start assigns only when CameraTerrain is set and
        // Compact_TrailTexture is on; otherwise the inspector value is used.
        Shader.SetGlobalFloat("_Trail_X", CameraTerrainTR.position.x);
        Shader.SetGlobalFloat("_Trail_Z", CameraTerrainTR.position.z);
        Shader.SetGlobalFloat("_TrailScale_Texture", TrailScale_Texture);
        Shader.SetGlobalFloat("_Trail_Texture_Offset_X", Trail_Texture_Offset_X);
        Shader.SetGlobalFloat("_Trail_Texture_Offset_Z", Trail_Texture_Offset_Z);
    }
    void FindPlayerCameraTR()
    {
        // The player camera is resolved through the chain Scene_Loaded, Menu_Script,
        // Player_Controller, with each link checked. Once found, it is never looked up again.
        if (PlayerCamTR == null && Compact_TrailTexture && Scene_Loaded != null && Scene_Loaded.Menu_Script !=null && Scene_Loaded.Menu_Script.Player_Controller != null) { PlayerCamTR = Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera_TR; }
    }
    void LightmapSet()
    {
        // Every call consumes time even when nothing is pushed, so frequent callers simply reach
        // the 0.35 s mark sooner.
        TimerLightmap -= Time.deltaTime;
        if (TimerLightmap <= 0f)
        {
            if (Blendnormalmap)
            {
                // Texture globals guarded like this keep their previous value when the field is
                // empty.
                Shader.SetGlobalTexture("_Blendnormalmap_Global", Blendnormalmap);
            }
            if (Terrain_ID == 0)
            {
                Shader.SetGlobalTexture("_LightmapTerrain", Lightmap);
                // The absolute value of the terrain position is scaled by the invert factor. A
                // terrain at x = -500 with an invert of (-1, 1) gives _X_Terrain = -500, and an
                // invert of (1, 1) would give 500.
                Shader.SetGlobalFloat("_X_Terrain", Mathf.Abs(TerrainTR.position.x) * Terrain1_XY_Invert.x);
                Shader.SetGlobalFloat("_Y_Terrain", Mathf.Abs(TerrainTR.position.z) * Terrain1_XY_Invert.y);
                // This is the reciprocal of the terrain size, so a size of 1000 gives 0.001.
                Shader.SetGlobalFloat("_TailTrail", 1f / TerrainSize);
                if (terraindata == null)
                {
                    terraindata = TerrainTR.gameObject.GetComponent<Terrain>().terrainData;
                }
                if (blendmap)
                {
                    // World units per blend-map texel step, counting edges. A terrain 1000 wide
                    // with a blend map 513 texels wide gives 1000 / 512 ≈ 1.953.
                    Vector2 numres = new Vector2(terraindata.size.x / (blendmap.width - 1), terraindata.size.z / (blendmap.height - 1));
                    Shader.SetGlobalVector("_terrainmappos2", new Vector4(TerrainTR.position.x, TerrainTR.position.z, numres.x, numres.y));
                    // Terrain width, height and length go in xyz, and the terrain's world Y
                    // position goes in w.
                    Shader.SetGlobalVector("_terrainmapscale2", new Vector4(terraindata.size.x, terraindata.size.y, terraindata.size.z, TerrainTR.position.y));
                }
            }
            if (Terrain_ID == 1)
            {
                // Terrain 1 writes the same global names as terrain 0, so only the selected
                // terrain's values are visible to shaders at any time.
                Shader.SetGlobalTexture("_LightmapTerrain", Lightmap_Terrain_2);
                Shader.SetGlobalFloat("_X_Terrain", Mathf.Abs(TerrainTR2.position.x) * Terrain2_XY_Invert.x);
                Shader.SetGlobalFloat("_Y_Terrain", Mathf.Abs(TerrainTR2.position.z) * Terrain2_XY_Invert.y);
                Shader.SetGlobalFloat("_TailTrail", 1f / TerrainSize2);
                if (terraindata2 == null)
                {
                    terraindata2 = TerrainTR2.gameObject.GetComponent<Terrain>().terrainData;
                }
                if (blendmap2)
                {
                    Vector2 numres = new Vector2(terraindata2.size.x / (blendmap2.width - 1), terraindata2.size.z / (blendmap2.height - 1));
                    Shader.SetGlobalVector("_terrainmappos2", new Vector4(TerrainTR2.position.x, TerrainTR2.position.z, numres.x, numres.y));
                    Shader.SetGlobalVector("_terrainmapscale2", new Vector4(terraindata2.size.x, terraindata2.size.y, terraindata2.size.z, TerrainTR2.position.y));
                }
            }
            // The reload happens after a push for any Terrain_ID, including IDs that publish
            // nothing but the blend normal map.
            TimerLightmap = 0.35f;
        }


    }
    /// <summary>
    /// Publishes the main block of globals once the 0.2 s countdown expires. It also runs
    /// Delay_Param, optionally DirLightParam, sets hole keywords, radii and positions, and sets the
    /// wind values.
    /// </summary>
    void ParameSet()
    {

        Timer -= Time.deltaTime;
        if (Timer <= 0f)
        {
            if (Compact_TrailTexture)
            {
                // This gives the player camera lookup another chance even when Update is not
                // running, for example from OnValidate.
                FindPlayerCameraTR();
            }

            if (GlobalNoiseTerrain)
            {
                Shader.SetGlobalTexture("_GlobalNoiseTerrain", GlobalNoiseTerrain);
            }
            if (SnowSpec)
            {
                Shader.SetGlobalTexture("_NoiseMask", SnowSpec);
            }
            Shader.SetGlobalFloat("_SmoothnessTerrain_Global", SmoothnessTerrain_Global);
            Shader.SetGlobalFloat("_Terrain_Brithness", Terrain_Brithness);
            Shader.SetGlobalFloat("_Terrain_Brithness_SimpleTer", _Terrain_Brithness_SimpleTer);
            Shader.SetGlobalFloat("_GlobalTile", Global_Tile);
            Shader.SetGlobalFloat("_DisplaceCorrect", DisplaceCorrect);
            Shader.SetGlobalFloat("_GlobalTrail_Color", GlobalTrail_Color);
            Shader.SetGlobalFloat("_TesselationPower_Script", TesselationPower);
            Shader.SetGlobalFloat("_Tess_Noise_Tile", Tess_Noise_Tile);
            Shader.SetGlobalFloat("_Tess_Distance", TessDist);
            Shader.SetGlobalFloat("_Tess_Details", Tess_Details);
            Shader.SetGlobalFloat("_Snow_Tile_Global", Snow_Tile_Global);

            if (HoleOn)
            {
                // Hole keywords are global, so they switch hole variants on for every shader that
                // declares them.
                Shader.EnableKeyword("_Hole_ON");

            }
            else { Shader.DisableKeyword("_Hole_ON"); }


            if (HoleSecondOn)
            {
                Shader.EnableKeyword("_Hole2_ON");

            }
            else { Shader.DisableKeyword("_Hole2_ON"); }


            Shader.SetGlobalFloat("_GlobalCloudSpeed", GlobalCloudSpeed);
            Shader.SetGlobalFloat("_GlobalCloudTile", GlobalCloudTile);
            Shader.SetGlobalFloat("_GrassMetallic", GrassMetallic);
            Shader.SetGlobalFloat("_GrassGlossiness", GrassGlossiness);
            Shader.SetGlobalFloat("_GrassSnowLevel", GrassSnowLevel);
            Shader.SetGlobalFloat("_Global_TerDet_Norm", Global_TerDet_Norm);
            // Unlike the guarded textures above, these are assigned even when the field is empty.
            Shader.SetGlobalTexture("_GlobalNoiseTexture", GlobalNoiseTexture);
            if (GlobalSoftNoise)
            {
                Shader.SetGlobalTexture("_GlobalSoftNoise", GlobalSoftNoise);
            }

            // Trail
            Shader.SetGlobalTexture("_TerTrail", TerrainTrail);
            Shader.SetGlobalTexture("_TerrainMaskSplat1", TerrainMask);
            Shader.SetGlobalTexture("_TerrainTrailN", TerrainTrailN);
            // LOD
            Shader.SetGlobalTexture("_Noise_LOD", Noise_LOD);
            Shader.SetGlobalFloat("_SnowSpecNoiseLevel_Detail", SnowSpecNoiseLevel_Detail);
            Shader.SetGlobalFloat("_TrailPower", TrailPowerNorm);
            Shader.SetGlobalFloat("_Add_layer_level_Global", Add_layer_level);
            Shader.SetGlobalFloat("_Offset_Terrain_Y", Offset_Terrain_Y);
            Shader.SetGlobalFloat("_CoorectLightmapUV", Coorect_LightmapUV);
            Shader.SetGlobalFloat("_TerrainOcclusion_Base", TerrainOcclusion_Base);
            Shader.SetGlobalFloat("_TerrainOcclusion_Albedo", TerrainOcclusion_Albedo);
            Shader.SetGlobalFloat("_DecalOcclusionGlobal", DecalOcclusionGlobal);
            Shader.SetGlobalFloat("_Lightmap_Contrast", Lightmap_Contrast);
            Shader.SetGlobalColor("_LightmapColor", LightmapColor);
            Shader.SetGlobalColor("_Color_LightmapBlend", Color_LightmapBlend);
            Shader.SetGlobalColor("_LightmapColor_White", LightmapColor_White);
            Shader.SetGlobalColor("_GlobalLightColor", GlobalLightColor);
            Shader.SetGlobalColor("_Global_Color_Glass", GlobalGlassColor);
            Shader.SetGlobalColor("_GlobalLightColor_Grass", GlobalLightColor_Grass);
            Shader.SetGlobalColor("_Grass_Global_Color", GlobalColor_Grass);
            Shader.SetGlobalFloat("_Global_AddOcclusion", Global_AddOcclusion);
            Shader.SetGlobalColor("_GlobalColor_DistanceCity", GlobalColor_DistanceCity);
            if (CubemapGlobal)
            {
                Shader.SetGlobalTexture("_CubeGlobal", CubemapGlobal);
            }



            Delay_Param();
            if (CanTranslate_DirLightParam)
            {
                DirLightParam();
            }


            /// New LightProbe
            Shader.SetGlobalColor("_Global_Probe_Color_New", Global_Probe_Color_New);
            Shader.SetGlobalColor("_Global_Fog_Color_Alpha", Global_Fog_Color_Alpha);
            // Hole
            Shader.SetGlobalFloat("_Hole_Radius_Add1", Radius_1 * 0.1f);
            Shader.SetGlobalFloat("_Hole_Radius_Add2", Radius_2 * 0.1f);
            Shader.SetGlobalFloat("_Hole2_Radius_Add1", Radius2_1 * 0.1f);
            Shader.SetGlobalFloat("_Hole2_Radius_Add2", Radius2_2 * 0.1f);
            Shader.SetGlobalFloat("_Hole2_Radius_Add3", Radius2_3 * 0.1f);

            // Hole positions go to this one material as per-material vectors, not globals, so
            // other materials do not receive them.
            if (TerrainMat)
            {
                if (Hole_1)
                {
                    TerrainMat.SetVector("_Hole_1_Pose", Hole_1.position);
                }
                if (Hole_2)
                {
                    TerrainMat.SetVector("_Hole_2_Pose", Hole_2.position);
                }
                // Second-group positions are copied only when that group is enabled, but the
                // fallback below still runs for every empty hole transform.
                if (HoleSecondOn)
                {
                    if (Hole2_1)
                    {
                        TerrainMat.SetVector("_Hole2_1_Pose", Hole2_1.position);
                    }
                    if (Hole2_2)
                    {
                        TerrainMat.SetVector("_Hole2_2_Pose", Hole2_2.position);
                    }
                    if (Hole2_3)
                    {
                        TerrainMat.SetVector("_Hole2_3_Pose", Hole2_3.position);
                    }
                }
                // Each unassigned hole gets a fixed position of 6000 on every axis, so the
                // material property is written even with no transform assigned.
                if (Hole_1 == null) { TerrainMat.SetVector("_Hole_1_Pose", new Vector3(6000f, 6000f, 6000f)); }
                if (Hole_2 == null) { TerrainMat.SetVector("_Hole_2_Pose", new Vector3(6000f, 6000f, 6000f)); }
                if (Hole2_1 == null) { TerrainMat.SetVector("_Hole2_1_Pose", new Vector3(6000f, 6000f, 6000f)); }
                if (Hole2_2 == null) { TerrainMat.SetVector("_Hole2_2_Pose", new Vector3(6000f, 6000f, 6000f)); }
                if (Hole2_3 == null) { TerrainMat.SetVector("_Hole2_3_Pose", new Vector3(6000f, 6000f, 6000f)); }
            }


            // Погода
            // Ветер
            Shader.SetGlobalFloat("_GlobalWind", GlobalWind);
            Shader.SetGlobalFloat("_DinamicCable_Global", DinamicCable_Global);
            // Below 0.01, only the wind level is zeroed. The direction and blur globals keep
            // whatever was last published; for example, a level of 0.005 sends 0.
            if (Terrain_Wind_Level >= 0.01f)
            {
                Shader.SetGlobalVector("_Wind_Direction", Terrain_Wind_Vector);
                Shader.SetGlobalFloat("_WindLevel", Terrain_Wind_Level);
                Shader.SetGlobalFloat("_WindBlur", Terrain_Wind_Blur);
            }
            else { Shader.SetGlobalFloat("_WindLevel", 0f); }

            // The reload happens only after a push, so the next push waits 0.2 s of accumulated
            // call time.
            Timer = 0.2f;
        }



    }

    /// <summary>
    /// Publishes the particle lighting and frozen-smoke globals without any throttle of its own.
    /// ParameSet calls it, and since it is public other callers can refresh these values directly.
    /// </summary>
    public void Delay_Param()
    {
        Shader.SetGlobalFloat("_FrozenSmoke_Level", FrozenSmoke_Level);
        Shader.SetGlobalColor("_Global_Probe_Color_Particle", Global_Probe_Color_Particle);
        Shader.SetGlobalFloat("_Global_Probe_Particle_Contrast", Global_Probe_Particle_Contrast);
        Shader.SetGlobalFloat("_Global_Probe_Particle_Saturate", Global_Probe_Particle_Saturate);
        Shader.SetGlobalFloat("_Global_Probe_Particle_Gray", Global_Probe_Particle_Gray);
        Shader.SetGlobalColor("_Particle_Emission_GlobalColor", GlobalColor_Particle_Emission);
        Shader.SetGlobalColor("_Particle_SunColor", GlobalColor_Particle_SunColor);
    }
}
