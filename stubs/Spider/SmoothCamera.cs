// Stand-in for the procedural spider asset's SmoothCamera: its target pose is kept on the camera's own transform; nothing follows the spider.
using UnityEngine;

public class SmoothCamera : MonoBehaviour
{
    // The target the camera eases toward; with nothing to ease, the camera is its own target.
    public Transform getCameraTarget()
    {
        return transform;
    }

    public Quaternion getCamTargetRotation()
    {
        return transform.rotation;
    }

    public Vector3 getCamTargetPosition()
    {
        return transform.position;
    }

    public void setTargetRotation(Quaternion rotation)
    {
        transform.rotation = rotation;
    }

    public void setTargetPosition(Vector3 position)
    {
        transform.position = position;
    }
}
