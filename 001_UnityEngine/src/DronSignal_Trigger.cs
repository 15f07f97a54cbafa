/*
 * When the object named TargetName enters, this sets or clears DronSignal on the player's
 * InventarController according to SignalOff and SignalOn. If both are set, SignalOn wins because
 * it is applied last.
 */
using UnityEngine;

public class DronSignal_Trigger : MonoBehaviour
{
    public bool SignalOff;
    public bool SignalOn;

    public PlayerController Player_Controller;

    public string TargetName = "PlayerPrefab";

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            Action();

        } 
    }

    public void Action()
    {
        if(SignalOff) 
        {
            Player_Controller.InventarController.DronSignal = false;
        }

        if (SignalOn)
        {
            Player_Controller.InventarController.DronSignal = true;
        }
    }
}
