/*
 * Drives a camera's post-processing profile from public fields that can be set in the inspector,
 * by animation or by other scripts. While the camera is enabled, Update pushes the depth-of-field,
 * black screen, color correction, rain and glass values into the shared profile through
 * ChangeSettings each frame. LateUpdate then overrides parts of that for a tracked focus target, a
 * timed blur ramp and per-frame rain. LateUpdate runs after Update, so its writes are what the
 * frame renders with, while flags it sets, such as DOF_On, reach the profile only on the next
 * Update. Once a second it also publishes a field-of-view based offset as a global shader float.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    [ExecuteInEditMode]
    public class PostpocessController_Animation : MonoBehaviour
    {

        /// <summary>
        /// Awake fills this from the same GameObject, replacing any inspector value.
        /// </summary>
        public Camera CamComp;

        /// <summary>
        /// Profile that every method reads and writes; it must be assigned before Awake, which uses
        /// it immediately.
        /// </summary>
        public PostProcessingProfile PostProcessGame;

        [Header("DOF  ________________________________________________________")]
        public bool DOF_On;
        /// <summary>
        /// ChangeSettings pushes this into focusDistance; while DofTarget is set, LateUpdate
        /// replaces it each frame with the smoothed target distance.
        /// </summary>
        public float DofDistance;
        public float BlurSize = 1;
        public Transform DofTarget;
        private float DofTarget_Dist;
        /// <summary>
        /// Update moves this toward DofTarget_Dist by a fraction of Time.deltaTime * 4 each frame;
        /// at 60 fps that is about 0.067 of the remaining gap per frame.
        /// </summary>
        private float DofTarget_Dist_Lerp;
        private float DofTarget_Timer;
        public float Aperture;
        public float FocalLength;
        [Header("Rain Drop ________________________________________________________")]
        public float Rain_Drop;
        public bool RainUpdate;
        [Header("Broken Glass   перенесено в отдельный шейдер________________________________________________________")]
        public float Broken_Glass;
        [Header("Black Screen ________________________________________________________")]
        public float BlackScreen = 1;
        [Header("Color Correction ________________________________________________________")]
        public Color ColorCor = Color.white;
        [Header("Intro Mode ________________________________________________________")]
        public bool Intro;
        [Header("Killer Mode ________________________________________________________")]
        public bool KillerMode;
        public bool KillerDOF;
        /// <summary>
        /// Blur size for the killer ramp, which LateUpdate raises or lowers by 3 per second.
        /// </summary>
        public float BlurSize_Killer;
        private float NGSS_Offset = 1;
        /// <summary>
        /// Countdown in seconds to the next offset update; starting at 1 delays the first one by
        /// about a second.
        /// </summary>
        private float NGSS_Update = 1;

        private void Awake()
        {
            CamComp = GetComponent<Camera>();
            // Fog drawing is turned on at every Awake, and Intro also turns off screen-space
            // reflection and ambient occlusion in the profile.
            Fog_On();
            if (Intro) { SSR_Off_SSAO_On(); }

        }
        public void SSR_Off_SSAO_On()
        {
            PostProcessGame.screenSpaceReflection.enabled = false;
            PostProcessGame.ambientOcclusion.enabled = false;
        }
        public void Fog_On()
        {
            // The settings are read, one field is changed, and the whole value is assigned back;
            // every settings edit in this class follows that pattern.
            FogModel.Settings fogSettings = PostProcessGame.fog.settings;
            fogSettings.FogDraw = true;
            PostProcessGame.fog.settings = fogSettings;
        }
        public void Fog_Off()
        {
            FogModel.Settings fogSettings = PostProcessGame.fog.settings;
            fogSettings.FogDraw = false;
            PostProcessGame.fog.settings = fogSettings;
        }

        public void BrokenGlass_Max()
        {
            Broken_Glass = 1;
        }

        /// <summary>
        /// Copies the fields into the profile. Update calls it every frame while the camera is
        /// enabled, so values written straight to the profile between calls are overwritten. The
        /// fog settings are read and assigned twice: once for the drop level, once for ShlemLevel.
        /// </summary>
        public void ChangeSettings()
        {
            DepthOfFieldModel.Settings dofSettings = PostProcessGame.depthOfField.settings;
            dofSettings.focusDistance = DofDistance;
            dofSettings.focalLength = FocalLength;
            dofSettings.aperture = Aperture;
            dofSettings.blurSize = BlurSize;
            PostProcessGame.depthOfField.settings = dofSettings;

            if (DOF_On) { PostProcessGame.depthOfField.enabled = true; }
            if (!DOF_On) { PostProcessGame.depthOfField.enabled = false; }

       

            ChromaticAberrationModel.Settings chromSettings = PostProcessGame.chromaticAberration.settings;
            chromSettings.BlackScreen = BlackScreen;
            chromSettings.Color_Correction = ColorCor;
            PostProcessGame.chromaticAberration.settings = chromSettings;

            FogModel.Settings fogSettingsRain = PostProcessGame.fog.settings;
            fogSettingsRain.WaterDropLevel = Rain_Drop; 
            PostProcessGame.fog.settings = fogSettingsRain;

            FogModel.Settings fogSettingsRain2 = PostProcessGame.fog.settings;
            fogSettingsRain2.ShlemLevel = Broken_Glass;
            PostProcessGame.fog.settings = fogSettingsRain2;

        }
        /// <summary>
        /// Writes only the rain drop level. LateUpdate calls it when RainUpdate is set, so a
        /// Rain_Drop changed after Update reaches the profile in the same frame.
        /// </summary>
        public void RainLateUpdate()
        {
            FogModel.Settings fogSettingsRain = PostProcessGame.fog.settings;
            fogSettingsRain.WaterDropLevel = Rain_Drop;
            PostProcessGame.fog.settings = fogSettingsRain;
        }

        /// <summary>
        /// BlackScreen is applied by the next ChangeSettings. If DofTarget is still assigned,
        /// LateUpdate sets DOF_On back to true.
        /// </summary>
        public void Skip_CutScene_Effects()
        {
            DOF_On = false;
            PostProcessGame.depthOfField.enabled = false;
            BlackScreen = 1;
        }
        /// <summary>
        /// Writes fixed lens values straight into the profile. While the camera is enabled, the
        /// next ChangeSettings puts the field values for focusDistance, aperture and focalLength
        /// back.
        /// </summary>
        public void Invetar_DOF_on()
        {
            DepthOfFieldModel.Settings dofSettings = PostProcessGame.depthOfField.settings;
            DOF_On = true;
            PostProcessGame.depthOfField.enabled = true;
            dofSettings.focusDistance = 0.2f;
            dofSettings.aperture = 2;
            dofSettings.focalLength = 11;
            PostProcessGame.depthOfField.settings = dofSettings;
        }
        public void Invetar_DOF_off()
        {
            DOF_On = false;
            PostProcessGame.depthOfField.enabled = false;
        }
        public void RainUpdate_On()
        {
            RainUpdate = true;
        }
        public void KillerMode_On()
        {
            KillerMode = true;
        }
        public void KillerDOF_On()
        {
            KillerDOF = true;
        }
        public void KillerDOF_Off()
        {
            KillerDOF = false;
        }

        private void LateUpdate()
        {
            // A target takes over focus: the smoothed distance becomes DofDistance and DOF is
            // forced on, both applied by the next ChangeSettings.
            if (DofTarget)
            {
                DofDistance = DofTarget_Dist_Lerp;
                DOF_On = true;
            }
            if (KillerMode)
            {
                if (CamComp.enabled)
                {

                    if (KillerDOF)
                    {
                        DOF_On = true;
                        // The check comes before the add, so the value can end slightly above
                        // 0.95. At 60 fps each step adds 0.05, so from 0 it passes 0.95 after 20
                        // frames, about a third of a second.
                        if (BlurSize_Killer <= 0.95f) { BlurSize_Killer += Time.deltaTime * 3; }

                        // Runs after Update's ChangeSettings, so these fixed lens values and the
                        // ramped blur override the field values for this frame.
                        DepthOfFieldModel.Settings dofSettings = PostProcessGame.depthOfField.settings;
                        dofSettings.focusDistance = 0.2f;
                        dofSettings.focalLength = 9;
                        dofSettings.aperture = 1.3f;
                        dofSettings.blurSize = BlurSize_Killer;
                        PostProcessGame.depthOfField.settings = dofSettings;
                    }
                    if (!KillerDOF)
                    {

                        if (BlurSize_Killer >= 0.05f) { BlurSize_Killer -= Time.deltaTime * 3; }

                        // DOF stays on while the blur is above 0.05; the next ChangeSettings
                        // applies the resulting DOF_On.
                        if (BlurSize_Killer <= 0.05f) { DOF_On = false; } else { DOF_On = true; }

                        DepthOfFieldModel.Settings dofSettings = PostProcessGame.depthOfField.settings;
                        dofSettings.blurSize = BlurSize_Killer;
                        PostProcessGame.depthOfField.settings = dofSettings;
                    }
                }
            }


            if (RainUpdate) { RainLateUpdate(); }
        }
        private void NGSS_Offset_Translate()
        {        
            // Maps field of view to an offset: 40 or more gives 0, 30 to 39 gives -0.05, and 29 or
            // less gives -0.1. For example, a 60 degree camera publishes 0.
            if (CamComp.fieldOfView >= 40) { NGSS_Offset = 0; }
            if (CamComp.fieldOfView <= 39 && CamComp.fieldOfView >= 30) { NGSS_Offset = -0.05f; }
            if (CamComp.fieldOfView <= 29) { NGSS_Offset = -0.1f; }

            Shader.SetGlobalFloat("NGSS_Offset", NGSS_Offset);
        }

        private void Update()
        {

            if (CamComp)
            {
                if (CamComp.enabled)
                {
                    ChangeSettings();
                    if (DofTarget)
                    {
                        // Distance is resampled every 0.2 seconds, while the smoothing below runs
                        // every frame.
                        DofTarget_Timer -= Time.deltaTime;
                        if (DofTarget_Timer <= 0)
                        {
                            DofTarget_Dist = Vector3.Distance(DofTarget.position, transform.position);
                            DofTarget_Timer = 0.2f;
                        }

                        DofTarget_Dist_Lerp = Mathf.Lerp(DofTarget_Dist_Lerp, DofTarget_Dist, Time.deltaTime * 4);
                    }
                }
                             
                if (CamComp.enabled)
                {
                    // The one-second countdown runs only while the camera is enabled.
                    NGSS_Update -= Time.deltaTime;
                    if (NGSS_Update <= 0)
                    {
                        NGSS_Offset_Translate();
                        NGSS_Update = 1f;
                    }
                }
            }
        }
        /// <summary>
        /// Only stores the value; ChangeSettings or RainLateUpdate pushes it into the profile.
        /// </summary>
        public void RainScreen_Lerp(float RainScreen)
        {
            Rain_Drop = RainScreen;
        }
    }
}
