/*
 * Runs the scripted moments of a late part of the game: partner voice lines, moving the partner
 * drone between targets, the battle start and its timed enemy spawns, the kill cutscene, a choice
 * between two outcome scenes, an elevator level change and the end titles. Each public entry point
 * either acts at once or starts a coroutine that waits fixed seconds between steps. The steps
 * share the Elements_Act array of scene objects, the Music and Sound arrays, the director array,
 * Cut_ID, Sub_ID and the DronSpawn_FinalBattle flag. Battle coroutines recheck SpiderDead, player
 * death or Cut_ID after each wait, since these can change while they sleep. FinalTitles_Instance
 * must run before FinalTitles_On or FinalTitles_OnTower, which both use the FinalTitles_Fin it
 * creates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.Rendering;

public partial class CutScene_Controller : MonoBehaviour
{
    public void PartnerTalk_WinCodeRAN()
    {
        // Partner clip 12 plays only while the EnterCodePage of the RAN_Terminal on element 7 is
        // active; otherwise the call does nothing.
        if (Elements_Act[7].GetComponent<RAN_Terminal>().EnterCodePage.activeSelf == true)
        {
            Partner_Sound_Play(12);
        }
    }

    public void StopKeygen_Music()
    {
        // The fade coroutine runs on its own, so the two task flags below are cleared in the same
        // frame, before the music has faded.
        StartCoroutine(StopKeygen_Music_Corut());
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[12] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[32] = 0;
    }


    IEnumerator StopKeygen_Music_Corut()
    {
        // Enabling Sound_FadeLevel on Music[0] starts its fade; two seconds later Music[0] and
        // Music[7] are both stopped outright, and Music[7] gets no fade.
        Music[0].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        
        yield return new WaitForSeconds(2);

        Music[0].Stop();
        Music[7].Stop();
    }




    public void FindFather_Coord()
    {
        StartCoroutine(FindFather_Coord_Corut());
    }


    IEnumerator FindFather_Coord_Corut()
    {
        // Order here: the holograma images are cleared, the game is saved through
        // Save_Trigger_Comp[2], and only then do the gates turn. Partner clips 13 to 16 then start
        // at 2, 7, 15 and 23 seconds after the call.
        Elements_Act[6].GetComponent<Puzzle_Holograma_Code>(). OffAllImages ();
        Save_Trigger_Comp[2].SaveGame();

        Gates_Open();

        yield return new WaitForSeconds(2);

        Partner_Sound_Play(13);


        yield return new WaitForSeconds(5);

        Partner_Sound_Play(14);


        yield return new WaitForSeconds(8);

        Partner_Sound_Play(15);


        yield return new WaitForSeconds(8);

        Partner_Sound_Play(16);

        // Main task 33 is set 23 seconds after the call, right after clip 16 is started;
        // Partner_Ran_Go_Corut clears it again.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[33] = 1;


    }



    public void Gates_Open()
    {
        // Gates are snapped to fixed local angles on elements 8 to 11 with no animation, so
        // calling this more than once leaves the same result.
        Elements_Act[8].transform.localEulerAngles = new Vector3(-90, -95, -180);
        Elements_Act[9].transform.localEulerAngles = new Vector3(-90, 95, 0);
        Elements_Act[10].transform.localEulerAngles = new Vector3(-90, 119, -180);
        Elements_Act[11].transform.localEulerAngles = new Vector3(-90, -119, 0);
    }



    public void Partner_Ran_Ready()
    {
        // DronPartner_Fast_Pose(13, 4) also activates element 4 and places it directly on element
        // 13 in hard target mode.
        Elements_Act[4].SetActive(true);
        DronPartner_Fast_Pose(13, 4);
    }


    public void Partner_Ran_Go()
    {
        StartCoroutine(Partner_Ran_Go_Corut());
    }


    IEnumerator Partner_Ran_Go_Corut()
    {
        // Element 61 turns on at once. After 2 seconds the drone drops its waiting and hard target
        // modes and follows the player without random offset. At 5 seconds clip 23 plays and task
        // 33 is cleared. At 11 seconds clip 24 plays.
        Elements_Act[61].SetActive(true);

        yield return new WaitForSeconds(2);

        Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;
        // All four mode flags are written before Target_ToPlayer is called, so that call runs with
        // player mode already on.
        Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();

        yield return new WaitForSeconds(3);

        Partner_Sound_Play(23);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[33] = 0;

        yield return new WaitForSeconds(6);

        Partner_Sound_Play(24);
    }


    public void RAN_Start_Vibros()
    {
        StartCoroutine(RAN_Start_Vibros_Corut());
    }


    IEnumerator RAN_Start_Vibros_Corut()
    {
        // The glitch effect and MuhomorVibros are switched on at once. Clip 17 plays at 2 seconds,
        // the hard glitch starts at 5 and clip 18 plays at 6. Nothing in this sequence switches
        // them off again.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;
        MuhomorVibros = true;

        yield return new WaitForSeconds(2);

        Partner_Sound_Play(17);

        

        yield return new WaitForSeconds(3);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch_Hard = true;

        yield return new WaitForSeconds(1);

        Partner_Sound_Play(18);
    }




    public void SeeLater()
    {
        // Music[10] starts at once. After 1 second clip 19 plays and the drone is held on element
        // 37. Four seconds later it is moved on to element 38 and stays in hard target mode.
        Music[10].Play();
        StartCoroutine(SeeLater_Corut());
    }



    IEnumerator SeeLater_Corut()
    {
        yield return new WaitForSeconds(1);

        Partner_Sound_Play(19);

        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[37].transform;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = true;

        yield return new WaitForSeconds(4);

        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[38].transform;
    }


    IEnumerator Partner_After_Terminal()
    {
        // Two seconds in, the drone leaves hard target mode and goes back to following the player.
        // Clip 16 plays 3 seconds after that.
        yield return new WaitForSeconds(2);

        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;

        yield return new WaitForSeconds(3);

        Partner_Sound_Play(16);
    }




    public void AboutTower0()
    {
        Partner_Sound_Play(20);
    }




    public void AboutTower()
    {
        StartCoroutine(AboutTower_Corut());
    }



    IEnumerator AboutTower_Corut()
    {
        // Clip 21 plays at once and clip 22 five seconds later.
        Partner_Sound_Play(21);

        yield return new WaitForSeconds(5);

        Partner_Sound_Play(22);
    }



    /// <summary>
    /// Both arguments are indexes into Elements_Act. The drone is activated, its other modes are
    /// cleared and it is pinned to the target. Its position is then copied from that target so it
    /// starts there instead of flying over. Example: (13, 4) puts element 4 on element 13's
    /// position.
    /// </summary>
    public void DronPartner_Fast_Pose(int Target_PosePartner, int PartnerID)
    {
        Elements_Act[PartnerID].SetActive(true);

        Elements_Act[PartnerID].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[PartnerID].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[PartnerID].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
        Elements_Act[PartnerID].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
        Elements_Act[PartnerID].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[Target_PosePartner].transform;

        Elements_Act[PartnerID].transform.position = Elements_Act[PartnerID].GetComponent<Partner_Dron>().Hard_Target.position;
    }




    public void Start_RAN_Balkon()
    {
        StartCoroutine(Start_RAN_Balkon_Corut());
    }


    IEnumerator Start_RAN_Balkon_Corut()
    {
        // Music[12] fades out first. The black screen starts 0.4 seconds later. After one more
        // second, while the screen is black, the drone is swapped for element 56 and director[1]
        // starts as cutscene 116. The black screen ends one second after that.
        Music[12].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        yield return new WaitForSeconds(0.4f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15);

        yield return new WaitForSeconds(1);


        Elements_Act[4].SetActive(false);
        Elements_Act[56].SetActive(true);
        director[1].Play();
        Cut_ID = 1;
        CutScene_ID = 116;
        CutSceneReady_All();
        // Sub_ID is the first clip index for BalkonTalk. With 25 here, the first call plays 25,
        // the next plays 26, and so on.
        Sub_ID = 25;

        yield return new WaitForSeconds(1);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);

    }




    public void BalkonTalk()
    {
        // Each call plays the current Sub_ID and then moves it up by one. How far it goes depends
        // only on how many times this is called.
        Partner_Sound_Play_Baze(Sub_ID);
        Sub_ID = Sub_ID + 1;

    }




    public void Start_SpiderMom_Battle()
    {
        // Element 15 is swapped for element 17, Damage_Uzi is set to 3 and the broken glass effect
        // is set to 0.55. The battle controller on element 22 gets the player camera transform
        // before SetActive(true), so the field is already set when Unity runs its OnEnable and
        // Start.
        Elements_Act[15].SetActive(false);
        Elements_Act[17].SetActive(true);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Damage_Uzi = 3;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);


        Elements_Act[22].GetComponent<Spider_Battle_Controller>().PlayerTr = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR;
        Elements_Act[22].SetActive(true);
        StartCoroutine(FinalBattle_Dialog());

        Music[1].Play();

    }



    IEnumerator FinalBattle_Dialog()
    {
        // After 0.27 seconds the drone is placed on element 40 and held there. Two seconds later
        // the enemy bar is tied to the Buratino_Controller on element 17. After 0.5 more seconds
        // clip 42 plays and the drone is set to follow the player at MoveSpeed 7. Three seconds
        // later clip 30 plays.
        yield return new WaitForSeconds(0.27f);

        Elements_Act[4].SetActive(true);
        Elements_Act[4].transform.position = Elements_Act[40].transform.position;

        Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[40].transform;
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = true;


        yield return new WaitForSeconds(2);


        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.SetEnemyShkala(Elements_Act[17].GetComponent<Buratino_Controller>());

       
        yield return new WaitForSeconds(0.5f);

        // RestartMode equal to 1 skips both clip 42 and clip 30. The key is reset to 0 only at the
        // end of the coroutine, so the next run plays them again.
        if (PlayerPrefs.GetInt("RestartMode") != 1)
            Partner_Sound_Play(42);

        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
        Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();
        Elements_Act[4].GetComponent<Partner_Dron>().MoveSpeed = 7;

        yield return new WaitForSeconds(3);

        if (PlayerPrefs.GetInt("RestartMode") != 1)
        {
            Partner_Sound_Play(30);
        }

        // end restart
        PlayerPrefs.SetInt("RestartMode", 0);
    }



    public void KomarSpawn_Final_FromTrigger(float _Timer)
    {
        // Spawning needs DifID at 1 or more and starts at most once. The flag is set here and
        // nothing in this code clears it, so any later trigger call does nothing. With DifID 0 no
        // bots spawn at all.
        if (DifID >= 1 && !DronSpawn_FinalBattle)
        {
            StartCoroutine(KomarSpawn_Final(_Timer));
            DronSpawn_FinalBattle = true;
        }
    }


    IEnumerator KomarSpawn_Final(float _Timer)
    {
        // Example with _Timer 2 and DifID 2: bot 1 appears at 2 seconds, bot 2 at 2.3, the voice
        // check runs at 5.3 and bot 3 appears at 9.3. Each bot step is skipped once Cut_ID is 1,
        // which SpiderMom_Kill sets.
        yield return new WaitForSeconds(_Timer);

        if (Cut_ID != 1)
        {
            SpawnController.Bot_List_Simple[1].SetActive(true);
            SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
            SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().LookDetect();
        }

        yield return new WaitForSeconds(0.3f);

        if (Cut_ID != 1)
        {
            SpawnController.Bot_List_Simple[2].SetActive(true);
            SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
            SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().LookDetect();
        }

        // Sound[14] plays even when Cut_ID is 1, because it is outside the checks.
        Sound[14].Play();

        yield return new WaitForSeconds(3);

        if (Cut_ID != 1 && !Elements_Act[22].GetComponent<Spider_Battle_Controller>().SpiderDead
            && !Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Dead
            && !Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying)
              Partner_UinversalVoice(32);

        yield return new WaitForSeconds(4);

        // Bot 3 needs DifID 2 or more, so difficulty 1 gets only bots 1 and 2.
        if (Cut_ID != 1 && DifID >= 2)
        {
            SpawnController.Bot_List_Simple[3].SetActive(true);
            SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
            SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().LookDetect();
        }

    }



    public void DorvenoOtpor_Phprase1()
    {
        Partner_Sound_Play_Baze(43);
    }

    public void DorvenoOtpor_Phprase2()
    {
        Partner_Sound_Play_Baze(41);
    }

    public void PartnerFlyToShkaf2()
    {
        // The drone is sent to element 43 at once. The coroutine below does nothing more if the
        // spider is already dead at call time.
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[43].transform;
        Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = true;

        StartCoroutine(PartnerFlyToShkaf2_Corut());
    }


    IEnumerator PartnerFlyToShkaf2_Corut()
    {
        // Timeline: sparks start at 4 seconds; at 20, clip 45 plays and sparks stop; at 21, the
        // animators on 44 and 71 start and the drone follows 71; at 36, the drone goes back to the
        // player with random offset at height 2. Each later step rechecks SpiderDead, so a kill
        // during any wait stops the rest.
        if (!Elements_Act[22].GetComponent<Spider_Battle_Controller>().SpiderDead)
        {
            yield return new WaitForSeconds(4);

            // SendMessage is called without options, so by Unity's default the object must have a
            // receiver for SparkElectro_On or an error is logged.
            Elements_Act[4].SendMessage("SparkElectro_On");

            yield return new WaitForSeconds(16);
            
            if (!Elements_Act[22].GetComponent<Spider_Battle_Controller>().SpiderDead)
            {
                Partner_Sound_Play_Baze(45);
                Elements_Act[4].SendMessage("SparkElectro_Off");
            }

            yield return new WaitForSeconds(1);

            if (!Elements_Act[22].GetComponent<Spider_Battle_Controller>().SpiderDead)
            {
                Elements_Act[44].GetComponent<Animator>().enabled = true;

                Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[71].transform;
                Elements_Act[71].GetComponent<Animator>().enabled = true;

                yield return new WaitForSeconds(15);

                if (!Elements_Act[22].GetComponent<Spider_Battle_Controller>().SpiderDead)
                {
                    Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
                    Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = true;
                    Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();
                    Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;
                    Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Y = 2;
                }

            }
        }
        
    }

    public void SpiderMom_Kill()
    {
        StartCoroutine(SpiderMom_Kill_Corut());
    }


    IEnumerator SpiderMom_Kill_Corut()
    {
        // The inventory GUI is reset and SpiderDead is set before any wait. Pending steps in
        // KomarSpawn_Final and PartnerFlyToShkaf2 stop at their next check.
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI();

        Elements_Act[22].GetComponent<Spider_Battle_Controller>().SpiderDead = true;

        yield return new WaitForSeconds(0.4f);

        // Player death is checked before the black screen and again after its one second. If the
        // player dies in that time, none of the cutscene setup runs.
        if (!Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Dead)
        {
            Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15);

            yield return new WaitForSeconds(1);

            if (!Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Dead)
            {
                // While the screen is black, the sparks are stopped, the drone and element 17 are
                // hidden and element 23 is shown. Element 74's box collider is turned off and fog
                // is set from slot 7. director[2] starts as cutscene 117 with skipping disabled.
                Elements_Act[4].SendMessage("SparkElectro_Off");

                Elements_Act[4].SetActive(false);
                Elements_Act[17].SetActive(false);
                Elements_Act[23].SetActive(true);
                Elements_Act[74].GetComponent<BoxCollider>().enabled = false;

                RenderSettings.fogColor = FogColor[7];
                RenderSettings.fogDensity = Fog_Level[7];

                director[2].Play();
                Cut_ID = 1;
                CutScene_ID = 117;
                CanSkipButton = false;
                CutSceneReady_All();

                // The extra elements 78 to 82 appear only when GunUpgrade is 1 or more.
                if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunUpgrade >= 1)
                {
                    Elements_Act[78].SetActive(true);
                    Elements_Act[79].SetActive(true);
                    Elements_Act[80].SetActive(true);
                    Elements_Act[81].SetActive(true);
                    Elements_Act[82].SetActive(true);
                }


                yield return new WaitForSeconds(0.1f);

                // The three battle bots are hidden 0.1 seconds after the cutscene starts, and the
                // black screen lifts 0.1 seconds after that.
                SpawnController.Bot_List_Simple[1].SetActive(false);
                SpawnController.Bot_List_Simple[2].SetActive(false);
                SpawnController.Bot_List_Simple[3].SetActive(false);

                yield return new WaitForSeconds(0.1f);

                Scene_Loaded.Menu_Script.BlackScreen_Global_End(1.3f);
            }



        }

       
        
    }




    public void Choise_1_SpiderKill()
    {
        // The black screen starts at once. Two seconds later the Choise_Script on this same object
        // can take input and the scene behind it is switched. The choice bar opens two seconds
        // after that.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(5);
        StartCoroutine(Choise_1_SpiderKill_Corut());
    }



    IEnumerator Choise_1_SpiderKill_Corut()
    {
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Choise_Script>().CanInteract = true;

        Music[14].Play();

        Elements_Act[23].SetActive(false);
        // director[2], started by SpiderMom_Kill, is stopped here and element 23 is hidden before
        // element 24 is shown.
        director[2].Stop();
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2);
        Elements_Act[24].SetActive(true);


        Elements_Act[25].GetComponent<Animator>().enabled = false;
        Elements_Act[26].GetComponent<Animator>().enabled = true;
        Elements_Act[14].GetComponent<Light>().intensity = 0.7f;

        yield return new WaitForSeconds(2);

        gameObject.GetComponent<Choise_Script>().Choise_Shkala_On();
    }






    public void DorvenoKill_Scene()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(5);
        StartCoroutine(DorvenoKill_Scene_Corut());
    }



    IEnumerator DorvenoKill_Scene_Corut()
    {
        yield return new WaitForSeconds(1);

        Music[15].Play();

        // This and Dorveno_Not_Kill_Scene_Corut both swap the animators on 25 and 26 back, hide
        // element 24 and set task 34. This one plays director[3] with Music[15] at once.
        Elements_Act[25].GetComponent<Animator>().enabled = true;
        Elements_Act[26].GetComponent<Animator>().enabled = false;

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2);
        director[3].Play();
        Elements_Act[24].SetActive(false);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[34] = 1;

    }




    public void Dorveno_Not_Kill_Scene()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(5);
        StartCoroutine(Dorveno_Not_Kill_Scene_Corut());
    }


    IEnumerator Dorveno_Not_Kill_Scene_Corut()
    {
        yield return new WaitForSeconds(1);

        Elements_Act[25].GetComponent<Animator>().enabled = true;
        Elements_Act[26].GetComponent<Animator>().enabled = false;

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2);
        // The other outcome plays director[4] and starts Music[15] three seconds after it.
        director[4].Play();
        Elements_Act[24].SetActive(false);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[34] = 1;
       
        yield return new WaitForSeconds(3);

        Music[15].Play();
    }




    public void UZI_OGO()
    {
        StartCoroutine(UZI_OGO_Corut());
    }


    IEnumerator UZI_OGO_Corut()
    {
        yield return new WaitForSeconds(1);

        Partner_Sound_Play(51);
    }




    public void Elevator_To_Tower()
    {
        StartCoroutine(Elevator_To_Tower_Corut());
    }


    IEnumerator Elevator_To_Tower_Corut()
    {
        // Timeline: at 2 seconds the door closes and Sound[2] plays; Sound[3] plays at 4 and
        // Sound[4] at 6; at 8 the screen goes black and Sounds 8 and 9 fade out. At 12 the level
        // mark 14 is saved, before the tower level is opened.
        yield return new WaitForSeconds(2);

        Elements_Act[2].GetComponent<Animator>().SetTrigger("Close");
        Sound[2].Play();

        yield return new WaitForSeconds(2);

        Sound[3].Play();

        yield return new WaitForSeconds(2);

        Sound[4].Play();

        yield return new WaitForSeconds(2);

        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(2);

        Sound[8].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        Sound[8].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        Sound[9].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        Sound[9].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        yield return new WaitForSeconds(4);

        Scene_Loaded.Menu_Script.SaveController.Level_Metka_Save(14);
        Scene_Loaded.Menu_Script.Open_Alternative_Level("Level_13_Tower");

    }


    public void Dorveno_GunShootCutscene()
    {
        // Particles on element 27 play at once. After 0.08 seconds the particles on 29 play and
        // the Spider_Dead trigger is set on element 28's animator.
        Elements_Act[27].GetComponent<ParticleSystem>().Play();
        StartCoroutine(Dorveno_GunShootCutscene_Corut());

    }



    IEnumerator Dorveno_GunShootCutscene_Corut()
    {
        yield return new WaitForSeconds(0.08f);
        Elements_Act[29].GetComponent<ParticleSystem>().Play();
        Elements_Act[28].GetComponent<Animator>().SetTrigger("Spider_Dead");
    }





    public void ColorCor_Enable_Save_Func()
    {
        StartCoroutine(ColorCor_Enable_Save_Func_Corut());
    }


    IEnumerator ColorCor_Enable_Save_Func_Corut()
    {
        yield return new WaitForSeconds(3);
        // The last entry of Settings_1_List decides whether the bonus animation plays, so the list
        // must not be empty: with zero entries the index would be -1. ColorCor_Enable_Save runs in
        // either case.
        if (Scene_Loaded.Menu_Script.Settings_1_List[Scene_Loaded.Menu_Script.Settings_1_List.Length - 1].gameObject.activeSelf != true)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Bonus_Anim_Play();
        }
        Scene_Loaded.Menu_Script.ColorCor_Enable_Save();
    }




    public void Tower_FallSphere()
    {
        StartCoroutine(Tower_FallSphere_Corut());
    }

    IEnumerator Tower_FallSphere_Corut()
    {
        // The titles object is made first, inactive, so the later FinalTitles_On calls have it.
        // Volume light and scattering fog are turned on. The camera cutscene animator object is
        // stored as PostProcessControllerAnim and sent Fog_Off.
        FinalTitles_Instance();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
        ScatteringFog_On();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ScatteringFog_Tower();

        PostProcessControllerAnim = Scene_Loaded.Menu_Script.CameraCutScene_Animator.gameObject;
        PostProcessControllerAnim.SendMessage("Fog_Off");

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.gameObject.GetComponent<Man_Procedural_Anim>().enabled = true;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Camera_Dist_2Var = 10;

        Elements_Act[3].SetActive(false);
        // Element 3 and the drone signal are switched off here; TowerController_Done_Corut turns
        // element 3 back on.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;

        yield return new WaitForSeconds(0.1f);
        Elements_Act[1].SetActive(false);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.2f);

        // Running is blocked and any run state is cleared, and walking starts at 0.6. Four seconds
        // later clip 0 plays and walking speeds up to 0.8.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CanRun = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.RunState = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.6f;
        PlayerPose(1);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;

        yield return new WaitForSeconds(4);
        Partner_Sound_Play(0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.8f;

    }



    public void TowerController_Done()
    {
        StartCoroutine(TowerController_Done_Corut());
    }

    IEnumerator TowerController_Done_Corut()
    {
        // After 3 seconds the screen goes black, and one second later element 0 is hidden and
        // player movement is disabled. Two seconds after that director[0] starts as an unskippable
        // cutscene. Elements 3 and 1 come back and the black screen ends.
        yield return new WaitForSeconds(3);

        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);

        yield return new WaitForSeconds(1);

        Elements_Act[0].SetActive(false);
        
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;

        yield return new WaitForSeconds(2);

        CanSkipButton = false;
        Cut_ID = 1;
        CutSceneReady_All();
        director[0].Play();


        Elements_Act[3].SetActive(true);
        Elements_Act[1].SetActive(true);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
    }



    public void FinalTitles_Instance()
    {
        // Each call makes a new inactive instance, and FinalTitles_Fin then points at the latest
        // one.
        FinalTitles_Fin = Instantiate(FinalTitles, CameraCutScene.gameObject.transform.position, Quaternion.identity);
        FinalTitles_Fin.transform.localPosition = new Vector3(0, 0, 0);
        FinalTitles_Fin.transform.localEulerAngles = new Vector3(0, 0, 0);
        FinalTitles_Fin.SetActive(false);
    }


    public void FinalTitles_On()
    {
        // Scene_Loaded is handed over before SetActive(true), so the FinalTitles component has it
        // when it is enabled. The Done coroutine then times out the titles.
        FinalTitles_Fin.GetComponent<FinalTitles>().Scene_Loaded = Scene_Loaded;
        FinalTitles_Fin.SetActive(true);
        StartCoroutine(FinalTitles_Done());
    }

    public void FinalTitles_OnTower()
    {
        FinalTitles_Fin.GetComponent<FinalTitles>().Scene_Loaded = Scene_Loaded;
        FinalTitles_Fin.SetActive(true);
        // The tower variant also calls BlackBack after activation; otherwise it matches
        // FinalTitles_On.
        FinalTitles_Fin.GetComponent<FinalTitles>().BlackBack();
        StartCoroutine(FinalTitles_Done());
    }





    public void TextProshanie()
    {
        // Clip 4 plays at once and clip 5 six seconds later.
        Partner_Sound_Play_Baze(4);
        StartCoroutine(TextProshanieCorut());
    }


    IEnumerator TextProshanieCorut()
    {
        yield return new WaitForSeconds(6);
        Partner_Sound_Play_Baze(5);
    }




    IEnumerator FinalTitles_Done()
    {
        // The titles run on a fixed 137-second timer. GameOverFunc is called, the titles are
        // hidden, the menu is opened only when Menu_On is false, and GameOverFunc_Fin is called
        // last.
        yield return new WaitForSeconds(137);

        Scene_Loaded.Menu_Script.GameOverFunc();

        FinalTitles_Fin.SetActive(false);

        if (!Scene_Loaded.Menu_Script.Menu_On)
        {
            Scene_Loaded.Menu_Script.MenuOn();
        }

        Scene_Loaded.Menu_Script.GameOverFunc_Fin();

    }




    IEnumerator BlackScreenOff(float _Speed, float _Timer)
    {
        // After _Timer seconds the global black screen ends at a fixed 0.5.
        yield return new WaitForSeconds(_Timer);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
    }



    public void Scool_Start(int _ID)
    {
        // The black screen starts at once; the setup below runs under it 0.1 seconds later.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Scool_Start_Corut(_ID));
    }


    IEnumerator Scool_Start_Corut(int _ID)
    {
        yield return new WaitForSeconds(0.1f);
        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();

        // The VHS effect is applied only when VHS_Config is 1, and FlashBack_VHS_On records that
        // it was applied.
        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
            FlashBack_VHS_On = true;
            Scene_Loaded.Menu_Script.VHS_Set();
        }

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
        Dorveno_NotCanInventar();

        // Run as its own coroutine so setup goes on in this frame; the screen lifts 0.3 seconds
        // later, about 0.4 seconds after the call.
        StartCoroutine(BlackScreenOff(0.5f, 0.3f));

        Elements_Act[15].SetActive(false);

        // _ID 1 starts director[0] with movement disabled and the player pose and camera pinned to
        // elements 1 and 2, then starts Scool_Dialog. _ID 2 leaves movement on, hides elements 11
        // and 17 and fades Music[0] in. Any other value takes neither branch, but the shared steps
        // still run.
        if (_ID == 1)
        {
            PlayerPose(1);
            CameraInTimeline_On();
            director[0].Play();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SitState = false;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 2;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 3;

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
            Player_Camera_TargetOn();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[1].transform;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[2].transform;
            StartCoroutine(Scool_Dialog());
        }

        if (_ID == 2)
        {
            PlayerPose(2);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;

            Elements_Act[11].SetActive(false);
            Elements_Act[17].SetActive(false);

            Music[0].Play();
            Music[0].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;
        }

        Take_Dron_Condens_Key();
        Fleshka_Gife();
        Give_Shlem();

        // Items 5 and 8 are given and the bullet count is set to exactly 44, replacing the old
        // count rather than adding to it.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[8] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBulletsAll = 44;

        yield return new WaitForSeconds(1);
        // One second in, Music_GitalAfterRAN is faded out by enabling its Sound_FadeLevel with
        // SoundOff.
        Scene_Loaded.Menu_Script.Music_GitalAfterRAN.gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        Scene_Loaded.Menu_Script.Music_GitalAfterRAN.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

    }




}
