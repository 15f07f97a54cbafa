/*
 * Drives a winch puzzle in which a progress value lerpLevel between 0 and 1 moves the rope end
 * Tros_1 from Tros_1_Def toward Tros_1_Start and spins the valve LebedkaVentil. While Control and
 * ControlAdd are set, LebedkaScore feeds input into lerpLevel and, when PlotinaGate is set, into a
 * dam gate's height; reaching lerpLevel 0, or the gate's top, calls DestroyAct, which frees the
 * barrel and reports the win through Take_Item. Without Control, Update winds lerpLevel back
 * toward 1 and lowers the gate. Metod chooses how the barrel hangs: 1 keeps it on BochkaJoint, 2
 * removes the joint and pulls it with a ConstantForce scaled by 1 - lerpLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lebedka_Puzzle : MonoBehaviour
{
    public TakeItem Take_Item;
    public bool Control;
    public bool ControlAdd;
    /// <summary>
    /// When set, StartPoseLerp also spins the valve while lerpLevel rises.
    /// </summary>
    public bool ReverseLerp;

    public Transform Bochka_CenterOfMass;
    public CharacterJoint BochkaJoint;
    public ConstantForce ForceComp;


    public Transform Tros_1;
    /// <summary>
    /// Rope local position at lerpLevel 0; Tros_1_Start is the base of the pose at lerpLevel 1.
    /// </summary>
    public Vector3 Tros_1_Def;
    public Vector3 Tros_1_Start;
    Vector3 Tros_1_Start_Cash;

    /// <summary>
    /// Winch progress; PoseLerp uses it as the blend factor and derives lerpLevel_Cash from it as
    /// an extra z offset.
    /// </summary>
    public float lerpLevel;
    public float lerpLevel_Cash;
    float lerpLevel_Cash2;
    public float lerpSpeed = 0.2f;
    public float lerpSpeedBase = 1;
    Vector3 Tros_1_Cash;
    /// <summary>
    /// 1 keeps the joint, 2 swaps it for a ConstantForce in Start; DestroyAct sets -1 so Update
    /// stops writing the force.
    /// </summary>
    public int Metod = 1;
    bool LebedkaOtkat;
    bool LebedkaOtkat_Start;

    /// <summary>
    /// Set by StartSound_Corut 0.6 s after StartSound; until then LebedkaScore plays no loop sound.
    /// </summary>
    public bool Sound_LebedkaLoop_Can = false;

    [HeaderAttribute("   ____________________________________________________________")]
    public Transform LebedkaVentil;
    Vector3 LebedkaVentil_Cash;

    public Transform TrosFinPose;
    public bool Fin;

    public Transform Hands;

    public Transform targetObj;


    [HeaderAttribute("   ____________________________________________________________")]

    public float lerpLevel_Save;
    /// <summary>
    /// Values recorded by _SaveStartPose and restored by StartOtkat.
    /// </summary>
    public float lerpLevel_Cash_Save;

    public Vector3 Tros_1_Cash_Save;
    public Vector3 Tros_1_Start_Save;
    public Vector3 Tros_1_Start_Cash_Save;
    public Vector3 Tros_1_Def_Save;

    [HeaderAttribute("   Lebedka PlotinaGate____________________________________________________________")]

    public bool PlotinaGate;
    public Transform PlotinaGate_TR;

    /// <summary>
    /// Limits for the gate's local z: LebedkaScore clamps it to this range, and reaching Max_Gate
    /// completes the puzzle.
    /// </summary>
    public float Max_Gate = -9;
    public float Min_Gate = -12.3f;
    public Vector3 PlotinaGate_Cash;

    public GameObject TriggerOn;
    public GameObject Trigger2On;
    public bool TaskPlotinaOff;
    [HeaderAttribute("  Sound ____________________________________________________________")]
    public AudioSource Sound_LebedkaLoop;
    public float _AddPitch;
    /// <summary>
    /// The center of mass is set before Metod_2 can destroy BochkaJoint; Destroy takes effect at
    /// the end of the frame, so Metod_2 can still reach the joint's GameObject right after calling
    /// it.
    /// </summary>
    void Start()
    {
        BochkaJoint.gameObject.GetComponent<Rigidbody>().centerOfMass = Bochka_CenterOfMass.localPosition;

        StartOtkat();

        ForceComp = BochkaJoint.gameObject.GetComponent<ConstantForce>();
        if (Metod == 2)
        {
            Metod_2();
        }
    }
    public void StartSound()
    {
        Sound_LebedkaLoop_Can = false;

        StartCoroutine(StartSound_Corut());
    }
    IEnumerator StartSound_Corut()
    {

        yield return new WaitForSeconds(0.6f);
        Sound_LebedkaLoop_Can = true;

    }
    /// <summary>
    /// Parenting the rope to the barrel makes it follow the force-driven body.
    /// </summary>
    void Metod_2()
    {
        Destroy(BochkaJoint);
        BochkaJoint.gameObject.GetComponent<ConstantForce>().enabled = true;
        Tros_1.parent = BochkaJoint.gameObject.transform;
    }
    /// <summary>
    /// Records the current rope position, shifted 0.3 along x, as the lerpLevel 0 pose and as the
    /// current rope target.
    /// </summary>
    public void SaveDef()
    {
        Tros_1_Def = Tros_1.localPosition;

        Tros_1_Def.x += 0.3f;

        Tros_1_Cash = Tros_1_Def;



    }
    /// <summary>
    /// Restores the saved pose and makes Update run StartPoseLerp at ten times the base speed until
    /// lerpLevel reaches 0.98. lerpLevel ends equal to lerpLevel_Cash_Save; _SaveStartPose writes
    /// the same value to both fields.
    /// </summary>
    public void StartOtkat()
    {
        LebedkaOtkat_Start = true;

        lerpSpeedBase = 10;
        lerpLevel = lerpLevel_Save;

        lerpLevel = lerpLevel_Cash_Save;

        Tros_1_Cash = Tros_1_Cash_Save;
        Tros_1_Start = Tros_1_Start_Save;


        Tros_1_Start_Cash = Tros_1_Start_Cash_Save;
        Tros_1_Def = Tros_1_Def_Save;
    }


    /// <summary>
    /// LateUpdate runs after animations are evaluated, so the hands face targetObj for the frame
    /// while the player operates the winch.
    /// </summary>
    void LateUpdate()
    {
        if (Control)
        {
            Quaternion targetRotation = Quaternion.LookRotation(targetObj.transform.position - Hands.position);

            Hands.rotation = targetRotation;
        }
    }


    private void Update()
    {
        //plotina
        if (PlotinaGate && !Control && !Fin)
        {
            // Without player control the gate sinks 2 units per second down to Min_Gate.
            PlotinaGate_Cash = PlotinaGate_TR.localPosition;
            PlotinaGate_Cash.z -= Time.deltaTime * 2;
            if (PlotinaGate_Cash.z <= Min_Gate)
            {
                PlotinaGate_Cash.z = Min_Gate;


            }
            PlotinaGate_TR.localPosition = PlotinaGate_Cash;
        }
        //plotina//

        if (!Control && !Fin && lerpLevel <= 0.99f)
        {
            // Unwinds the winch back toward lerpLevel 1 while nobody operates it.
            StartPoseLerp();
        }

        if (Metod == 2)
        {
            // The pull falls to zero as lerpLevel reaches 1; at lerpLevel 0.5 it is (-400, -500,
            // 0).
            ForceComp.force = new Vector3(-(1 - lerpLevel) * 800f, -(1 - lerpLevel) * 1000f, 0);
        }


        if (Metod == 1)
        {
            if (!Fin)
            {
                // Covers a deltaTime * 2 share of the remaining distance each frame, smoothing
                // jumps in Tros_1_Cash; after DestroyAct, Fin sends the rope to TrosFinPose at a
                // faster rate.
                Tros_1.localPosition = Vector3.Lerp(Tros_1.localPosition, Tros_1_Cash, Time.deltaTime * 2);
            }
            if (Fin)
            {
                Tros_1.localPosition = Vector3.Lerp(Tros_1.localPosition, TrosFinPose.localPosition, Time.deltaTime * 5);
            }
        }


        if (LebedkaOtkat_Start)
        {
            StartPoseLerp();
            if (lerpLevel >= 0.98f)
            {
                lerpSpeedBase = 1;
                LebedkaOtkat_Start = false;
            }
        }
    }
    /// <summary>
    /// Raises lerpLevel by deltaTime * lerpSpeed * lerpSpeedBase while it is at most 0.99: with
    /// lerpSpeed 0.2 that is 0.2 per second at base 1 and 2 per second at base 10. The last step
    /// can overshoot 0.99 slightly; PoseLerp runs on every call.
    /// </summary>
    public void StartPoseLerp()
    {
        if (lerpLevel <= 0.99f)
        {
            lerpLevel += Time.deltaTime * lerpSpeed * lerpSpeedBase;
            if (ReverseLerp)
            {
                LebedkaVentil_Cash = LebedkaVentil.localEulerAngles;

                LebedkaVentil_Cash.y += Time.deltaTime * 150;
                LebedkaVentil.localEulerAngles = LebedkaVentil_Cash;
            }
        }
        PoseLerp();
    }
    /// <summary>
    /// Mirror of StartPoseLerp: lowers lerpLevel toward about 0.02 and always turns the valve
    /// backward.
    /// </summary>
    public void DefPoseLerp()
    {
        if (lerpLevel >= 0.02f)
        {
            lerpLevel -= Time.deltaTime * lerpSpeed * lerpSpeedBase;
            LebedkaVentil_Cash = LebedkaVentil.localEulerAngles;

            LebedkaVentil_Cash.y -= Time.deltaTime * 150;
            LebedkaVentil.localEulerAngles = LebedkaVentil_Cash;
        }
        PoseLerp();
    }
    /// <summary>
    /// The z offset rises as lerpLevel * 7, capped at 1.5, up to lerpLevel 0.5, then falls as (1 -
    /// lerpLevel) * 3: 0.1 gives 0.7, 0.3 gives 1.5, 0.51 gives 1.47 and 1 gives 0. Between 0.5 and
    /// 0.51 the previous offset is kept. The rope then blends from Tros_1_Def at 0 to Tros_1_Start
    /// at 1, bowing back in z on the way.
    /// </summary>
    public void PoseLerp()
    {
        if (lerpLevel <= 0.5f)
        {
            lerpLevel_Cash = lerpLevel * 7;
        }
        if (lerpLevel_Cash >= 1.5f)
        {
            lerpLevel_Cash = 1.5f;
        }
        if (lerpLevel >= 0.51f)
        {
            lerpLevel_Cash = (1 - lerpLevel) * 3;
        }
        Tros_1_Start_Cash = new Vector3(Tros_1_Start.x, Tros_1_Start.y, Tros_1_Start.z - lerpLevel_Cash);
        Tros_1_Cash = Vector3.Lerp(Tros_1_Def, Tros_1_Start_Cash, lerpLevel);

    }
    /// <summary>
    /// In Metod 1 the joint is destroyed, a (20, 20, 0) force enabled and Fin sends the rope to
    /// TrosFinPose; in Metod 2 the same force is kept by switching Metod to -1. When Take_Item is
    /// set it receives the win and the loop sound is silenced.
    /// </summary>
    public void DestroyAct()
    {
        if (Metod == 1)
        {
            BochkaJoint.gameObject.GetComponent<ConstantForce>().enabled = true;
            ForceComp.force = new Vector3(20, 20, 0);
            Destroy(BochkaJoint);
            Fin = true;
        }
        if (Metod == 2)
        {
            ForceComp.force = new Vector3(20f, 20f, 0);
            Metod = -1;//off
        }

        if (Take_Item)
        {
            Take_Item.LebedkaWin();
            Sound_LebedkaLoop.Stop();
            Sound_LebedkaLoop.volume = 0;
        }
    }

    public void StartPose()
    {

    }
    public void DefPose()
    {

    }








    /// <summary>
    /// Positive score raises lerpLevel and negative lowers it, at three times the StartPoseLerp
    /// rate per unit of score.
    /// </summary>
    public void LebedkaScore(float score)
    {
        if (Control && ControlAdd)
        {
            lerpLevel += Time.deltaTime * lerpSpeed * lerpSpeedBase * score * 3;

            // Clamps to 1 or 0 only when score pushes further past that end.
            if (lerpLevel >= 0.99f && score >= 0.01f)
            {
                lerpLevel = 1;
            }
            if (lerpLevel <= 0.01f && score <= -0.01f)
            {
                lerpLevel = 0;
            }
            // Outside the dam case, bringing lerpLevel to 0.01 or below completes the puzzle;
            // Control false makes later calls do nothing.
            if (lerpLevel <= 0.01f && !PlotinaGate)
            {
                DestroyAct();
                Control = false;
                lerpLevel = 0;

            }
            LebedkaVentil_Cash = LebedkaVentil.localEulerAngles;


            // The valve turns 200 degrees per second per unit of score, opposite to the sign of
            // score.
            LebedkaVentil_Cash.y -= Time.deltaTime * 200f * score;
            LebedkaVentil.localEulerAngles = LebedkaVentil_Cash;


            //sound
            if (Sound_LebedkaLoop_Can == true && Take_Item.Sound[1].isPlaying == false)
            {
                // Loudness and pitch follow input strength: score -0.5 gives volume 0.5 and pitch
                // 0.45 plus _AddPitch. The loop waits while Take_Item.Sound[1] plays.
                float opach = Mathf.Abs(score);

                Sound_LebedkaLoop.volume = opach;
                Sound_LebedkaLoop.pitch = 0.3f + (opach * 0.3f) + _AddPitch;

                if (!Sound_LebedkaLoop.isPlaying)
                {
                    Sound_LebedkaLoop.Play();
                }
            }
            //sound//
            if (PlotinaGate)
            {
                PlotinaGate_Cash = PlotinaGate_TR.localPosition;
                // Positive score lowers the gate and negative raises it, by score units per
                // second.
                PlotinaGate_Cash.z -= Time.deltaTime * score;
                if (PlotinaGate_Cash.z >= Max_Gate)
                {
                    PlotinaGate_Cash.z = Max_Gate;


                    // The Control check makes completion run once, since LebedkaScore does nothing
                    // afterwards.
                    if (Control)
                    {
                        DestroyAct();
                        Control = false;
                        lerpLevel = 0;
                        if (TriggerOn)
                        {
                            TriggerOn.GetComponent<BoxCollider>().enabled = true;
                        }
                        if (Trigger2On)
                        {
                            Trigger2On.GetComponent<BoxCollider>().enabled = true;
                        }
                        if (TaskPlotinaOff)
                        {
                            // Clears task state 13 and sets the river winch restart flag on the
                            // menu script.
                            Take_Item.Player_Controller.InventarController.Tasks_Add_State[13] = 0;
                            Take_Item.Player_Controller.Menu_Script.RestartMode_RiverLebedka = true;
                        }

                    }

                }
                if (PlotinaGate_Cash.z <= Min_Gate)
                {
                    PlotinaGate_Cash.z = Min_Gate;

                }
                PlotinaGate_TR.localPosition = PlotinaGate_Cash;
            }

            // Recomputes Tros_1_Cash from the new lerpLevel; Update then eases the rope toward it.
            PoseLerp();
        }


    }


    /// <summary>
    /// Inspector context-menu entries that record the poses StartOtkat restores.
    /// </summary>
    [ContextMenu("_SaveDef")]
    void _SaveDef()
    {
        SaveDef();
    }
    [ContextMenu("_SaveStartPose")]
    void _SaveStartPose()
    {
        // Both lerp fields get lerpLevel.
        lerpLevel_Save = lerpLevel;

        lerpLevel_Cash_Save = lerpLevel;

        Tros_1_Cash_Save = Tros_1_Cash;
        Tros_1_Start_Save = Tros_1_Start;


        Tros_1_Start_Cash_Save = Tros_1_Start_Cash;
        Tros_1_Def_Save = Tros_1_Def;
    }



}
