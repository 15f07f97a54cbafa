/*
 * Pressing G activates the Drones object; nothing here deactivates it.
 */
using UnityEngine;

public class DroneSpawnTest : MonoBehaviour
{
    public GameObject Drones;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.G))
        {
            Drones.SetActive(true);
        }
    }
}
