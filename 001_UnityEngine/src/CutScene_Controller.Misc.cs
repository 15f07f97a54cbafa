/*
 * Cut-scene helpers for a MonoBehaviour partial class, mostly small entry points that switch
 * cameras, play partner or inner-monologue lines, report achievements and stats, end battles,
 * start the DLC chapters and show the car controls hint. Many entry points hand off to a coroutine
 * so their work can wait for fixed delays. The controller's fields sit alongside the scene-wide
 * chain `Scene_Loaded.Menu_Script.Loader_Script.Player_Controller`, which nearly every method
 * walks to reach the player, subtitles, input and menu. Order matters for several pairs: for
 * example, `Car_ButtonGUI_OnGO` must run before `Car_ButtonGUI_On_Fin` so the hint panel is wired
 * and invisible before it fades in.
 */
using UnityEngine;

public partial class CutScene_Controller : MonoBehaviour
{
    public bool SystemForTestDelete = true;
    private bool StartCutScene = true;
    public int DifID = 1;
    public bool DirectorOff = true;


    private Vector3 CameraPlayer_Pose_Cash = new Vector3(0f, 0f, 0f);
    public bool CanSkipButton = true;


    public bool Subtitles_Write = true;
    public int SubtitlesFabrika_ID = 1;

    public float MuhomorVibros_Timer_Diff = 1f;

    private float Battle_Check_DeadMob_Timer = 5f;

