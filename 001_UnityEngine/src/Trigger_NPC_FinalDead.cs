/*
 * Plays a scripted fall for the first object named TargetName to enter, working through its
 * NPC_Connector's BuratinoController. Act disables navigation, body rotation, the look-at servo
 * and the main capsule collider, enables the chain animators and sets Fall, and the trigger then
 * disables its own BoxCollider. A coroutine spreads the aftermath over seven seconds: after 1 s
 * chain collision goes off and one effect plays, after 4 more two effects stop and a sound fades,
 * and after 2 more OtherTrigger is enabled and moved to the torso root.
 */
using System.Collections;
using UnityEngine;

public class Trigger_NPC_FinalDead : MonoBehaviour
{
    public string TargetName;
    public GameObject _GO, OtherTrigger;

    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            // Stored because the coroutine keeps reading this object for seconds after the entry.
            _GO = other.gameObject;
            Act();
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
    
    public void Act()
    {
        _GO.GetComponent<NPC_Connector>().BuratinoController.ChainAnimator[0].enabled = true;
        _GO.GetComponent<NPC_Connector>().BuratinoController.ChainAnimator[1].enabled = true;
        _GO.GetComponent<NPC_Connector>().BuratinoController.navAgent.enabled = false;
        _GO.GetComponent<NPC_Connector>().BuratinoController.anim.SetBool("Fall", true);
        _GO.GetComponent<NPC_Connector>().BuratinoController.Procedure_Anim = false;
        _GO.GetComponent<NPC_Connector>().BuratinoController.FootIK = false;
        _GO.GetComponent<NPC_Connector>().BuratinoController.anim.SetBool("Fall", true);
        _GO.GetComponent<NPC_Connector>().BuratinoController.anim.SetLayerWeight(1, 0f);
        _GO.GetComponent<NPC_Connector>().BuratinoController.anim.SetLayerWeight(2, 0f);
         _GO.GetComponent<NPC_Connector>().BuratinoController.Can_BodyRotate = false;
        _GO.GetComponent<NPC_Connector>().BuratinoController.MuravRotFreeze = true;
        _GO.GetComponent<NPC_Connector>().BuratinoController.ServoLookAt.Servo_On = false;
        _GO.GetComponent<NPC_Connector>().BuratinoController.EnemyRagdoll.MainCapsuleCollider.SetActive(false);
        StartCoroutine(OtherTrigger_On());
    }

    private IEnumerator OtherTrigger_On()
    {
        yield return new WaitForSeconds(1f);
        if (_GO.GetComponent<NPC_Connector>().BuratinoController.PhisicsFreezeTimer)
        {
            _GO.GetComponent<NPC_Connector>().BuratinoController.PhisicsFreezeTimer.CollisionChain_Off();
        }
        // Effect_GO_Unical needs entries at indices 1, 2, 3 and 5, each carrying the component
        // used here.
        _GO.GetComponent<NPC_Connector>().BuratinoController.Effect_GO_Unical[3].GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(4f);
        _GO.GetComponent<NPC_Connector>().BuratinoController.Effect_GO_Unical[1].GetComponent<ParticleSystem>().Stop();
        _GO.GetComponent<NPC_Connector>().BuratinoController.Effect_GO_Unical[2].GetComponent<ParticleSystem>().Stop();
        _GO.GetComponent<NPC_Connector>().BuratinoController.Effect_GO_Unical[5].GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(2f);
        OtherTrigger.GetComponent<BoxCollider>().enabled = true;
        // OtherTrigger is placed wherever the torso root is once the fall has settled, seven
        // seconds after entry.
        OtherTrigger.transform.position = _GO.GetComponent<NPC_Connector>().BuratinoController.Tors_Root_Vert.position;
    }
}
