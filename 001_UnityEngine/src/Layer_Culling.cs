/*
 * On Start and OnEnable, when CameraComp is set, gives this object's camera per-layer cull
 * distances, each entry of distance scaled by coeff.
 */
using UnityEngine;

public class Layer_Culling : MonoBehaviour
{
    public bool CameraComp = true;
    public float coeff = 0.5f;
    public float[] distance;

    // Start is called before the first frame update
    void Start()
    {
        if (CameraComp)
        {
            UpdateDistance();
        }
    }

    void OnEnable()
    {
        if (CameraComp)
        {
            UpdateDistance();
        }
    }

    public void UpdateDistance()
    {
        Camera cam = GetComponent<Camera>();

        // Unity's layerCullDistances takes one entry per layer, 32 in all, so distance must hold
        // at least 32 values or the loop indexes past its end. With coeff 0.5, an entry of 100
        // becomes 50; an entry of 0 stays 0, which Unity treats as using the camera's far clip
        // plane.
        float[] distances = new float[32];
        for (int i = 0; i < distances.Length; i++)
        {
            distances[i] = distance[i] * coeff;
        }

        cam.layerCullDistances = distances;
    }
}
