/*
 * This component has two roles, picked by its flags. An instance with MainComp set polls every 0.2
 * s until it can find the SSMS and SSMSGlobalFog components on the player camera through
 * CutScene_ContComp. From then on, each frame it eases blur weight and fog density toward the Max
 * or Min values, depending on BlurFog_On. An instance with TriggerComp set watches for an object
 * named "PlayerPrefab" in its trigger collider and switches BlurFog_On on the controller held in
 * _BlurFogController: off on enter and on again on exit. Entering also hands that controller the
 * camera components.
 */
namespace SSMS
{
    using UnityEngine;

    public class BlurFogController : MonoBehaviour
    {
        public PlayerController Player_Controller;
        public SSMS _SSMS;
        public SSMSGlobalFog _SSMSGlobalFog;
        public bool TriggerComp = true;
        public bool MainComp;
       public BlurFogController _BlurFogController;
        public bool BlurFog_On = true;
        public CutScene_Controller CutScene_ContComp;

        /// <summary>
        /// Seconds left before the next search for the camera components; it is reset to 0.2 after
        /// every attempt, whether or not the search succeeds.
        /// </summary>
        public float TimerFind = 0.2f;
        void Update()
        {
            if (MainComp)
            {

                if (_SSMS == null)
                {
                    TimerFind -= Time.deltaTime;
                    if (TimerFind <= 0)
                    {
               // Searches only when the menu script and its player controller both exist;
               // otherwise it waits another 0.2 s and tries again.
               if (CutScene_ContComp.Scene_Loaded.Menu_Script && CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller)
                        {
                            _SSMS = CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.gameObject.GetComponent<SSMS>();
                            _SSMSGlobalFog = CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.gameObject.GetComponent<SSMSGlobalFog>();
                        }
                        TimerFind = 0.2f;
                    }
                }


                if (_SSMS)
                {
                    if (BlurFog_On)
                    {

                        // The lerp factor is deltaTime × 2, about 0.033 at 60 fps, so each frame
                        // closes roughly 3.3% of the remaining gap. Starting at 0.1 and heading
                        // for 36, the first frame lands near 1.3.
                        _SSMS.blurWeight = Mathf.Lerp(_SSMS.blurWeight, MaxLevel, Time.deltaTime * 2);
                        _SSMSGlobalFog.IndividDensity = Mathf.Lerp(_SSMSGlobalFog.IndividDensity, MaxDens, Time.deltaTime * 2);
                    }
                    // This is a separate test rather than an else, but the two conditions are
                    // exclusive, so exactly one target applies each frame.
                    if (!BlurFog_On)
                    {
                        _SSMS.blurWeight = Mathf.Lerp(_SSMS.blurWeight, MinLevel, Time.deltaTime * 2);
                        _SSMSGlobalFog.IndividDensity = Mathf.Lerp(_SSMSGlobalFog.IndividDensity, MinDens, Time.deltaTime * 2);
                    }
                }
            }
        }

        void OnTriggerExit(Collider other)
        {
            if(TriggerComp && other.gameObject.name == "PlayerPrefab")
            {
                _BlurFogController.BlurFog_On = true;
            }
        }


        void OnTriggerEnter(Collider other)
        {
            if (TriggerComp && other.gameObject.name == "PlayerPrefab")
            {
                if (!_SSMS)
                {
                    _BlurFogController._SSMS = CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.gameObject.GetComponent<SSMS>();
                    _BlurFogController._SSMSGlobalFog = CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.gameObject.GetComponent<SSMSGlobalFog>();
                }
                // Entering the trigger turns the effect off on the referenced controller, and
                // OnTriggerExit turns it back on.
                _BlurFogController.BlurFog_On = false;
            }
        }
            /// <summary>
            /// Targets for the eased values: 36 while BlurFog_On is true and 0.1 while it is false.
            /// </summary>
            public float MaxLevel = 36;
        public float MinLevel = 0.1f;
        public float MaxDens = 36;
        public float MinDens = 0.1f;
    }
}
