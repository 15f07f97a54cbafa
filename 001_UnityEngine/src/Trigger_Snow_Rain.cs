/*
 * Drives the player's under-obstacle state from trigger contact. With Trigger_Enter or
 * Trigger_Exit set, entry only sets UnderObstacle_Big to 1 or 0. Otherwise, for ID 1, entering or
 * staying (with TriggerStay) sets UnderObstacleTrigger with distance 5, and exiting clears it. In
 * Exit_Point_Mode each such action also sets UnderObstacle_Big from the nearest of four exit
 * points.
 */
using UnityEngine;

public class Trigger_Snow_Rain : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    [Header("   Not Work____________________________________________________________")]
    public bool Exit_Point_Mode;
    public Transform[] Exit_Point;
    public float[] Exit_Point_Dist;
    public int Point_Exit;
    [Header("   Version 2 triggers____________________________________________________________")]
    public bool Trigger_Enter, Trigger_Exit;
    public PlayerController Player_Controller;
    public string TargetName = "PlayerPrefab";
    public bool Enter_State, TriggerStay;
    /// <summary>
    /// Decremented once per staying collider each physics step, so several overlapping colliders
    /// shorten the interval; it resets to 0.6 after each expiry whatever its Inspector start value.
    /// </summary>
    public float StayTimer = 0.6f;
    public int ID = -1;

    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                // For any other TargetName, Player_Controller must already be assigned in the
                // Inspector before the calls below use it.
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            Action();

            if (Trigger_Enter)
            {
                Player_Controller.UnderObstacle_Big = 1;
            }
            if (Trigger_Exit)
            {
                Player_Controller.UnderObstacle_Big = 0;
            }
            Enter_State = true;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (TriggerStay)
        {
            StayTimer -= Time.deltaTime;

            if(StayTimer <= 0f)
            {
                // With the default TargetName the stay check matches the PlayerTag tag, otherwise
                // the object's name; && binds tighter than ||, so the two halves are separate
                // cases.
                if(TargetName == "PlayerPrefab" && other.gameObject.CompareTag("PlayerTag") || TargetName != "PlayerPrefab" && other.gameObject.name == TargetName)
                {
                    // Player_Controller is set only on entry or exit, so a stay before any entry
                    // does nothing.
                    if (Player_Controller)
                    {
                        Action();
                    }
                }

                StayTimer = 0.6f;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
            }

            ActionExit();
            Enter_State = false;
        }
    }

    public void Action()
    {
        if (!Trigger_Enter && !Trigger_Exit)
        {
            if(ID == 1)
            {
                Player_Controller.UnderObstacleTrigger = true;
                Player_Controller.UnderObstacleTrigger_Distance = 5f;

                if (Exit_Point_Mode)
                {
                    Check_PointDist();
                }
            }
            
        }
    }
    public void ActionExit()
    {
        if (!Trigger_Enter && !Trigger_Exit)
        {
            if (ID == 1)
            {
                Player_Controller.UnderObstacleTrigger = false;

                if (Exit_Point_Mode)
                {
                    Check_PointDist();
                }
            }
        }
    }

    /// <summary>
    /// Needs four entries in Exit_Point and Exit_Point_Dist and Point_Exit from 0 to 3. Example:
    /// distances 3, 7, 2 and 9 give LowestDist 2, so Point_Exit 2 sets UnderObstacle_Big to 0 and
    /// any other index sets 1. On a tie every tied point counts as nearest.
    /// </summary>
    public void Check_PointDist()
    {
        Exit_Point_Dist[0] = Vector3.Distance(Player_Controller.gameObject.transform.position, Exit_Point[0].position);
        Exit_Point_Dist[1] = Vector3.Distance(Player_Controller.gameObject.transform.position, Exit_Point[1].position);
        Exit_Point_Dist[2] = Vector3.Distance(Player_Controller.gameObject.transform.position, Exit_Point[2].position);
        Exit_Point_Dist[3] = Vector3.Distance(Player_Controller.gameObject.transform.position, Exit_Point[3].position);

        float LowestDist = Mathf.Min(new float[] { Exit_Point_Dist[0], Exit_Point_Dist[1], Exit_Point_Dist[2], Exit_Point_Dist[3] });

        if (Exit_Point_Dist[Point_Exit] == LowestDist)
        {
            Player_Controller.UnderObstacle_Big = 0;
        }
        else
        {
            Player_Controller.UnderObstacle_Big = 1;
        }
    }
}
