/*
 * While the object named PlayerPrefab stays inside, and TargetName also matches, calls
 * PlayerSpeedFall_Null on its PlayerController every physics step. The component is fetched once
 * and then reused.
 */
using UnityEngine;

public class Trigger_FlyNoDead : MonoBehaviour
{
    public string TargetName = "PlayerPrefab";
    public PlayerController Player_Controller;

	private void Start()
	{
	}

	private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                if (!Player_Controller)
                {
                    Player_Controller = other.gameObject.GetComponent<PlayerController>();
                }
                if (Player_Controller)
                {
                    Player_Controller.PlayerSpeedFall_Null();
                }
            }
        }
    }
}
