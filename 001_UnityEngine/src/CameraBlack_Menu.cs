/*
 * Switches off depth texture rendering for this object's camera at start.
 */
using UnityEngine;

public class CameraBlack_Menu : MonoBehaviour
{
    void Start()
    {
        Camera cam = GetComponent<Camera>();
        cam.depthTextureMode = DepthTextureMode.None;
    }
}
