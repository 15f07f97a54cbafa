// Stand-in for the DOF_Unity4 depth-of-field image effect (Unity 4's scatter DOF): keeps its lens settings; blurs nothing.
using UnityEngine;

public class DOF_Unity4 : MonoBehaviour
{
    public float focalLength = 10f;
    public float focalSize = 0.05f;
    public float aperture = 11.5f;
    public float maxBlurSize = 2f;
}
