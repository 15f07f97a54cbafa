/*
 * Debug keyboard toggles for checking rendering cost and scene objects. With OnScene set, Update
 * handles keys that flip the light, swap the noclip camera and the player, flip the clipping
 * object and toggle shadows. Without it, Start unparents the object, and Update handles quality
 * levels, removing the robots, and toggling grain, contrast, sun shafts, the VFX component and
 * occlusion culling. Each toggle flips a bool field and then calls the matching setter, which
 * writes that bool into the component, profile model or quality setting.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class TestFreezing_Debug : MonoBehaviour
    {
        /// <summary>
        /// Chooses which key set Update listens to, and whether Start detaches the object from its
        /// parent.
        /// </summary>
        public bool OnScene;
        public GameObject LightGO;
        public GameObject CameraNoclip;
        public Camera PlayerCamera;
        public GameObject PlayerGO;
        public GameObject ClippingComp;
        public CharacterController controller;
        public GameObject Robots;
        public PostProcessingProfile PostProcessGame;
        /// <summary>
        /// A setter only applies its field, so changing one of these fields alone has no effect
        /// until its setter is called.
        /// </summary>
        public bool CharacterControllerState=true;
        public MonoBehaviour ContrastComp;
        public MonoBehaviour SunShaftComp;
        public MonoBehaviour VFXComp;
        public bool FogState = true;
        public bool BloomState = true;
        public bool ChromatAberState = true;
        public bool GrainState = true;
        public bool Contrast = true;
        public bool SunShaft = true;
        public bool VFX = true;
        public bool Shadows = true;
        public bool Culling = true;

        void Start()
        {
            // Detaching makes this a root object, so destroying or disabling its former parent's
            // hierarchy no longer takes it along.
            if (!OnScene) { transform.parent = null; }
        }

        void Update()
        {
            if (OnScene)
            {
                if (Input.GetKeyDown(KeyCode.Keypad1))
                {
                    LightGO.SetActive(!LightGO.activeSelf);
                }
                if (Input.GetKeyDown(KeyCode.N)) //нуливо
                {
                    CameraNoclip.SetActive(!CameraNoclip.activeSelf);
                    // Both are flipped, so if one starts active and the other inactive, each press
                    // swaps between noclip and player.
                    PlayerGO.SetActive(!PlayerGO.activeSelf);
                }
                if (Input.GetKeyDown(KeyCode.C))
                {
                    ClippingComp.SetActive(!ClippingComp.activeSelf);
                }
                if (Input.GetKeyDown(KeyCode.B))
                {
                    Shadows = !Shadows;
                    Shadows_Set();
                }
            }
            if (!OnScene)
            {
                if (Input.GetKeyDown(KeyCode.Keypad2)) //качество1
                {
                    // Keypad 2 to 4 select quality levels 0 to 2; the true argument also applies
                    // expensive changes such as anti-aliasing.
                    QualitySettings.SetQualityLevel(0, true);
                }
                if (Input.GetKeyDown(KeyCode.Keypad3)) //качество2
                {
                    QualitySettings.SetQualityLevel(1, true);
                }
                if (Input.GetKeyDown(KeyCode.Keypad4)) //качество3
                {                
                        QualitySettings.SetQualityLevel(2, true);                   
                }
                if (Input.GetKeyDown(KeyCode.Keypad5)) //робот тест
                {
                    // Removes the robots object for good; no key brings it back.
                    Destroy(Robots);
                }
                if (Input.GetKeyDown(KeyCode.Keypad6)) //грейн
                {
                    GrainState = !GrainState;
                    Grain_Set();
                }
                if (Input.GetKeyDown(KeyCode.Keypad7)) //контраст
                {
                    Contrast = !Contrast;
                    Contrast_Set();
                }
                if (Input.GetKeyDown(KeyCode.Keypad8)) //Лууч
                {
                    SunShaft = !SunShaft;
                    SunShaft_Set();
                }
                if (Input.GetKeyDown(KeyCode.Keypad9))
                {
                    VFX = !VFX;
                    VFX_Set();
                }
                if (Input.GetKeyDown(KeyCode.K))
                {
                    Culling = !Culling;
                    Culling_Set();
                }
            }
        }

        /// <summary>
        /// This setter, Fog_Set, Bloom_Set and ChromatAber_Set have no key in Update; their field
        /// has to be changed and the method called from outside this class.
        /// </summary>
        public void CharacterController_Set()
        {
            if (CharacterControllerState) { controller.enabled = true; }
            if (!CharacterControllerState) { controller.enabled = false; }
        }
        public void Culling_Set()
        {
            // Only PlayerCamera is affected; the noclip camera object is not touched.
            if (Culling) { PlayerCamera.useOcclusionCulling = true; }
            if (!Culling) { PlayerCamera.useOcclusionCulling = false; }
        }
        public void Fog_Set()
        {
            if (FogState) { PostProcessGame.fog.enabled = true; }
            if (!FogState) { PostProcessGame.fog.enabled = false; }
        }
        public void Bloom_Set()
        {
            if (BloomState) { PostProcessGame.bloom.enabled = true; }
            if (!BloomState) { PostProcessGame.bloom.enabled = false; }
        }
        public void ChromatAber_Set()
        {
            if (ChromatAberState) { PostProcessGame.chromaticAberration.enabled = true; }
            if (!ChromatAberState) { PostProcessGame.chromaticAberration.enabled = false; }
        }
        public void Grain_Set()
        {
            if (GrainState) { PostProcessGame.grain.enabled = true; }
            if (!GrainState) { PostProcessGame.grain.enabled = false; }
        }
        public void Contrast_Set()
        {
            if (Contrast) { ContrastComp.enabled = true; }
            if (!Contrast) { ContrastComp.enabled = false; }
        }
        public void SunShaft_Set()
        {
            if (SunShaft) { SunShaftComp.enabled = true; }
            if (!SunShaft) { SunShaftComp.enabled = false; }
        }
        public void VFX_Set()
        {
            if (VFX) { VFXComp.enabled = true; }
            if (!VFX) { VFXComp.enabled = false; }
        }
        public void Shadows_Set()
        {
            // Shadows are a global quality setting, so this affects all rendering. Keypad 2 to 4
            // apply a quality level that carries its own shadow setting.
            if (Shadows) { QualitySettings.shadows = ShadowQuality.All; }
            if (!Shadows) { QualitySettings.shadows = ShadowQuality.Disable; }
        }
    }
}
