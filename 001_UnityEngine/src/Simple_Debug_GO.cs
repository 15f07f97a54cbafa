/*
 * Holds inspector references to three objects, two text meshes with distance values and a glass
 * material; it has no behaviour.
 */
using UnityEngine;

public class Simple_Debug_GO : MonoBehaviour
{
    public GameObject _GO_1;
    public GameObject _GO_2;
    public GameObject _GO_3;

    public TextMesh _GlassDistText;
    public float _GlassDist;


    public TextMesh _TessDistText;
    public float _TessDist;

    public Material GlassMat;


}
