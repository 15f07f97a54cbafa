// Stand-in for the FastDOF depth-of-field image effect: keeps the focus; blurs nothing.
using UnityEngine;

public class FastDOF : MonoBehaviour
{
    public float Focus;
}
