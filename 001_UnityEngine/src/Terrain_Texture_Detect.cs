/*
 * Reads terrain texture weights under a world position. GetTerrainTexture turns the position into
 * alphamap cell coordinates, then copies the first four layer weights of that single cell into
 * textureValues. Start must run first to set the terrain and create the array.
 */
using UnityEngine;

public class Terrain_Texture_Detect : MonoBehaviour
{
    public Transform TerrainText_Detect_TR;
    public Terrain_Texture_Detect TerrainText_Detect;
    public Transform playerTransform;

    public Terrain t;

    public int posX;
    public int posZ;

    public float[] textureValues;

    void Start()
    {
        t = Terrain.activeTerrain;
        textureValues = new float[4];
    }

    public void GetTerrainTexture(Vector3 playerPose)
    {
        ConvertPosition(playerPose);
        CheckTexture();
    }

    void ConvertPosition(Vector3 playerPosition)
    {
        // The offset from the terrain origin is divided by the terrain size to get 0..1, then
        // scaled by the alphamap resolution and truncated. Example: size 1000, resolution 512 and
        // offset 250 give 0.25 × 512 = 128.
        Vector3 terrainPosition = playerPosition - t.transform.position;

        Vector3 mapPosition = new Vector3(terrainPosition.x / t.terrainData.size.x, 0, terrainPosition.z / t.terrainData.size.z);

        float xCoord = mapPosition.x * t.terrainData.alphamapWidth;
        float zCoord = mapPosition.z * t.terrainData.alphamapHeight;

        this.posX = (int)xCoord;
        this.posZ = (int)zCoord;
    }

    void CheckTexture()
    {
        // A 1×1 read returns one cell, indexed [0, 0, layer]. The terrain needs at least four
        // layers.
        float[,,] splatmapData = t.terrainData.GetAlphamaps(posX, posZ, 1, 1);
        textureValues[0] = splatmapData[0, 0, 0];
        textureValues[1] = splatmapData[0, 0, 1];
        textureValues[2] = splatmapData[0, 0, 2];
        textureValues[3] = splatmapData[0, 0, 3];
    }
    /// <summary>
    /// Editor menu action that stores a Terrain_Texture_Detect found on a child object other than
    /// this one. If several exist, the last found wins.
    /// </summary>
    [ContextMenu("_Find Terrain Texture Detector")]
    void Find_Terrain_Texture_Detector()
    {
        foreach (Transform ForTr in gameObject.GetComponentsInChildren<Transform>())
        {
            if (ForTr.gameObject.GetComponent<Terrain_Texture_Detect>() && ForTr.gameObject != gameObject)
            {
                TerrainText_Detect = ForTr.gameObject.GetComponent<Terrain_Texture_Detect>();
            }
        }
    }
}
