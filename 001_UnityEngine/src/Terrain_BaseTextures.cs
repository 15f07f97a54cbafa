/*
 * Every frame, in edit mode too, sends the noise texture to shaders as a global texture, if one is
 * set.
 */
using UnityEngine;


[ExecuteInEditMode]
public class Terrain_BaseTextures : MonoBehaviour
{
    public Texture GlobalNoiseTerrain;
    void Start()
    {

    }
    void Update()
    {
        if (GlobalNoiseTerrain) Shader.SetGlobalTexture("_GlobalNoiseTerrain", GlobalNoiseTerrain);
    }
}
