/*
 * Turns Animator event calls into sounds, particles and scripted cutscene steps, mostly by
 * forwarding to whichever controller references are assigned in the Inspector. Many handlers use
 * fixed slots of the GO, _Sounds, _SoundsClip and the cutscene controller's Sound, Music and
 * Elements_Act arrays, so each object using this component needs those arrays filled to match the
 * events its clips fire. On_Effect gates most of the forwarded Buratino sounds and actions, while
 * CanDustSpawn and the MomFinalSnow pair gate the footstep effects. Two coroutines delay the
 * second half of a sequence, and a third plays a sound a few seconds after the blue screen starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NPC_Animator_Event : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public Buratino_Controller BuratinoController;
    public Spider_Enemy SpiderEnemy;
    public NPC_Sound_Controller NPC_SoundController;
    
    [Header("  ___________________________________________")]
    public Sound_Steps_Script SoundStepsScript;
    public PlayerController Player_Controller;


    public bool MuraveyChain;
    public GameObject[] GO;
    
    public AudioSource[] _Sounds;
    public AudioClip[]   _SoundsClip;
    public int _SoundsClip_ID;

    public AudioSource ChainAttackSound;
    public AudioClip[] _ChainAttackSoundClip;
    public int _ChainAttackSound_ID;

    public AudioSource ChainSimple;
    public AudioSource ChainSimple2;

    public ParticleSystem ChainSmoke;

    public bool MomFinalSnow;
    public bool MomFinalSnow_Can;
    public ParticleSystem[] MomFinalSnow_Part;

    /// <summary>
    /// Empty bodies, so an animation event naming either method is received and does nothing.
    /// </summary>
    public void CanRotate_NavMesh_On()
    {
        
    }
    public void CanRotate_NavMesh_Off()
    {
        
    }

    /// <summary>
    /// Gates only the dust part of StepDust_Play; the snow part ignores it.
    /// </summary>
    public bool CanDustSpawn = true;
    
    /// <summary>
    /// When false, step, servo, body-hit, click and grab events are ignored; knife, jump and trash
    /// events are not affected.
    /// </summary>
    public bool On_Effect = true;
    
	/// <summary>
	/// IDs 0, 1 and 2 each pick one of three dust effects, and any other ID plays no dust. The snow
	/// branch uses the ID directly as an index into MomFinalSnow_Part, so ID 2 needs at least three
	/// entries there.
	/// </summary>
	public void StepDust_Play(int _ID)
    {
        if (CanDustSpawn)
        {
            if (_ID == 0)
            {
                BuratinoController.StepDust1_Play();
            }
            if (_ID == 1)
            {
                BuratinoController.StepDust2_Play();
            }
            if (_ID == 2)
            {
                BuratinoController.StepDust3_Play();
            }
        }

        

        if (MomFinalSnow && MomFinalSnow_Can)
        {
            MomFinalSnow_Part[_ID].Play();
        }
    }


    public void KnifeKill() //BURATINO
    {
        BuratinoController.NPC_SoundController.KnifeKill();
    }

    public void KnifeSlice()  //BURATINO
    {
        BuratinoController.NPC_SoundController.KnifeSlice();
    }

    public void KnifeSliceHelper()
    {
        NPC_SoundController.KnifeSliceHelper();
    }

    public void AttackAir() //BURATINO
    {
        BuratinoController.NPC_SoundController.AttackAir();
    }

    public void CrySound()
    {
        BuratinoController.NPC_SoundController.AttackVoiceSound();
    }
    /// <summary>
    /// The step script gets the power tripled, so 0.4 becomes 1.2, on channel 0. Only this channel
    /// also adds the MuraveyChain sound. Either receiver may be unassigned.
    /// </summary>
    public void StepSound(float power)
    {
        if (On_Effect)
        {
            if (BuratinoController)
            {
                BuratinoController.StepSound(power,0);
                if (MuraveyChain)
                {
                    BuratinoController.MuraveyChainSound();
                }
            }

            if (SoundStepsScript)
            {
                SoundStepsScript.PlaySound(power*3, 0);
            }

        }
        
    }
    /// <summary>
    /// Same pattern as StepSound. The only difference is channel 1, passed to both receivers, and
    /// PlaySound_2 and PlaySound_3 use channels 2 and 3.
    /// </summary>
    public void PlaySound_1(float power)
    {
        if (On_Effect)
        {
            if (BuratinoController)
            {
                BuratinoController.StepSound(power,1);
            }

            if (SoundStepsScript)
            {
                SoundStepsScript.PlaySound(power*3, 1);
            }

        }
        
    }
    public void PlaySound_2(float power)
    {
        if (On_Effect)
        {
            if (BuratinoController)
            {
                BuratinoController.StepSound(power,2);
            }
            if (SoundStepsScript)
            {
                SoundStepsScript.PlaySound(power*3, 2);
            }
        }
        
    }
    public void PlaySound_3(float power)
    {
        if (On_Effect)
        {
            if (BuratinoController)
            {
                BuratinoController.StepSound(power,3);
            }
            if (SoundStepsScript)
            {
                SoundStepsScript.PlaySound(power*3, 3);
            }
        }
        
    }
    
    
    
    public void JumpSoundPlay()
    {
        BuratinoController.NPC_SoundController.JumpSoundPlay();
    }
    public void JumpSoundFinPlay()
    {
        BuratinoController.NPC_SoundController.JumpSoundFinPlay();
    }

    public void ServoSoundSpider()
    {
        SpiderEnemy.SoundController.ServoSound();
    }
    
    
    
    public void ServoSound()
    {
        if (On_Effect)
        {
            BuratinoController.ServoSound();
        }
    }
    
    public void ServoAttackSound()
    {
        if (On_Effect)
        {
            BuratinoController.ServoAttackSound();
        }
    }
    
    public void Body_Hit()
    {
        if (On_Effect)
        {
            // Reaches the player's sound controller through BuratinoController, so
            // BuratinoController must be assigned even though the sound is the player's.
            BuratinoController.Player_Controller.Player_SoundController.Body_Hit();
        }
    }
    
    public void SoundClick_Play(int ID)
    {
        if (On_Effect)
        {
            BuratinoController.NPC_SoundController.SoundClick_Play(ID);
        }
    }
    
    public void Zahvat_Player_Transform() 
    {
        if (On_Effect)
        {
            BuratinoController.Zahvat_Player_Transform();
        }
    }

    public void Shoot_Trash(int ID)
    {
        BuratinoController.Shoot_Trash_Rigid(ID);
    }    
    
    public void Shoot_Trash_Take(int ID)
    {
        BuratinoController.Shoot_Trash_Take(ID);
    }

    public void Jump_to_Player()
    {
        BuratinoController.Jump_to_Player_Act_FromEvent();
    }


    public void Attack_Laser_HelperBot()
    {
        SpiderEnemy.Attack_Laser();
    }


    
    public void SvarkaPlay_Buratino()
    {
        BuratinoController.SvarkaPlay();
    }
    public void SvarkaPlay_Buratino_Rand()
    {
        BuratinoController.SvarkaPlay_Rand();
    }
    
    
    public void Spider_Near_Attack()
    {
        SpiderEnemy.Spider_Near_Attack();
    }
    
    public void Muravey_Kill()
    {
        StartCoroutine(Muravey_Kill_Corut());
    }

    /// <summary>
    /// GO slots have fixed roles: 0 needs an Animator, 1 an Action_Trigger, 2 and 3
    /// CapsuleColliders, and 4 a ParticleSystem. After half a second the kill is handed to
    /// BuratinoController and Music slot 10 starts. Deactivating this GameObject during that wait
    /// skips both calls.
    /// </summary>
    IEnumerator Muravey_Kill_Corut()
    {
        CutScene_ContComp.Sound[11].Play();
        GO[0].GetComponent<Animator>().SetTrigger("Kill_Fin");
        BuratinoController.Player_Controller.CameraAnimator.SetTrigger("Kill_Muravey_Fin");
        GO[1].GetComponent<Action_Trigger>().Muravey_Kill_Scene_End();
        GO[4].GetComponent<ParticleSystem>().Play();
        GO[2].GetComponent<CapsuleCollider>().enabled = false;
        GO[3].GetComponent<CapsuleCollider>().enabled = false;
        CutScene_ContComp.Sound[12].Play();
        CutScene_ContComp.Sound[13].Stop();
        yield return new WaitForSeconds(0.5f);
        BuratinoController.Muravey_Kill();
        CutScene_ContComp.Music[10].Play();
    }   
    
    public void Sliper_Block_Parent_Null()
    {
        StartCoroutine(Sliper_Block_Parent_Null_Corut());
    }     
    
    IEnumerator Sliper_Block_Parent_Null_Corut()
    {
        // Detaching GO[0] lets it stop following the animated parent. Its BoxCollider is only
        // switched on one second later.
        GO[0].transform.parent = null;
        yield return new WaitForSeconds(1);
        GO[0].GetComponent<BoxCollider>().enabled = true;
    }    
    
    public void SmokeMuravPlay()
    {
        GO[5].GetComponent<ParticleSystem>().Play();
    }

    public void DoorKick_CutScene()
    {
        if (CutScene_ContComp)
        {
            CutScene_ContComp.DoorKick_CutScene_Mom();
        }
    }
    
    public void Murav_MetallHit()
    {
        _Sounds[0].Play();
    }
    public void Murav_MetallStepNew()
    {
        // The float overload of Random.Range includes both ends, giving a pitch from 1 to 1.2 on
        // each step.
        _Sounds[1].pitch = Random.Range(1f, 1.2f);
        _Sounds[1].Play();
    }
    public void Murav_MetallStepNew2()
    {
        _Sounds[2].pitch = Random.Range(1f, 1.2f);
        _Sounds[2].Play();
    }

    public void ChaseHomeStep()
    {
        // Follows a chain of references to the player's damage state. When the player is dead, the
        // step is silent; ChaseHomeStep2 plays without this check.
        if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.DamageController.Dead)
        {
            _Sounds[0].pitch = Random.Range(1f, 1.3f);
            _Sounds[0].Play();
        }
    }
    public void ChaseHomeStep2()
    {
        
        _Sounds[0].pitch = Random.Range(1f, 1.3f);
        _Sounds[0].Play();
    }
    public void ChaseHomeAttackSound()
    {
        _Sounds[1].pitch = Random.Range(0.8f, 1.1f);
        _Sounds[1].Play();
    }
    public void ChaseHomeServo()
    {
        _Sounds[2].pitch = Random.Range(0.7f, 0.9f);
        _Sounds[2].Play();
    }
    public void ChaseHomeJump()
    {
        _Sounds[3].pitch = Random.Range(0.8f, 1.1f);
        _Sounds[3].Play();
    }

    public void SpiderMusicHorn()
    {
        CutScene_ContComp.Music[9].Play();
    }
    
    
    public void GirlStep()
    {
        // The int overload excludes the upper bound, so only clips 0 to 3 of _SoundsClip are ever
        // chosen.
        _SoundsClip_ID = Random.Range(0, 4);
        _Sounds[0].volume = 1f;
        _Sounds[0].clip = _SoundsClip[_SoundsClip_ID];
        _Sounds[0].pitch = Random.Range(0.85f, 1);
        _Sounds[0].Play();
    }

    public void GirlStepSlow()
    {
        _SoundsClip_ID = Random.Range(0, 4);
        _Sounds[0].clip = _SoundsClip[_SoundsClip_ID];
        // Both girl step methods share _Sounds[0], so each call resets the volume the other left:
        // 1 for normal steps and 0.5 for slow ones.
        _Sounds[0].volume = 0.5f;
        _Sounds[0].pitch = Random.Range(0.7f, 0.8f);
        _Sounds[0].Play();
    }

    
    public void HelperHandAttackOn()
    {
        // Sets the flag to true, and HelperHandAttack sets it back to false.
        SpiderEnemy.HelperHandAttack_Off = true;
    }
    
    public void HelperHandAttack()
    {
        
        SpiderEnemy.HelperHandAttack_Off = false;
        SpiderEnemy.HelperHandAttack.pitch = Random.Range(1.2f, 1.4f);
        SpiderEnemy.HelperHandAttack.Play();
        SpiderEnemy.HelperHandAttack.volume = 1f;
    }
    
    public void HelperHandAttackStart()
    {
        SpiderEnemy.HelperHandAttackStart.pitch = Random.Range(0.95f, 1.1f);
        SpiderEnemy.HelperHandAttackStart.Play();
    }
    
    public void LaserSignal()
    {
        SpiderEnemy.LaserSignalPlay();
    }

    public void SpiderScreamAttack_Play()
    {
        SpiderEnemy.SoundController.SpiderScreamAttack_Play();
    }

    public void SpiderAttackHit_Play()
    {
        SpiderEnemy.SoundController.SpiderAttackHit_Play();
    }   
    
    public void SpiderMomScreamAttack_Play()
    {
        BuratinoController.NPC_SoundController.SpiderScreamAttack_Play();
    }
    public void SpiderMomAttackHit_Play()
    {
        BuratinoController.NPC_SoundController.SpiderAttackHit_Play();
    }
    
    
    public void WindowHit1()
    {
        // The volume drop persists, so hits get quieter: 1, then 0.85, then 0.7. AudioSource
        // clamps volume at 0, so the seventh hit from full volume is silent.
        _Sounds[0].volume -= 0.15f;
        _Sounds[0].pitch = Random.Range(0.9f, 1.1f);
        _Sounds[0].Play();
    }
    
    public void WindowHit2()
    {
        _Sounds[1].volume -= 0.15f;
        _Sounds[1].pitch = Random.Range(0.9f, 1.1f);
        _Sounds[1].Play();
    }
    
    public void WindowHit3()
    {
        _Sounds[2].volume -= 0.15f;
        _Sounds[2].pitch = Random.Range(0.9f, 1.1f);
        _Sounds[2].Play();
    }

    
    public void ChainAttackSound_Play()
    {
        // The int range gives 0 to 4, so _ChainAttackSoundClip needs at least five clips.
        _ChainAttackSound_ID = Random.Range(0, 5);
        ChainAttackSound.clip = _ChainAttackSoundClip[_ChainAttackSound_ID];
        ChainAttackSound.pitch = Random.Range(0.9f, 1.1f);
        ChainAttackSound.Play();
    }

    public void ChainSimple_Play()
    {
        ChainSimple.pitch = Random.Range(0.9f, 1.1f);
        ChainSimple.Play();
    }
    
    public void ChainSimple2_Play()
    {
        ChainSimple2.pitch = Random.Range(0.9f, 1.1f);
        ChainSimple2.Play();
    }

    
    
    public void BlueScreenGlitchSound()
    {
        _Sounds[2].Play();
    }

    public void BlueScreenSound()
    {
        _Sounds[0].Play();
        // Both changes add up across calls. For example, volume 1 becomes 0.2, then 0.04, and
        // BlueScreen lowers the pitch by another 0.05.
        CutScene_ContComp.Music[11].volume /= 5;
        CutScene_ContComp.Music[11].pitch -= 0.05f;
        StartCoroutine(BlueScreenSoundCorut());

    }

    IEnumerator BlueScreenSoundCorut()
    {
        yield return new WaitForSeconds(4f);
        CutScene_ContComp.Sound[7].Play();

    }

    public void BlueScreenSound2()
    {
        _Sounds[1].Play();
    }   
    public void BlueScreenSoundLoop()
    {
        // Pitch rises by 0.05 on each loop event and is never reset here.
        _Sounds[1].pitch += 0.05f;
        _Sounds[1].Play();
    }   
    
    public void BlueScreen()
    {
        // Elements_Act slot 48 must carry a TakeItem.
        CutScene_ContComp.Elements_Act[48].GetComponent<TakeItem>().TerminalBlueScreen();
        _Sounds[2].Stop();
        CutScene_ContComp.Sound[6].Play();
        CutScene_ContComp.Music[11].pitch -= 0.05f;
    }

    public void ChainSmokePlay()
    {
        ChainSmoke.Play();
    }   
    public void SnowParticle()
    {
        GO[0].GetComponent<ParticleSystem>().Play();
    }
}
