/*
 * A ScriptableObject asset that holds a blend map and its normal map.
 */
using UnityEngine;

public class TerrainBlendData : ScriptableObject
{
    [SerializeField]
    public Texture2D blendmap;
    public Texture2D blendnormalmap;
}
