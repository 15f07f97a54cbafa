/*
 * Applies menu choices to two post-processing profiles, one for the menu and one for gameplay.
 * Most setters take an integer option index and write the same enabled state and quality level
 * into both profiles, so the menu preview and the game stay in step. Brightness is also set on
 * both. The depth-of-field presets and the vignette toggle touch only the menu profile, and SSAO
 * quality only the game profile. In the enable setters, an index with no matching branch leaves
 * the profiles unchanged.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class PostprocessController : MonoBehaviour {

        public MenuScriptMain Menu_Script;
        public PostProcessingProfile PostProcessMenu;
        public PostProcessingProfile PostProcessGame;

        void Start()
        {

        }

        public void Vignette()
        {
            // Toggles, so two calls restore the previous state; the game profile's vignette is not
            // touched.
            PostProcessMenu.vignette.enabled = !PostProcessMenu.vignette.enabled;
        }

        public void SSAO_Set(int SSAOID)
        {
            if (SSAOID == 0)
            { PostProcessMenu.ambientOcclusion.enabled = false; PostProcessGame.ambientOcclusion.enabled = false; }
            if (SSAOID == 1)
            { PostProcessMenu.ambientOcclusion.enabled = true; PostProcessGame.ambientOcclusion.enabled = true; }
        }
        public void SSAO_Quality(int Quality_ID)
        {
            // Index 0 sets tonkShadow and 1 to 4 clear it. Any other index leaves tonkShadow as it
            // was but is still passed to SwitchQuality. Only the game profile changes.
            AmbientOcclusionModel.Settings ao = PostProcessGame.ambientOcclusion.settings;
            if (Quality_ID == 0){ao.tonkShadow = true;}
            if (Quality_ID == 1){ao.tonkShadow = false;}
            if (Quality_ID == 2){ao.tonkShadow = false;}
            if (Quality_ID == 3){ao.tonkShadow = false;}
            if (Quality_ID == 4) { ao.tonkShadow = false; }
            PostProcessGame.ambientOcclusion.settings = ao;
            PostProcessGame.ambientOcclusion.SwitchQuality(Quality_ID);
        }
        /// <summary>
        /// 0 turns reflections off in both profiles. 1 and 2 turn them on and pass the same number
        /// to SwitchQuality, so the index is also the quality level.
        /// </summary>
        public void SSR_Set(int SSRID)
        {
            if (SSRID == 0)
            {
                PostProcessMenu.screenSpaceReflection.enabled = false;
                PostProcessGame.screenSpaceReflection.enabled = false;
            }
            if (SSRID == 1)
            {
                PostProcessMenu.screenSpaceReflection.enabled = true;
                PostProcessGame.screenSpaceReflection.enabled = true;
                PostProcessMenu.screenSpaceReflection.SwitchQuality(1);
                PostProcessGame.screenSpaceReflection.SwitchQuality(1);
            }
            if (SSRID == 2)
            {
                PostProcessMenu.screenSpaceReflection.enabled = true;
                PostProcessGame.screenSpaceReflection.enabled = true;
                PostProcessMenu.screenSpaceReflection.SwitchQuality(2);
                PostProcessGame.screenSpaceReflection.SwitchQuality(2);
            }
        }
        /// <summary>
        /// Same mapping as SSR_Set: 0 is off, and 1 or 2 turns the effect on with that quality
        /// level in both profiles.
        /// </summary>
        public void Antial_Set(int AntialID) //антиалиасинг
            {
            if (AntialID == 0)
                {
                PostProcessMenu.antialiasing.enabled = false;
                PostProcessGame.antialiasing.enabled = false;
            }
            if (AntialID == 1)
            {
                PostProcessMenu.antialiasing.enabled = true;
                PostProcessGame.antialiasing.enabled = true;
                PostProcessMenu.antialiasing.SwitchQuality(1);
                PostProcessGame.antialiasing.SwitchQuality(1);
            }
            if (AntialID == 2)
            {
                PostProcessMenu.antialiasing.enabled = true;
                PostProcessGame.antialiasing.enabled = true;
                PostProcessMenu.antialiasing.SwitchQuality(2);
                PostProcessGame.antialiasing.SwitchQuality(2);
            }
        }

        /// <summary>
        /// Brightness is stored in each profile's chromatic aberration settings; both are written
        /// so menu and game match.
        /// </summary>
        public void Brigh_Set(float BrighFloat)
        {
            ChromaticAberrationModel.Settings chromSettings = PostProcessMenu.chromaticAberration.settings;
            chromSettings.Brightness = BrighFloat;
            PostProcessMenu.chromaticAberration.settings = chromSettings;

            ChromaticAberrationModel.Settings chromSettings2 = PostProcessGame.chromaticAberration.settings;
            chromSettings2.Brightness = BrighFloat;
            PostProcessGame.chromaticAberration.settings = chromSettings2;

        }

        /// <summary>
        /// An aperture of 0.14 gives the menu a strong depth-of-field blur, and Menu_Dof_Off's 5 a
        /// weak one; neither changes whether the model is enabled.
        /// </summary>
        public void Menu_Dof_On()
        {
            DepthOfFieldModel.Settings dofSettings = PostProcessMenu.depthOfField.settings;
            dofSettings.aperture = 0.14f;
            PostProcessMenu.depthOfField.settings = dofSettings;

        }
        public void Menu_Dof_Off()
        {
            DepthOfFieldModel.Settings dofSettings = PostProcessMenu.depthOfField.settings;
            dofSettings.aperture = 5f;
            PostProcessMenu.depthOfField.settings = dofSettings;
        }
        /// <summary>
        /// Sets the menu focus distance to 8; Menu_Dof_Dist_1 sets it to 1.
        /// </summary>
        public void Menu_Dof_Dist_8()
        {
            DepthOfFieldModel.Settings dofSettings = PostProcessMenu.depthOfField.settings;
            dofSettings.focusDistance = 8f;
            PostProcessMenu.depthOfField.settings = dofSettings;
        }
        public void Menu_Dof_Dist_1()
        {
            DepthOfFieldModel.Settings dofSettings = PostProcessMenu.depthOfField.settings;
            dofSettings.focusDistance = 1f;
            PostProcessMenu.depthOfField.settings = dofSettings;
        }
    }
}
