/*
 * Camera image effect that also runs in edit mode. Each frame it turns Range and the main camera's
 * aspect into three block grids, the second and third three and five times denser than the first.
 * It passes them to mat with a fog texture, colour and _Glitch, then blits the source through pass
 * 0.
 */
using UnityEngine;

[AddComponentMenu("Effects/Dron_Fog")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class Dron_Fog : MonoBehaviour
{
    public float Range = 0.05f;
    private float Range2 = 0.05f;

    public Color FogColor;

    public RenderTexture FogTexture;

    public Material mat;
    public float _Glitch;

    public float Aspect;
    private float k;
    private Vector2 count;
    private Vector2 size;

    private void Start()
    {
        
    }
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        // Keeps Range at 0.01 or more, so the counts stay nonzero and their reciprocals stay
        // finite. The clamped value is written back to the public field.
        if(Range <= 0.01f)
        {
            Range = 0.01f;
        }
        // Example with Range 0.05: the counts are 51.2, 153.6 and 256 columns. At aspect 16/9 the
        // first grid has 51.2 / 1.78 ≈ 28.8 rows.
        Range2 = Range * 1024f;
        float Range3 = Range * 1024f * 3f;
        float Range4 = Range * 1024f * 5f;


        // Reads Camera.main, not the camera this component is on, and mirrors the value into
        // Aspect.
        k = Camera.main.aspect;
        Aspect = k;

        count = new Vector2(Range2, (Range2 / k));
        Vector2 count2 = new Vector2(Range3, (Range3 / k));
        Vector2 count3 = new Vector2(Range4, (Range4 / k));

        // Each block size is one over its count. For example, 1 / 51.2 ≈ 0.0195 of the screen per
        // column.
        size = new Vector2(1f / count.x, 1f / count.y);
        Vector2 size2 = new Vector2(1f / count2.x, 1f / count2.y);
        Vector2 size3 = new Vector2(1f / count3.x, 1f / count3.y);

        mat.SetTexture("_SkyBoxTex_Dron", FogTexture);
        mat.SetVector("BlockCount", count);
        mat.SetVector("BlockCount2", count2);
        mat.SetVector("BlockCount3", count3);
        mat.SetVector("BlockSize", size);
        mat.SetVector("BlockSize2", size2);
        mat.SetVector("BlockSize3", size3);
        mat.SetColor("_FogColor", FogColor);
        mat.SetFloat("_Glitch", _Glitch);

        Graphics.Blit(src, dest, mat, 0);

    }
}
