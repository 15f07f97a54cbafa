// Stand-in for SSMS's SSMSGlobalFog (the scattering fog on the camera): keeps the fog density; draws no fog.
namespace SSMS
{
    using UnityEngine;

    public class SSMSGlobalFog : MonoBehaviour
    {
        public float IndividDensity = 1f;
    }
}
