using UnityEngine;

public class Marker_Detector_Layer : MonoBehaviour
{
    public int Layer_ID = 8;

    // Start is called before the first frame update
    void Start()
    {
        // Overrides the scene's layer at start; the default is 8.
        gameObject.layer = Layer_ID;
    }

}
