/*
 * Sets the player's Walk_Speed_Base to Speed_New while the object named PlayerPrefab is inside and
 * back to Speed_Def when it leaves. The PlayerController is fetched from the colliding object each
 * time, and the result overwrites the serialized Player_Controller field.
 */
using UnityEngine;

public class TriggerSpeedControl : MonoBehaviour
{
    public float Speed_Def = 1f;
    public float Speed_New = 1f;
    public PlayerController Player_Controller;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            Player_Controller = other.gameObject.GetComponent<PlayerController>();
            Player_Controller.Walk_Speed_Base = Speed_New;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            Player_Controller = other.gameObject.GetComponent<PlayerController>();
            Player_Controller.Walk_Speed_Base = Speed_Def;
        }
    }
}
