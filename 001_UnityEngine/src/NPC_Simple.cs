/*
 * Moves a NavMesh agent toward Target and drives its animator from the measured movement. Every
 * 0.1 seconds, UpdateFX samples the distance moved, the distance to Target and the height of the
 * ground under a downward ray. Each frame, Update smooths the turn rate, runs AnimationSet to pick
 * walk or run speeds and animator values, and applies Fact_Speed to the agent. The destination is
 * set only while Movie is true. LateUpdate then adds a turn-based yaw offset to two torso bones.
 */
using UnityEngine;
using UnityEngine.AI;

public class NPC_Simple : MonoBehaviour
{
    public Animator anim;
    public Transform Target;
    public NavMeshAgent navAgent;

    public bool Movie;
    
    
    /// <summary>
    /// Agent speed, eased in AnimationSet toward Run_Speed, Walk_Speed, or the average of the two.
    /// </summary>
    public float Fact_Speed = 3f;
    public float Walk_Speed = 3f;
    public float Run_Speed = 5;
    public bool Run;
    public float Walk_Anim_Speed = 0.5f;
    public float Run_Anim_Speed = 0.5f;
    [Header(" ______________________________________________________")]
    public float Fastest_Dist_Predel = 5f;
    public float Run_Dist_Predel = 5;
    
    [Header(" ______________________________________________________")]
    public float factSpeed = 1;
    float timer = 0.2f;
    float dist = 1;
    private float factSpeed_cash;
    private float factSpeed_cashUpdate;
    
    private Vector3 lastPosition;
    private float RunLerp = 0;
    public float DistRayRef = 1;
    [Header(" ______________________________________________________")]
    public Transform Main_Root;
    
    public Transform Tors_0_TR;
    public Transform Tors_TR;
    public Transform Tors2_TR;
    Vector3 Tors_Cash;
    public float Rotat;
    private float currentAngularVelocity;

    public float Rot_Naklon = 1;
    private float lerpNaklon = 1;
    
    
    private Vector3 lastFacing;
    public float isRotating_Float;

    [Header(" Raycast ______________________________________________________")]
    public Transform RayCast;
    RaycastHit hit_Raycast;
    public LayerMask Ray_Mask;
    Vector3 Marker_Ray;
    public float DistRay = 0;
    
    void Start()
    {
        factSpeed_cash = 0;
        factSpeed_cashUpdate = 0;
    }


    
    
    void Update()
    {
        
        
        Vector3 currentFacing = transform.forward;
        // The yaw change since last frame in degrees, negative when turning right. The value
        // depends on frame time and is smoothed at rate 5.
        float angle = Vector3.SignedAngle(currentFacing, lastFacing, Vector3.up);
        lastFacing = currentFacing;
        isRotating_Float = Mathf.Lerp(isRotating_Float, angle, Time.deltaTime * 5f);
        
        
        timer -= Time.deltaTime;
        // The first sample comes after 0.2 seconds, then every 0.1.
        if (timer <= 0)
        {
            UpdateFX();
            timer = 0.1f;
        }
        
        
        
        factSpeed_cash = Mathf.Lerp(factSpeed_cash, factSpeed_cashUpdate, Time.deltaTime * 10);
        
        
        // Distance per 0.1 second sample × 10 gives units per second, so moving 0.3 gives 3.
        // lastPosition starts at zero, so the first sample measures from the world origin.
        factSpeed = factSpeed_cashUpdate * 10;

        

        AnimationSet();

        navAgent.speed = Fact_Speed;


        if (Movie)
        {
            // Target must be set even when Movie is false, because UpdateFX reads its position on
            // every sample.
            navAgent.destination = Target.transform.position;
        }
        
         
    }



