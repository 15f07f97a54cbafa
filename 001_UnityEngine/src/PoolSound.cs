/*
 * Switches the player's footstep category to pool water when an object named PlayerPrefab enters
 * this trigger, and back when it leaves. The PlayerController is cached on first contact.
 */
using UnityEngine;

public class PoolSound : MonoBehaviour
{
    public PlayerController Player_Controller;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            if (Player_Controller == null)
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            Action(1);
        }
    }
    
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            // Exit fetches the controller too, in case this trigger never saw the enter.
            if (Player_Controller == null)
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            Action(0);
        }
    }

    /// <summary>
    /// 1 turns water footsteps on and 0 turns them off. Any other value does nothing.
    /// </summary>
    public void Action(int _ID)
    {
        if (_ID == 0)
        {
            Player_Controller.StepCategory_WaterPool_Off();
        }
        
        if (_ID == 1)
        {
            Player_Controller.StepCategory_WaterPool_On();
        }
    }
}
