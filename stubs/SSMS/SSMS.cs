// Stand-in for SSMS (screen-space multiple scattering, on the camera): keeps the blur weight; blurs nothing.
namespace SSMS
{
    using UnityEngine;

    public class SSMS : MonoBehaviour
    {
        public float blurWeight = 1f;
    }
}
