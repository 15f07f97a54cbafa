using UnityEngine;

[ExecuteInEditMode]
public class Material_Spider : MonoBehaviour
{
    public Material Spider_Mat_Share;
    public MeshRenderer Spider_Mesh;
    public SkinnedMeshRenderer Spider_Mesh_Skin;
    public Color Spider_Glow_Color;   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This edits the shared material, so every renderer using it gets this glow, in edit mode
        // too.
        Spider_Mesh_Skin.sharedMaterial.SetColor("_EmissionColor", Spider_Glow_Color);
    }
}
