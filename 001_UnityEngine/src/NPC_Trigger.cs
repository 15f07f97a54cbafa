/*
 * Reacts to colliders entering or leaving this trigger volume, with several independent behaviours
 * switched on by inspector flags. OnTriggerEnter may play a water splash at the entrant's
 * position, fire a one-off scripted reaction when TargetGo enters, hand the linked locker to an
 * NPC whose Buratino controller can search lockers, and open a closed door for NPCs. Which
 * scripted reaction fires is chosen by ID: an animator trigger, a cutscene call or the Groza
 * coroutine. OnTriggerExit clears the locker's in-trigger state. The locker branch writes fields
 * on both Locker_Component and the NPC's BuratinoController, so all three share state.
 */
using UnityEngine;
using System.Collections;

public class NPC_Trigger : MonoBehaviour {

    public GameObject TargetGo;
    public int ID;
    public GameObject[] AnimGO;
    public CutScene_Controller CutScene_ContComp;
    public bool Open_Door;

    public bool WaterSplash;
    public Transform WaterSplash_TR;
    public ParticleSystem WaterSplash_Part;
    public AudioSource WaterSplash_Sound;

    [Header(" ______________________________________________________")]
    public bool Shkaf_Trigger = true;
    public DoorScript Locker_Component;
    /// <summary>
    /// Rolled on each qualifying entry as 0 to 14, because the int overload of Random.Range
    /// excludes its upper bound. A roll of 2 or 3 picks the closed-locker branch, and a roll of 5
    /// picks the open-locker branch.
    /// </summary>
    public int RandomID;
    /// <summary>
    /// Flips each time a closed-locker roll hits 2 or 3, so only every other such hit sends the NPC
    /// to the locker.
    /// </summary>
    public bool Pause;
    public Base_Door_Script DoorScript;

    void Start()
    {
        
    }

    void OnTriggerExit(Collider other)
    {
        // Uses the same four-part test as OnTriggerEnter, and each GetComponent result is checked
        // before it is dereferenced.
        if (Shkaf_Trigger && other.gameObject.GetComponent<NPC_Connector>() && other.gameObject.GetComponent<NPC_Connector>().BuratinoController && other.gameObject.GetComponent<NPC_Connector>().BuratinoController.CanFindLocker)
        {
            // Clears the in-trigger flag and restarts the locker's trigger timer from zero once
            // the NPC has left.
            Locker_Component.BotInTrigger = false;

            Locker_Component.NPC_TriggerTime = 0;
        }
    }

    void OnTriggerEnter(Collider other)
    {

        // The splash moves under the entrant on X and Z but keeps its own height, so it stays on
        // the water surface. Pitch varies between 0.8 and 1.14 on each play.
        if (WaterSplash && other.gameObject.layer == 21)
        {
            WaterSplash_TR.position = new Vector3(other.gameObject.transform.position.x, WaterSplash_TR.position.y, other.gameObject.transform.position.z);
            WaterSplash_Part.Play();
            WaterSplash_Sound.pitch = Random.Range(0.8f,1.14f);
            WaterSplash_Sound.PlayOneShot(WaterSplash_Sound.clip);
        }


        // Scripted reactions fire only for the configured TargetGo, and disabling the BoxCollider
        // afterwards makes each one happen once.
        if (TargetGo)
        {
            if (other.gameObject == TargetGo)
            {
                if (ID == 1)
                {
                    AnimGO[0].GetComponent<Animator>().SetTrigger("DoorCollision");
                    base.gameObject.GetComponent<BoxCollider>().enabled = false;
                }

                if (ID == 2)
                {
                    CutScene_ContComp.MuraveyCloseDoor();
                    base.gameObject.GetComponent<BoxCollider>().enabled = false;
                }

                if (ID == 3)
                {
                    // Groza uses both AnimGO[0] (its AudioSource) and AnimGO[1], so both entries
                    // must be assigned when ID is 3.
                    StartCoroutine(Groza());
                    base.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }

        if (Shkaf_Trigger && other.gameObject.GetComponent<NPC_Connector>() && other.gameObject.GetComponent<NPC_Connector>().BuratinoController && other.gameObject.GetComponent<NPC_Connector>().BuratinoController.CanFindLocker)
        {
            RandomID = Random.Range(0, 15);

            // The locker's look target is given to the NPC before any roll, so it is set even when
            // neither branch below fires.
            other.gameObject.GetComponent<NPC_Connector>().BuratinoController.LookTargetEnemyLocker= Locker_Component.LookTargetEnemy;

            Locker_Component.BuratinoController = other.gameObject.GetComponent<NPC_Connector>().BuratinoController;
            Locker_Component.NPCTrigger = gameObject.GetComponent<NPC_Trigger>();
            Locker_Component.BotInTrigger = true;

            // Closed locker: the NPC is sent there only when RandomTarget is set, RandomID is 2 or
            // 3 and Pause is false. For example, a roll of 3 with Pause false sends it and sets
            // Pause true, so the next 2-or-3 roll is skipped.
            if (other.gameObject.GetComponent<NPC_Connector>().BuratinoController.RandomTarget && !Locker_Component.Open)
            {
                if (RandomID == 2 || RandomID == 3)
                {
                    if (!Pause)
                    {
                        other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Locker_Component = Locker_Component;
                        other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Locker_Enemy_Pose = Locker_Component.Pose_For_Enemy;
                        other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Locker_CheckHolost_Target = Locker_Component.LookTarget1;
                        other.gameObject.GetComponent<NPC_Connector>().BuratinoController.LookTargetEnemyLocker = Locker_Component.LookTargetEnemy;

                        other.gameObject.GetComponent<NPC_Connector>().BuratinoController.LockerTarget_Random();
                    }
         
                    Pause = !Pause;
                 
                }
            }

            // Open locker: a roll of 5 (one chance in 15) calls LockerTarget, but only when the
            // controller's LockerCheckRandom is set.
            if (other.gameObject.GetComponent<NPC_Connector>().BuratinoController.RandomTarget && Locker_Component.Open && RandomID == 5)
            {
                 if (other.gameObject.GetComponent<NPC_Connector>().BuratinoController.LockerCheckRandom)
                {
                    other.gameObject.GetComponent<NPC_Connector>().BuratinoController.Locker_Enemy_Pose = Locker_Component.Pose_For_Enemy;
                    other.gameObject.GetComponent<NPC_Connector>().BuratinoController.LookTargetEnemyLocker = Locker_Component.LookTargetEnemy;
                    other.gameObject.GetComponent<NPC_Connector>().BuratinoController.LockerTarget();
                }
               
            }

        }

        // The door opens for any entrant carrying an NPC_Connector while DoorScript.Open is 0.
        // This branch does not depend on Shkaf_Trigger or CanFindLocker.
        if (Open_Door && other.gameObject.GetComponent<NPC_Connector>() && DoorScript.Open == 0)
        {
           
            DoorScript.OpenDoor_Enemy();
            DoorScript.OpenDoor_State();         
        }
    }

    IEnumerator Groza()
    {
        // The sound and the object appear after 0.2 seconds, and the object is hidden again six
        // seconds later.
        yield return new WaitForSeconds(0.2f);
        AnimGO[0].GetComponent<AudioSource>().Play();
        AnimGO[1].SetActive(true);
        yield return new WaitForSeconds(6);
        AnimGO[1].SetActive(false);
    }
}
