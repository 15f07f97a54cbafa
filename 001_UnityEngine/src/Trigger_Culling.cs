/*
 * When the object named PlayerPrefab enters, switches shadow casting on every renderer in Mesh_GO
 * and enables or disables a camera, with CullShadow and CullCameraTrail gating each part. Nothing
 * is undone on exit.
 */
using UnityEngine;

public class Trigger_Culling : MonoBehaviour
{
    public MeshRenderer[] Mesh_GO;
    public bool CullShadow = true, CullCameraTrail = true, CameraOff = true, _Cull_Mode; 
    public Camera _CameraTrial;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            if (CullShadow)
            {
                foreach (MeshRenderer sx in Mesh_GO)
                {
                    // _Cull_Mode true turns shadows off and false turns them on; each renderer is
                    // set the same way.
                    if (_Cull_Mode)
                    {
                        sx.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    }
                    if (!_Cull_Mode)
                    {
                        sx.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    }
                }
            }
            if (CullCameraTrail)
            {
                // CameraOff chooses whether _CameraTrial ends disabled or enabled; enabled is
                // written only when it differs from that value.
                if (CameraOff)
                {
                    if (_CameraTrial.enabled)
                    {
                        _CameraTrial.enabled = false;
                    }
                }
                if (!CameraOff)
                {
                    if (!_CameraTrial.enabled)
                    {
                        _CameraTrial.enabled = true;
                    }
                }
            }
        }
    }
}
