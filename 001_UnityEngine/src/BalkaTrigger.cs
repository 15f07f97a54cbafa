/*
 * Makes a rigidbody lighter while the object named "Drone" is inside this trigger: entering sets
 * the mass to 1 and exiting sets it back to 3. Once a drone has entered, Update rechecks the mass
 * every 0.1 s (the first check comes after 0.2 s). It keeps mass 1 only while the drone is inside
 * and the player's inventory DronState is true, and sets 3 otherwise.
 */
using UnityEngine;

public class BalkaTrigger : MonoBehaviour
{
    public float _Timer = .2f;
    public bool _TriggerEnter;
    public Rigidbody _Rigid_GO;
    public GameObject Drone;
    public PlayerController Player_Controller;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Drone")
        {
            Drone = other.gameObject;
            // The drone's DronController supplies the PlayerController that Update polls for
            // DronState.
            Player_Controller = Drone.GetComponent<DronController>().Player_Controller;
            _Rigid_GO.mass = 1f;
            _TriggerEnter = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Drone")
        {
            _Rigid_GO.mass = 3f;
            _TriggerEnter = false;
        }
    }

    private void Update()
    {
        if (Drone)
        {
            _Timer -= Time.deltaTime;

            if (_Timer <= 0)
            {
                if (_TriggerEnter)
                {
                    if (Player_Controller.InventarController.DronState)
                    {
                        _Rigid_GO.mass = 1f;
                    }
                    else
                    {
                        _Rigid_GO.mass = 3f;
                    }
                }
                else
                {
                    _Rigid_GO.mass = 3f;
                }

                _Timer = .1f;
            }
        }
    }
}
