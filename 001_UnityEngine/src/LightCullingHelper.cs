/*
 * Lets a tagged light object hand its distance culling to another GameObject's Light.
 */
using UnityEngine;

public class LightCullingHelper : MonoBehaviour
{
    public GameObject _LightGO;

}
