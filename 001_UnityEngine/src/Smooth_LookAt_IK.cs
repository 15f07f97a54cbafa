/*
 * Bends a foot toward a detached target. A MainComp instance only dispatches: FootLeg_IK_On snaps
 * Tar[ID] to LegPoint[ID] and enables IK on the matching entry of _Smooth_LookAt_IK, and
 * FootLeg_IK_Off disables it. Other instances turn Foot_LookAt smoothly toward FootTarget each
 * frame. While Foot_IK is on, they also drive Foot_Fin's z angle opposite to it within Limit, and
 * when it is off they ease Foot_Fin back to its start pose.
 */
using UnityEngine;

public class Smooth_LookAt_IK : MonoBehaviour
{
    public bool MainComp;
    [Header("    ________________________________________________________")]
    public bool ON = true;
    public float _360 = 360;
    public Smooth_LookAt_IK[] _Smooth_LookAt_IK;
    public Transform[] Tar;
    public Transform[] LegPoint;
    public void FootLeg_IK_On(int ID)
    {
        Tar[ID].position = LegPoint[ID].position;
        _Smooth_LookAt_IK[ID].LookAtFast();
    }

    public void FootLeg_IK_Off(int ID)
    {
        _Smooth_LookAt_IK[ID].Foot_IK = false;
    }


    public bool Foot_IK;
    public Transform Foot_Fin;
    public Transform Foot_LookAt;
    public Transform FootTarget;

    public Vector3 FootCorrect;
    public Vector3 FootCorrect2;
    Vector3 BaseCashLookAt;
    public Vector3 BaseCash;
    public Vector3 BaseCash2;
    public Vector3 BaseCashFin;
    public float Z_1_LookAt;
    public float Z_1;
    public Vector3 Limit;


    public void LookAtFast()
    {
        // Aims at once so the smoothed turn in Update starts from a pose already facing the
        // target.
        Foot_LookAt.LookAt(FootTarget.position, Vector3.up);
        Foot_IK = true;
    }




    void Start()
    {
        if (!MainComp && ON)
        {
            BaseCash = Foot_LookAt.localEulerAngles;
            BaseCash2 = Foot_Fin.localEulerAngles;
            // The start angles are cached here, and BaseCash2 is the rest pose Foot_Fin returns
            // to.
            FootTarget.parent = null;
        }
        if (MainComp && ON)
        {
            Tar[0].GetComponent<MeshRenderer>().enabled = false;
            Tar[1].GetComponent<MeshRenderer>().enabled = false;
            Tar[2].GetComponent<MeshRenderer>().enabled = false;
        }

    }

    void Update()
    {
        if (!MainComp && ON)
        {
            Quaternion rotations = Quaternion.LookRotation(FootTarget.position - Foot_LookAt.position, Vector3.up);
            Quaternion rotations2 = Quaternion.Slerp(Foot_LookAt.rotation, rotations, 10 * Time.deltaTime);
            Foot_LookAt.rotation = rotations2;
            BaseCashLookAt = Foot_LookAt.localEulerAngles;
            BaseCashLookAt.z += FootCorrect2.z;
            Foot_LookAt.localEulerAngles = BaseCashLookAt;

            Z_1_LookAt = Foot_LookAt.localEulerAngles.z;
            Z_1 = Foot_Fin.localEulerAngles.z;
            if (Foot_IK)
            {
                BaseCashFin = Foot_Fin.localEulerAngles;
                // Targets the mirror of the look-at z: with _360 at 360, a look-at z of 20 and
                // FootCorrect.z of 0, the goal is 340 degrees.
                BaseCashFin.z = Mathf.Lerp(BaseCashFin.z, _360 - Foot_LookAt.localEulerAngles.z + FootCorrect.z, Time.deltaTime * 15);
                Foot_Fin.localEulerAngles = BaseCashFin;
                BaseCashLookAt = Foot_Fin.localEulerAngles;
                // The clamp works on localEulerAngles, which Unity reports from 0 to 360, so Limit
                // is compared in that range.
                if (BaseCashLookAt.z <= Limit.x)
                {
                    BaseCashLookAt.z = Limit.x;
                }
                if (BaseCashLookAt.z >= Limit.y)
                {
                    BaseCashLookAt.z = Limit.y;
                }
                Foot_Fin.localEulerAngles = BaseCashLookAt;
            }
            else
            {
                Foot_Fin.localEulerAngles = Vector3.Lerp(Foot_Fin.localEulerAngles, BaseCash2, Time.deltaTime * 10);
            }
        }


    }







}
