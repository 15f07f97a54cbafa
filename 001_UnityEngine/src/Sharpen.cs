using UnityEngine;

// Sharpens the target image to make it look more detailed.
// Works as a post-render effect on the attached camera, also in the editor and in Scene View.
[ExecuteInEditMode, ImageEffectAllowedInSceneView, AddComponentMenu("Effects/Zololgo/Sharpen"), RequireComponent(typeof(Camera))]
public class Sharpen : MonoBehaviour
{
    // Strength of the sharpening passed to the shader.
    [Range(0, 2)]
    public float sharpness = 1;

    // Material used to apply the shader, created once on first render.
    Material mat;
    bool isSupported = default(bool);
    
    // Applies this post-processing effect.
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        // Unity's null check also catches a destroyed material, which is rebuilt here. Shader.Find
        // only finds shaders included in the build.
        if (!mat)
        {
            mat = new Material(Shader.Find("Hidden/Zololgo/Post/Sharpen"));
        }
        
        // Set every frame so inspector changes apply at once.
        mat.SetFloat("_Sharpness", sharpness);

        Graphics.Blit(src, dest, mat, 0);
    }

}
