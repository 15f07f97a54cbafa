/*
 * Camera image effect that pixelates the screen. Each frame it turns Range into a block count and
 * block size, then blits through the hidden Pixelation shader, creating the material on first use.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Effects/Pixelation")]
[RequireComponent(typeof(Camera))]
[ImageEffectAllowedInSceneView]
public class Pixelation : MonoBehaviour
{
    public float Range = 0.05f;
    private float Range2 = 0.05f;
    public float Aspect;
    private float k;

    private Vector2 count;
    private Vector2 size;

    private Material mat;

    void Start()
    {
    }


    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (!mat) mat = new Material(Shader.Find("Hidden/Pixelation"));
        if (Range <= 0.01f) Range = 0.01f;
        Range2 = Range * 1024;
        k = Camera.main.aspect;
        Aspect = k;
        // Range 0.05 gives 51.2 blocks across and, at 16:9, 28.8 down, so the blocks stay square
        // on screen.
        count = new Vector2(Range2, Range2 / k);
        size = new Vector2(1f / count.x, 1f / count.y);
        mat.SetVector("BlockCount", count);
        mat.SetVector("BlockSize", size);
        Graphics.Blit(src, dest, mat, 0);
    }
}
