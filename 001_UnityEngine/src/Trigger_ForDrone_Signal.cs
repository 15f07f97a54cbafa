/*
 * Limits the drone's MaxDistance to 5 while the object named Drone is inside the trigger and sets
 * it to 40 when the drone leaves. The DronController is looked up on the first enter or exit and
 * kept in _Dron_Controller for later calls.
 */
using UnityEngine;

public class Trigger_ForDrone_Signal : MonoBehaviour
{
    public DronController _Dron_Controller;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Drone")
        {
            if (_Dron_Controller == null)
            {
                if (other.gameObject.GetComponent<DronController>())
                {
                    _Dron_Controller = other.gameObject.GetComponent<DronController>();
                }
            }
            if (_Dron_Controller)
            {
                SignalOn();
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Drone")
        {
            if (_Dron_Controller == null)
            {
                if (other.gameObject.GetComponent<DronController>())
                {
                    _Dron_Controller = other.gameObject.GetComponent<DronController>();
                }
            }
            if (_Dron_Controller)
            {
                SignalOff();
            }
        }
    }

    public void SignalOn()
    {
        _Dron_Controller.MaxDistance = 5f;
    }

    /// <summary>
    /// 40 is written on exit whatever MaxDistance held before the drone entered.
    /// </summary>
    public void SignalOff()
    {
        _Dron_Controller.MaxDistance = 40f;
    }
}