    void UpdateFX()
    {
        
        
        factSpeed_cashUpdate = Vector3.Distance(transform.position, lastPosition);

        lastPosition = transform.position;
        
        dist = Vector3.Distance(transform.position, Target.transform.position);
        
        // The ray goes 2 units down. On a miss, DistRay and Marker_Ray keep their last values. For
        // a hit 1.3 away with DistRayRef 1, DistRay becomes 0.3.
        if (Physics.Raycast(RayCast.position, -Vector3.up, out hit_Raycast, 2F, Ray_Mask))
        {
            Marker_Ray = hit_Raycast.point;

            DistRay = Vector3.Distance(RayCast.position, hit_Raycast.point);

            DistRay -= DistRayRef;


        }
        
        
    }

    
    
    
//Gizmos ________________________________________________________________________
    
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(Marker_Ray, 0.05f);
    }

    
    //Animations ______________________________________________________________
    void AnimationSet()
    {   
        
        // With the defaults, Target 6 away and a measured 3.2 units per second gives Run; 4 away
        // gives walking.
        if (dist >= Run_Dist_Predel && factSpeed >= Walk_Speed)
        {
            Run = true;
        }
        else
        {
            Run = false;
        }



        float Anim_Fact_Speed = factSpeed;

        if (Run)
        {
            Fact_Speed = Mathf.Lerp(Fact_Speed, Run_Speed,  Time.deltaTime * 5);
 
            // While running, the animation speed factor never drops below 1 × Run_Anim_Speed.
            if (Anim_Fact_Speed <= 1)
            {
                Anim_Fact_Speed = 1;
            }
            
            anim.SetFloat("Walk_Speed", Anim_Fact_Speed * Run_Anim_Speed);

            RunLerp = Mathf.Lerp(RunLerp, 1, Time.deltaTime * 4);
        }
        else
        {
            
            // Within Fastest_Dist_Predel, animation speed is capped at Walk_Speed + 0.5 and the
            // agent eases to Walk_Speed. Farther away, the cap is + 2.5 and the target speed is (3
            // + 5) / 2 = 4 with the defaults. That can lift measured speed past Walk_Speed and
            // switch to Run.
            if (dist <= Fastest_Dist_Predel)
            {
                
                if (Anim_Fact_Speed >= Walk_Speed + 0.5f)
                {
                    Anim_Fact_Speed = Walk_Speed + 0.5f;
                }
                
                Fact_Speed = Mathf.Lerp(Fact_Speed, Walk_Speed,  Time.deltaTime * 5);
               
                
            }
            else
            {
                if (Anim_Fact_Speed >= Walk_Speed + 2.5f)
                {
                    Anim_Fact_Speed = Walk_Speed + 2.5f;
                }
                Fact_Speed = Mathf.Lerp(Fact_Speed, (Walk_Speed + Run_Speed) / 2,  Time.deltaTime * 5);
            }
            
            

            anim.SetFloat("Walk_Speed", Anim_Fact_Speed * Walk_Anim_Speed);

            RunLerp = Mathf.Lerp(RunLerp, 0, Time.deltaTime * 4);
        }
        

        anim.SetFloat("RunLerp", RunLerp);
        
        
        
        // The Walk bool turns off at 0.1 units per second or less.
        if (factSpeed <= 0.1f)
        {
            anim.SetBool("Walk", false);
        }
        else
        {
            anim.SetBool("Walk", true);
        }
        
        
        
        
        
        Tors_Cash = Main_Root.localEulerAngles;
        // Lean in degrees. For example, DistRay 0.3 with Rot_Naklon 10 eases Main_Root's local z
        // toward 3.
        lerpNaklon = Mathf.Lerp(lerpNaklon, Rot_Naklon * DistRay, Time.deltaTime * 5);
        Tors_Cash.z = lerpNaklon;
        Main_Root.localEulerAngles = Tors_Cash;
    }
    





    void LateUpdate()
    {
        
     

        // Runs after the Animator, so the Rotat × isRotating_Float offset is added to each bone's
        // pose for this frame. On a bone the Animator does not write, the offset would keep adding
        // up.
        Tors_Cash = Tors_TR.localEulerAngles;
        Tors_Cash.y += Rotat * isRotating_Float;
        Tors_TR.localEulerAngles = Tors_Cash;     
        
        Tors_Cash = Tors2_TR.localEulerAngles;
        Tors_Cash.y += Rotat * isRotating_Float;
        Tors2_TR.localEulerAngles = Tors_Cash;
    }
    
    
}
