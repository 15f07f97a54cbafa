/*
 * Runs scripted story steps for a car trip, several dialogs and an SCP sequence. Each public entry
 * point either changes the scene at once or starts a coroutine that paces sounds, subtitles,
 * timeline directors and scene objects with fixed waits. All of them work on shared state of the
 * partial class: the Elements_Act, director, Music and Sound arrays addressed by fixed slots, and
 * the flags Cut_ID, CutScene_ID, Subtitles_Poryadok and Subtitles_Preryvanie. The two subtitle
 * flags gate the longer dialog coroutines, so setting one of them from another step drops the
 * pending lines of a running dialog at its next check. A black screen started with a long duration
 * is typically closed a little later by BlackScreen_Global_End inside the coroutine it covers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CutScene_Controller : MonoBehaviour
{
    /// <summary>
    /// Sound[1] plays after half a second; five seconds later director[7] stops and slots 52 and 54
    /// are hidden. Car_Drive_Day_Corut with _ID 0 is the step that turns those two slots on.
    /// </summary>
    private IEnumerator DronMeetBot_Corut()
    {
        yield return new WaitForSeconds(0.5f);
        Sound[1].Play();
        yield return new WaitForSeconds(5f);
        director[7].Stop();
        Elements_Act[52].SetActive(false);
        Elements_Act[54].SetActive(false);
    }

    public void KolobokMeet()
    {
        StartCoroutine(KolobokMeet_Corut());
    }

    private IEnumerator KolobokMeet_Corut()
    {
        Elements_Act[2].SetActive(true);
        yield return new WaitForSeconds(2f);
        Partner_Sound_Play(40);
        yield return new WaitForSeconds(4f);
        Partner_Sound_Play(41);
        yield return new WaitForSeconds(1f);
        Elements_Act[2].GetComponent<Kolobok>().HardTarget = null;
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(42);
    }

    public void KolobokMeet_Demo()
    {
        StartCoroutine(KolobokMeet_Demo_Corut());
    }

    /// <summary>
    /// Same timing as KolobokMeet_Corut, but it acts on slot 43 instead of slot 2.
    /// </summary>
    private IEnumerator KolobokMeet_Demo_Corut()
    {
        Elements_Act[43].SetActive(true);
        yield return new WaitForSeconds(2f);
        Partner_Sound_Play(40);
        yield return new WaitForSeconds(4f);
        Partner_Sound_Play(41);
        yield return new WaitForSeconds(1f);
        Elements_Act[43].GetComponent<Kolobok>().HardTarget = null;
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(42);
    }

    public void Car_Drive()
    {
        StartCoroutine(Car_Drive_Corut());
    }

    private IEnumerator Car_Drive_Corut()
    {
        // The 25 s black screen is ended one second later with a one second fade, so the car setup
        // below runs in the same frame that the fade-out begins.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        yield return new WaitForSeconds(1f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Camera_Dist_2Var = 10f;
        // SendMessage calls the named method synchronously on every component of slot 1. The
        // compiler does not check these strings, so renaming the receiving methods breaks these
        // calls.
        Elements_Act[1].SendMessage("Fast_InCar");
        Elements_Act[1].SendMessage("CarDefSettings");
        Elements_Act[1].SendMessage("Start_Engine");
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
        // Car_Drive_Day_Corut writes the same pair of task states, so both routes leave task 14 at
        // 0 and task 15 at 1.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[14] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 1;
        // Slot 2 is hidden and its Kolobok is pointed at slot 3's transform. GetComponent still
        // finds components on an inactive object, and KolobokMeet_Corut later shows slot 2 and
        // clears this target.
        Elements_Act[2].SetActive(false);
        Elements_Act[2].GetComponent<Kolobok>().HardTarget = Elements_Act[3].GetComponent<Transform>();
        // Light_On_Off is sent a short wait after Start_Engine rather than in the same frame.
        yield return new WaitForSeconds(0.1f);
        Elements_Act[1].SendMessage("Light_On_Off");
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(7);
        yield return new WaitForSeconds(8f);
        Partner_Sound_Play(8);
        yield return new WaitForSeconds(9f);
        Partner_Sound_Play(9);
        yield return new WaitForSeconds(5f);
        DorvenoText(2);
        yield return new WaitForSeconds(6f);
        if (Subtitles_Poryadok == 0)
        {
            Partner_Sound_Play(10);
            yield return new WaitForSeconds(11f);
            if (Subtitles_Poryadok == 0)
            {
                Partner_Sound_Play(11);
                yield return new WaitForSeconds(11f);
                if (Subtitles_Poryadok == 0)
                {
                    Partner_Sound_Play(23);
                    yield return new WaitForSeconds(9f);
                    if (Subtitles_Poryadok == 0)
                    {
                        Partner_Sound_Play(12);
                    }
                }
            }
        }
    }

    public void DialogAboutShenka()
    {
        StartCoroutine(DialogAboutShenka_Corut());
    }

    private IEnumerator DialogAboutShenka_Corut()
    {
        Subtitles_Poryadok = 1;
        Partner_Sound_Play(24);
        yield return new WaitForSeconds(9f);
        Partner_Sound_Play(25);
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(26);
        yield return new WaitForSeconds(8f);
        Partner_Sound_Play(27);
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(28);
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(29);
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(30);
    }

    public void DialogAboutFather()
    {
        StartCoroutine(DialogAboutFather_Corut());
    }

    private IEnumerator DialogAboutFather_Corut()
    {
        // The flag blocks the remaining Car_Drive_Corut lines. Unlike DialogAboutShenka, this
        // coroutine resets it to 0 at its end.
        Subtitles_Poryadok = 1;
        yield return new WaitForSeconds(1f);
        Partner_Sound_Play(13);
        yield return new WaitForSeconds(10f);
        DorvenoText(3);
        yield return new WaitForSeconds(5f);
        DorvenoText(4);
        yield return new WaitForSeconds(4f);
        Music[7].Play();
        yield return new WaitForSeconds(4f);
        DorvenoText(5);
        yield return new WaitForSeconds(7f);
        DorvenoText(6);
        yield return new WaitForSeconds(9f);
        // From here on, each line needs Subtitles_Preryvanie to be 0 or less. ScpCut sets it to 1,
        // so after ScpCut runs, the rest of the nested chain is skipped and control drops straight
        // to the final wait.
        if (Subtitles_Preryvanie <= 0)
        {
            Partner_Sound_Play(14);
            yield return new WaitForSeconds(6f);
            if (Subtitles_Preryvanie <= 0)
            {
                DorvenoText(8);
                yield return new WaitForSeconds(6f);
                if (Subtitles_Preryvanie <= 0)
                {
                    yield return new WaitForSeconds(0.1f);
                    if (Subtitles_Preryvanie <= 0)
                    {
                        DorvenoText(10);
                        yield return new WaitForSeconds(6f);
                        if (Subtitles_Preryvanie <= 0)
                        {
                            DorvenoText(11);
                            yield return new WaitForSeconds(9f);
                            if (Subtitles_Preryvanie <= 0)
                            {
                                Partner_Sound_Play(15);
                                yield return new WaitForSeconds(7f);
                                if (Subtitles_Preryvanie <= 0)
                                {
                                    DorvenoText(12);
                                    yield return new WaitForSeconds(7f);
                                    if (Subtitles_Preryvanie <= 0)
                                    {
                                        DorvenoText(13);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // This is reached whether the chain finished or stopped at a failed check.
        // Subtitles_Poryadok therefore returns to 0 five seconds after the last line played or the
        // last check that failed.
        yield return new WaitForSeconds(5f);
        Subtitles_Poryadok = 0;
    }

    public void CarBroken()
    {
        // Sets SoundLow on the Sound_FadeLevel of Music[0] and leaves the track playing. Music[0]
        // is stopped only in ScpCut and started again in ScpStart_End.
        Music[0].gameObject.GetComponent<Sound_FadeLevel>().SoundLow = true;
        Car_Component_2.Engine_Error_Predohl();
    }

    public void CarCheck_Predoh()
    {
        Car_Component_2.PredohlDoor_Active();
    }

    public void PartnerPredohlDone()
    {
        Partner_Sound_Play(52);
    }

    public void PartnerPredohlDone_Music()
    {
        Music[4].Play();
    }

    public void ToScpCut()
    {
        // The animator is enabled before the trigger is set. Layer 1 gets full weight so that its
        // states are applied instead of being blended out at weight 0.
        Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
        Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");
        Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 1f);
    }

    public void ScpCut()
    {
        // Subtitles_Preryvanie set to 1 cuts off the rest of DialogAboutFather_Corut. Cut_ID 1
        // marks a cut scene as running, which Spawn_SCP_Bot_FromTimeline requires before it will
        // act. CutScene_ID 44 is set before CutSceneReady_All.
        Subtitles_Preryvanie = 1;
        Cut_ID = 1;
        CutScene_ID = 44;
        CutSceneReady_All();
        director[2].Play();
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
        // Clears quest item 14. InTunnel_SCP is the step that sets quest item 15.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[14] = false;
        Music[0].Stop();
    }

    public void FamilyDailogDemo()
    {
        StartCoroutine(FamilyDailogDemo_Corut());
    }

    private IEnumerator FamilyDailogDemo_Corut()
    {
        Partner_Sound_Play(64);
        yield return new WaitForSeconds(5f);
        Partner_Sound_Play(65);
        yield return new WaitForSeconds(5f);
        Partner_Sound_Play(66);
    }

    public void ScpCut_Text_1()
    {
        // Uses Partner_Sound_Play_Baze rather than Partner_Sound_Play, as Talk_AboutNikolaRoom1
        // does.
        Partner_Sound_Play_Baze(55);
    }

    public void ScpCut_Text_2()
    {
        Partner_Sound_Play_Baze(44);
    }

    public void ScpCut_End()
    {
        // The black screen starts before the coroutine. The coroutine clears Cut_ID, saves one
        // second later and never calls BlackScreen_Global_End itself.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15f);
        StartCoroutine(ScpCut_End_Corut());
    }

    private IEnumerator ScpCut_End_Corut()
    {
        // With Cut_ID at 0, later Spawn_SCP_Bot_FromTimeline calls are ignored until some step
        // sets it again.
        Cut_ID = 0;
        SkipButtonOff();
        yield return new WaitForSeconds(1f);
        Save_Trigger_Comp[0].SaveGame();
    }

    public void ScpStart_End()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15f);
        // Restarts Music[0], the track that ScpCut stopped.
        Music[0].Play();
        StartCoroutine(ScpStart_End_Corut());
    }

    private IEnumerator ScpStart_End_Corut()
    {
        Cut_ID = 0;
        SkipButtonOff();
        // The object swap below happens 0.2 s after the 15 s black screen begins.
        yield return new WaitForSeconds(0.2f);
        director[6].Stop();
        CutScene_End_Standart();
        Elements_Act[39].SetActive(false);
        // Destroy only takes effect at the end of the frame, so the object is deactivated first to
        // hide it at once. From then on, slot 39 refers to a destroyed object, which Unity treats
        // as null when it is accessed.
        Destroy(Elements_Act[39]);
        Elements_Act[47].SetActive(false);
        Elements_Act[40].SetActive(true);
        // Restores the density that Car_Drive_Day_Corut saved in FogCash before scaling it by 0.6.
        // Example: 0.05 was lowered to 0.03 and is put back to 0.05 here.
        RenderSettings.fogDensity = FogCash;
        // SendMessage delivers each call before the next line runs, so the mute message is handled
        // before Fast_InCar and Start_Engine.
        Elements_Act[1].SendMessage("Sound_StartEngine_SoundMute");
        Elements_Act[1].SendMessage("Fast_InCar");
        Elements_Act[1].SendMessage("Start_Engine");
        // The black screen ends 1.3 s after the swap, and the transmission guide follows 4 s after
        // that.
        yield return new WaitForSeconds(1.3f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
        yield return new WaitForSeconds(4f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CarTransmission_Gide();
    }

    public void OpenGateSCP()
    {
        StartCoroutine(OpenGateSCP_Corut());
    }

    private IEnumerator OpenGateSCP_Corut()
    {
        // Disabling slot 46's collider stops its trigger and contact events during the second
        // before slot 2's animator is enabled and its audio is already playing.
        Elements_Act[46].GetComponent<BoxCollider>().enabled = false;
        Elements_Act[2].GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        Elements_Act[2].GetComponent<Animator>().enabled = true;
    }

    public void DialogTarelka()
    {
        StartCoroutine(DialogTarelka_Corut());
    }

    private IEnumerator DialogTarelka_Corut()
    {
        // Lines play at 0, 5, 11 and 19.5 s.
        Partner_Sound_Play(31);
        yield return new WaitForSeconds(5f);
        DorvenoText(14);
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(32);
        yield return new WaitForSeconds(8.5f);
        Partner_Sound_Play(33);
    }

    public void DinamicFog_On()
    {
        // Leaves FogLevel unchanged. DinamicFog_OnVillage also sets it to 0.5.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DinamicFog.enabled = true;
    }

    public void DinamicFog_OnVillage()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DinamicFog.enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DinamicFog.FogLevel = 0.5f;
    }

    public void TriggerDaySCPOff()
    {
        // Called by the _ID 1, 2 and 3 branches of Car_Drive_Day_Corut.
        Elements_Act[58].SetActive(false);
        Elements_Act[59].SetActive(false);
    }

    public void DoorAfterBattleReset()
    {
        // Restores slot 26's collider and slot 20's door CloseID from DoorLockTriggerState_Cash
        // and DoorState_Cash. Those fields must already hold the wanted state when this runs.
        Elements_Act[26].GetComponent<BoxCollider>().enabled = DoorLockTriggerState_Cash;
        Elements_Act[20].GetComponent<Base_Door_Script>().CloseID = DoorState_Cash;
    }

    public void Car_Drive_Day(int _ID)
    {
        // For every _ID, including values outside 0 to 3, the coroutine ends this 25 s black
        // screen after its 0.5 s wait.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(Car_Drive_Day_Corut(_ID));
    }

    private IEnumerator CarTransmission_Gide_SCP()
    {
        // Waits two seconds, then shows the transmission guide.
        yield return new WaitForSeconds(2f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CarTransmission_Gide();
    }

    public void SCPDarkFog()
    {
        // Switches fog colour to entry 6 and the skybox to entry 2.
        RenderSettings.fogColor = FogColor[6];
        RenderSettings.skybox = SkyBox[2];
    }

    public void SCPCutAfterFilm()
    {
        // Slot 56's audio starts from volume 0 with SoundOn set on its fade component. director[8]
        // is stopped and director[6] is started, which moves from the demo video path of
        // Car_Drive_Day_Corut (cut scene 46) to the regular cut scene 45.
        Elements_Act[56].GetComponent<AudioSource>().volume = 0f;
        Elements_Act[56].GetComponent<Sound_FadeLevel>().SoundOn = true;
        director[6].Play();
        director[8].Stop();
        Subtitles_Off();
        Elements_Act[57].GetComponent<VideoPlayScript>().StopVideo();
        // Skipping is allowed again here. DemoSceneAfterBabka is the step that turns it off.
        CanSkipButton = true;
        StartCoroutine(SkipButton());
        Cut_ID = 1;
        CutScene_ID = 45;
    }

    public void Predohl_DoorCrushSound()
    {
        StartCoroutine(Predohl_DoorCrushSoundCorut());
    }

    private IEnumerator Predohl_DoorCrushSoundCorut()
    {
        // Sound[2] plays two seconds after the call. Car_Drive_Day_Corut with _ID 2 also starts
        // this coroutine directly.
        yield return new WaitForSeconds(2f);
        Sound[2].Play();
    }

    private IEnumerator Car_Drive_Day_Corut(int _ID)
    {
        // Hides slots that single branches turn back on: 55 for the demo video, 44 for _ID 3, and
        // 52 and 54 for _ID 0. Each start point therefore begins with them off.
        Elements_Act[55].SetActive(false);
        Elements_Act[44].SetActive(false);
        Elements_Act[52].SetActive(false);
        Elements_Act[54].SetActive(false);
        Elements_Act[66].SetActive(false);
        Elements_Act[68].SetActive(false);

        // Both conditions must hold. Example: Glava_ID 13 with Level_ID 6 leaves slot 65's tag and
        // SCP_Door unchanged.
        if(Scene_Loaded.Menu_Script.Glava_ID >= 13 && Scene_Loaded.Menu_Script.Level_ID >= 7)
        {
            Elements_Act[65].tag = "Subject";
            SCP_Door = true;
        }
        SpawnController.Spawn_Robot_SCP();
        yield return new WaitForSeconds(0.5f);
        Elements_Act[47].SetActive(false);
        Elements_Act[48].SetActive(false);
        Elements_Act[49].SetActive(false);
        // When the demo menu object is active, the demo set of slots is used, and slot 48, hidden
        // just above, is shown again. Otherwise the full-game set is used.
        if (Scene_Loaded.Menu_Script.DemoMenuGO.gameObject.activeSelf == true)
        {
            Elements_Act[5].SetActive(false);
            Elements_Act[18].SetActive(true);
            Elements_Act[50].SetActive(true);
            Elements_Act[48].SetActive(true);
        }
        else
        {
            Elements_Act[5].SetActive(true);
            Elements_Act[18].SetActive(false);
            Elements_Act[41].SetActive(false);
            Elements_Act[42].SetActive(false);
            Elements_Act[50].SetActive(false);
        }
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
        DinamicFog_On();
        Elements_Act[3].SetActive(false);
        Elements_Act[21].SetActive(false);
        Elements_Act[31].SetActive(false);
        Elements_Act[33].SetActive(false);
        Elements_Act[36].SetActive(false);
        Elements_Act[37].SetActive(false);
        Elements_Act[39].SetActive(false);
        On_Detector_Dron_Condens();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[14] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 1;
        // The current fog density is saved in FogCash before it is scaled. Example: 0.04 becomes
        // 0.024, and ScpStart_End_Corut later restores 0.04.
        if (_ID == 0)
        {
            PlayerPose(1);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
            FogCash = RenderSettings.fogDensity;
            RenderSettings.fogDensity *= 0.6f;

            CutSceneReady_All();

            // The two conditions are exact complements, so exactly one path starts. Either
            // director[6] plays cut scene 45, or, when the demo menu is active and DemoStartVideo
            // is true, director[8] plays cut scene 46 with slot 55 and the video on slot 57.
            if (Scene_Loaded.Menu_Script.DemoMenuGO.DemoStartVideo == false || Scene_Loaded.Menu_Script.DemoMenuGO.gameObject.activeSelf == false)
            {
                Cut_ID = 1;
                CutScene_ID = 45;
                director[6].Play();
            }
            if (Scene_Loaded.Menu_Script.DemoMenuGO.gameObject.activeSelf == true && Scene_Loaded.Menu_Script.DemoMenuGO.DemoStartVideo == true)
            {
                Cut_ID = 1;
                CutScene_ID = 46;
                Elements_Act[55].SetActive(true);
                director[8].Play();
                Elements_Act[57].GetComponent<VideoPlayScript>().PlayVideo();
            }

            Elements_Act[1].SendMessage("CarDefSettings");
            Elements_Act[1].SendMessage("Start_Engine");
            Car_Component_2.Light_On_Fast();
            Elements_Act[52].SetActive(true);
            Elements_Act[54].SetActive(true);
        }

        // _ID 1 sets additional task 2 to 1, whereas _ID 2 and 3 set it to 0. All three set
        // UnderObstacle_Big to 1 and break the car at once.
        if (_ID == 1)
        {
            PlayerPose(1);
            if (Scene_Loaded.Menu_Script)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            }
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[2] = 1;

            Elements_Act[1].SendMessage("FastCarBroken");
            Elements_Act[14].SetActive(false);
            Elements_Act[2].GetComponent<Animator>().enabled = true;
            Elements_Act[17].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[29].GetComponent<BoxCollider>().enabled = false;
            Music[3].Play();
            TriggerDaySCPOff();
        }
        // No yield follows the 0.5 s wait, so this call and every branch run in the same frame.
        // Its place between the branches does not delay any setup.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
        if (_ID == 2)
        {
            PlayerPose(2);
            if (Scene_Loaded.Menu_Script)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            }
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[2] = 0;
            StartCoroutine(Predohl_DoorCrushSoundCorut());
            Elements_Act[1].SendMessage("FastCarBroken");
            Elements_Act[14].SetActive(false);
            Elements_Act[10].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[11].SetActive(false);
            Elements_Act[13].SetActive(false);
            Elements_Act[7].SetActive(false);
            Elements_Act[2].GetComponent<Animator>().enabled = true;
            Elements_Act[60].SetActive(false);
            Elements_Act[61].SetActive(true);
            Elements_Act[17].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[29].GetComponent<BoxCollider>().enabled = false;
            TriggerDaySCPOff();

            // Spawn_SCP_Bot_FromTimeline_Corut raises SCP_BattleScene by one on each run. From 2
            // upward, this branch poses the player at 10 and spawns the bot directly through slot
            // 38's Action_Trigger, setting Player_Controller before the spawn call as that
            // coroutine does.
            if (Scene_Loaded.Menu_Script.SCP_BattleScene >= 2)
            {
                Elements_Act[71].GetComponent<BoxCollider>().enabled = false;
                PlayerPose(10);
                Elements_Act[62].SetActive(true);
                Elements_Act[38].GetComponent<Action_Trigger>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
                Elements_Act[38].GetComponent<Action_Trigger>().Spawn_SCP_Bot_FromTimeline();
            }
        }
        if (_ID == 3)
        {
            PlayerPose(3);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[2] = 0;
            Elements_Act[1].SendMessage("FastCarBroken");
            Elements_Act[14].SetActive(false);
            Elements_Act[11].SetActive(false);
            Elements_Act[13].SetActive(false);
            Elements_Act[7].SetActive(false);
            Elements_Act[17].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[29].GetComponent<BoxCollider>().enabled = false;
            // Passing 0 applies the tunnel state without the delayed partner comment.
            InTunnel_SCP(0);
            Elements_Act[44].SetActive(true);
            Elements_Act[60].SetActive(false);
            Elements_Act[61].SetActive(true);
            Elements_Act[64].SetActive(true);
            Elements_Act[63].SetActive(false);
            // Volume is set to full before playback, so Music[1] starts at volume 1.
            Music[1].volume = 1f;
            Music[1].Play();
            TriggerDaySCPOff();
        }
    }

    public void DemoSceneAfterBabka()
    {
        // Skipping is disabled for this scene, and CutScene_ID keeps its previous value.
        Cut_ID = 1;
        CanSkipButton = false;
        CutSceneReady_All();
        director[3].Play();
        director[1].Stop();
        StartCoroutine(DemoDialog_Corut());
    }

    private IEnumerator DemoDialog_Corut()
    {
        // The black screen ends at 2 s. Subtitles 4 to 9 appear at 12, 16, 21, 30, 39 and 49 s,
        // with Dorveno sounds 10 to 13 at 27, 36, 44 and 53.4 s.
        yield return new WaitForSeconds(2f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.2f);
        yield return new WaitForSeconds(10f);
        Subtitles_Uni(4, 2);
        yield return new WaitForSeconds(4f);
        Subtitles_Uni(5, 2);
        yield return new WaitForSeconds(5f);
        Subtitles_Uni(6, 2);
        yield return new WaitForSeconds(6f);
        Dorveno_Sound_Play_Baze(10, 1f);
        yield return new WaitForSeconds(3f);
        Subtitles_Uni(7, 2);
        yield return new WaitForSeconds(6f);
        Dorveno_Sound_Play_Baze(11, 1f);
        yield return new WaitForSeconds(3f);
        Subtitles_Uni(8, 2);
        yield return new WaitForSeconds(5f);
        Dorveno_Sound_Play_Baze(12, 1f);
        yield return new WaitForSeconds(5);
        Subtitles_Uni(9, 2);
        yield return new WaitForSeconds(4.4f);
        Dorveno_Sound_Play_Baze(13, 1f);
        yield return new WaitForSeconds(5f);
    }

    public void InTunnel_SCP(int _ID)
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal_Enemy_Shkala_Off();
        Elements_Act[34].GetComponent<MirrorReflection_Water>().enabled = true;
        Elements_Act[35].SetActive(true);
        Elements_Act[36].SetActive(true);
        Elements_Act[32].SetActive(false);
        Elements_Act[33].SetActive(true);
        Elements_Act[30].SetActive(false);
        Elements_Act[31].SetActive(true);
        // Deactivates the first spawned bot. InTunnel_SCP_Comment still reads its
        // Buratino_Controller, since GetComponent works on inactive objects.
        SpawnController.Bot_List[0].SetActive(false);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.76f;
        // CanRun and RunState are both cleared, so running is blocked and the current run state is
        // switched off as well.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CanRun = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.RunState = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 1f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[15] = true;
        if(_ID == 1)
        {
            StartCoroutine(InTunnel_SCP_Comment());
        }
        // Sets slot 44's Random_Sound_SCP base volume. Car_Drive_Day_Corut with _ID 3 activates
        // slot 44 after calling this method.
        Elements_Act[44].GetComponent<Random_Sound_SCP>().BaseVolume = 0.2f;
    }

    private IEnumerator InTunnel_SCP_Comment()
    {
        yield return new WaitForSeconds(2f);
        if (SpawnController.Bot_List[0].GetComponent<Buratino_Controller>().DeadState == 0)
        {
            Partner_Sound_Play(70);
        }
    }

    public void TakePredohlScene()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(TakePredohlScene_Corut());
    }

    private IEnumerator TakePredohlScene_Corut()
    {
        // Sets SoundOff on the fade component of Music[3], the track that Car_Drive_Day_Corut with
        // _ID 1 started.
        Music[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.4f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);
        Cut_ID = 1;
        CutScene_ID = 43;
        CutSceneReady_All();
        director[3].Play();
        // Sub_ID starts at 67, so successive Talk_AboutNikolaRoom1 calls play 67, 68, 69 and so
        // on.
        Sub_ID = 67;
    }

    public void Spawn_SCP_Bot_Cut()
    {
        Cut_ID = 1;
        CutScene_ID = 47;
        CutSceneReady_All();
        director[5].Play();
        Elements_Act[45].SetActive(false);
    }

    public void Spawn_SCP_Bot_FromTimeline(int _ID)
    {
        // Acts only while a cut scene is marked running. The coroutine sets Cut_ID to 0 straight
        // away, so repeated calls are ignored until another step sets Cut_ID again.
        if (Cut_ID != 0)
        {
            Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
            StartCoroutine(Spawn_SCP_Bot_FromTimeline_Corut(_ID));
        }
    }

    private IEnumerator Spawn_SCP_Bot_FromTimeline_Corut(int _ID)
    {
        Cut_ID = 0;
        yield return new WaitForSeconds(0.3f);
        Elements_Act[37].SetActive(false);
        // DirectorOff is cleared before CutScene_End_Standart runs.
        DirectorOff = false;
        CutScene_End_Standart();
        yield return new WaitForSeconds(0.5f);
        Elements_Act[38].GetComponent<Action_Trigger>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        Elements_Act[38].GetComponent<Action_Trigger>().Spawn_SCP_Bot_FromTimeline();
        yield return new WaitForSeconds(0.3f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
        // With _ID 1, director[5] stops now. Otherwise it stops after the final 5 s wait.
        if(_ID == 1)
        {
            director[5].Stop();
            Elements_Act[37].SetActive(false);
        }
        // This counter feeds the SCP_BattleScene of 2 or more check in Car_Drive_Day_Corut.
        Scene_Loaded.Menu_Script.SCP_BattleScene += 1;
        Elements_Act[62].SetActive(true);
        yield return new WaitForSeconds(5f);
        director[5].Stop();
    }

    public void SCP_Water_On()
    {
        Elements_Act[33].SetActive(true);
    }

    public void Talk_AboutNikolaRoom1()
    {
        // Plays the current Sub_ID, then advances it by one for the next call.
        Partner_Sound_Play_Baze(Sub_ID);
        Sub_ID += 1;
    }

    public void TakePredohlScene_End()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(TakePredohlScene_End_Corut());
    }

    private IEnumerator TakePredohlScene_End_Corut()
    {
        Elements_Act[7].SetActive(false);
        // Slot 9's collider is enabled while the screen is still black, 0.5 s before the fade-out
        // starts.
        Elements_Act[9].GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.7f);
        Cut_ID = 0;
        // Stops director[3], which TakePredohlScene_Corut started.
        director[3].Stop();
        CutScene_End_Standart();
        PlayerPose(2);
        Elements_Act[21].SetActive(false);
        Elements_Act[22].SetActive(true);
        Elements_Act[23].SetActive(true);
        Elements_Act[24].SetActive(false);
        Elements_Act[25].SetActive(true);
        Elements_Act[8].SetActive(true);
        Elements_Act[27].SetActive(false);
        yield return new WaitForSeconds(2f);
        DorvenoText(18);
        yield return new WaitForSeconds(6f);
        if(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying == false)
        {
            Partner_Sound_Play(74);
        }
    }

    public void KolobokRailStationOn()
    {
        StartCoroutine(KolobokRailStationOn_Corut());
    }

    private IEnumerator KolobokRailStationOn_Corut()
    {
        yield return new WaitForSeconds(1f);
        // Slot 17 is shown one second after the call. RailStation_Forest_Corut hides it again.
        Elements_Act[17].SetActive(true);
    }

    public void RailStation_Forest()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(RailStation_Forest_Corut());
    }

    private IEnumerator RailStation_Forest_Corut()
    {
        Elements_Act[17].SetActive(false);
        Elements_Act[18].SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Elements_Act[20].SetActive(false);
        ContainerDoor_Def();
        Element_Off[2].SetActive(false);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 1;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[3] = 0;
        PlayerPose(10);
        // The controller, inventory item 7, the key coroutine and the key upgrades are applied
        // only when Menu_Script is set.
        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;
            StartCoroutine(Dron_Key_InInvetar());
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyUpgrade = 1;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyHacker = true;
        }
        SpawnController.Spawn_Robot_RailStation();
        RailStation_OffGO();
        // Turns on rain on slot 9's car window animation at speed 1.2.
        Elements_Act[9].GetComponent<Car_Window_Animation>().Rain = true;
        Elements_Act[9].GetComponent<Car_Window_Animation>().Speed = 1.2f;
        On_Detector_Dron_Condens();
        yield return new WaitForSeconds(1f);
        // The black screen ends 1.1 s after the start.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.6f);
        yield return new WaitForSeconds(1f);
        // Stored through PlayerPrefs, so RestartMode 0 lasts beyond this scene. It is written one
        // second after the fade begins.
        PlayerPrefs.SetInt("RestartMode", 0);
    }

    public void RailStation()
    {
        // Covers the screen for up to 25 s before RailStation_Corut starts.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(RailStation_Corut());
    }
}
