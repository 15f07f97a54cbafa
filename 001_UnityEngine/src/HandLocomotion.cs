/*
 * While InventarController reports DronState, each late frame bends the finger joints on top of
 * their current pose and resets two stick transforms to stored angles. The left value copies
 * LeftFingerRef at once, while the two right values ease toward their refs. All offsets are added
 * to whatever pose the joints already have at that point in the frame.
 */
using UnityEngine;

public class HandLocomotion : MonoBehaviour
{
    public Inventar_Controller InventarController;

    public float LeftFinger;
    public float LeftFingerRef;
    public float LeftFinger_Correct;
    public Transform LeftFing;
    public Transform LeftFing2;
    private Vector3 LeftFingCash;
    private Vector3 LeftFing2Cash;

    public float RightFinger;
    public float RightFingerRef;
    public Transform RightFing;
    public Transform RightFing2;
    private Vector3 RightFingCash;
    private Vector3 RightFing2Cash;
    public float RightFinger2;
    public float RightFinger2Ref;

    public Transform[] Stick;
    public Vector3[] Stick_Cash;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
       // Unity's object bool check means a missing or destroyed controller skips the whole pose
       // change.
       if (InventarController && InventarController.DronState)
       {
            LeftFinger = LeftFingerRef;

            // Easing is scaled by frame time. With deltaTime 0.02, each frame closes 10% of the
            // remaining gap to RightFingerRef.
            RightFinger = Mathf.Lerp(RightFinger, RightFingerRef, Time.deltaTime * 5);
            RightFinger2 = Mathf.Lerp(RightFinger2, RightFinger2Ref, Time.deltaTime * 5);

            LeftFingCash = LeftFing.localEulerAngles;
            LeftFingCash.y += LeftFinger;
            LeftFingCash.x += LeftFinger*2;
            LeftFingCash.z += LeftFinger_Correct;
            LeftFing.localEulerAngles = LeftFingCash;

            LeftFing2Cash = LeftFing2.localEulerAngles;
            LeftFing2Cash.y += LeftFinger * 5;
            LeftFing2.localEulerAngles = LeftFing2Cash;

            RightFingCash = RightFing.localEulerAngles;
            RightFingCash.y += RightFinger;
            RightFingCash.x -= RightFinger * 1.5f;
            RightFingCash.y += RightFinger2;
            RightFing.localEulerAngles = RightFingCash;

            RightFing2Cash = RightFing2.localEulerAngles;
            // The two right values push the second joint's z in opposite directions, with weights
            // 8 and 3.
            RightFing2Cash.z -= RightFinger * 8;
            RightFing2Cash.z += RightFinger2 * 3;
            RightFing2.localEulerAngles = RightFing2Cash;

            // Stick and Stick_Cash must each hold at least two index-matched entries.
            Stick[1].localEulerAngles = Stick_Cash[1];
            Stick[0].localEulerAngles = Stick_Cash[0];
       }
    }
}
