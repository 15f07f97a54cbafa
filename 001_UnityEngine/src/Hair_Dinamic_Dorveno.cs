using UnityEngine;

[ExecuteInEditMode]
public class Hair_Dinamic_Dorveno : MonoBehaviour
{
    public bool VariantLerp = true;
    public Transform Marker_0;
    public Transform Marker_1;
    public Material HairMat;

    // Start is called before the first frame update
    void Start()
    {
        // Unparented so Marker_1 trails Marker_0 instead of moving with the parent.
        if (VariantLerp)
        {
            Marker_1.parent = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        HairMat.SetVector("_dinamic_Marker_1", Marker_1.position);
        if (VariantLerp)
        {
            // Closes a deltaTime share of the gap each frame, about 63% of it per second.
            Marker_1.position = Vector3.Lerp(Marker_1.position, Marker_0.position, Time.deltaTime);
        }
    }
}
