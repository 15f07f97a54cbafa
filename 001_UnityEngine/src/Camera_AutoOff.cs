/*
 * When ON is set, Awake reduces this object's camera to drawing nothing. It optionally disables
 * the camera, and turns off post-processing, the flare layer, contrast enhancement if present and
 * the listener if assigned.
 */
using UnityEngine;

public class Camera_AutoOff : MonoBehaviour
{
    public bool ON = true;
    public bool CameraOff = true;
    public Camera CamComp;
    public MonoBehaviour PostProcess;
    public AudioListener Listener;

    void Awake()
    {
        if (ON == true)
        {
            if (CameraOff == true)
            {
                CamComp.enabled = false;
            }

            // Culling mask 0 with a depth-only clear means the camera, if left enabled, renders no
            // objects and leaves the colour buffer untouched.
            CamComp.cullingMask = 0;
            CamComp.clearFlags = CameraClearFlags.Depth;
            PostProcess.enabled = false;
            gameObject.GetComponent<FlareLayer>().enabled = false;

            if (gameObject.GetComponent<ContrastEnhance_CS>())
            {
                gameObject.GetComponent<ContrastEnhance_CS>().enabled = false;
            }

            if (Listener)
            {
                Listener.enabled = false;
            }
        }
    }
}
