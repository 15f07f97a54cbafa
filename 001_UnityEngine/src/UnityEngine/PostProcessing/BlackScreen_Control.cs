using UnityEngine;
using UnityEngine.Rendering;
namespace UnityEngine.PostProcessing
{
    public class BlackScreen_Control : MonoBehaviour
    {
        public PostProcessingProfile PostProcessGame;

        private float _lastGlobalBlackScreen = -1;
        private float tolerance = 0.001f;

        void Update()
        {

            float current = PostProcessGame.chromaticAberration.settings.BlackScreen;

            // Pushes the global shader value only when it moved by more than 0.001; the -1 start
            // forces a push on the first frame.
            if (Mathf.Abs(_lastGlobalBlackScreen - current) > tolerance)
            {
                Shader.SetGlobalFloat("_GlobalBlackScreen", current);
                _lastGlobalBlackScreen = current;
            }
        }
    }
}
