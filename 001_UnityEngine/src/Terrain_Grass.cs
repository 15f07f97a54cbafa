/*
 * Every frame, in edit mode too, publishes as global shader values the car position, push power
 * and radius, grass material settings, snow level and terrain textures. It also reads the global
 * _BloomTex and gives it to the smoke material as _GrabTexture, so the material receives whatever
 * texture was last set under that name.
 */
using UnityEngine;


[ExecuteInEditMode]
public class Terrain_Grass : MonoBehaviour
{
    public Shader Shader;

    public Transform Car;
    public float Power;
    public float Radius;
    public Texture2D Grad;

    public Texture2D NormalGrass;

    public float GrassMetallic;
    public float GrassGlossiness;
    public float GrassOffsetVertex;

    public Texture GrabPass;
    public Material SmokeMat;

    public Texture TerrainDisplaceMap;
    public Texture2D GlobalNoiseTexture;

    public float GrassSnowLevel;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The field Shader has the same name as its type, so C# resolves these calls to the static
        // Shader methods. They work even when the field is unassigned.
        Shader.SetGlobalVector("_ObjPosPlayer", Car.position);
        Shader.SetGlobalFloat("_ObjPosPower", Power);
        Shader.SetGlobalFloat("_ObjPosRadius", Radius);

        Shader.SetGlobalTexture("_GradientTex", Grad);

        Shader.SetGlobalFloat("_GrassMetallic", GrassMetallic);
        Shader.SetGlobalFloat("_GrassGlossiness", GrassGlossiness);
        Shader.SetGlobalTexture("_NormalGrass", NormalGrass);
        Shader.SetGlobalFloat("_GrassOffsetVertex", GrassOffsetVertex);

        GrabPass = Shader.GetGlobalTexture("_BloomTex");
        SmokeMat.SetTexture("_GrabTexture", GrabPass);

        Shader.SetGlobalTexture("_DisplaceMapTerrain", TerrainDisplaceMap);
        Shader.SetGlobalTexture("_GlobalNoiseTexture", GlobalNoiseTexture);

        Shader.SetGlobalFloat("_GrassSnowLevel", GrassSnowLevel);
    }
}
