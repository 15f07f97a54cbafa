/*
 * Relays a call by sending EngineTrySound_Click to the Car_Component object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSound_Event : MonoBehaviour
{
    public GameObject Car_Component;
    public void TrySound()
    {
        Car_Component.SendMessage("EngineTrySound_Click");
    }
}
