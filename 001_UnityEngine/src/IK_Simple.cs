/*
 * Drives a procedural leg: a foot target steps onto ground found by a downward raycast, and in
 * LateUpdate the leg root turns toward it while a chain of bones gets extra local rotation worked
 * out linearly from the root-to-target distance. Update moves the target and measures _DistFin,
 * and LateUpdate reads these values to bend LegRoot, LegRoot2, LegRoot2_2 and LegRoot3. Level is a
 * 0 to 1 weight shared by every bone correction, so switching FootIK fades them in or out instead
 * of snapping.
 */
using UnityEngine;

public class IK_Simple : MonoBehaviour
{
    public bool EventAnimator;

    public bool FootIK;
    float FootIK_lerp;
    public Transform Root;
    public Transform Target;
    public Vector3 LegCorrect;
    public Vector3 LegOffset;
    public Vector3 Rot;
    public Vector3 RotOfTarget;
    //+++++++++++++++++++++++++++
    [Header("   ____________________________________________________________")]
    public float Level1 = 17f;
    public float Level1_Correct = -38f;
    public float Level1_Up = 17f;
    public float Level1_Correct_Up = -38f;
    public float Level2 = 17f;
    public float Level2_Correct = -38f;
    public float Level2_2 = 17f;
    public float Level2_2_Correct = -38f;
    public float Level3 = 17f;
    public float Level3_Correct = -38f;
    Vector3 RotCash;
    float Level;
    public Transform LegRoot;
    public float Level1_naklon; public float Level1_Correct_naklon;
    //---------------------------
    //---------------------------
    [Header(" _______________________")]
    public Transform LegRoot2;
    //---------------------------
    //---------------------------
    [Header(" _______________________")]
    public Transform LegRoot2_2;
    //---------------------------
    //---------------------------
    [Header(" _______________________")]
    public Transform LegRoot3;
    //------------------------
    [Header("   ____________________________________________________________")]
    public Transform RayTR;
    RaycastHit hitIK;
    public LayerMask Ray_Mask;
    public Vector3 Marker;
    float _DistFin;
    public float IK_Correct_1; public float IK_Correct_1_2;
    public float IK_Correct_2;
    public float IK_Correct_2_2;
    //---------------------------
    //---------------------------
    [Header("   ____________________________________________________________")]
    public bool StepCan = true;
    public Transform Ray_StepTR; public Transform Ray_Step_Marker;
    RaycastHit hitIK_step;
    Vector3 Target_Tar;
    public float Y_Float;
    //------------------------

    void Start()
    {
        // Detached so the foot target keeps its world position while the body moves; its mesh is
        // only a helper and is hidden.
        Target.parent = null;
        Target.gameObject.GetComponent<MeshRenderer>().enabled = false;
    }

    void Update()
    {

        if (FootIK)
        {
            // This is an exponential approach: with deltaTime 0.016, each frame closes about 24%
            // of the remaining gap to 1 or 0.
            Level = Mathf.Lerp(Level, 1, Time.deltaTime * 15);
        }
        else Level = Mathf.Lerp(Level, 0, Time.deltaTime * 15);



        if (Ray_StepTR && StepCan)
        {
            print(" Raycast ");
            // Casts up to 2 units straight down; on a miss the marker keeps its old position.
            if (Physics.Raycast(Ray_StepTR.position, -Vector3.up, out hitIK_step, 2f, Ray_Mask))
            {
                Ray_Step_Marker.position = hitIK_step.point;
            }

            // A new step starts only once the ground point is 2 or more units from the foot. The
            // goal sits 0.3 above the ground, and Y_Float adds a 0.3 lift that decays, which gives
            // the foot an arc.
            if (Vector3.Distance(Ray_Step_Marker.position, Target.position) >= 2)
            {
                Y_Float = 0.3f;
                Target_Tar = new Vector3(Ray_Step_Marker.position.x, Ray_Step_Marker.position.y + 0.3f, Ray_Step_Marker.position.z);
            }


            Target.position = Vector3.Lerp(Target.position, Target_Tar, Time.deltaTime * 15);


            Vector3 Temp_Pos = Target.position;
            Temp_Pos += new Vector3(0, Y_Float, 0);
            // Caps the foot 0.2 below the ray origin so the lift never raises it above the body.
            if (Temp_Pos.y >= Ray_StepTR.position.y - 0.2f)
            {
                Temp_Pos.y = Ray_StepTR.position.y - 0.2f;
            }
            Target.position = Temp_Pos;

            // Y_Float falls by 5 per second, so a 0.3 lift is gone after about 0.06 seconds.
            if (Y_Float >= 0.01f)
            {
                Y_Float -= Time.deltaTime * 5;
            }
        }



        if (RayTR)
        {
            // This is the vertical gap between the foot target and RayTR, and it adds an extra
            // bend term for LegRoot2 and LegRoot3.
            _DistFin = Mathf.Abs(Target.position.y - RayTR.position.y);
        }



    }


    public void LerpStart(int ID)
    {
    }

    public void LerpOff(int ID)
    {
    }

    void LateUpdate()
    {


        // The offsets are added to whatever local angles the bones hold at this point in the
        // frame. While EventAnimator is true, the leg is left alone.
        if (!EventAnimator)
        {
            float Dist = Vector3.Distance(Root.position, Target.position);




            Quaternion rotations = Quaternion.LookRotation(Target.position - Root.position, -Vector3.up);
            Root.rotation = Quaternion.Slerp(Root.rotation, rotations, 15 * Time.deltaTime);


            RotCash = LegRoot.localEulerAngles;
            // Each term is a gain times a measure plus a constant, scaled by Level. For example,
            // Level1_Up 17, Level1_Correct_Up -38, Dist 3 and Level 1 add 17*3-38 = 13 degrees to
            // y, and 6.5 degrees at Level 0.5.
            RotCash.z += (Root.localEulerAngles.z * Level1 + Level1_Correct) * Level;
            RotCash.y += (Level1_Up * Dist + Level1_Correct_Up) * Level;
            RotCash.x += (Root.localEulerAngles.z * Level1_naklon + Level1_Correct_naklon) * Level;
            LegRoot.localEulerAngles = RotCash;




            RotCash = LegRoot2.localEulerAngles;
            RotCash.y += (Dist * Level2 + Level2_Correct) * Level;
            // The second y term bends the bone further in proportion to the foot's height gap.
            RotCash.y += (_DistFin * IK_Correct_1 + IK_Correct_1_2) * Level;
            LegRoot2.localEulerAngles = RotCash;

            RotCash = LegRoot2_2.localEulerAngles;
            RotCash.y += (Dist * Level2_2 + Level2_2_Correct) * Level;
            LegRoot2_2.localEulerAngles = RotCash;

            RotCash = LegRoot3.localEulerAngles;
            RotCash.y += (Dist * Level3 + Level3_Correct) * Level;
            RotCash.y += (_DistFin * IK_Correct_2 + IK_Correct_2_2) * Level;
            LegRoot3.localEulerAngles = RotCash;

        }











    }



}
