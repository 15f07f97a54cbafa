/*
 * A trigger zone that, once armed, sends Buratino NPCs to a fixed Hard_Target for 12 seconds.
 * Entering the zone redirects an NPC; staying inside does too when TriggerStay is set. When the
 * player enters, a PlayerEnter zone arms its linked NPCGoAway, and any other zone disarms itself.
 * The coroutine sets Hard_Target_Mode at once, so the stay path skips NPCs already redirected. The
 * enter path does not check the mode, so each entry starts another timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class NPC_GoAway : MonoBehaviour
{
    public NPC_GoAway NPCGoAway;
    public bool PlayerEnter;
    public Transform Hard_Target;
    public bool _GoAway_On;

    public bool TriggerStay;
    void Start()
    {
        
    }


    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs every physics step. This works only because GoAwayTimer sets
        // Hard_Target_Mode before its first yield, so the next step sees it and skips the NPC.
        if (TriggerStay && (other.CompareTag("EnemyRigid") && other.gameObject.GetComponent<NPC_Connector>() && other.gameObject.GetComponent<NPC_Connector>().BuratinoController != null && (_GoAway_On && !other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Hard_Target_Mode)))
        {
            other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Hard_Target = Hard_Target;
            StartCoroutine(GoAwayTimer(other.gameObject.GetComponent<NPC_Connector>().BuratinoController));
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PlayerTag"))
        {
            if (PlayerEnter)
            {
                // NPCGoAway may be this zone or another one, but it must be assigned when
                // PlayerEnter is true.
                NPCGoAway._GoAway_On = true;
            }
            if (!PlayerEnter)
            {
                _GoAway_On = false;
            }
            
        }
        
        
        
        
        if (other.CompareTag("EnemyRigid") && other.gameObject.GetComponent<NPC_Connector>() && other.gameObject.GetComponent<NPC_Connector>().BuratinoController != null && _GoAway_On)
        {
            other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Hard_Target = Hard_Target;
            StartCoroutine(GoAwayTimer(other.gameObject.GetComponent<NPC_Connector>().BuratinoController));
        }
    }


    IEnumerator GoAwayTimer(Buratino_Controller BuratinoController)
    {
        BuratinoController.Hard_Target_Mode = true;
        yield return new WaitForSeconds(12);
        // Only the mode flag is cleared; Hard_Target stays as set.
        BuratinoController.Hard_Target_Mode = false;
    }
}
