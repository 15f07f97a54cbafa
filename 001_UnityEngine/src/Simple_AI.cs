/*
 * Switches an NPC between its full Buratino_Controller and a cheap wander mode, based on distance
 * to the controller's TargetDorveno. Every TimerDef seconds, Check_Distance enables the controller
 * within Dist and disables it beyond, but only once CanSimple_AI has been set, one real second
 * after enabling. While the controller is off, Update picks a random nearby destination every 4 to
 * 10 seconds and pushes it to the NavMeshAgent every 0.2 seconds. It also drives the walk
 * animation from the measured speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Simple_AI : MonoBehaviour {

	private Vector3 Target;
    public bool Target_For_Cut_Mode;
    public Transform Target_For_Cut;
	private Transform Dorveno_Target;
	public Animator anim;
	public NavMeshAgent navAgent;
	/// <summary>
	/// Shared countdown: both the distance check and the Random_Target speed update decrement and
	/// reset it.
	/// </summary>
	private float Timer = 0.1f;
    private float TimerDef = 1.0f;
    private float TimerRandomTarget = 0.1f;

    private float Timer_Mov = 0.2f;
    private Transform Trans;
    public Buratino_Controller BuratinoController;
    public float Dist = 150;
    public bool Smart_AI = true;
    private float Distant;

    [HideInInspector]
    public Vector3 lastPosition;

    public float WalkSpeed_Agent = 1f;

    public bool CanSimple_AI;

    public float Anim_WalkSpeed_Base = 1f;

    public bool Random_Target;

    public float RandomOffset = 10f;

    public float factSpeed = 1f;

    public float factSpeed_Max_ForAnim = 15f;



    void OnEnable()
    {
        StartCoroutine(CanSimple_AI_On());
    }
    void Awake ()
    {
        Trans = transform;

        // Each instance gets its own check interval of 1 to 2 seconds, so instances' checks are
        // staggered.
        TimerDef = Random.Range(1.0f, 2.0f);

        navAgent = gameObject.GetComponent<NavMeshAgent>();

        if(BuratinoController)
        {
            anim = BuratinoController.anim;
            Anim_WalkSpeed_Base = BuratinoController.Anim_WalkSpeed_Base;
        }

        // The agent's speed at startup is kept, and Check_Distance restores it on each check while
        // in simple mode.
        WalkSpeed_Agent = navAgent.speed;
    }

    void SetTarget()
    {
        // Picks a random point within RandomOffset on X and Z and within 3 units vertically. For
        // example, at (0,0,0) with an offset of 10, the point lies in a 20 by 6 by 20 box. In cut
        // mode, the fixed Target_For_Cut position replaces it.
        Target.x = Random.Range(Trans.position.x - RandomOffset, Trans.position.x + RandomOffset);
        Target.z = Random.Range(Trans.position.z - RandomOffset, Trans.position.z + RandomOffset);

        Target.y = Random.Range(Trans.position.y - 3f, Trans.position.y + 3f);

        if (Target_For_Cut_Mode)
        {
            Target = Target_For_Cut.position;
        }
    }

    void Update_Speed()
    {
        // Speed is the displacement since the last sample times 7, capped at
        // factSpeed_Max_ForAnim. Samples come roughly every TimerDef seconds, so the value scales
        // with the interval rather than being units per second.
        factSpeed = Vector3.Distance(Trans.position, lastPosition) * 7f;
        if (factSpeed >= factSpeed_Max_ForAnim) factSpeed = factSpeed_Max_ForAnim;
        lastPosition = Trans.position;
    }

    void Enable_Smart_AI()
	{
        BuratinoController.factSpeed_cash = 0f;
        BuratinoController.factSpeed_cashUpdate = 0f;
        BuratinoController.factSpeed = 0f;

        BuratinoController.lastPosition = Trans.position;

        BuratinoController.enabled = true;
    }

    void Disable_Smart_AI()
	{
        // Called so that lastPosition is set to the current spot; the speed it computes is then
        // discarded.
        Update_Speed();

        factSpeed = 0;

        BuratinoController.enabled = false;
       
    }

    void Check_Distance()
    {
        Distant = Vector3.Distance(Trans.position, BuratinoController.TargetDorveno.position);

        if (CanSimple_AI)
        {
            // Beyond Dist, the controller is switched off only while the player is alive. Within
            // Dist, it is switched on again unless DeadState is 1.
            if (Vector3.Distance(Trans.position, BuratinoController.TargetDorveno.position) >= Dist)
            {
                if (BuratinoController.enabled && BuratinoController.Player_Controller && !BuratinoController.Player_Controller.DamageController.Dead) Disable_Smart_AI();
            }
            else
            {
                if (!BuratinoController.enabled && BuratinoController.DeadState != 1) Enable_Smart_AI();
            }
        }

        // Smart_AI mirrors the controller's state whether or not switching was allowed this check.
        Smart_AI = BuratinoController.enabled;
        Dorveno_Target = BuratinoController.TargetDorveno;

        if (!Smart_AI)
        {
            navAgent.speed = WalkSpeed_Agent;
            Update_Speed();
        }
    }
   
    void Update ()
    {

        // Distance checks run only once the controller has a target.
        if (BuratinoController)
            if (BuratinoController.TargetDorveno)
            {
                Timer -= Time.deltaTime;

                if (Timer <= 0f)
                {
                    Check_Distance();

                    Timer = TimerDef;
                }
            }
			
		if(Random_Target)
		{
					Timer -= Time.deltaTime;
					
                    if (Timer <= 0f)
                    {
                        Update_Speed();

                        Timer = TimerDef;
                    }
		}

        // Random Target Change

        if (Dorveno_Target || Random_Target)
        {
            // Wandering runs only in simple mode. Dorveno_Target is first set by Check_Distance,
            // so without Random_Target nothing wanders until that first check.
            if (!Smart_AI)
            {
                TimerRandomTarget -= Time.deltaTime;

                if (TimerRandomTarget <= 0f)
                {
                    SetTarget();

                    TimerRandomTarget = Random.Range(4f, 10f);
                }

                Timer_Mov -= Time.deltaTime;

                if (Timer_Mov <= 0f)
                {
                    navAgent.destination = Target;
                    // Animation speed is Anim_WalkSpeed_Base × factSpeed × 0.08; for example, a
                    // base of 1 and factSpeed of 10 give 0.8. Walk is then cleared when factSpeed
                    // is 0.1 or less.
                    anim.SetFloat("Walk_Speed", Anim_WalkSpeed_Base * factSpeed * 0.08f);
                    anim.SetBool("Walk", true);


                    if (factSpeed <= 0.1f)
                    {
                        anim.SetBool("Walk", false);
                    }
                    else anim.SetBool("Walk", true);


                    anim.SetFloat("RunLerp", 0f);

                    Timer_Mov = 0.2f;
                }

            }
        }

    }

    IEnumerator CanSimple_AI_On()
    {
        // Uses a realtime wait, so time-scale changes do not delay the switch. Until then,
        // Check_Distance leaves the controller as it is.
        yield return new WaitForSecondsRealtime(1);

        CanSimple_AI = true;
    }

}
