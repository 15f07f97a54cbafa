/*
 * Pushes the assigned NPC away from this object's position after the player touches its trigger.
 * The trigger callbacks set Push to 1. Update then sends PushPower × Push and lowers Push by 4 per
 * second, so one touch pushes for about a quarter second with falling strength. About every 0.77
 * seconds, CheckActive turns the capsule trigger on only while the NPC is enabled, its navAgent is
 * enabled and DeadState is 0.
 */
using UnityEngine;
using UnityEngine.AI;

public class NPC_Pusher : MonoBehaviour
{
    public Buratino_Controller BuratinoController;
    public Spider_Enemy SpiderEnemy; 
    
    public float Push;
    public float PushPower = 3;

    public CapsuleCollider CapsuleTrigger;
    public float Timer_Up = 0.7f;
    public float Timer_StayTrigger = 0.33f;
    

    void Update()
    {
        // With PushPower 3, the force starts at 3 and reaches 0 after 0.25 seconds. Push may stay
        // just under 0.01 after decaying, which sends nothing.
        if (Push >= 0.01f)
        {
            // No push is sent while BuratinoController.Zahvat is set.
            if (BuratinoController && !BuratinoController.Zahvat)
            {
                BuratinoController.Push_From_Player(gameObject.transform.position, PushPower * Push);
            }

            if (SpiderEnemy)
            {
                SpiderEnemy.Push_From_Player(gameObject.transform.position, PushPower * Push);
            }

            Push -= Time.deltaTime * 4;
        }
    
        Timer_Up -= Time.deltaTime;
        // The first check waits 0.7 seconds, and later checks run every 0.77 seconds.
        if (Timer_Up <= 0)
        {
            CheckActive();
            Timer_Up = 0.77f;
        }

        
    }





    void CheckActive()
    {
        if (BuratinoController && BuratinoController.navAgent)
        {
            if (BuratinoController.enabled && BuratinoController.navAgent.enabled && BuratinoController.DeadState == 0)
            {
                if (CapsuleTrigger && !CapsuleTrigger.enabled)
                {
                    CapsuleTrigger.enabled = true;
                }
            }
            else
            {
                if (CapsuleTrigger && CapsuleTrigger.enabled)
                {
                    CapsuleTrigger.enabled = false;
                }
            }
        }
        
        
        // If both controllers are assigned, this branch runs last, so the spider's state decides
        // the trigger.
        if (SpiderEnemy )
        {
            if (SpiderEnemy.enabled && SpiderEnemy.navAgent.enabled && SpiderEnemy.DeadState == 0)
            {
                if (CapsuleTrigger && !CapsuleTrigger.enabled)
                {
                    CapsuleTrigger.enabled = true;
                }
            }
            else
            {
                if (CapsuleTrigger && CapsuleTrigger.enabled)
                {
                    CapsuleTrigger.enabled = false;
                }
            }
        }
    }
    
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PlayerTag"))
        {
            Push = 1f;
        }
    }   
    private void OnTriggerStay(Collider other)
    {
        // This one timer is shared by every collider staying inside and counts down on each of
        // their calls. The first refresh comes after 0.33 seconds, then every 0.23.
        Timer_StayTrigger -= Time.deltaTime;
        if (Timer_StayTrigger <= 0)
        {
            if (other.CompareTag("PlayerTag"))
            {
                Push = 1f;
            }

            Timer_StayTrigger = 0.23f;
        }
    }
}
