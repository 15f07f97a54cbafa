/*
 * Runs the scripted events, cut-scene hand-offs and timed dialog for a basement/medical block and
 * a factory block. Public methods are entry points that either act at once or start a coroutine
 * that spaces out sounds, partner lines, object toggles and saves with WaitForSeconds. Everything
 * acts through shared lists (Elements_Act, Sound, Music, FogColor, director, Save_Trigger_Comp)
 * and through player state reached via Scene_Loaded.Menu_Script. Progress between calls lives in
 * shared fields: Uzel_Done counts solved nodes until the medical door opens at five, Sub_ID
 * advances the subtitle set, and Subtitles_Poryadok cuts off the factory intro dialog. The same
 * Elements_Act index is used with different components in different sections, for example index 1
 * as a Buratino_Controller in the basement and only as an Animator in RAN_Uzel_Start.
 */
using System.Collections;
using UnityEngine;

public partial class CutScene_Controller : MonoBehaviour
{
    //                     ██████ ██████  ████ ███    ███  █████  ███    ██ 
    //                    ██            ██  ████  ████ ██   ██ ████   ██ 
    //                    ██   ███  ███   ██ ████ ██ ██ ███████ ██ ██  ██ 
    //                    ██    ██ ██     ██  ██  ██ ██ ██   ██ ██  ██ ██ 
    //                     ██████ ██      ████ ██      ██ ██   ██ ██   ████ 
    //НАЧАЛЬНЫЙ МИРАЖ

    //ДИАЛОГ НАЧАЛЬНАЯ ОСВЕЩЕНКА
    private IEnumerator Dialog_Mirrors_Corut()
    {
        // The text line shows first and partner voice 0 follows 4 seconds later.
        DorvenoText(0);
        yield return new WaitForSeconds(4f);
        Partner_Sound_Play(0);
    }