    /// <summary>
    /// Cached yield instructions that the delay coroutines reuse, so common waits do not allocate a
    /// new `WaitForSeconds` each time.
    /// </summary>
    private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    private readonly WaitForSeconds wfs_7 = new WaitForSeconds(7f);
    private readonly WaitForSeconds wfs_002 = new WaitForSeconds(0.02f);
    private readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
    private readonly WaitForSeconds wfs_004 = new WaitForSeconds(0.04f);
    private readonly WaitForSeconds wfs_0 = new WaitForSeconds(0f);
    private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);
    private readonly WaitForSeconds wfs_3 = new WaitForSeconds(3f);
    private readonly WaitForSeconds wfs_4 = new WaitForSeconds(4f);

    /// <summary>
    /// Starts an inner-monologue line after `t` seconds, but only when no mind-button prompt is
    /// currently visible (see `Check_Gide_Button`); otherwise the request is dropped, not queued.
    /// </summary>
    public void Dorveno_Mind_Uni(int ID, int t)
    {
        if (!Check_Gide_Button())
        {
            StartCoroutine(Dorveno_Mind_Uni_Corut(ID, t));
        }
    }
    /// <summary>
    /// Exactly one of the delay branches yields. A `t` of 0 to 3 reuses a cached wait, and any
    /// other value allocates one, so `t = 5` waits five seconds through `new WaitForSeconds(5)`.
    /// </summary>
    private System.Collections.IEnumerator Dorveno_Mind_Uni_Corut(int ID, int t)
    {
        if (t == 0) { yield return wfs_0; }
        if (t == 1) { yield return wfs_1; }
        if (t == 2) { yield return wfs_2; }
        if (t == 3) { yield return wfs_3; }
        if ((t != 0) && (t != 1) && (t != 2) && (t != 3)) { yield return new WaitForSeconds(t); }
        Dorveno_Mind_Start_Uni(ID);

        if (ID == 19)
        {
            yield return wfs_01;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Sound.PlayOneShot
                (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.Dorveno_Hmm, 1f);
        }
    }

    public void Musey_FirstPhraze()
    {
        Partner_Sound_Play_Baze(0);
    }


    /// <summary>
    /// Runs the menu's game-over routine first, then opens the menu only if that routine left it
    /// closed, so the menu is never opened twice.
    /// </summary>
    public void MenuOff_AfterSecret()
    {
        Scene_Loaded.Menu_Script.GameOverFunc();
        if (!Scene_Loaded.Menu_Script.Menu_On)
        {
            Scene_Loaded.Menu_Script.MenuOn();
        }
    }
    public void Final_TakeBattery_Ach()
    {
        Ach_Activation(18, 0f);
    }
    public void Final_NoTakeBattery_Ach()
    {
        Ach_Activation(19, 0f);
    }
    public void SecretBackroomsAch()
    {
        Ach_Activation(16, 0f);
    }
    /// <summary>
    /// Reports achievement 17 at once, then hands over to the player controller's alternative
    /// ending two seconds later.
    /// </summary>
    public void TowerFinal_Ach()
    {
        Ach_Activation(17, 0f);
        StartCoroutine(TowerFinal_Ach_Corut());
    }
    private System.Collections.IEnumerator TowerFinal_Ach_Corut()
    {
        yield return new WaitForSeconds(2f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AlternativeFinal();
    }

    /// <summary>
    /// The flashlight object is hidden at once, while the timeline setup waits 0.5 s inside the
    /// coroutine, after the black screen has started.
    /// </summary>
    public void SecretBackrooms()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(10f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);
        StartCoroutine(SecretBackrooms_Corut());
    }
    /// <summary>
    /// Movement is disabled before `director[9]` plays, so the player cannot move during the
    /// cut-scene. `CanSkipButton = false` makes this cut-scene unskippable, and `CutSceneReady_All`
    /// runs after the IDs are set, which it presumably reads.
    /// </summary>
    private System.Collections.IEnumerator SecretBackrooms_Corut()
    {
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
        director[9].Play();
        Cut_ID = 1;
        CutScene_ID = 132;
        CanSkipButton = false;
        CutSceneReady_All();
        yield return new WaitForSeconds(1f);
        // The black screen is lifted one second after the timeline starts, so the first second of
        // the cut-scene stays covered.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.7f);
    }


    public void DialogMusey_1()
    {
        StartCoroutine(DialogMusey_1_Corut());
    }
    /// <summary>
    /// The partner line plays first, then the three-part Dorveno dialog is set up and started in
    /// the same frame after the zero wait.
    /// </summary>
    private System.Collections.IEnumerator DialogMusey_1_Corut()
    {
        Partner_Sound_Play(9);
        yield return new WaitForSeconds(0f);
        Dorveno_Dialog_Start(6, 7, 8);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dialog_Start_Func();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_TimerUpdate_Dialog(0, 1);
    }

    public void Dialog_Family()
    {
        StartCoroutine(Dialog_Family_Corut());
    }
    /// <summary>
    /// Same sequence as `DialogMusey_1_Corut`, but with a one-second gap between the partner line
    /// and the dialog, and a different dialog index and timer arguments.
    /// </summary>
    private System.Collections.IEnumerator Dialog_Family_Corut()
    {
        Partner_Sound_Play(12);

        yield return new WaitForSeconds(1f);
        Dorveno_Dialog_Start(0, 1, 2);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dialog_Start_Func();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_TimerUpdate_Dialog(1, 1);
    }

    /// <summary>
    /// Keeps the garage car door unusable until `CarGarage_Door_Activate_Cor` turns its collider
    /// back on.
    /// </summary>
    public void CarGarage_DefaultDeactive()
    {
        Car_Component_2.Door_Collider.enabled = false;
    }

    /// <summary>
    /// Does nothing unless `GarageScore` is exactly 3; any other value, including higher ones,
    /// leaves the door locked.
    /// </summary>
    public void CarGarage_Door_Activate()
    {
        if (GarageScore == 3)
        {
            StartCoroutine(CarGarage_Door_Activate_Cor());
        }
    }
    /// <summary>
    /// The vehicle controller on `Elements_Act[66]` is given this object as its cut-scene owner
    /// before being enabled. Music, the partner text and the door collider follow one second later.
    /// </summary>
    private System.Collections.IEnumerator CarGarage_Door_Activate_Cor()
    {
        Elements_Act[66].GetComponent<MSVehicleControllerFree>().CutSceneObject = gameObject;
        Elements_Act[66].GetComponent<MSVehicleControllerFree>().enabled = true;
        yield return new WaitForSeconds(1f);
        Music[14].Play();


        Partner_Timer_Text(18, 1);
        Car_Component_2.Door_Collider.enabled = true;
    }

    public void SunEvening_Garage()
    {
        Elements_Act[6].GetComponent<Action_Trigger>().SunDay_Light_0();
    }
    public void CarGarage_Activate()
    {
        Car_Component_1.enabled = true;
        Car_Component_2.enabled = true;

    }

    public void First_MedicAct()
    {
        StartCoroutine(First_MedicAct_Cor());
    }
    private System.Collections.IEnumerator First_MedicAct_Cor()
    {
        Partner_Sound_Play(18);
        yield return new WaitForSeconds(6f);
        if (!FirstMedic)
        {
            Partner_Sound_Play(19);
        }
    }

    public void CameraHit_Noise()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.CameraHit_Noise(2f);
    }

    /// <summary>
    /// Each timeline camera switch is paired with the opposite state of the player's animated
    /// post-processing component, so only one of them drives the view at a time.
    /// </summary>
    public void CameraInTimeline_On()
    {
        CameraInTimeline.enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PostProcessControllerAnim_Comp.enabled = false;
    }

    public void CameraInTimeline2_On()
    {
        CameraInTimeline2.enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PostProcessControllerAnim_Comp.enabled = false;
    }

    /// <summary>
    /// Reverses `CameraInTimeline_On`, handing the view back to the player's post-processing
    /// animation.
    /// </summary>
    public void CameraInTimeline_Off()
    {
        CameraInTimeline.enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PostProcessControllerAnim_Comp.enabled = true;
    }
    public void CameraInTimeline2_Off()
    {
        CameraInTimeline2.enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PostProcessControllerAnim_Comp.enabled = true;
    }

    /// <summary>
    /// Moves the second audio listener object to a fixed point 3000 units above the origin, out of
    /// range of the scene's sounds.
    /// </summary>
    public void PlayerListener_Faaaar()
    {
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.position = new Vector3(0f, 3000f, 0f);
    }


    /// <summary>
    /// Despite its name, `ID` is the amount subtracted from `Battle_Score`. The end-of-battle
    /// actions run when the score first drops to zero or below; e.g. a score of 2 hit twice with 1
    /// goes 2, 1, 0 and fires on the second call.
    /// </summary>
    public void Battle_Score_Minus(int ID)
    {
        // Once the score is at or below zero this guard blocks every later call, so the
        // end-of-battle actions for a battle run only once.
        if (Battle_Score >= 1)
        {
            Battle_Score -= ID;
            // Each `Battle_ID` branch is checked on its own, and an ID outside 1 to 4 only fades
            // out the battle music.
            if (Battle_Score <= 0)
            {
                // Battle music is faded through its `Sound_FadeLevel` component rather than
                // stopped, and it is skipped when no battle music is assigned.
                if (Battle_Music)
                {
                    Battle_Music.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
                }
                if (Battle_ID == 1)
                {
                    Elements_Act[11].GetComponent<BoxCollider>().enabled = true;
                    Elements_Act[12].GetComponent<Animator>().SetBool("CloseIdle", false);
                    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = true;
                }

                if (Battle_ID == 2)
                {
                    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = true;
                    Ach_Activation(22, 3f);
                    // The second battle reports achievement 22 after three seconds, plays
                    // `Music[11]` now and `Music[12]` seven seconds later through
                    // `MusicAfterCascadeBattle`.
                    StartCoroutine(Biblioteka_AfterBattle());

                    Music[11].Play();
                    StartCoroutine(MusicAfterCascadeBattle());
                }

                if (Battle_ID == 3)
                {
                    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = true;

                    BuratinoBattle_Light_Def();

                    VillageBattleDone();

                    FrostSmall();
                }

                // In the fourth battle, level number 7 is stepped back to 6 and the frozen-city
                // save flag is set; other level numbers are left untouched.
                if (Battle_ID == 4)
                {
                    if (Scene_Loaded.Menu_Script.FactLevelNumber == 7)
                    {
                        Scene_Loaded.Menu_Script.FactLevelNumber = 6;
                        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.MetkaFrozenCity_Save = true;
                    }
                }
            }
        }
    }
    private System.Collections.IEnumerator MusicAfterCascadeBattle()
    {
        yield return new WaitForSeconds(7f);
        Music[12].Play();
    }

    /// <summary>
    /// Starts a black screen, then the coroutine places the player and restores movement 0.1 s
    /// later.
    /// </summary>
    public void DLC_1_Start(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(DLC_1_Start_Corut(_ID));
    }
    /// <summary>
    /// `_ID` 1 to 3 pick a spawn pose, and only 1 also plays the chapter title. Any other value
    /// skips the pose but still runs the rest.
    /// </summary>
    private System.Collections.IEnumerator DLC_1_Start_Corut(int _ID)
    {
        yield return new WaitForSeconds(0.1f);
        if (_ID == 1)
        {
            PlayerPose(1);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2f, 9, 9);
        }
        if (_ID == 2)
        {
            PlayerPose(2);
        }
        if (_ID == 3)
        {
            PlayerPose(3);
        }
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
        // The player is left with movement re-enabled, a slowed base walk speed of 0.75, the drone
        // condenser key and the flash drive item, a pixelation glitch and the damaged-walk camera
        // animation.
        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.75f;
            Take_Dron_Condens_Key();
            Fleshka_Gife();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 1f);
        }


    }


    /// <summary>
    /// Same as `DLC_1_Start` except for the arguments passed to `GlavaPlay`.
    /// </summary>
    public void DLC_2_Start(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(DLC_2_Start_Corut(_ID));
    }
    private System.Collections.IEnumerator DLC_2_Start_Corut(int _ID)
    {
        yield return new WaitForSeconds(0.1f);
        if (_ID == 1)
        {
            PlayerPose(1);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2f, 10, 9);
        }
        if (_ID == 2)
        {
            PlayerPose(2);
        }
        if (_ID == 3)
        {
            PlayerPose(3);
        }
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.75f;
            Take_Dron_Condens_Key();
            Fleshka_Gife();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 1f);
        }


    }

    /// <summary>
    /// Sets the VHS contrast effect on the cut-scene camera: `VHS_State` 1 turns it on, 0 turns it
    /// off, and any other value leaves it as it is.
    /// </summary>
    public void VHS_Set(int VHS_State)
    {
        if (Scene_Loaded.Menu_Script.FlashBack_VHS == false)
        {
            if (VHS_State == 1)
            {
                CameraCutScene.GetComponent<ContrastEnhance_VHS>().enabled = true;
            }
            if (VHS_State == 0)
            {
                CameraCutScene.GetComponent<ContrastEnhance_VHS>().enabled = false;
            }
        }

        // During a flashback with `FlashBack_VHS_On` set, the effect is forced on whatever
        // `VHS_State` asks for; otherwise the same 1/0 rule applies.
        if (Scene_Loaded.Menu_Script.FlashBack_VHS == true)
        {
            if (FlashBack_VHS_On)
            {
                CameraCutScene.GetComponent<ContrastEnhance_VHS>().enabled = true;
            }
            if (FlashBack_VHS_On == false)
            {
                if (VHS_State == 1)
                {
                    CameraCutScene.GetComponent<ContrastEnhance_VHS>().enabled = true;
                }
                if (VHS_State == 0)
                {
                    CameraCutScene.GetComponent<ContrastEnhance_VHS>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Both engine switches do nothing when no `FrostSystem` is assigned.
    /// </summary>
    public void FrostSystem_CarEngineOn()
    {
        if (FrostSystem)
        {
            FrostSystem.Car_EngineOn = true;
        }
    }
    public void FrostSystem_CarEngineOff()
    {
        if (FrostSystem)
        {
            FrostSystem.Car_EngineOn = false;
        }
    }



    public void Stats_Activation_Kid()
    {
        if (Scene_Loaded.Menu_Script.Achievment_Controller.gameObject.activeSelf == true)
        {
            Stats_Activation(1, 1f);
        }
    }
    /// <summary>
    /// Queues five separate reports of stat 1, at 1.0, 1.2, 1.4, 1.6 and 1.8 seconds, so the stat
    /// rises by five in total.
    /// </summary>
    public void Stats_Activation_Kid_Gorka()
    {
        if (Scene_Loaded.Menu_Script.Achievment_Controller.gameObject.activeSelf == true)
        {
            Stats_Activation(1, 1f);
            Stats_Activation(1, 1.2f);
            Stats_Activation(1, 1.4f);
            Stats_Activation(1, 1.6f);
            Stats_Activation(1, 1.8f);
        }
    }


    /// <summary>
    /// Stats are reported only while the achievement controller's object is active. The check
    /// happens when the call is made, not when the delay ends.
    /// </summary>
    public void Stats_Activation(int _StatsID, float _Timer)
    {
        if (Scene_Loaded.Menu_Script.Achievment_Controller.gameObject.activeSelf == true)
        {
            StartCoroutine(Stats_Activation_Corut(_StatsID, _Timer));
        }
    }
    /// <summary>
    /// Uses the same delay pattern as `Dorveno_Mind_Uni_Corut`: 0 to 3 seconds reuse a cached wait,
    /// and values such as 1.2 allocate one.
    /// </summary>
    private System.Collections.IEnumerator Stats_Activation_Corut(int _StatsID, float _Timer)
    {
        if (_Timer == 0) { yield return wfs_0; }
        if (_Timer == 1) { yield return wfs_1; }
        if (_Timer == 2) { yield return wfs_2; }
        if (_Timer == 3) { yield return wfs_3; }
        if ((_Timer != 0) && (_Timer != 1) && (_Timer != 2) && (_Timer != 3)) { yield return new WaitForSeconds(_Timer); }
        Scene_Loaded.Menu_Script.Achievment_Controller.Stats_Activation(_StatsID);
    }



    /// <summary>
    /// Unlike `Stats_Activation`, this does not check whether the achievement controller is active
    /// before starting the delay.
    /// </summary>
    public void Ach_Activation(int _AchID, float _Timer)
    {
        StartCoroutine(Ach_Activation_Corut(_AchID, _Timer));
    }
    private System.Collections.IEnumerator Ach_Activation_Corut(int _AchID, float _Timer)
    {
        if (_Timer == 0) { yield return wfs_0; }
        if (_Timer == 1) { yield return wfs_1; }
        if (_Timer == 2) { yield return wfs_2; }
        if (_Timer == 3) { yield return wfs_3; }
        if ((_Timer != 0) && (_Timer != 1) && (_Timer != 2) && (_Timer != 3)) { yield return new WaitForSeconds(_Timer); }
        Scene_Loaded.Menu_Script.Achievment_Controller.Ach_Activation(_AchID);
        Debug.Log("Ach_Activation - " + _AchID);
    }



    public bool HardWalkFromLocker = true;



    private System.Collections.IEnumerator ShowCode_Window()
    {
        if (FinalGateOpen == false)
        {
            Partner_Sound_Play(28);
        }
        yield return new WaitForSeconds(6f);
        if (CodeDone == false && FinalGateOpen == false)
        {
            Partner_Sound_Play(29);
        }
        yield return new WaitForSeconds(6f);
        if (CodeDone == false && FinalGateOpen == false)
        {
            Partner_Sound_Play(30);
        }
        // `Elements_Act[5]` is shown sixteen seconds after the start whether or not the code was
        // solved or the gate opened.
        yield return new WaitForSeconds(4f);
        Elements_Act[5].SetActive(true);
    }

    public float TimerToCode = 180f;

    public int UfreezeMusic = -1;

    /// <summary>
    /// Generates a three-digit code and copies it into both the puzzle's reference and the three
    /// display texts, so the shown code and the checked code always match.
    /// </summary>
    public void GenerateCollectorCode()
    {
        // `Random.Range` with integer bounds excludes the upper bound, so each digit is 0 to 8.
        CollectorCode[0] = UnityEngine.Random.Range(0, 9);
        CollectorCode[1] = UnityEngine.Random.Range(0, 9);
        CollectorCode[2] = UnityEngine.Random.Range(0, 9);

        CodePuzzle.CodeRef[0] = CollectorCode[0];
        CodePuzzle.CodeRef[1] = CollectorCode[1];
        CodePuzzle.CodeRef[2] = CollectorCode[2];

        CodeText[0].text = "" + CollectorCode[0];
        CodeText[1].text = "" + CollectorCode[1];
        CodeText[2].text = "" + CollectorCode[2];
    }

    public void PartnerVoiceToCutCamera()
    {
        // Hides the cut-scene voice object and enables procedural animation on the partner's sound
        // source object instead.
        VoicePartnerCut.gameObject.SetActive(false);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.gameObject.GetComponent<Man_Procedural_Anim>().enabled = true;
    }

    public void PartnerOff()
    {
        if (Partner_For_Off)
        {
            Partner_For_Off.SetActive(false);
        }
    }

    /// <summary>
    /// The icon is raised 0.1 s later, not in the calling frame.
    /// </summary>
    public void CondensIcon()
    {
        StartCoroutine(CondensIcon_Corut());
    }
    private System.Collections.IEnumerator CondensIcon_Corut()
    {
        yield return new WaitForSeconds(0.1f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.IconItem_On(0, 7, 42);
    }

    /// <summary>
    /// The three score methods forward to the menu only when `Scene_Loaded` is assigned, and
    /// silently do nothing otherwise.
    /// </summary>
    public void BookScore()
    {
        if (Scene_Loaded)
        {
            Scene_Loaded.Menu_Script.BookScoreFunc();
        }
    }
    public void TerminalScore()
    {
        if (Scene_Loaded)
        {
            Scene_Loaded.Menu_Script.TerminalScoreFunc();
        }
    }
    public void VideoScore()
    {
        if (Scene_Loaded)
        {
            Scene_Loaded.Menu_Script.VideoScoreFunc();
        }
    }

    /// <summary>
    /// Threshold for the second car-damage comment. It is replaced with a real value when the first
    /// comment plays.
    /// </summary>
    public int Next_Damage_Comment = 100;
    /// <summary>
    /// Damage is always counted, but comments fire only in chapter 2, level 5, and only while no
    /// partner subtitle is on screen. A hit while a subtitle shows just defers the comment to a
    /// later hit.
    /// </summary>
    public void CarDamage_Plus()
    {
        CarDamage += 1;
        if (Scene_Loaded.FactGlavaNumber == 2 && Scene_Loaded.Level_ID == 5)
        {
            // The first comment plays at three or more hits and sets the next threshold four hits
            // later; e.g. on the third hit `Next_Damage_Comment` becomes 7.
            if (CarDamage >= 3 && Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text == "" && Damage_Comment == 0)
            {
                Partner_Sound_Play(27);
                Damage_Comment = 1;
                Next_Damage_Comment = CarDamage + 4;
            }
            // Within one call this cannot fire right after the first comment, because the
            // threshold was just raised above `CarDamage`. Setting `Damage_Comment` to -1 stops
            // both comments for good.
            if (CarDamage >= Next_Damage_Comment && Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text == "" && Damage_Comment == 1)
            {
                Partner_Sound_Play(28);
                Damage_Comment = -1;
            }
        }
    }

    /// <summary>
    /// 0 culls lights around the player camera and 1 around the cut-scene camera; other values do
    /// nothing.
    /// </summary>
    public void Light_Dist_Culling_Set(int _Var)
    {
        if (_Var == 0)
        {
            Light_Dist_Culling.FastCull(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR);
        }
        if (_Var == 1)
        {
            Light_Dist_Culling.FastCull(CameraCutScene.gameObject.transform);
        }
    }


    /// <summary>
    /// Lowers `source.volume` linearly from its starting value toward zero over `fadeTime` seconds,
    /// one step per frame, and does not stop or pause the source.
    /// </summary>
    private System.Collections.IEnumerator SmoothStop_SoundFade(AudioSource source, float fadeTime = 0.3f)
    {
        float startVolume = source.volume;

        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            source.volume = Mathf.Lerp(startVolume, 0f, t / fadeTime);
            yield return null;
        }
    }

    /// <summary>
    /// Setting the root playable's speed to 0 holds the timeline at its current time without
    /// stopping it. Nothing happens if no director is assigned.
    /// </summary>
    public void TimelinePauseSkip()
    {
        if (director_ForPause)
        {
            director_ForPause.playableGraph.GetRootPlayable(0).SetSpeed(0f);
        }
    }
    public void TimelinePauseSkip2()
    {
        if (director_ForPause2)
        {
            director_ForPause2.playableGraph.GetRootPlayable(0).SetSpeed(0f);
        }
    }






    /// <summary>
    /// Returns true when either the mind-button image or its text is enabled, i.e. a prompt is
    /// currently on screen.
    /// </summary>
    public bool Check_Gide_Button()
    {
        bool Check = false;
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button.enabled ||
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button_Text.enabled)
        {
            Check = true;
        }
        return Check;
    }

    /// <summary>
    /// Sets alpha to 0 and wires the player and menu references before activating, so the panel
    /// starts invisible and `FadeCanvasGroup` fades in from zero.
    /// </summary>
    public void Car_ButtonGUI_OnGO()
    {
        Car_ButtonGUI.Canvas_Group.alpha = 0;
        Car_ButtonGUI.Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        Car_ButtonGUI.Menu_Script = Scene_Loaded.Menu_Script;

        Car_ButtonGUI.gameObject.SetActive(true);
    }


    /// <summary>
    /// Hides the reverse hint except in two cases: a gamepad whose throttle and reverse settings
    /// are both 0 or both 1, or a keyboard whose reverse key differs from its forward key.
    /// </summary>
    public void Car_ButtonGUI_On_Fin()
    {
        if ((Scene_Loaded.Menu_Script.GamepadID >= 1) && ((Scene_Loaded.Menu_Script.CarGaz == 0 && Scene_Loaded.Menu_Script.CarGazReverse == 0) || (Scene_Loaded.Menu_Script.CarGaz == 1 && Scene_Loaded.Menu_Script.CarGazReverse == 1)))
        {
        }
        else
        {
            if ((Scene_Loaded.Menu_Script.GamepadID == 0) && (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.Reverse_Key != Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.ForwMovKey))
            {
            }
            else
            {
                if (Car_ButtonGUI.ZadHod)
                {
                    Car_ButtonGUI.ZadHod.SetActive(false);
                }
            }
        }

        // The first three labels are filled from the localized item-settings subtitles and
        // prefixed with a dash.
        Car_ButtonGUI._Text[0].text = "- " + Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[80];
        Car_ButtonGUI._Text[1].text = "- " + Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[79];
        Car_ButtonGUI._Text[2].text = "- " + Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[78];

        StartCoroutine(Car_ButtonGUI_On_Fin_Corut());
    }

    /// <summary>
    /// After 0.1 s the panel shows key names for keyboard or button sprites for gamepad, reading
    /// `KeyManager.GamepadID` rather than the menu's value used above.
    /// </summary>
    private System.Collections.IEnumerator Car_ButtonGUI_On_Fin_Corut()
    {
        yield return new WaitForSeconds(0.1f);
        // Keyboard: the key-name texts are shown and the three sprite slots hidden.
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GamepadID == 0)
        {
            Car_ButtonGUI._Text[3].enabled = true;
            Car_ButtonGUI._Text[4].enabled = true;
            Car_ButtonGUI._Text[5].enabled = true;
            Car_ButtonGUI._Image[0].enabled = false;
            Car_ButtonGUI._Image[1].enabled = false;
            Car_ButtonGUI._Image[2].enabled = false;

            Car_ButtonGUI._Text[3].text = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GetKeyName(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.Reverse_Key.ToString(), 0);
            Car_ButtonGUI._Text[4].text = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GetKeyName(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.JumpKey.ToString(), 0);
            Car_ButtonGUI._Text[5].text = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GetKeyName(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.ForwMovKey.ToString(), 0);
        }

        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GamepadID != 0)
        {
            Car_ButtonGUI._Text[3].enabled = false;
            Car_ButtonGUI._Text[4].enabled = false;
            Car_ButtonGUI._Text[5].enabled = false;

            Car_ButtonGUI._Image[1].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[6];
            // The two outer sprites follow the throttle and reverse settings: equal settings give
            // different sprites, as 10 and 11 or 11 and 10, while mixed settings give both 11 or
            // both 10.
            if (Scene_Loaded.Menu_Script.CarGaz == 0 && Scene_Loaded.Menu_Script.CarGazReverse == 0)
            {
                Car_ButtonGUI._Image[0].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[10];
                Car_ButtonGUI._Image[2].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[11];
            }
            if (Scene_Loaded.Menu_Script.CarGaz == 1 && Scene_Loaded.Menu_Script.CarGazReverse == 1)
            {
                Car_ButtonGUI._Image[0].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[11];
                Car_ButtonGUI._Image[2].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[10];
            }
            if (Scene_Loaded.Menu_Script.CarGaz == 0 && Scene_Loaded.Menu_Script.CarGazReverse == 1)
            {
                Car_ButtonGUI._Image[0].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[11];
                Car_ButtonGUI._Image[2].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[11];
            }
            if (Scene_Loaded.Menu_Script.CarGaz == 1 && Scene_Loaded.Menu_Script.CarGazReverse == 0)
            {
                Car_ButtonGUI._Image[0].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[10];
                Car_ButtonGUI._Image[2].sprite = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[10];
            }

            Car_ButtonGUI._Image[0].enabled = true;
            Car_ButtonGUI._Image[1].enabled = true;
            Car_ButtonGUI._Image[2].enabled = true;
        }
        // Timeline from the start: fade-in runs from about 2.1 to 5.1 s, the panel stays fully
        // visible until about 12.1 s, fades out until about 15.1 s, and is then deactivated.
        yield return new WaitForSeconds(2f);
        // The fade runs as its own coroutine, so the following wait starts at once rather than
        // after the fade ends.
        StartCoroutine(FadeCanvasGroup(1f, 3f));

        yield return new WaitForSeconds(10f);
        StartCoroutine(FadeCanvasGroup(0f, 3f));

        yield return new WaitForSeconds(3f);

        Car_ButtonGUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the current alpha when it starts, so a fade started mid-way continues from the visible
    /// value instead of jumping.
    /// </summary>
    private System.Collections.IEnumerator FadeCanvasGroup(float targetAlpha, float duration)
    {
        float startAlpha = Car_ButtonGUI.Canvas_Group.alpha;
        float time = 0f;

        while (time < duration)
        {
            time += Time.deltaTime;
            // `Mathf.Lerp` clamps the ratio to 1, so an overshooting last frame cannot push alpha
            // past the target.
            Car_ButtonGUI.Canvas_Group.alpha = Mathf.Lerp(startAlpha, targetAlpha, time / duration);
            yield return null;
        }

        // Snaps to the exact target once the loop ends. With a zero duration the loop is skipped
        // and alpha jumps straight there.
        Car_ButtonGUI.Canvas_Group.alpha = targetAlpha;

    }
}
