/*
 * Runs one scripted door or object reaction, chosen by ID, when TargetGO enters the trigger. ID 1
 * throws the door and the listed rigidbodies with explosion force; 2 starts an animation and opens
 * a Base_Door_Script door; 3 swaps objects and calls CameraHit_Noise; 4 shows an object; 5 opens a
 * gate through CutSceneController; 6 unfreezes a door rigidbody. In By_Name mode only ID 5 is
 * handled, matched by name against Go_name. Each TargetGO entry can also play ContactSound and,
 * after MusicPlayTimer seconds, the music at MusicID.
 */
using System.Collections;
using UnityEngine;

public class Trigger_DoorDestroy : MonoBehaviour
{
    public GameObject TargetGO;
    public string Go_name = "0000";
    public bool By_Name;
    public int ID;
    public ConfigurableJoint JointComp;
    public ConstantForce ForceComp;
    public BoxCollider Box_Collider;
    public GameObject[] GO_OFF;
    public GameObject[] GO_ON;
    [Header(" Explosion  ____________________________________________________________")]
    public float radius = 5.0F;
    public float power = 10.0F;
    public Rigidbody[] Rigid;
    public Transform ExplosionTR;
    [Header(" Анимируемый объект  ________________________________________________________")]
    public Animator[] Anim;
    [Header("Sound  ____________________________________________________________")]
    public AudioSource ContactSound;
    [Header("Play Music _____________________________________________________")]
    public CutScene_Controller CutSceneController;
    public int MusicID = -1;
    public float MusicPlayTimer = 1f;

    /// <summary>
    /// Cached so the two 0.06 s waits in DestroyDoor reuse one object instead of allocating a new
    /// one each time.
    /// </summary>
    readonly WaitForSeconds wfs_006 = new WaitForSeconds(0.06f);

    /// <summary>
    /// For ID 6 the door in GO_ON[0] is switched to kinematic without gravity five seconds after
    /// start; entering the trigger switches it back.
    /// </summary>
    private void Start()
    {
        if(ID == 6)
        {
            StartCoroutine(DoorFreeze_Railstation());
        }
    }

    private IEnumerator DoorFreeze_Railstation()
    {
        yield return new WaitForSeconds(5f);
        GO_ON[0].GetComponent<Rigidbody>().useGravity = false;
        GO_ON[0].GetComponent<Rigidbody>().isKinematic = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!By_Name)
        {
            if (other.gameObject == TargetGO)
            {
                // Afterwards ID becomes -1 and the collider is disabled, so the explosion runs
                // once and none of the later ID checks match in the same call.
                if (ID == 1)
                {
                    foreach (GameObject sx in GO_OFF)
                    {
                        sx.gameObject.SetActive(false);
                    }
                    foreach (GameObject sx in GO_ON)
                    {
                        sx.gameObject.SetActive(true);
                    }
                    StartCoroutine(DestroyDoor());
                    ID = -1;
                    Box_Collider.enabled = false;
                }
                // IDs 2 to 6 can fire on every entry; of them, only ID 5 disables its own
                // collider.
                if (ID == 2)
                {
                    Anim[0].enabled = true;
                    GO_ON[0].SetActive(true);
                    // Anim[1] must sit on an object that carries a Base_Door_Script; its CloseID
                    // is zeroed after the door opens.
                    Anim[1].gameObject.GetComponent<Base_Door_Script>().OpenDoor_State();
                    Anim[1].gameObject.GetComponent<Base_Door_Script>().CloseID = 0;
                }
                if (ID == 3)
                {
                    GO_OFF[0].SetActive(false);
                    GO_ON[0].SetActive(true);
                    GO_ON[1].SetActive(true);
                    GO_ON[2].SetActive(true);
                    StartCoroutine(DronMuseyOff());
                    CutSceneController.CameraHit_Noise();
                }
                if (ID == 4)
                {
                    GO_ON[0].SetActive(true);
                }
                if (ID == 5)
                {
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    CutSceneController.OpenGateSCP();
                }
                if (ID == 6)
                {
                    GO_ON[0].GetComponent<Base_Door_Script>().Subtitles = 0;
                    GO_ON[0].GetComponent<Base_Door_Script>().CloseID = 0;
                    GO_ON[0].GetComponent<Rigidbody>().useGravity = true;
                    GO_ON[0].GetComponent<Rigidbody>().isKinematic = false;
                }
                if (ContactSound)
                {
                    ContactSound.Play();
                }

                // MusicID -1 means no music; any other value indexes CutSceneController.Music.
                if (MusicID != -1)
                {
                    StartCoroutine(Music_Play());
                }
            }
        }

        // This path ignores TargetGO and reacts only for ID 5, also enabling Anim[0], which the
        // TargetGO path for ID 5 does not do.
        if (By_Name)
        {
            if (other.gameObject.name == Go_name && ID == 5)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
                Anim[0].enabled = true;
                CutSceneController.OpenGateSCP();
            }
        }
    }

    /// <summary>
    /// After 0.06 s the door's rigidbody starts using gravity, stops being kinematic and loses its
    /// constant force. After another 0.06 s every rigidbody in Rigid and the door get
    /// AddExplosionForce from ExplosionTR with upwards modifier 3. After 3 more seconds the door
    /// moves to layer 13.
    /// </summary>
    private IEnumerator DestroyDoor()
    {
        yield return wfs_006;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        ForceComp.force = new Vector3(0, 0, 0);
        yield return wfs_006;
        foreach (Rigidbody sx in Rigid)
        {
            sx.AddExplosionForce(power, ExplosionTR.position, radius, 3.0F);
        }
        gameObject.GetComponent<Rigidbody>().AddExplosionForce(power, ExplosionTR.position, radius, 3.0F);
        yield return new WaitForSeconds(3f);
        gameObject.layer = 13;
    }

    private IEnumerator DronMuseyOff()
    {
        yield return new WaitForSeconds(1f);
        GO_OFF[1].SetActive(false);
    }

    private IEnumerator Music_Play()
    {
        yield return new WaitForSeconds(MusicPlayTimer);
        CutSceneController.Music[MusicID].Play();
    }

    /// <summary>
    /// Lets the explosion run from the component's context menu in the Inspector; this path leaves
    /// ID and the collider unchanged.
    /// </summary>
    [ContextMenu("_Button___Explode")]
    void Button___Explode()
    {
        StartCoroutine(DestroyDoor());
    }
}
