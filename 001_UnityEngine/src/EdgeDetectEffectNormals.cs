/*
 * Draws an edge-detection effect over opaque geometry. Start builds a hidden material from
 * edgeDetectShader and asks the camera for a depth-normals texture. OnRenderImage copies the
 * public settings into that material each frame, then blits through it, and OnDestroy frees the
 * material. Without a shader the component disables itself, and while no material exists frames
 * are copied through unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class EdgeDetectEffectNormals : MonoBehaviour
{
    public float Offset = -0.56f;
    public float Ssao_radius = 0.12f;
    public Shader edgeDetectShader;
    public Color edgeColor = Color.black;
    public Color backgroundColor = Color.white;
    public float sampleDistance = 1.0f;
    public float sensitivityDepth = 1.0f;
    public float sensitivityNormals = 1.0f;
    public float edgesOnly = 0.0f;


    private Material edgeDetectMaterial = null;

    void Start()
    {
        if (edgeDetectShader == null)
        {
            Debug.LogError("EdgeDetect shader is missing!");
            enabled = false;
            return;
        }

        edgeDetectMaterial = new Material(edgeDetectShader);
        edgeDetectMaterial.hideFlags = HideFlags.HideAndDontSave;
        // DepthNormals makes the camera render a combined depth and normals texture that shaders
        // can sample.
        GetComponent<Camera>().depthTextureMode = DepthTextureMode.DepthNormals;
    }

    [ImageEffectOpaque]
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (edgeDetectMaterial == null)
        {
            Graphics.Blit(source, destination);
            return;
        }
        editor();

        Graphics.Blit(source, destination, edgeDetectMaterial);
    }

    void OnDestroy()
    {
        if (edgeDetectMaterial != null)
            DestroyImmediate(edgeDetectMaterial);
    }

    void editor()
    {
        edgeDetectMaterial.SetFloat("_EdgesOnly", edgesOnly);
        edgeDetectMaterial.SetFloat("_Offset", Offset);
        edgeDetectMaterial.SetColor("_EdgeColor", edgeColor);
        edgeDetectMaterial.SetColor("_BackgroundColor", backgroundColor);
        edgeDetectMaterial.SetFloat("_SampleDistance", sampleDistance);
        // The x component holds the normals sensitivity and y the depth sensitivity; z and w stay
        // zero.
        edgeDetectMaterial.SetVector("_Sensitivity", new Vector4(sensitivityNormals, sensitivityDepth, 0.0f, 0.0f));
        edgeDetectMaterial.SetFloat("_Ssao_radius", Ssao_radius);
    }
}
