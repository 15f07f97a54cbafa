// Stand-in for the Unity engine's Terrain and TerrainData: keep the settings, size and trees that the game sets and reads; nothing is drawn.
namespace UnityEngine
{
    public class Terrain : Behaviour
    {
        // The first terrain that is switched on in an active object, or null.
        public static Terrain activeTerrain
        {
            get
            {
                foreach (Terrain terrain in FindObjectsOfType<Terrain>())
                {
                    if (terrain.enabled)
                    {
                        return terrain;
                    }
                }
                return null;
            }
        }

        public TerrainData terrainData { get; set; }

        public Material materialTemplate { get; set; }

        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;

        public float heightmapPixelError { get; set; } = 5f;

        public float basemapDistance { get; set; } = 1000f;

        public float detailObjectDistance { get; set; } = 80f;
    }

    public class TerrainData : Object
    {
        // Width (x), height (y) and length (z) of the terrain in world units.
        public Vector3 size { get; set; }

        public TreeInstance[] treeInstances { get; set; } = new TreeInstance[0];

        public TreePrototype[] treePrototypes { get; set; } = new TreePrototype[0];

        // The splat map, [z, x, layer]: how much of each terrain layer covers each cell (512 by 512 cells, no layers yet).
        internal float[,,] alphamaps = new float[512, 512, 0];

        public int alphamapWidth
        {
            get { return alphamaps.GetLength(1); }
        }

        public int alphamapHeight
        {
            get { return alphamaps.GetLength(0); }
        }

        // The cells from (x, y) over width by height, as [z, x, layer]; cells outside the map are refused as the engine does.
        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            if (x < 0 || y < 0 || width < 0 || height < 0 || x + width > alphamapWidth || y + height > alphamapHeight)
            {
                throw new System.ArgumentException("Trying to access out-of-bounds terrain alphamap information.");
            }
            int layers = alphamaps.GetLength(2);
            float[,,] result = new float[height, width, layers];
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    for (int layer = 0; layer < layers; layer++)
                    {
                        result[row, column, layer] = alphamaps[y + row, x + column, layer];
                    }
                }
            }
            return result;
        }
    }

    // One tree placed on a terrain: position is in 0..1 of the terrain's size; prototypeIndex picks its TreePrototype.
    public struct TreeInstance
    {
        public Vector3 position;
        public int prototypeIndex;
    }

    public class TreePrototype
    {
        public GameObject prefab;
    }
}