    /// <summary>
    /// Makes Elements_Act[66] appear only when the player is low on health and has no medic pack
    /// and no food.
    /// </summary>
    public void Podval_MedicOn()
    {
        // All three must hold: Heal 7 with zero packs and zero food spawns it, but Heal 8, or any
        // pack or food left, does nothing.
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal <= 7 &&
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.MedicPack == 0 &&
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Eat == 0)
        {
            // Setting the parent to null keeps the object's world position and frees it from its
            // parent's transform before it is shown.
            Elements_Act[66].transform.parent = null;
            Elements_Act[66].SetActive(true);
        }
    }

    //                          ███████  █████  ████████    ██████   ██████  ███████ 
    //                          ██      ██   ██    ██       ██   ██ ██    ██ ██      
    //                          ███████ ███████    ██       ██   ██ ██    ██ ███████ 
    //                               ██ ██   ██    ██       ██   ██ ██    ██      ██ 
    //                          ███████ ██   ██    ██    ██ ██████   ██████  ███████ 
    //МУРАВЕЙ СКРИПТЫ
    public void TakeGun_Muravey_CloseDoors()
    {
        // Closes three doors with their "Close" trigger, then drops the tags on 52 and 65 so
        // lookups by their former tag no longer match them.
        Elements_Act[28].GetComponent<Animator>().SetTrigger("Close");
        Elements_Act[29].GetComponent<Animator>().SetTrigger("Close");
        Elements_Act[30].GetComponent<Animator>().SetTrigger("Close");
        Elements_Act[52].tag = "Untagged";
        Elements_Act[65].tag = "Untagged";

        // Lets the bot in Elements_Act[1] run on its own and then opens the medical door through
        // the same MedicDoorOpen used when the node puzzle finishes.
        Elements_Act[1].GetComponent<Buratino_Controller>().Spontann_Run = true;
        Elements_Act[1].GetComponent<Buratino_Controller>().CanRunGlobal = true;
        MedicDoorOpen();

            // The bot is moved to Elements_Act[0] only if it is at least 15 units from the player:
            // 15.0 triggers the move and 14.9 does not.
            if (Vector3.Distance(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position, Elements_Act[1].transform.position)>=15)
        {
            // The position change is done while the object is inactive, with Freeze_Act called
            // before and after, so the bot reappears at the new spot.
            Elements_Act[1].GetComponent<Phisics_Freeze_Timer>().Freeze_Act();
            Elements_Act[1].SetActive(false);
            Elements_Act[1].transform.position = Elements_Act[0].transform.position;
            Elements_Act[1].SetActive(true);
            Elements_Act[1].GetComponent<Phisics_Freeze_Timer>().Freeze_Act();
        }

        // Spawns extra basement bots with argument 2 for this chase.
        SpawnController.Spawn_Podval_Bots(2);

        // Recolors all five fog sprites 21 to 25 with FogColor[3], the same color RAN_Energy_Uzel
        // gives each one when its node is solved.
        Elements_Act[21].GetComponent<SpriteRenderer>().color = FogColor[3];
        Elements_Act[22].GetComponent<SpriteRenderer>().color = FogColor[3];
        Elements_Act[23].GetComponent<SpriteRenderer>().color = FogColor[3];
        Elements_Act[24].GetComponent<SpriteRenderer>().color = FogColor[3];
        Elements_Act[25].GetComponent<SpriteRenderer>().color = FogColor[3];

        // Binds the player's enemy gauge to this bot before its combat and movement values are
        // changed.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.SetEnemyShkala(Elements_Act[1].GetComponent<Buratino_Controller>());
        Elements_Act[1].GetComponent<Buratino_Controller>().Shoot_Trash = true;
        Elements_Act[1].GetComponent<Buratino_Controller>().Shoot_Trash_RandomMax = 2;
        Elements_Act[1].GetComponent<Buratino_Controller>().Shoot_Trash_Distant = 4;
        Elements_Act[1].GetComponent<Buratino_Controller>().CanLost = false;
        // WalkSpeed_Base_Main is written before WalkSpeed_BaseSet() is called and
        // WalkSpeed_Base_Max only after it, so keep this order if the call reads these fields.
        Elements_Act[1].GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.3f;
        Elements_Act[1].GetComponent<Buratino_Controller>().WalkSpeed_BaseSet();
        Elements_Act[1].GetComponent<Buratino_Controller>().WalkSpeed_Base_Max = 1.4f;
        Elements_Act[1].GetComponent<Buratino_Controller>().RunSpeed = 1.6f;
        Elements_Act[1].GetComponent<Buratino_Controller>().Zahvat_Limit = false;
        Elements_Act[1].GetComponent<Buratino_Controller>().Zahvat_Hard_FromMuravey = false;

        // Both music tracks start in the same frame.
        Music[8].Play();
        Music[7].Play();
    }

    //ПЕРВИЧНЫЙ ПОКАЗ МУРАВЬЯ
    public void Muravey_Scene()
    {
        StartCoroutine(Muravey_Scene_Corut());
    }

    private IEnumerator Muravey_Scene_Corut()
    {
        // Music starts, Sound[0] is told to fade out via SoundOff and Sound[1] is switched off
        // entirely.
        Music[1].Play();

        Sound[0].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        Sound[1].gameObject.SetActive(false);

        // Timeline: at 5 s the black screen starts, at 6 s the timeline plays behind it, and at
        // 6.5 s the black screen ends.
        yield return new WaitForSeconds(5f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15);
        yield return new WaitForSeconds(1f);
        director[0].Play();
        // Cut_ID and CutScene_ID are set before CutSceneReady_All() so that call sees them;
        // MeetPartner_Scene_Corut repeats this sequence with 115.
        Cut_ID = 1;
        CutScene_ID = 112;
        CutSceneReady_All();
        // Item slot 5 is cleared and the flashlight object is hidden after the fade-out begins.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = false;
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);
    }

    //ПЕРВИЧНЫЙ ПОКАЗ МУРАВЬЯ. ДИАЛОГ РАН1
    public void Muravey_Scene_Dialog()
    {
        // Only Sub_ID 4 uses variant 1; every other value uses variant 0, and Sub_ID grows by one
        // per call, so calls with 3, 4, 5 show (3,0), (4,1), (5,0).
        if (Sub_ID == 4)
        {
            Subtitles_Uni(Sub_ID, 1);
        }
        else
        {
            Subtitles_Uni(Sub_ID, 0);
        }
        Sub_ID += 1;
    }

    //мурвей включаеться если в ран3 убрать метку мурашей
    public void Muravey_On(int _Variant)
    {
        // Swaps Elements_Act[2] for the active bot, points it at the player's current position
        // without running, and takes item slot 5 away.
        Elements_Act[1].SetActive(true);
        Elements_Act[2].SetActive(false);
        Elements_Act[1].GetComponent<Buratino_Controller>().BotHear_Walk(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        Elements_Act[1].GetComponent<Buratino_Controller>().RunOff();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = false;
        
        Elements_Act[27].SetActive(true);


        SliperChange_ToDead();


        Elements_Act[31].SetActive(false);

        // Only variants 0 and 1 get the music and, in the coroutine, the grab lock and partner
        // lines; other variants just get the movement steps.
        if (_Variant == 0 || _Variant == 1)
        {
            Music[2].Play();
        }
        // The player walks at 0.6 until the coroutine restores 1 after 0.5 + 0.2 + 0.2 + 0.5 = 1.4
        // seconds.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.6f;

        StartCoroutine(Muravey_On_Corut(_Variant));
    }

    private IEnumerator Muravey_On_Corut(int _Variant)
    {
        if (_Variant == 0 || _Variant == 1)
        {
            Elements_Act[1].GetComponent<Buratino_Controller>().Can_Zahvat = false;
        }

        // Danger music is turned off for every variant but turned back on only at the end of the
        // variant 0/1 branch, and only if the player is alive.
        Elements_Act[1].GetComponent<Buratino_Controller>().DangerMusicCan = false;
        yield return new WaitForSeconds(0.5f);
        // RunOff and BotHear_Walk are repeated at 0.5 s and 0.7 s, so the bot's walk target is
        // refreshed to where the player has moved.
        Elements_Act[1].GetComponent<Buratino_Controller>().RunOff();
        Elements_Act[1].GetComponent<Buratino_Controller>().BotHear_Walk(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        yield return new WaitForSeconds(0.2f);
        Elements_Act[1].GetComponent<Buratino_Controller>().RunOff();
        Elements_Act[1].GetComponent<Buratino_Controller>().BotHear_Walk(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        yield return new WaitForSeconds(0.2f);
        Elements_Act[1].GetComponent<Buratino_Controller>().RunOff();
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1f;

        if (_Variant == 0 || _Variant == 1)
        {
            yield return new WaitForSeconds(0.5f);

            // MedicBlock_Subtitles grows by one per pass; voice 13 needs it at 2 or below before
            // the increment, and voices 14 and 15 need 4 or below after it. Starting at 2, all
            // three play and it becomes 3; starting at 4, none play.
            if (Scene_Loaded.Menu_Script.MedicBlock_Subtitles <= 2)
            {
                Partner_Sound_Play(13);
            }
            Scene_Loaded.Menu_Script.MedicBlock_Subtitles = Scene_Loaded.Menu_Script.MedicBlock_Subtitles + 1;
            yield return new WaitForSeconds(3f);

            // Sound 18 plays 3 seconds after the partner line, and 5 seconds after that
            // Elements_Act[19] is hidden and grabbing returns.
            Sound[18].Play();
            yield return new WaitForSeconds(5f);

            Elements_Act[19].SetActive(false);

            if (Scene_Loaded.Menu_Script.MedicBlock_Subtitles <= 4)
            {
                Partner_Sound_Play(14);
            }
            Elements_Act[1].GetComponent<Buratino_Controller>().Can_Zahvat = true;
            Elements_Act[19].SetActive(false);
            yield return new WaitForSeconds(6f);

            // The last partner line and the danger music come back 6 seconds later, but only if
            // the player has not died in the meantime.
            if (!Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Dead)
            {
                if (Scene_Loaded.Menu_Script.MedicBlock_Subtitles <= 4)
                {
                    Partner_Sound_Play(15);
                }
                Elements_Act[1].GetComponent<Buratino_Controller>().DangerMusicCan = true;
            }
        }
    }

    public void MuraveyCloseDoor()
    {
        // The door closes at once and Elements_Act[20] appears 2 seconds later in the coroutine.
        Elements_Act[18].GetComponent<Animator>().SetTrigger("Close");
        StartCoroutine(MuraveyCloseDoor_Corut());
    }

    private IEnumerator MuraveyCloseDoor_Corut()
    {
        yield return new WaitForSeconds(2f);
        Elements_Act[20].SetActive(true);
    }

    public void Ventil_Close()
    {
        // Swaps which of the two vent objects has an active BoxCollider, plays the second one's
        // "Close" animation and shows Elements_Act[48].
        Elements_Act[46].GetComponent<BoxCollider>().enabled = false;
        Elements_Act[47].GetComponent<BoxCollider>().enabled = true;
        Elements_Act[47].GetComponent<Animator>().SetTrigger("Close");
        Elements_Act[48].SetActive(true);
    }

    public void Spider_Spawn(int _ID)
    {
        // ID 0 hides Elements_Act[36] and ID 2 shows 45 and closes the vent; other IDs skip both.
        if (_ID == 0)
        {
            Elements_Act[36].SetActive(false);
        }
        if (_ID == 2)
        {
            Elements_Act[45].SetActive(true);
            Ventil_Close();
        }
        // _ID must be a valid index into Bot_List_Simple; the bot is activated before its
        // Spider_Enemy is told to look for the player.
        SpawnController.Bot_List_Simple[_ID].SetActive(true);

        SpawnController.Bot_List_Simple[_ID].GetComponent<Spider_Enemy>().Can_look_Player = true;
        SpawnController.Bot_List_Simple[_ID].GetComponent<Spider_Enemy>().LookDetect();

        // Only IDs 0 to 3 get Spider_FootRays_06(); higher IDs are spawned without that call.
        if (_ID == 0 || _ID == 1 || _ID == 2 || _ID == 3)
        {
            SpawnController.Bot_List_Simple[_ID].GetComponent<Spider_Enemy>().Spider_FootRays_06();
        }
    }

    public void Spider_2_Spawn()
    {
    }

    public void Muravey_Hert_Us()
    {
        // Random.Range with integers excludes the upper bound, so it returns 0, 1 or 2 and the bot
        // hears the player in two of three calls.
        int _RandomVariant = Random.Range(0, 3);
        if (_RandomVariant == 1 || _RandomVariant == 2)
        {
            Elements_Act[1].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        }
    }

    //СЛЕЙПЕР ПИШИТ  
    public void SliperVoice_Activate()
    {
        // Music 11 is started only if it is not already playing, so repeated calls do not restart
        // it.
        if (!Music[11].isPlaying)
        {
            Music[11].Play();
        }
        // A Loop_ID of -1 means the character has not been woken; setting it to 1 makes the
        // wake-up block run only once.
        if (Elements_Act[33].GetComponent<Personage_Talk_Trigger>().Loop_ID == -1)
        {
            Elements_Act[33].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[34].GetComponent<Animator>().SetTrigger("WakeUp");
            Elements_Act[33].GetComponent<Personage_Talk_Trigger>().Loop_ID = 1;
        }
    }

    //СОСТОЯНИЕ ВЕНТИЛЯЦИИ КОГДА ОЧИЩЕНО
    public void ClearVentFX()
    {
        Elements_Act[3].SetActive(false);
        Elements_Act[2].SetActive(false);
    }

    //МГНОВЕННОЕ РЕШЕНИЕ ГИДРО УЗЛОВ
    public void UzelFastDone()
    {
        // Sets the counter to 4 so the single call below brings it to 5: with _Load 1 there is no
        // wait, ID 0 matches no node branch, the save at 2 is skipped, and the door-opening block
        // runs.
        Uzel_Done = 4;
        RAN_Energy_Uzel(0, 1);
    }


    //                          ██████   █████  ███    ██     ███    ███ ███████ ██████  ██  ██████ 
    //                          ██   ██ ██   ██ ████   ██     ████  ████ ██      ██   ██ ██ ██      
    //                          ██████  ███████ ██ ██  ██     ██ ████ ██ █████   ██   ██ ██ ██      
    //                          ██   ██ ██   ██ ██  ██ ██     ██  ██  ██ ██      ██   ██ ██ ██      
    //                          ██   ██ ██   ██ ██   ████     ██      ██ ███████ ██████  ██  ██████        
    //ДИАЛОГИ ИЗ СТАНЦИИ ВОССТАНОВЛЕНИЯ

    private IEnumerator MedicalAlert()
    {
        // Sound 19 plays after 1 second; phrase 41 follows 3.5 seconds later only when
        // PartnerGotovoPhrase is set.
        yield return new WaitForSeconds(1f);
        Sound[19].Play();

        //ПАРТНЕР ЗАКРУЧИВАЕТ ВЕНТИЛИ
        if (PartnerGotovoPhrase)
        {
            // PartnerGotovoPhrase is read after the first 1-second wait, so its value at that
            // moment decides.
            yield return new WaitForSeconds(3.5f);
            Partner_UinversalVoice(41);
        }               
    }

    /// <summary>
    /// _ID picks the node and _Load 1 marks a replay that skips the delay and the save; see the
    /// coroutine.
    /// </summary>
    public void RAN_Energy_Uzel(int _ID, int _Load)
    {
        StartCoroutine(RAN_Energy_Uzel_Corut(_ID, _Load));
       
    }

    private IEnumerator RAN_Energy_Uzel_Corut(int _ID, int _Load)
    {
        
        // The counter grows before the optional 1-second wait, so two live calls less than a
        // second apart both read the same total after their waits: both would see 2 and both would
        // save.
        Uzel_Done = Uzel_Done + 1;
        if (_Load == 0)
        {
            yield return new WaitForSeconds(1f);
        }
        
        // IDs 2 to 6 map to node objects 9 to 13 and fog sprites 21 to 25, for example ID 4 shows
        // 11 and recolors 23; other IDs only count.
        if (_ID == 2)
        {
            Elements_Act[9].SetActive(true);
            Elements_Act[21].GetComponent<SpriteRenderer>().color = FogColor[3];
        }
        if (_ID == 3)
        {
            Elements_Act[10].SetActive(true);
            Elements_Act[22].GetComponent<SpriteRenderer>().color = FogColor[3];

        }
        if (_ID == 4)
        {
            Elements_Act[11].SetActive(true);
            Elements_Act[23].GetComponent<SpriteRenderer>().color = FogColor[3];
        }
        if (_ID == 5)
        {
            Elements_Act[12].SetActive(true);
            Elements_Act[24].GetComponent<SpriteRenderer>().color = FogColor[3];
        }
        if (_ID == 6)
        {
            Elements_Act[13].SetActive(true);
            Elements_Act[25].GetComponent<SpriteRenderer>().color = FogColor[3];
        }

        // The save happens on the second solved node and only in live play, never when the node is
        // replayed with _Load 1.
        if (Uzel_Done == 2 && _Load == 0)
        {
            Save_Trigger_Comp[1].SaveGame();
        }


        //ЗАВЕРШЕНИЕ ПАЗЛА И ОТКРЫТИЯ ДВЕРЕЙ В ЛАБОРАТОРИИ
        if (Uzel_Done == 5)
        {
            // At five nodes the door opens, the alert plays, task 11 is reset to 0, and the bot is
            // drawn to the player's position.
            MedicDoorOpen();
            StartCoroutine(MedicalAlert());
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[11] = 0;

            Elements_Act[1].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
            

        }
    }



    /// <summary>
    /// Opens door 18 and hides 26, 19 and 60; Close_DoorToWater later closes the same door with its
    /// "Close" trigger.
    /// </summary>
    public void MedicDoorOpen()
    {
        Elements_Act[18].GetComponent<Animator>().SetTrigger("Open");
        Elements_Act[26].SetActive(false);
        Elements_Act[19].SetActive(false);
        Elements_Act[60].SetActive(false);
    }

    private IEnumerator Dialog_RAN_1()
    {
        yield return new WaitForSeconds(5f);
        // Each line is gated by CutScene_Play_Check() at its own moment, at 5, 12, 20, 26.5 and 34
        // seconds; a skipped line is not replayed and the schedule goes on.
        if (CutScene_Play_Check())
        {
            Partner_Sound_Play_Baze(3);
        }

        yield return new WaitForSeconds(7f);
        if (CutScene_Play_Check())
        {
            Partner_Sound_Play_Baze(4);
        }

        yield return new WaitForSeconds(8f);
        if (CutScene_Play_Check())
        {
            Partner_Sound_Play_Baze(5);
        }

        yield return new WaitForSeconds(6.5f);
        if (CutScene_Play_Check())
        {
            Partner_Sound_Play_Baze(6);
        }

        yield return new WaitForSeconds(7.5f);
        if (CutScene_Play_Check())
        {
            Partner_Sound_Play_Baze(7);
        }
    }


    //                     ██████  ███████ ██   ██ ██    ██ ███████ 
    //                     ██   ██ ██      ██   ██ ██    ██ ██      
    //                     ██████  █████   ███████ ██    ██ ███████ 
    //                     ██   ██ ██      ██   ██  ██  ██       ██ 
    //                     ██   ██ ██      ██   ██   ████   ███████ 
    //РЕШЕТКА СКРИПТЫ 
    private IEnumerator RanPodvalWater_Correct()
    {
        // The water reflection is enabled at 0, 0.2 and 0.4 seconds and switched off at 0.6
        // seconds, so it only runs for that short span.
        Elements_Act[42].GetComponent<MirrorReflection_Water>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        Elements_Act[42].GetComponent<MirrorReflection_Water>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        Elements_Act[42].GetComponent<MirrorReflection_Water>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        Elements_Act[42].GetComponent<MirrorReflection_Water>().enabled = false;
    }
    public void Close_DoorToWater()
    {
        // Closes door 18, hides 41 and 43, and turns off both water reflection components on
        // Elements_Act[42].
        Elements_Act[18].GetComponent<Animator>().SetTrigger("Close");
        Elements_Act[41].SetActive(false);

        Elements_Act[42].GetComponent<MirrorReflection_Water>().enabled = false;
        Elements_Act[42].GetComponent<Mirror_Water_DistanceCull>().enabled = false;
        Elements_Act[43].SetActive(false);
    }
    public void MedicKoridor_Done(int _Var)
    {
        // The puzzle's Animator is enabled before WinFastRotation() is called on the same object.
        Elements_Act[35].GetComponent<Animator>().enabled = true;
        Elements_Act[35].GetComponent<RAN_Medic_Puzzle>().WinFastRotation();
        Sound[9].Play();
        // Variant 0 plays music 5 now and music 6 at 3.3 seconds; other variants play neither
        // track.
        if (_Var == 0)
        {
            Music[5].Play();
        }
        StartCoroutine(MedicKoridor_Done_Corut(_Var));
    }
    private IEnumerator MedicKoridor_Done_Corut(int _Var)
    {
        // The water door closes and the three sphere colliders are disabled before the timeline
        // starts at 0.3 seconds; the particles start at 2.7 seconds.
        Close_DoorToWater();
        Elements_Act[37].SetActive(true);

        Elements_Act[38].GetComponent<SphereCollider>().enabled = false;
        Elements_Act[39].GetComponent<SphereCollider>().enabled = false;
        Elements_Act[40].GetComponent<SphereCollider>().enabled = false;

        yield return new WaitForSeconds(0.3f);
        director[1].Play();
        
        Elements_Act[36].SetActive(true);

        yield return new WaitForSeconds(2.4f);
        Elements_Act[51].GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.6f);
        if (_Var == 0)
        {
            Music[6].Play();
        }
    }
    public void Dialog_BadWater()
    {
        StartCoroutine(Dialog_BadWater_Corut());
    }
    private IEnumerator Dialog_BadWater_Corut()
    {
        // The player walks at 0.7 from 0.5 seconds until the last line at 15.5 seconds, when speed
        // goes back to 1.
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.7f;
        Partner_Sound_Play(9);
       
        yield return new WaitForSeconds(5f);
        Partner_Sound_Play(10);
       
        yield return new WaitForSeconds(5f);
        DorvenoText(1);
        yield return new WaitForSeconds(5f);
        Partner_Sound_Play(11);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1f;
    }

    //                          ███████ ███████ ██████   █████  ██████  
    //                          ██      ██      ██   ██ ██   ██ ██   ██ 
    //                          ███████ █████   ██   ██ ███████ ██   ██ 
    //                               ██ ██      ██   ██ ██   ██ ██   ██ 
    //                          ███████ ███████ ██████  ██   ██ ██████  
    //ЛИФТ СКРИПТЫ                                           
    public void Elevator_Podval_Start()
    {
        StartCoroutine(Elevator_Podval_Start_Corut());
    }
    private IEnumerator Elevator_Podval_Start_Corut()
    {
        // Timeline: partner 16 at 2 s, music 3 at 5 s, partner lines at 7, 14 and 28 s, Sound[3]
        // runs from 2 s to 36.5 s, and at 38.5 s object 49 appears and animator 50 starts, with
        // Sound[6] at 41.5 s.
        Music[0].Stop();
        Sound[2].Play();
        yield return new WaitForSeconds(2f);
        Partner_Sound_Play(16);
        Sound[3].Play();
        yield return new WaitForSeconds(3f);
        Sound[17].Play();
        Music[3].Play();
        yield return new WaitForSeconds(2f);
        Partner_Sound_Play(17);
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(18);
        yield return new WaitForSeconds(14f);
        Partner_Sound_Play(19);
        yield return new WaitForSeconds(8f);
        Sound[4].Play();
        yield return new WaitForSeconds(0.5f);
        Sound[3].Stop();
        yield return new WaitForSeconds(2f);
        Sound[5].Play();

        Elements_Act[49].SetActive(true);

        Elements_Act[50].GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(3f);
        Sound[6].Play();
    }

    public void Elevator_Podval_GoTo_Partner()
    {
        StartCoroutine(Elevator_Podval_GoTo_Partner_Corut());
    }
    private IEnumerator Elevator_Podval_GoTo_Partner_Corut()
    {
        // Timeline: the doors close at 2 s, the camera shakes at 6 s, the black screen starts at 8
        // s, the icon shows at 10 s, Sound[8] fades from 11 s, and save slot 5 is written at 12 s.
        yield return new WaitForSeconds(2f);
        Elements_Act[50].GetComponent<Animator>().SetTrigger("Close");
        Sound[7].Play();
        yield return new WaitForSeconds(3f);
        Sound[2].Play();
        yield return new WaitForSeconds(1f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.CameraHit_Noise(0.2f);
        yield return new WaitForSeconds(1f);
        Sound[8].Play();
        yield return new WaitForSeconds(1f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(2);
        yield return new WaitForSeconds(2f);
        Scene_Loaded.Menu_Script.Player_Controller.IconAnimOn();
        yield return new WaitForSeconds(1f);
        Sound[8].GetComponent<Sound_FadeLevel>().enabled = true; 
        yield return new WaitForSeconds(1f);
        Save_Trigger_Comp[5].SaveGame();
    }

    //                          ███████  █████   ██████  ████████  ██████  ██████  ██    ██ 
    //                          ██      ██   ██ ██    ██    ██    ██    ██ ██   ██  ██  ██  
    //                          █████   ███████ ██    ██    ██    ██    ██ ██████    ████   
    //                          ██      ██   ██ ██    ██    ██    ██    ██ ██   ██    ██    
    //                          ██      ██   ██  ██████     ██     ██████  ██   ██    ██    
    //ФАБРИКА СКРИПТЫ 
    public void RAN_Fabric(int _ID)
    {
        // The screen goes black before the coroutine starts and ends 0.1 seconds in, so the scene
        // reset below happens behind it.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(RAN_Fabric_Corut(_ID));
    }
    private IEnumerator RAN_Fabric_Corut(int _ID)
    {
        //ВЫКЛЮЧЕНИЯ ГРУПП ОБЪЕКТОВ
        SkyBox[3].SetColor("_EmissionColor", Color.black);
        // Every group is first put back to a base state; the _ID branches then turn on what
        // belongs to that point of progress.
        Elements_Act[5].SetActive(false); //2. КАПСУЛА 1
        Elements_Act[8].SetActive(false);  //2. КАПСУЛА Светодиод
        Elements_Act[7].SetActive(false); //2. КАПСУЛА Маяки лучник 1      
        Elements_Act[9].SetActive(false); //1. УЗЕЛ 1
        Elements_Act[11].SetActive(false); //3. УЗЕЛ 1
        Elements_Act[12].SetActive(false); //4. УЗЕЛ 1
        Elements_Act[13].SetActive(false); //5. УЗЕЛ 1
        Elements_Act[37].SetActive(false); //ВСПЫШКА ПОРТАЛА
        Elements_Act[15].SetActive(false); //РОБОТ НА ПРИВЯЗИ
        Elements_Act[16].SetActive(true); //РОБОТ ВЫСОКИЙ
        Elements_Act[17].SetActive(false); //ГИГАНТСКИЕ ПАУКИ
        Elements_Act[25].SetActive(false); //ПОЛЕ РАКЕЙНЫХ МИН
        // The partner's procedural animation, camera distance 10 and the volume light are set for
        // every _ID.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.gameObject.GetComponent<Man_Procedural_Anim>().enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Camera_Dist_2Var = 10;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;

        //ЗАГРУЗКА ПАУКОВ
        if (_ID <= 3)
        {
            // Spiders are spawned for any _ID of 3 or less, so a load with ID 4 starts without
            // them.
            SpawnController.Spawn_Spiders_Battle();
        }

        yield return new WaitForSeconds(0.1f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);


        //ЕСЛИ ГРУЗИТЬСЯ НЕ С НАЧАЛА
        if (_ID == 1)
        {            
            // _ID picks the point to set up: each branch poses the player with PlayerPose(_ID) and
            // restores the world state of that point.
            PlayerPose(1);
        }
        // ID 2 mutes sounds 17 to 19, replays the capsule activation, completes the melody puzzle
        // at once and sets task 31 as RAN_Fabric_Dialog_3_Corut does.
        if (_ID == 2)
        {
            Sound[17].mute = true;
            Sound[18].mute = true;
            Sound[19].mute = true;

            PlayerPose(2);
            StartCoroutine(Activate_Capsula());
            

            Elements_Act[10].SetActive(false);
            FabricUzelSound();
            Elements_Act[26].GetComponent<Melody_Puzzle>().FastActivate();

            Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[31] = 1;

            Elements_Act[35].SetActive(true);
            Elements_Act[36].SetActive(true);

            Elements_Act[45].GetComponent<Animator>().enabled = true;

            Music[6].Play();
        }
        // ID 3 also solves the terminal at once through FastTerminalDone() and starts the spider
        // fight for a load at that point.
        if (_ID == 3)
        {
            PlayerPose(3);
            Sound[17].mute = true;
            Sound[18].mute = true;
            Sound[19].mute = true;
            FastTerminalDone();
            FabricUzelSound();
            StartCoroutine(Start_Fight_Spiders_OnLoad());
            Elements_Act[10].SetActive(false);

            Elements_Act[45].GetComponent<Animator>().enabled = true;
        }

        // ID 4 turns off the drone's other target modes, pins it to Elements_Act[20] and snaps it
        // onto that target so it does not fly there from its old position.
        if (_ID == 4)
        {
            PlayerPose(4);
            Sound[17].mute = true;
            Sound[18].mute = true;
            Sound[19].mute = true;

            Elements_Act[12].SetActive(true);
            Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
            Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
            Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
            Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[20].transform;

            Elements_Act[12].transform.position = Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target.position;

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;

            Elements_Act[33].SetActive(true);

            Elements_Act[43].SetActive(false);
        }

        // These steps run for every _ID: the controller is re-enabled, the key and flash drive are
        // given, slots 5 and 8 are set, and the bullet count is overwritten with 44.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;

        Take_Dron_Condens_Key();
        Fleshka_Gife();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[8] = true;


        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBulletsAll = 44;

        //ЗВУКИ ПОМЕЩЕНИЯ
        if (_ID == 1)
        {
            // Only a fresh start with ID 1 plays the room sound and, 5 seconds later, enables
            // Animator 0 and starts the intro dialog.
            Sound[0].Play();
            yield return new WaitForSeconds(5f);

            Elements_Act[0].GetComponent<Animator>().enabled = true;

            StartCoroutine(RAN_Fabric_Dialog_1());
        }
    }

    private IEnumerator RAN_Fabric_Dialog_1()
    {
        // Walk speed 0.6 is restored to 1 only by RAN_Fabric_Dialog_2_Corut, not by this
        // coroutine.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.6f;
        
        yield return new WaitForSeconds(1f);
        Sound[1].Play();
        yield return new WaitForSeconds(3f);
        DorvenoText(4);
        yield return new WaitForSeconds(4f);
        Partner_Sound_Play(20);
        yield return new WaitForSeconds(8f);

        DorvenoText(5);
        yield return new WaitForSeconds(4f);

        Partner_Sound_Play(21);
        yield return new WaitForSeconds(8.5f);
        // The first check comes at 28.5 seconds; before each later line Subtitles_Poryadok is
        // checked again, so once it is set to 1 no further intro lines play.
        if (Subtitles_Poryadok == 0)
        {
            DorvenoText(6);
            yield return new WaitForSeconds(4f);
            if (Subtitles_Poryadok == 0)
            {
                Partner_Sound_Play(22);
                yield return new WaitForSeconds(6f);
                if (Subtitles_Poryadok == 0)
                {
                    Partner_Sound_Play(23);
                    yield return new WaitForSeconds(7f);
                    if (Subtitles_Poryadok == 0)
                    {
                        Partner_Sound_Play(24);
                    }
                }
            }
        }
    }

    public void RAN_Fabric_Dialog_2()
    {
      
        StartCoroutine(RAN_Fabric_Dialog_2_Corut());
    }

    private IEnumerator RAN_Fabric_Dialog_2_Corut()
    {
        // Setting Subtitles_Poryadok first stops the remaining lines of RAN_Fabric_Dialog_1 at its
        // next check.
        Subtitles_Poryadok = 1;
        Partner_Sound_Play(25);
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(26);
        // Voice 26 comes 7 seconds after voice 25, and at that moment the task is set and normal
        // walk speed returns.
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[30] = 1; //ЗАДАЧА НАЙТИ КОМПАС
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1f;
    }

    public void RAN_Fabric_Dialog_3()
    {
        Partner_Sound_Play(27);
    }

    //ПАЗЛ УЗЛОВ
    public void RAN_Uzel_Start(int _ID)
    {
        // All four animators start for any _ID; only ID 1 also runs the capsule dialog.
        Elements_Act[1].GetComponent<Animator>().enabled = true;
        Elements_Act[2].GetComponent<Animator>().enabled = true;
        Elements_Act[3].GetComponent<Animator>().enabled = true;
        Elements_Act[4].GetComponent<Animator>().enabled = true;
        if (_ID == 1)
        {
            StartCoroutine(RAN_Fabric_Dialog_3_Corut());
        }
    }
    //ВКЛЮЧЕНИЕ КАПСУЛЫ
    private IEnumerator Activate_Capsula()
    {
        // Turns the capsule on the way RAN_Fabric_Dialog_3_Corut does, but without its save or
        // task changes; used when loading at ID 2.
        SkyBox[3].SetColor("_EmissionColor", Color.white);
        Elements_Act[5].SetActive(true);
        Elements_Act[7].SetActive(true);
        Elements_Act[8].SetActive(true);

        Elements_Act[1].GetComponent<Animator>().enabled = true;
        Elements_Act[2].GetComponent<Animator>().enabled = true;
        Elements_Act[3].GetComponent<Animator>().enabled = true;
        Elements_Act[4].GetComponent<Animator>().enabled = true;

        Elements_Act[35].SetActive(true);

        yield return new WaitForSeconds(3f);
        Partner_Sound_Play(29);
    }
    //ДИАЛОГИ СТАНЦИЯ ФАБРИЦИ
    private IEnumerator RAN_Fabric_Dialog_3_Corut()
    {
        // Emission is set at 1 s and again at 1.2 s, save slot 0 is written at 2.2 s, voice 28
        // plays at 4.2 s and voice 29 at 10.2 s.
        yield return new WaitForSeconds(1f);
        SkyBox[3].SetColor("_EmissionColor", Color.white);

        yield return new WaitForSeconds(0.2f);
        SkyBox[3].SetColor("_EmissionColor", Color.white);

        Elements_Act[5].SetActive(true);
        Elements_Act[7].SetActive(true);
        Elements_Act[8].SetActive(true);
        Elements_Act[35].SetActive(true);

        yield return new WaitForSeconds(1f);

        Save_Trigger_Comp[0].SaveGame();
        
        yield return new WaitForSeconds(2f);

        Partner_Sound_Play(28);
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(29);



        // The task switch from 30 to 31 happens only after voice 29 starts.
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[30] = 0; //ЗАДАЧА РАНТ2
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[31] = 1; //ЗАДАЧА УБИТЬ ПАУКОВ
    }

    public void FabricUzelSound()
    {
        Sound[15].Play();
        Sound[16].Play();
    }
    //ДИАЛОГИ МЫ УБИЛИ ПАУКОВ ИДЕМ В НИЖНИЙ УРОВЕНЬ СТАНЦИИ

 

    public void MeetPartner_Scene()
    {
        StartCoroutine(MeetPartner_Scene_Corut());
    }
    private IEnumerator MeetPartner_Scene_Corut()
    {
        // Same fade, timeline and cut-scene steps as Muravey_Scene_Corut, here with CutScene_ID
        // 115 and a 0.4-second lead; task 31 is cleared while the screen is black.
        yield return new WaitForSeconds(0.4f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15);
        yield return new WaitForSeconds(1f);
        director[0].Play();
        Cut_ID = 1;
        CutScene_ID = 115;
        CutSceneReady_All();
        Elements_Act[35].SetActive(false);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[31] = 0; //ЗАДАЧА УБИТЬ ПАУКОВ
        yield return new WaitForSeconds(1f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);
    }

    //МГНОВЕННОЕ РЕШЕНИЕ ПУЗЛ КАМУФЛЯЖА МАСКИРОВКИ РАЗГАДКА
    public void FastTerminalDone()
    {
        // The animator is enabled before the "RotationOn" trigger is set, and FastActivate() runs
        // last; RAN_Fabric calls this when loading at ID 3.
        Elements_Act[26].GetComponent<Melody_Puzzle>().RotationOn();
        Elements_Act[26].GetComponent<Melody_Puzzle>().GO_Anim.enabled = true;
        Elements_Act[26].GetComponent<Melody_Puzzle>().GO_Anim.SetTrigger("RotationOn");
        Elements_Act[26].GetComponent<Melody_Puzzle>().FastActivate();
    }
}
