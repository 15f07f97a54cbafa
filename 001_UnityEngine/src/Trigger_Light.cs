/*
 * Turns LightGO on while the object named PlayerPrefab is inside the trigger and off when it
 * leaves.
 */
using UnityEngine;

public class Trigger_Light : MonoBehaviour
{
    public Light LightGO;


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            LightGO.enabled = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            LightGO.enabled = false;
        }
    }
}
