/*
 * Each frame this copies camera matrices and fog settings into a material and blits the camera
 * image through it. Start must run first so the camera renders a depth texture that the material
 * can sample.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Height_Fog_New : MonoBehaviour
{
    [SerializeField]
    private Camera camera;

    [SerializeField]
    private Material material;

    public Color FogColor = Color.gray;
    public float FogDens = 1f;
    public float FogHeight = 50f;

    public RenderTexture SkyBoxFog;
    public Texture2D NoiseText;

    private void Start()
    {
        camera.depthTextureMode = camera.depthTextureMode | DepthTextureMode.Depth;
    }


    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetMatrix("_ViewProjectInverse", (camera.projectionMatrix * camera.worldToCameraMatrix).inverse);
        Matrix4x4 ViewMatrix = camera.worldToCameraMatrix;
        // Unlike _ViewProjectInverse, this inverse is built from the GPU-adjusted projection for
        // render-texture targets, so platform depth and flip conventions are already applied.
        Matrix4x4 InverseMatrix = Matrix4x4.Inverse(GL.GetGPUProjectionMatrix(camera.projectionMatrix, true) * ViewMatrix);
        material.SetMatrix("_Matrix_Inv_VP", InverseMatrix);

        material.SetColor("_FogColor", FogColor);
        material.SetFloat("_FogDensity", FogDens);
        material.SetFloat("_FogHeight", FogHeight);
        material.SetTexture("_Noise", NoiseText);
        material.SetTexture("_SkyBoxFog", SkyBoxFog);

        Graphics.Blit(source, destination, material);

    }
}
