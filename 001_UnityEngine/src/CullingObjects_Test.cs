/*
 * Maps number keys to runtime toggles. Keys 1–5 flip the active state of _GameObject entries, and
 * keys 6–9 and 0 switch the terrain's pixel error, its material, a Tessel flag, shadows and the
 * Terrain component itself.
 */
using UnityEngine;

public class CullingObjects_Test : MonoBehaviour
{
    public GameObject[] _GameObject;
    public Terrain Terrain_GO;
    public bool Terrain_Shadow;
    public bool Tessel = false;
    public Material TerrainShader;
    public Material TerrainBaseShader;
    public Material TerrainSimpleShader;
    public bool MatVar = false;
    public bool PixError = false;

    void Start()
    {

    }

    void Update()
    {
        // Keys 1 to 5 index entries 0 to 4, so the array needs at least five objects.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            _GameObject[0].SetActive(!_GameObject[0].activeSelf);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            _GameObject[1].SetActive(!_GameObject[1].activeSelf);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            _GameObject[2].SetActive(!_GameObject[2].activeSelf);
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            _GameObject[3].SetActive(!_GameObject[3].activeSelf);
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            _GameObject[4].SetActive(!_GameObject[4].activeSelf);
        }

        // The flag decides the result, not the terrain's current value. Starting from false, the
        // first press sets a pixel error of 10 (finer geometry) and the next press sets 160.
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            PixError = !PixError;

            if (PixError)
            { Terrain_GO.heightmapPixelError = 10; }

            if (!PixError)
            { Terrain_GO.heightmapPixelError = 160; }
        }

        // As with pixel error, the first press from false picks TerrainBaseShader and the next
        // picks TerrainSimpleShader.
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            MatVar = !MatVar;

            if (MatVar)
            { Terrain_GO.materialTemplate = TerrainBaseShader; }

            if (!MatVar)
            { Terrain_GO.materialTemplate = TerrainSimpleShader; }
        }

        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            Tessel = !Tessel;
        }
        
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            Terrain_GO.enabled = !Terrain_GO.enabled;
        }

        // Terrain_Shadow starts false, so the first press turns shadow casting on, whatever the
        // terrain had before.
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            Terrain_Shadow = !Terrain_Shadow;

            if (!Terrain_Shadow)
            {
                Terrain_GO.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
            if (Terrain_Shadow)
            {
                Terrain_GO.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            }
        }
    }
}
