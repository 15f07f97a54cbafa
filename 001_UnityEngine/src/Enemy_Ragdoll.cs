/*
 * Turns a living enemy into a physics ragdoll on death. While the enemy is alive, Start makes the
 * listed colliders triggers, unless a Buratino starts dead. Ragdoll_On makes them solid, moves the
 * skinned meshes onto the first bone and makes the bone rigidbodies dynamic. It also dims
 * emission, switches off navigation, AI and controller scripts, and may detach the head.
 * ImpulsFromCar and ImpulsDead then push every bone with explosion forces. These forces only move
 * bodies that Ragdoll_On has made non-kinematic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Enemy_Ragdoll : MonoBehaviour
{
    public bool SkinMesh_Change_rootBone = true;
    public bool ChangeMaterial = true;
    public Transform[] SkinMesh;
    public GameObject MainCapsuleCollider;
    public GameObject[] Bone; // Кости скелета робота

    public Buratino_Controller BuratinoController;
    public Spider_Enemy SpiderEnemy;
    public UnityEngine.AI.NavMeshAgent navAgent;

    public GameObject[] Off_GO;
    public MeshRenderer[] AddMesh;

    public GameObject[] ChangeTagGO;

    [Header("Collider_On_AfterDead_____________________________")]
    public BoxCollider[] BoxColliders;
    public CapsuleCollider[] CapsuleColliders;
    public SphereCollider[] SphereColliders;
    public Spider_Foot SpiderFoot;

    public Vector3 _PlayerPose;



    [Header("Head Detach_____________________________")]
    public GameObject Head_Detach;
    public Transform Head_Null;
    public int Head_Detach_Random;
    public Transform PlayerTR;

    private void Start()
    {
        if (BuratinoController)
        {
            if (!BuratinoController.StartDead)
            {
                foreach (BoxCollider BoxCol in BoxColliders)
                {
                    BoxCol.isTrigger = true; // Нужно, чтобы ворочаться при неправильной позе, но мои коллы изначально мешали, поэтому Включил Триггеры
                }
                foreach (CapsuleCollider CapsuleCol in CapsuleColliders)
                {
                    CapsuleCol.isTrigger = true;
                }
                foreach (SphereCollider SphereCol in SphereColliders)
                {
                    SphereCol.isTrigger = true;
                }
            }
           
        }
        // Enemies without a Buratino controller, such as spiders, always start with trigger
        // colliders.
        if (BuratinoController == null)
        {
            foreach (BoxCollider BoxCol in BoxColliders)
            {
                BoxCol.isTrigger = true; // Нужно, чтобы ворочаться при неправильной позе, но мои коллы изначально мешали, поэтому Включил Триггеры
            }
            foreach (CapsuleCollider CapsuleCol in CapsuleColliders)
            {
                CapsuleCol.isTrigger = true;
            }
            foreach (SphereCollider SphereCol in SphereColliders)
            {
                SphereCol.isTrigger = true;
            }
        }
    }

    public void Material_Off()
    {
        foreach (Transform tr in SkinMesh)
        {        
            tr.GetComponent<SkinnedMeshRenderer>().material.SetColor("_EmissionColor", Color.black);
        }
    }
    /// <summary>
    /// "Metall_Surface" must be defined in the project's tag list, or setting the tag throws.
    /// </summary>
    public void ChangeTag()
    {
        foreach (GameObject tr in ChangeTagGO)
        {
            tr.tag = "Metall_Surface";
        }
    }
  
    public void Ragdoll_On()
    {
        if (SkinMesh_Change_rootBone)
        {
            foreach (Transform tr in SkinMesh)
            {
                // Only meshes whose current parent is active are moved. Each one goes under
                // Bone[0] at local zero, and its rootBone is set so that skinning and bounds
                // follow the falling root bone.
                if (tr.parent.gameObject.activeSelf)
                {
                    tr.parent = Bone[0].transform;
                    tr.localPosition = new Vector3(0, 0, 0);
                    tr.GetComponent<SkinnedMeshRenderer>().rootBone = Bone[0].transform;
                }
            }
        }
        ChangeTag();
        foreach (BoxCollider BoxCol in BoxColliders)
        {
            BoxCol.isTrigger = false;
        }
        foreach (CapsuleCollider CapsuleCol in CapsuleColliders)
        {
            CapsuleCol.isTrigger = false;
        }
        foreach (SphereCollider SphereCol in SphereColliders)
        {
            SphereCol.isTrigger = false;
        }

        if (SpiderFoot)
        {
            SpiderFoot.enabled = false;
        }
        
        // With the main capsule off, only the bone colliders remain.
        MainCapsuleCollider.SetActive(false);
        foreach (GameObject GO in Bone)
        {
            GO.GetComponent<Rigidbody>().useGravity = true;
            GO.GetComponent<Rigidbody>().isKinematic = false;
        }
        if (ChangeMaterial)
        {
            foreach (Transform tr in SkinMesh)
            {
                tr.GetComponent<SkinnedMeshRenderer>().material.SetColor("_EmissionColor", Color.black);
            }
            if (BuratinoController)
            {
                // The extra meshes in AddMesh are dimmed only for variant 2 of the robot.
                if (BuratinoController.Variants_Bot == 2)
                {
                    foreach (MeshRenderer M in AddMesh)
                    {
                        M.material.SetColor("_EmissionColor", Color.black);
                    }
                }
            }           
        }
        if (navAgent)
        {
            navAgent.enabled = false;
        }
        if (BuratinoController)
        {
            BuratinoController.LightGlitch.SetActive(false);
            BuratinoController.Snow_Off_Fast();
            BuratinoController.NPC_SoundController.MashineLoop.gameObject.SetActive(false);
        }
        foreach (GameObject GO in Off_GO)
        {
            GO.SetActive(false);
        }
        if (GetComponent<Simple_AI>())
        {
            GetComponent<Simple_AI>().enabled = false;
        }
        if (BuratinoController)
        {
            BuratinoController.enabled = false;
        }
        if (SpiderEnemy)
        {
            SpiderEnemy.enabled = false;
        }
        if (Head_Detach)
        {
            // The integer Random.Range excludes its upper bound, so this yields 0, 1 or 2, and the
            // head comes off one time in three.
            Head_Detach_Random = Random.Range(0, 3);
            if (Head_Detach_Random == 2)
            {
                Head_Detach.SetActive(true);
                Head_Detach.transform.parent = null;
                // A zero scale hides the original head, which stays attached.
                Head_Null.localScale = new Vector3(0, 0, 0);
                Head_Detach.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", Color.black);
            }
        }



    }
    public void ImpulsFromCar(Vector3 CarPose)
    {
        StartCoroutine(ImpulsFromCar_Corut(CarPose));
    }
    /// <summary>
    /// Three pulses 0.05 s apart, of 500, 350 and 250, with radius 20 and upward modifier 3. Force
    /// drops with distance inside the radius, so a bone 10 units from the car gets about half of
    /// each pulse.
    /// </summary>
    IEnumerator ImpulsFromCar_Corut(Vector3 CarPose)
    {
        yield return new WaitForSeconds(0.05f);
        foreach (GameObject GO in Bone)
        {
            GO.GetComponent<Rigidbody>().AddExplosionForce(500, CarPose, 20f, 3f);
        }
        yield return new WaitForSeconds(0.05f);
        foreach (GameObject GO in Bone)
        {
            GO.GetComponent<Rigidbody>().AddExplosionForce(350, CarPose, 20f, 3f);
        }
        yield return new WaitForSeconds(0.05f);
        foreach (GameObject GO in Bone)
        {
            GO.GetComponent<Rigidbody>().AddExplosionForce(250, CarPose, 20f, 3f);
        }
    }
    /// <summary>
    /// Editor helper. It collects every child tagged "Metall_Enemy", including inactive ones, into
    /// ChangeTagGO. After ChangeTag has retagged them, a second run would not find them any more.
    /// </summary>
    [ContextMenu("_Button___Load_Metall_Enemy")]
    void Load_Metall_Enemy()
    {
        List<GameObject> Tr = new List<GameObject>();
        foreach (Transform tr in GetComponentsInChildren<Transform>(true))
        {
            if (tr.CompareTag("Metall_Enemy"))
            {
                Tr.Add(tr.gameObject);
            }
        }
        ChangeTagGO = Tr.ToArray();
    }




    public void ImpulsDead(GameObject _Player)
    {
        StartCoroutine(ImpulsDead_Corut(_Player));
    }
    /// <summary>
    /// After 0.1 s, one blast of 7000 with radius 100 comes from 2 units above the player's
    /// position at that moment, so the bones are thrown away from the player and upward.
    /// </summary>
    IEnumerator ImpulsDead_Corut(GameObject _Player)
    {
        yield return new WaitForSeconds(0.1f);
        _PlayerPose = _Player.transform.position;
        _PlayerPose.y += 2;
        foreach (GameObject GO in Bone)
        {
            GO.GetComponent<Rigidbody>().AddExplosionForce(7000, _PlayerPose, 100f, 3f);
        }
    }
}
