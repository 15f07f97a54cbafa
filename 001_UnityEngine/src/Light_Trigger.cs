/*
 * Sets the player's forward light to LightPower while an object named TargetName is inside this
 * trigger zone, and sets it to zero after the object leaves. With a positive TimerOff, Update
 * counts that many seconds down after exit; with TimerOff at zero, a coroutine checks again two
 * physics steps later. Before zeroing, both paths check the controller's InLight_Trigger flag,
 * which OnTriggerStay sets on every physics step, so the light stays on while another zone still
 * holds the player.
 */
using UnityEngine;

public class Light_Trigger : MonoBehaviour
{
    public PlayerController Player_Controller;
    public string TargetName = "PlayerPrefab";
    public float LightPower = 1f;
    /// <summary>
    /// Seconds between exit and switching the light off; exactly 0 selects the two-step deferred
    /// path instead of the countdown.
    /// </summary>
    public float TimerOff;
    /// <summary>
    /// Reloaded from TimerOff on every entry, so re-entering restarts the full delay.
    /// </summary>
    float _timer_Off;
    public bool InTrigger;
    /// <summary>
    /// True from entry until the countdown expires, so the countdown runs only once per exit.
    /// </summary>
    public bool Act;
    public GameObject Player_GO;

    void Start()
    {
        
    }


    void Update()
    {
        // Countdown mode only; e.g. TimerOff 2 at 0.02 s per frame reaches zero about 100 frames
        // after exit.
        if (TimerOff >= 0.01f)
        {
           
            if (Act && !InTrigger)
            {
                _timer_Off -= Time.deltaTime;
                if (_timer_Off <= 0)
                {
                    // Leaving this zone while standing in another must not switch off the light
                    // that zone provides.
                    if (!Player_Controller.InLight_Trigger)
                    {
                        Player_Controller.Light_Forward = 0;
                    }
                    // Cleared whether or not the light was zeroed, which ends this countdown.
                    Act = false;
                }
            }
        }
        

    }

    private void OnTriggerStay(Collider other)
    {
        
        // The player object is found once from the first collider carrying a PlayerController;
        // later stays compare against it by reference.
        if (Player_GO == null)
        {
            PlayerController _Player;
            if (other.gameObject.TryGetComponent<PlayerController>(out _Player))
            {
                Player_GO = _Player.gameObject;
            }
        }


        if (Player_GO != null)
        {
            if (other.gameObject == Player_GO)
            {
                // Stay can run before any enter has filled Player_Controller, hence the null
                // check.
                if (Player_Controller != null)
                {
                    Player_Controller.InLight_Trigger = true;
                }


            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {


        // Matched by object name; objects with other names are ignored.
        if (other.gameObject.name == TargetName)
        {
            if (Player_Controller == null)
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            Player_Controller.Light_Forward = LightPower;
            InTrigger = true;
            _timer_Off = TimerOff;
            Act = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {


        if (other.gameObject.name == TargetName)
        {
            if (Player_Controller == null)
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            InTrigger = false;

            // Cleared here; another zone's stay sets the flag again on its next step, before the
            // deferred check below runs.
            Player_Controller.InLight_Trigger = false;

            if (TimerOff == 0)
            {
                StartCoroutine(Light_Off_After_Step());
            }
        }
    }

    private System.Collections.IEnumerator Light_Off_After_Step()
    {
        // Two fixed steps give every zone's OnTriggerStay a chance to set InLight_Trigger again
        // before the check.
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        if (!InTrigger && !Player_Controller.InLight_Trigger)
        {
            Player_Controller.Light_Forward = 0;
        }
    }
}
