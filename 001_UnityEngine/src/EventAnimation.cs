/*
 * Relays timing points from animations into the rest of the game. It drives four kinds of targets:
 * the InventarController (item components on and off, reload and pause flags), the player's sound
 * controller, the hands and camera Animators, and the cutscene controller's Elements_Act objects
 * and spawned bots. Every public method takes at most one int or float argument, which is a shape
 * Unity animation events can invoke. Several handlers set a trigger or start an effect and then
 * start a coroutine that clears or finishes it after a short wait, using the cached WaitForSeconds
 * fields. Three flags carry state between calls: BiperOn, Murav_Sounds and TakeCondens_Final_Bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventAnimation : MonoBehaviour
{
    /// <summary>
    /// Receives the tool-attack and door bools, and has its Uzi and gun shoot triggers cleared
    /// here.
    /// </summary>
    public Animator HandsAnimator;
    /// <summary>
    /// Receives the TakeItem, ItemOff, attack-state and gun-shoot triggers and the reload bools.
    /// </summary>
    public Animator CameraAnimator;

    public Inventar_Controller InventarController;
    public CutScene_Controller CutScene_ContComp;
    public TakeItem TakeItem_Comp;
    public ToolAction Tool_Action;



    /// <summary>
    /// Indexed directly by the per-object handlers below, so each object must fill the indices its
    /// handlers use. The Shkaf handlers also read a ParticleSystem from the GameObjects of entries
    /// 6, 7, 12 and 13.
    /// </summary>
    public AudioSource[] Sound;
    /// <summary>
    /// Clip pool. SimpleSound_Play picks from the whole array for Sound[1]. The BlueKid and Murav
    /// handlers assign fixed entries 0 to 3.
    /// </summary>
    public AudioClip[] SoundVar;



    public Animator GunAnimator;

    public ParticleSystem _Part;
    int OtskokID;

    /// <summary>
    /// MuravChainParent reparents entries 0 to 2. EscalatorShkaf_Done reads BoxColliders from
    /// entries 0 and 1.
    /// </summary>
    public Transform[] _GO_TR;


    
    /// <summary>
    /// Set by BiperSoundOn so that BiperSoundOff plays its closing sound only once per on/off pair.
    /// Repeated Off calls stay silent.
    /// </summary>
    public bool BiperOn;
    /// <summary>
    /// Gates MuravTry1 to MuravTry3. It is turned on by MuravChainParent and is not cleared
    /// anywhere in this class.
    /// </summary>
    public bool Murav_Sounds;


    /// <summary>
    /// One-shot latch for TakeCondens_Final. Once it is true, later calls do nothing.
    /// </summary>
    public bool TakeCondens_Final_Bool;

    public Light _Light_GO;

    public Lebedka_Puzzle LebedkaPuzzle; 

    
    public Animator _Turniket;

    
    /// <summary>
    /// Cached waits, so repeated coroutines do not allocate a new WaitForSeconds on each yield.
    /// </summary>
    readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
    readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);


    private void Start()
    {
         
    }

    /// <summary>
    /// Clears all four attack bools together, so no attack state stays requested on the hands
    /// Animator.
    /// </summary>
    public void ToolAttackReset()
    {
        HandsAnimator.SetBool("ToolAttackState1", false);
        HandsAnimator.SetBool("ToolAttackState2", false);
        HandsAnimator.SetBool("ToolAttackState3", false);
        HandsAnimator.SetBool("ToolAttackState_Hard", false);
    }


    /// <summary>
    /// Zeroes CameraReloadPower before raising the flag. ReloadGunState then stays true until
    /// ReloadGunState_Off runs, because nothing else in this class clears it.
    /// </summary>
    public void ReloadGunState_On()
    {
        CameraAnimator.SetFloat("CameraReloadPower", 0);
        InventarController.ReloadGunState = true;
    }

    public void ReloadGunState_Off()
    {
        InventarController.ReloadGunState = false;
    }



    public void ReloadUziState_On()
    {
        InventarController.ReloadUziState = true;
    }

    public void ReloadUziState_Off()
    {
        InventarController.ReloadUziState = false;
    }

 


    /// <summary>
    /// Overwrites the player's lerp speeds with the fixed values 5 and 20. Nothing here restores
    /// the previous values.
    /// </summary>
    public void StairsSpeed()
    {
        InventarController.Player_Controller.PoseLerpSpeed = 5f;
        InventarController.Player_Controller.HandsLerpSpeedStairs = 20f;
    }


    public void SnowReady()
    {
        InventarController.SnowReady = true;
    }

    public void StairsCanMov()
    {
        InventarController.Player_Controller.StairsCanMov = true;
    }

    public void StairsSpeedCanNull()
    {
        InventarController.Player_Controller.StairsSpeedCanNull = true;
    }


    /// <summary>
    /// Pairs with StairsSpeedCanNull. The flag keeps whichever value the last of the two calls set.
    /// </summary>
    public void StairsSpeedCanNull_False()
    {
        InventarController.Player_Controller.StairsSpeedCanNull = false;
    }


    /// <summary>
    /// The On handlers for detector, tool, dron, Uzi, gun and snow first fire the camera TakeItem
    /// kick and then enable the item. Their Off counterparts only disable the item and fire no
    /// camera trigger.
    /// </summary>
    public void DetectorOn()
    {
        TakeItemAnim();

        InventarController.DetectorComponentsOn();
    }

    public void DetectorOff()
    {
   
        InventarController.DetectorComponentsOff();
        
    }

    public void ToolOn()
    {
        TakeItemAnim();

        InventarController.ToolComponentsOn();
    }

    public void ToolOff()
    {
        InventarController.ToolComponentsOff();

        
    }


    public void DronOn()
    {
        TakeItemAnim();

        InventarController.DronComponentsOn();
    }

    public void DronOff()
    {
     
        InventarController.DronComponentsOff();
        
    }


    public void UziOn()
    {
        

        TakeItemAnim();

        InventarController.UziComponentsOn();
    }

    public void UziOff()
    {
        InventarController.UziComponentsOff();

        
    }


    public void GunOn()
    {
        TakeItemAnim();

        InventarController.GunComponentsOn();
    }

    public void GunOff()
    {
        InventarController.GunComponentsOff();

        
    }


    /// <summary>
    /// Unlike most On handlers, this one plays no TakeItemAnim camera kick.
    /// </summary>
    public void KeyOn()
    {
        InventarController.KeyComponentsOn();
    }

    

    public void KeyOn_SoundContact()
    {
        InventarController.Player_Controller.Player_SoundController.KeyOn_SoundContact();
    }

    public void KeyOnCamera()
    {
        CameraAnimator.SetTrigger("CameraSetKey");
    }

    public void KeyOff()
    {
        InventarController.KeyComponentsOff();
    }


    public void MedicOn()
    {
        InventarController.MedicComponentsOn();
    }

    public void MedicOff()
    {
        InventarController.MedicComponentsOff();
    }



    /// <summary>
    /// Exactly one branch runs for any combination of flags. Game35MMState set wins whatever
    /// PhotoState is. Otherwise PhotoState chooses photo over book. For example, PhotoState true
    /// with Game35MMState false enables only the photo components.
    /// </summary>
    public void BookOn()
    {

        if (InventarController.PhotoState == false && InventarController.Game35MMState == false)
        {
            InventarController.BookComponentsOn();
        }

        if (InventarController.PhotoState == true && InventarController.Game35MMState == false)
        {
            InventarController.PhotoComponentsOn();
        }


        if (InventarController.Game35MMState == true)
        {
            InventarController.Game35MMComponentsOn();
        }
    }


    public void CondensatorComponentsOff()
    {
        InventarController.CondensatorComponentsOff();
    }

    public void CondensatorComponentsOn()
    {
        InventarController.CondensatorComponentsOn();
    }

    public void DoorOpenOff()
    {
        HandsAnimator.SetBool("DoorOpen", false);
    }

    public void DoorOpenInsideOff()
    {
        HandsAnimator.SetBool("DoorOpenInside", false);
    }






    /// <summary>
    /// Each call starts its own reset. A trigger the camera Animator has not consumed within 0.2 s
    /// is cleared, so it cannot fire on a later transition.
    /// </summary>
    public void TakeItemAnim()
    {
        CameraAnimator.SetTrigger("TakeItem");

        StartCoroutine(ResetTakeItem());
    }

    private IEnumerator ResetTakeItem()
    {
        yield return wfs_02;
        CameraAnimator.ResetTrigger("TakeItem");
    }

    public void ItemOffAnim()
    {
        CameraAnimator.SetTrigger("ItemOff");
    }

    public void ResetUziShootTrigger()
    {
        HandsAnimator.ResetTrigger("UziShoot");

    }

    public void Uzi_CameraShootEnd()
    {
        CameraAnimator.SetBool("Uzi_ShootState_Camera", false);
    }

    public void ItemOff_AddMicroAnimCamera()
    {
        CameraAnimator.SetTrigger("CameraItemChange");
    }

    /// <summary>
    /// The Unity object truth test skips the whole step when no Dron_Control is assigned. Otherwise
    /// it enables the drone camera and calls LogoOff.
    /// </summary>
    public void DronCameraOn()
    {
        if (InventarController.Dron_Control)
        {
            InventarController.Dron_Control.DronCamera.enabled = true;

            InventarController.Dron_Control.LogoOff();
        }
    }

    public void DronCameraOff()
    {
        if (InventarController.Dron_Control)
        {
            InventarController.Dron_Control.DronCamera.enabled = false;
        }
    }

    /// <summary>
    /// Detector, tool, dron, gun, Uzi and snow are switched off on every call. The condensator goes
    /// off only when neither BookState nor CameraProjector is set. Key, book, photo, medic and 35MM
    /// go off only when KeyAnimLayer is 0.5 or below; at 0.8, for example, they stay on.
    /// </summary>
    public void AllOff()
    {
        InventarController.DetectorComponentsOff();
        InventarController.ToolComponentsOff();
        InventarController.DronComponentsOff();
        InventarController.GunComponentsOff();
        InventarController.UziComponentsOff();
        InventarController.SnowComponentsOff();
       


        if ( !InventarController.BookState && !InventarController.CameraProjector )
        {
            CondensatorComponentsOff();
        }

        if ( InventarController.KeyAnimLayer <= 0.5f)
        {
            InventarController.KeyComponentsOff();

            InventarController.BookComponentsOff();
            InventarController.PhotoComponentsOff();
            InventarController.MedicComponentsOff();
            InventarController.Game35MMComponentsOff();
        }
    }

    public void OffDefLayer()
    {
        
    }




    /// <summary>
    /// Clears both shoot triggers so a queued shot cannot replay, then lifts the inventory pause
    /// that InvPauseOn set.
    /// </summary>
    public void ResetTriggerGunShoot()
    {
        HandsAnimator.ResetTrigger("GunShoot");

        CameraAnimator.ResetTrigger("GunShootCamera");
        InvPauseOff();

    }

    /// <summary>
    /// Camera kick, muzzle effects and a full-strength (1) camera noise all happen on the same
    /// frame as the shot.
    /// </summary>
    public void GunShootAct()
    {
        CameraAnimator.SetTrigger("GunShootCamera");

        InventarController.ShootEffect();

        InventarController.Player_Controller.MouseLook.CameraHit_Noise(1f);
    }


    public void GunShootPatronSet()
    {
        InventarController.Player_Controller.Player_SoundController.GunShootPatronSet();
    }




    public void UziShootAct()
    {


        InventarController.UziShootEffect();

    }

    /// <summary>
    /// Updates the inventory bullet count and then plays the patron sound through
    /// GunShootPatronSet.
    /// </summary>
    public void GunBulletSet()
    {
        InventarController.GunBulletSet();

        GunShootPatronSet();
    }

    public void Reload_Gun_Camera()
    {
        CameraAnimator.SetBool("Reload_Gun", true);

        InventarController.Player_Controller.Player_SoundController.Take_Item_Base_On(0.6f, 0.1f);
    }

    public void Reload_Gun_Camera_Off()
    {

        CameraAnimator.SetBool("Reload_Gun", false);
    }

    /// <summary>
    /// Clears ReloadUzi before the inventory refill, so the hands Animator stops requesting the
    /// reload.
    /// </summary>
    public void UziBulletSet()
    {
        HandsAnimator.SetBool("ReloadUzi", false);

        InventarController.UziBulletSet();
    }

    /// <summary>
    /// Each attack-state handler fires a camera trigger, plays the attack voice and calls
    /// ToolIdle_Uni3_Null. ToolAttackState3 fires the same camera trigger as state 1.
    /// </summary>
    public void ToolAttackState1()
    {
        CameraAnimator.SetTrigger("CameraAttackStateTR1");

        InventarController.Player_Controller.Player_SoundController.VoiceAttack();
        InventarController.Player_Controller.ToolIdle_Uni3_Null();
    }

    public void ToolAttackState2()
    {
        CameraAnimator.SetTrigger("CameraAttackStateTR2");

        InventarController.Player_Controller.Player_SoundController.VoiceAttack();
        InventarController.Player_Controller.ToolIdle_Uni3_Null();
    }

    public void ToolAttackState3()
    {
        CameraAnimator.SetTrigger("CameraAttackStateTR1");

        InventarController.Player_Controller.Player_SoundController.VoiceAttack();
        InventarController.Player_Controller.ToolIdle_Uni3_Null();
    }

    public void ToolAttackState4()
    {
        CameraAnimator.SetTrigger("CameraAttackStateTR4");

        InventarController.Player_Controller.Player_SoundController.VoiceAttack();
        InventarController.Player_Controller.ToolIdle_Uni3_Null();
    }


    public void InventPauseOn()
    {
    }

    public void InventPauseOff()
    {
    }


    /// <summary>
    /// Pairs with InvPauseOff. ResetTriggerGunShoot also clears this flag.
    /// </summary>
    public void InvPauseOn()
    {
        InventarController.InventPause = true;
    }

    public void InvPauseOff()
    {
        InventarController.InventPause = false;
    }

    /// <summary>
    /// Forwards _ID unchanged to the player's AttackRaycast.
    /// </summary>
    public void AttackTool(int _ID)
    {
        
        InventarController.Player_Controller.AttackRaycast(_ID);
    }




    /// <summary>
    /// Clears the ToolOtskok trigger on the hands Animator 0.2 s after it starts.
    /// </summary>
    private IEnumerator ResetOtskokState()
    {
        yield return wfs_02;
        HandsAnimator.ResetTrigger("ToolOtskok");
    }

    /// <summary>
    /// Shows the trail and schedules it to hide: _ID 0 after 0.5 s, _ID 1 after 1 s. Any other _ID
    /// leaves the trail active, with nothing here turning it off.
    /// </summary>
    public void AttackToolTrail(int _ID)
    {
        InventarController.ToolTrail_GO.SetActive(true);

        if (_ID == 0)
        {
            StartCoroutine(AttackToolTrail_Corut());
            
        }

        if (_ID == 1)
        {
            StartCoroutine(AttackToolTrail_Corut2());
        }


    }

    

    /// <summary>
    /// Clears the trail points before deactivating it, so old points do not reappear the next time
    /// it is shown.
    /// </summary>
    private IEnumerator AttackToolTrail_Corut()
    {
        yield return wfs_05;
        InventarController.ToolTrail.Clear();
        InventarController.ToolTrail_GO.SetActive(false);
    }

    private IEnumerator AttackToolTrail_Corut2()
    {
        yield return wfs_1;
        InventarController.ToolTrail.Clear();
        InventarController.ToolTrail_GO.SetActive(false);
    }

    public void Karbur_Final()
    {
        TakeItem_Comp.Karbur_Final();
    }

    /// <summary>
    /// Only the first call forwards. Turning off looping lets Sound[0] finish its current clip and
    /// then stop.
    /// </summary>
    public void TakeCondens_Final()
    {
        if (TakeCondens_Final_Bool == false)
        {
            TakeItem_Comp.TakeCondens_Final();
            TakeItem_Comp.Sound[0].loop = false;

            TakeCondens_Final_Bool = true;
        }
    }

    public void SnowOn()
    {
        TakeItemAnim();        

        InventarController.SnowComponentsOn();
    }

    public void SnowOff()
    {
        InventarController.SnowComponentsOff();

     
    }

    public void Stairs_Sound(int Up_Down)
    {
        InventarController.Player_Controller.Player_SoundController.Stairs_Sound(Up_Down);
    }

    public void Tool_Attack_Flow()
    {
        InventarController.Player_Controller.Player_SoundController.Attack_Flow_Play();
    }

    /// <summary>
    /// Forwards to each controller that is assigned. With both TakeItem_Comp and Tool_Action set,
    /// the sound is requested twice.
    /// </summary>
    public void Shteker_Sound_On(float LeftRight)
    {
        if (TakeItem_Comp)
            TakeItem_Comp.Do_Controller.Player_Controller.Player_SoundController.Shteker_Sound_On(LeftRight);

        if (Tool_Action)
            Tool_Action.Do_Controller.Player_Controller.Player_SoundController.Shteker_Sound_On(LeftRight);
    }

    public void Shteker_Sound_Off(float LeftRight)
    {
        if (TakeItem_Comp)
            TakeItem_Comp.Do_Controller.Player_Controller.Player_SoundController.Shteker_Sound_Off(LeftRight);

        if (Tool_Action)
            Tool_Action.Do_Controller.Player_Controller.Player_SoundController.Shteker_Sound_Off(LeftRight);

        Debug.Log("Shteker_Sound_Off");
    }


    /// <summary>
    /// The book variants reach the sound controller through InventarController instead of
    /// TakeItem_Comp or Tool_Action.
    /// </summary>
    public void Shteker_Sound_On_Book(float LeftRight)
    {

        InventarController.Player_Controller.Player_SoundController.Shteker_Sound_On(LeftRight);
    }

    public void Shteker_Sound_Off_Book(float LeftRight)
    {

        InventarController.Player_Controller.Player_SoundController.Shteker_Sound_Off(LeftRight);

    }


    /// <summary>
    /// Pitch is random in 0.85 to 1, except ID 1, which always plays at 1. ID 4 also turns on
    /// ActionGO[3] 0.3 s after the sound starts. For example, ID 4 plays at a pitch such as 0.92
    /// and the glow object appears 0.3 s later.
    /// </summary>
    public void Condensator_Take_Sound(int ID)
    {
        float RandPitch = Random.Range(0.85f, 1f);

        if (ID == 1)
            RandPitch = 1f;

        TakeItem_Comp.Sound[ID].pitch = RandPitch;
        TakeItem_Comp.Sound[ID].Play();

        if (ID == 4)
        {
            StartCoroutine(Condensator_Glow());
        }

        
    }

    private IEnumerator Condensator_Glow()
    {
        yield return wfs_03;
        TakeItem_Comp.ActionGO[3].SetActive(true);
    }

    public void Play_Sound(int ID)
    {
        float RandPitch = Random.Range(0.85f, 1f);

        TakeItem_Comp.Sound[ID].pitch = RandPitch;
        TakeItem_Comp.Sound[ID].Play();
    }

    /// <summary>
    /// Same as Play_Sound, but on Tool_Action's sources and with a narrower 0.9 to 1 pitch range.
    /// </summary>
    public void Play_Sound_TA(int ID)
    {
        float RandPitch = Random.Range(0.9f, 1f);

        Tool_Action.Sound[ID].pitch = RandPitch;
        Tool_Action.Sound[ID].Play();
    }

    /// <summary>
    /// For ID 1 a random clip replaces the current one. The int Random.Range excludes its upper
    /// bound, so indices run from 0 to Length-1, and SoundVar must be non-empty.
    /// </summary>
    public void SimpleSound_Play(int ID)
    {
        float RandPitch = Random.Range(0.9f, 1f);

        Sound[ID].pitch = RandPitch;

        if (ID == 1)
        {
            int RandSound = Random.Range(0, SoundVar.Length);
            Sound[ID].clip = SoundVar[RandSound];
        }

        Sound[ID].Play();
    }



    public void Tool_Luk_Start_Play()
    {
        InventarController.Player_Controller.Player_SoundController.Tool_Luk_Start_Play();
    }

    /// <summary>
    /// Reaches the player's inventory through the loaded scene's menu, then resets task entry 4 and
    /// quest items 3 and 5. StartCoroutine runs Elevator_Robot_On up to its first wait before
    /// returning, so its opening steps happen before collider 7 is enabled.
    /// </summary>
    public void Elevator_Crush()
    {
        CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Add_State[4] = 0;
        CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Items_Quest[3] = false;
        CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Items_Quest[5] = false;




        CutScene_ContComp.Elements_Act[43].SetActive(false);

        CutScene_ContComp.Elements_Act[4].SetActive(true);        

        CutScene_ContComp.CameraHit_Noise();

        
        CutScene_ContComp.Sound[2].Play();

        StartCoroutine(Elevator_Robot_On());

        CutScene_ContComp.Elements_Act[7].GetComponent<BoxCollider>().enabled = true;
    }

    
    /// <summary>
    /// Timeline from the start: at 0 s it swaps elements and sets Battle_Score to 3 and Battle_ID
    /// to 1. At 0.5 s it plays a camera hit, music and collider changes. At 1 s it activates bot 2
    /// locked onto the player. At 2 s it sets RestartMode_HomeBabka if the player is alive and
    /// sends the bot off. At 3 s it releases the lock, shows the enemy bar and activates bots 0 and
    /// 1. At 5 s it sets CanLost again.
    /// </summary>
    private IEnumerator Elevator_Robot_On()
    {
        CutScene_ContComp.Elements_Act[69].SetActive(true);

        CutScene_ContComp.Elements_Act[9].SetActive(false);
        CutScene_ContComp.Elements_Act[10].SetActive(true);

        if (CutScene_ContComp.Battle_Music)
        {
            CutScene_ContComp.Battle_Music.Play();
        }

        CutScene_ContComp.Battle_Score = 3;
        CutScene_ContComp.Battle_ID = 1;

        

        yield return new WaitForSeconds(0.5f);

        CutScene_ContComp.CameraHit_Noise();

        CutScene_ContComp.Music[4].Play();
        CutScene_ContComp.Elements_Act[66].GetComponent<BoxCollider>().enabled = true;
        CutScene_ContComp.Elements_Act[65].SetActive(false);

        yield return new WaitForSeconds(0.5f);

        CutScene_ContComp.SpawnController.Bot_List[2].SetActive(true);

        CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().CanLost = false;


        // Stores the spawned bot in slot 55, so later code reading Elements_Act[55] reaches this
        // bot.
        CutScene_ContComp.Elements_Act[55] = CutScene_ContComp.SpawnController.Bot_List[2];

        CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform;
        CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = true;

        yield return new WaitForSeconds(1f);

        if(!CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.DamageController.Dead)
        {
            CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.Menu_Script.RestartMode_HomeBabka = true;
        }


        

        CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().RunOff();

        yield return new WaitForSeconds(1f);

        CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;

        CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.SetEnemyShkala(CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>());

        CutScene_ContComp.TalkBeregis();

        CutScene_ContComp.SpawnController.Bot_List[0].SetActive(true);
        CutScene_ContComp.SpawnController.Bot_List[1].SetActive(true);

        CutScene_ContComp.Elements_Act[12].GetComponent<Animator>().SetBool("CloseIdle", true);

        CutScene_ContComp.Elements_Act[69].SetActive(false);

        yield return new WaitForSeconds(2f);

        CutScene_ContComp.SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().CanLost = false;

    }




    /// <summary>
    /// Element 8 is made kinematic with no gravity while element 7's animation plays.
    /// Turniket_Corut hands element 8 back to physics 2 s later.
    /// </summary>
    public void Turniket()
    {
        CutScene_ContComp.Elements_Act[8].GetComponent<Rigidbody>().useGravity = false;
        CutScene_ContComp.Elements_Act[8].GetComponent<Rigidbody>().isKinematic = true;

        CutScene_ContComp.Elements_Act[7].GetComponent<Animator>().SetTrigger("Play");

        StartCoroutine(Turniket_Corut());

    }



    private IEnumerator Turniket_Corut()
    {
        yield return new WaitForSeconds(2f);

        // Stops element 7's Animator before restoring gravity and non-kinematic physics on element
        // 8.
        CutScene_ContComp.Elements_Act[7].GetComponent<Animator>().enabled = false;
        CutScene_ContComp.Elements_Act[8].GetComponent<Rigidbody>().useGravity = true;
        CutScene_ContComp.Elements_Act[8].GetComponent<Rigidbody>().isKinematic = false;
    }



    public void Cascade_Shkaf_Crush()
    {
        CutScene_ContComp.CameraHit_Noise();
        CutScene_ContComp.Elements_Act[9].SetActive(false);
    }

    public void Cascade_Gate_Crush()
    {
        CutScene_ContComp.CameraHit_Noise();
    }

    public void Cascade_BlueBot_DoorOpen()
    {
        CutScene_ContComp.Cascade_BlueBot_DoorOpen();
    }

    public void Cascade_RoomBlueBot_Done()
    {
        CutScene_ContComp.Cascade_RoomBlueBot_Done();

    }

    public void SkipReload_States()
    {
        InventarController.Player_Controller.SkipReload_States();
    }

    /// <summary>
    /// Gun_Zatvor_Act and Gun_Zatvor_Act_Slow differ only in the GunAnimator trigger and the reload
    /// sound index (0 or 1). Both play the same base sound at 1.1 and 0.25.
    /// </summary>
    public void Gun_Zatvor_Act()
    {

        GunAnimator.SetTrigger("Zatvor");

        InventarController.Player_Controller.Player_SoundController.ShootGunReload_Act_Func(0);

        InventarController.Player_Controller.Player_SoundController.Take_Item_Base_On(1.1f, 0.25f);
    }
    public void Gun_Zatvor_Act_Slow()
    {

        GunAnimator.SetTrigger("Zatvor_Slow");

        InventarController.Player_Controller.Player_SoundController.ShootGunReload_Act_Func(1);

        InventarController.Player_Controller.Player_SoundController.Take_Item_Base_On(1.1f, 0.25f);
    }



    public void Dorveno_GunShootCutscene()
    {
        CutScene_ContComp.Dorveno_GunShootCutscene();
    }



    public void UZI_ReloadZatvor()
    {
        InventarController.UZI_ReloadZatvor();
    }

    /// <summary>
    /// Translator_HandAct_1 to Translator_HandAct_5 map one to one onto Sound[0] to Sound[4].
    /// </summary>
    public void Translator_HandAct_1()
    {
        Sound[0].Play();
    }

    public void Translator_HandAct_2()
    {
        Sound[1].Play();
    }

    public void Translator_HandAct_3()
    {
        Sound[2].Play();
    }

    public void Translator_HandAct_4()
    {
        Sound[3].Play();
    }

    public void Translator_HandAct_5()
    {
        Sound[4].Play();
    }


    public void GunReloadCameraNoise()
    {
        InventarController.Player_Controller.MouseLook.CameraHit_Noise(0.3f);
    }


    /// <summary>
    /// The particles and a 0.6 camera noise start at once. GunGilza_Sound follows 0.3 s later.
    /// </summary>
    public void GunGilza_Play()
    {
        InventarController.Gun_Gilza.Play();

        InventarController.Player_Controller.MouseLook.CameraHit_Noise(0.6f);

        StartCoroutine(GunGilza_Sound());
    }

    private IEnumerator GunGilza_Sound()
    {
        yield return wfs_03;

        InventarController.Player_Controller.Player_SoundController.Gun_Gilza_Sound();
    }


    /// <summary>
    /// Randomises volume between 0.5 and 1 and pitch between 0.5 and 0.8 on each play, so repeats
    /// do not sound identical.
    /// </summary>
    public void TextGlow()
    {
        Sound[0].volume = Random.Range(0.5f, 1f);
        Sound[0].pitch = Random.Range(0.5f, 0.8f);
        Sound[0].Play();
    }

    /// <summary>
    /// Layers two sources. The second plays quieter, at 0.2 to 0.5 volume.
    /// </summary>
    public void VenikSound()
    {
        Sound[0].volume = Random.Range(0.5f, 1f);
        Sound[0].pitch = Random.Range(0.7f, 1.1f);
        Sound[0].Play();

        Sound[1].volume = Random.Range(0.2f, 0.5f);
        Sound[1].pitch = Random.Range(0.8f, 1f);
        Sound[1].Play();
    }

    /// <summary>
    /// BlueKid_Sit and BlueKid_Step share Sound[0], so each sets its own clip, volume and pitch
    /// rather than relying on what the other left. BlueKid_Servo and BlueKid_Button leave volume as
    /// it was.
    /// </summary>
    public void BlueKid_Sit()
    {
        Sound[0].volume = 1f;
        Sound[0].clip = SoundVar[3];
        Sound[0].pitch = 1f;
        Sound[0].Play();
    }

    public void BlueKid_Step()
    {
        Sound[0].volume = 0.4f;
        Sound[0].clip = SoundVar[0];
        Sound[0].pitch = Random.Range(1f, 1.4f);
        Sound[0].Play();
    }

    public void BlueKid_Servo()
    {
        Sound[1].clip = SoundVar[1];
        Sound[1].pitch = Random.Range(1f, 1.3f);
        Sound[1].Play();
    }


    public void BlueKid_Button()
    {
        Sound[2].clip = SoundVar[2];
        Sound[2].Play();
    }


    /// <summary>
    /// MuravTry1 to MuravTry3 stay silent until MuravChainParent sets Murav_Sounds. Each then uses
    /// a fixed source and clip pair, at full volume and a pitch between 0.8 and 1.
    /// </summary>
    public void MuravTry1()
    {
        if (Murav_Sounds)
        {
            Sound[0].volume = 1f;
            Sound[0].clip = SoundVar[0];
            Sound[0].pitch = Random.Range(0.8f, 1f);
            Sound[0].Play();
        }
    }

    public void MuravTry2()
    {
        if (Murav_Sounds)
        {

            Sound[1].volume = 1f;
            Sound[1].clip = SoundVar[1];
            Sound[1].pitch = Random.Range(0.8f, 1f);
            Sound[1].Play();
        }
    }

    public void MuravTry3()
    {
        if (Murav_Sounds)
        {
            Sound[2].volume = 1f;
            Sound[2].clip = SoundVar[2];
            Sound[2].pitch = Random.Range(0.8f, 1f);
            Sound[2].Play();
        }
    }


    public void Shkaf_Sound1()
    {
        Sound[0].Play();
    }

    public void Shkaf_Sound2()
    {
        Sound[1].Play();
    }

    /// <summary>
    /// Plays a sound together with the ParticleSystem found on another entry's GameObject.
    /// </summary>
    public void Shkaf_Sound3()
    {
        Sound[2].Play();
        Sound[6].gameObject.GetComponent<ParticleSystem>().Play();
    }

    public void Shkaf_Sound4()
    {
        Sound[3].Play();
        Sound[7].gameObject.GetComponent<ParticleSystem>().Play();
        Sound[5].Play();
    }

    public void Shkaf_Sound5()
    {
        Sound[4].Play();
        Sound[12].gameObject.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Also starts the menu's MusicToHospital and hides Elements_Act[50].
    /// </summary>
    public void Sound_SleepStart()
    {

        Sound[3].Play();
        CutScene_ContComp.Scene_Loaded.Menu_Script.MusicToHospital.Play();

        CutScene_ContComp.Elements_Act[50].SetActive(false);
    }



    /// <summary>
    /// _ID selects the source directly and must be a valid index into Sound.
    /// </summary>
    public void SoundStupenka(int _ID)
    {
        Sound[_ID].Play();
    }

    public void SoundShkaf_Start_Cascade()
    {
        Sound[14].Play();
    }

    public void Shkaf_CascadeFinParticle()
    {
        Sound[13].gameObject.GetComponent<ParticleSystem>().Play();
    }

    public void UselSoundStartServo()
    {
        Sound[0].Play();
    }

    /// <summary>
    /// Plays Sound[2] and the cutscene's FabricUzelSound now. Cutscene Sound[17] follows 2 s later
    /// through UselSound_Melody.
    /// </summary>
    public void UselSoundFinServo()
    {
        Sound[2].Play();
        CutScene_ContComp.FabricUzelSound();


        StartCoroutine(UselSound_Melody());
    }

    public void UselSoundButtons()
    {
        Sound[1].pitch = Random.Range(0.9f, 1.1f);
        Sound[1].Play();
    }

    public void Sound_WoodScratch()
    {
        Sound[0].Play();
    }

    public void Sound_Wood_DorvenoVoice()
    {
        Sound[1].Play();
    }

    public void Sound_Wood_1()
    {
        Sound[2].Play();
    }

    public void Sound_Wood_2()
    {
        Sound[3].Play();

        _Part.Play();
    }

    /// <summary>
    /// _Var 0 gives a low, half-volume bounce; _Var 1 gives a higher bounce at full volume. Any
    /// other value plays with whatever pitch and volume were set last.
    /// </summary>
    public void Sound_BallBounce(int _Var)
    {
        if (_Var == 0)
        {
            Sound[0].pitch = Random.Range(0.6f, 0.7f);
            Sound[0].volume = 0.5f;
        }


        if (_Var == 1)
        {
            Sound[0].pitch = Random.Range(1f, 1.1f);
            Sound[0].volume = 1f;
        }

        Sound[0].Play();
    }





    private IEnumerator UselSound_Melody()
    {
        yield return wfs_2;
        CutScene_ContComp.Sound[17].Play();
    }


    public void FleshkaStartSound()
    {
        Sound[0].Play();
    }


    /// <summary>
    /// Setting parent to null detaches entry 0 to the scene root. Entry 1 moves under entry 2. Both
    /// keep their world positions, because the parent setter preserves them.
    /// </summary>
    public void MuravChainParent()
    {
        _GO_TR[0].parent = null;
        _GO_TR[1].parent = _GO_TR[2];


        Murav_Sounds = true;

    }



    public void GunComponentsOff_Strahovka()
    {
        InventarController.GunComponentsOff_Strahovka();
    }

    public void ToolComponentsOff_Strahovka()
    {
        InventarController.ToolComponentsOff_Strahovka();
    }




    public void Uzi_ReloadSound_Func()
    {
        InventarController.Player_Controller.Player_SoundController.Uzi_ReloadSound_Func();
    }

    public void Uzi_ReloadSound_Func2()
    {
        InventarController.Player_Controller.Player_SoundController.Uzi_ReloadSound_Func_2();
    }

    /// <summary>
    /// Plays the base take sound at 1.2 and 0.3, plus the Key_On source, and records that the
    /// beeper is on.
    /// </summary>
    public void BiperSoundOn()
    {
        
        InventarController.Player_Controller.Player_SoundController.Take_Item_Base_On(1.2f, 0.3f);

        
        InventarController.Player_Controller.Player_SoundController.Key_On.Play();


        BiperOn = true;
    }

    /// <summary>
    /// The closing sound (1 and 0.2) plays only if BiperSoundOn ran since the last Off.
    /// </summary>
    public void BiperSoundOff()
    {
        
        if(BiperOn)
            InventarController.Player_Controller.Player_SoundController.Take_Item_Base_On(1f, 0.2f);

        BiperOn = false;
    }

    public void _Light_GO_Shadow()
    {
        _Light_GO.shadowResolution = UnityEngine.Rendering.LightShadowResolution.Low;
    }

    public void _TurniketAnim()
    {
        _Turniket.SetTrigger("Play");
    }

    public void Lebedka_On()
    {
        LebedkaPuzzle.ControlAdd = true;
    }

    public void Lebedka_Off()
    {
        LebedkaPuzzle.ControlAdd = false;
    }


    /// <summary>
    /// Both colliders are disabled for any _ID. Only _ID 0 schedules the Dorveno_Hmm one-shot, 4 s
    /// later, on the subtitle controller's Dorveno_Sound source.
    /// </summary>
    public void EscalatorShkaf_Done(int _ID)
    {
        _GO_TR[1].gameObject.GetComponent<BoxCollider>().enabled = false;
        _GO_TR[0].gameObject.GetComponent<BoxCollider>().enabled = false;

        if (_ID == 0)
            StartCoroutine(EscalatorShkaf_Done_Corut());
    }


    private IEnumerator EscalatorShkaf_Done_Corut()
    {
        yield return new WaitForSeconds(4f);

        CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.SubTextController.Dorveno_Sound.PlayOneShot(CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.Player_SoundController.Dorveno_Hmm);
    }



}
