/*
 * Recycles river props. Start collects every object tagged RiverRigid whose RiverRigidCollision
 * Group equals NeedGroup. Update then checks on a timer and moves each collected prop that has
 * drifted within 40 units of End_1 back near StartSpawn_1. A prop is moved only while the player
 * is at least 110 units from the spawn point and from that prop. The player transform is looked up
 * through Scene_Loaded whenever it is missing.
 */
using UnityEngine;

public class River_Props_Controller : MonoBehaviour 
{
    public SceneLoaded Scene_Loaded;
    public Transform PlayerTR;
    public int NumberOfObjects, NumberList;

    public int NeedGroup;

    public GameObject[] PropsBase;
    public GameObject[] Props;
    public Transform[] Props_TR;

    Vector3 RandomPose;
    public Transform StartSpawn_1, End_1;
    public bool RigidBodie_Life;

    /// <summary>
    /// Only acts when RigidBodie_Life is set, turning gravity on and kinematics off for every
    /// collected prop. It relies on Start having already filled Props_TR.
    /// </summary>
    public void RigidBodie_LifeFunc ()
    { 
        if (RigidBodie_Life)
        {
            for (int i = 0; i < Props_TR.Length; i++)
            {
                Props_TR[i].gameObject.GetComponent<Rigidbody>().useGravity = true;
                Props_TR[i].gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }

    void Start () 
    {
        PropsBase = GameObject.FindGameObjectsWithTag("RiverRigid");
        // The first pass counts matches so Props_TR can be sized exactly. The second pass fills it
        // in the same order.
        for (int i = 0; i < PropsBase.Length; i++)
        {
            if (PropsBase[i].GetComponent<RiverRigidCollision>().Group == NeedGroup)
            {
                NumberOfObjects++;
            }
        }
        Props_TR = new Transform[NumberOfObjects];
        for (int i = 0; i < PropsBase.Length; i++)
        {
            if (PropsBase[i].GetComponent<RiverRigidCollision>().Group == NeedGroup)
            {
                Props_TR[NumberList] = PropsBase[i].GetComponent<Transform>();
                NumberList += 1;
            }
        }
    }

    void FindDorveno () 
    {
        if (Scene_Loaded && Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Player_Controller)
        {
            PlayerTR = Scene_Loaded.Menu_Script.Player_Controller.gameObject.transform;
        }
    }

    /// <summary>
    /// The first check runs 2.3 s after start, and later checks run every _Timer_Refresh seconds.
    /// </summary>
    float _Timer = 2.3f;
    public float _Timer_Refresh = 4.33f;
    void Update()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            if (!PlayerTR)
            {
                FindDorveno();
            }
            // Checked again because FindDorveno may have just found the player.
            if (PlayerTR)
            {
                Check_1 ();
            }
            _Timer = _Timer_Refresh;
        }
    }

    void Check_1 () 
    {
        for (int i = 0; i < Props_TR.Length; i++)
        {
            if (Vector3.Distance(Props_TR[i].position, End_1.transform.position) <= 40 && 
                Vector3.Distance(PlayerTR.position, StartSpawn_1.position) >= 110 &&
                 Vector3.Distance(PlayerTR.position, Props_TR[i].position) >= 110)
            {
                RandomPose = StartSpawn_1.position;
                // Random.Range with int arguments excludes the upper bound, so each axis gets an
                // offset of -2, -1, 0 or 1.
                RandomPose.x += Random.Range(-2, 2);
                RandomPose.z += Random.Range(-2, 2);

                Props_TR[i].position = RandomPose;
            }
        }
    }
}
