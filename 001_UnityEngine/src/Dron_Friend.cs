/*
 * Steers a physics-driven companion along an ordered list of waypoints while it waits for the
 * player. Update polls the cut-scene controller for the player transform every half second until
 * one is found. After On_Func sets On and releases the rigidbody, it checks distances every 0.2
 * seconds and pushes the body. It turns Trans toward the current waypoint, or toward the player
 * once the player is DistWait or more away, and Speed_PlayerWait fades the push toward zero in
 * that case and back toward one otherwise.
 */
using UnityEngine;

public class Dron_Friend : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;

    public bool On;

    public Rigidbody RB;

    public float Speed_PlayerWait = 1;
    public float Speed_Rotate = 1;

    public float Speed = 5;
    private float PlayerUpdate = 0.5f;
    private float DistUpdate = .2f;
    private float Dist = 50f;
    public float DistContact = 3;
    public float DistWait = 15;
    private float PlayerDist = 50f;

    public Vector3 OffsetRot;

    public Transform PlayerTR;
    public Transform Trans;
    public Transform Target_Fin;
    public Transform[] Target;
    public int TargetID;

    public void On_Func()
    {
        On = true;
        RB.isKinematic = false;
    }

    /// <summary>
    /// Measures both distances and, once within DistContact of the current waypoint, moves on to
    /// the next one. After the last entry, TargetID keeps growing but Target_Fin stays on the final
    /// waypoint: with three targets, a contact at index 2 leaves it on Target[2].
    /// </summary>
    public void Check_Dist()
    {
        if (PlayerTR)
        {
            PlayerDist = Vector3.Distance(Trans.position, PlayerTR.position);
        }
        Dist = Vector3.Distance(Trans.position, Target_Fin.position);
        if (Dist <= DistContact)
        {
            TargetID++;
            if (TargetID < Target.Length)
            {
                Target_Fin = Target[TargetID];
            }
        }
    }

    void Update()
    {
        if (!PlayerTR)
        {
            PlayerUpdate -= Time.deltaTime;
            if (PlayerUpdate <= 0)
            {
                if (CutScene_ContComp.Scene_Loaded && CutScene_ContComp.Scene_Loaded.Menu_Script && CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script && CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller)
                {
                    PlayerTR = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform;
                }
                PlayerUpdate = 0.5f;
            }
        }
        if (On && PlayerTR)
        {
            DistUpdate -= Time.deltaTime;
            if (DistUpdate <= 0)
            {
                Check_Dist();
                DistUpdate = 0.2f;
            }
            // The force runs along negative forward. LookRotation below is built from the target
            // toward Trans, so forward faces away from the target, and where Trans is this object
            // the push heads toward it.
            RB.AddForce(transform.forward * -3 * Time.deltaTime * Speed * Speed_PlayerWait);

            Quaternion RotTarget = Quaternion.LookRotation(Trans.position - Target_Fin.position);
            if (PlayerDist >= DistWait)
            {
                RotTarget = Quaternion.LookRotation(Trans.position - PlayerTR.position);
            }

            Trans.rotation = Quaternion.Slerp(Trans.rotation, RotTarget, Speed_Rotate * Time.deltaTime * 1.5f);

            if (PlayerDist >= DistWait)
            {
                // Lerp with t of deltaTime closes about two thirds of the gap each second, so the
                // push eases out and back in smoothly.
                Speed_PlayerWait = Mathf.Lerp(Speed_PlayerWait, 0f, Time.deltaTime);                
            }
            else
            {
                Speed_PlayerWait = Mathf.Lerp(Speed_PlayerWait, 1f, Time.deltaTime);
            }
        }
    }
}
