/*
 * Holds Inspector-set string arrays for difficulty, egg and lightmapping text.
 */
using UnityEngine;

public class Difficult_Descript : MonoBehaviour
{
    public string[] Difficult;
    public string[] Eggs;
    public string[] LightmappingDone;
}
