/*
 * Sets HardCulTer on the linked Light_Distance_Culling while an object tagged PlayerTag is inside
 * this trigger, and clears it when that object leaves.
 */
using UnityEngine;

public class Trigger_TerrainCul : MonoBehaviour
{
    public Light_Distance_Culling LightDistCulling;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerTag"))
        {
            LightDistCulling.HardCulTer = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerTag"))
        {
            LightDistCulling.HardCulTer = false;
        }

    }

}
