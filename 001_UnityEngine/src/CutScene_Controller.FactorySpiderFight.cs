/*
 * Runs the scripted sequences of two areas: a factory fight against spider waves with a partner
 * drone, and the RAN finale that restores a chosen story checkpoint. Public void methods start
 * coroutines that step through fixed delays. Each step toggles scene objects, drives the drone's
 * targeting flags and starts sounds or music. All of this goes through the shared arrays
 * Elements_Act, Sound, Music, director, Save_Trigger_Comp and SpawnController.Bot_List_Simple, so
 * every index used here must exist and hold the component the code asks for. Several steps only
 * work in order: an alarm must be raised before the win lowers it, an elevator animator must be
 * enabled before its Close trigger, and save calls come at fixed points in the timelines.
 */
using System.Collections;
using UnityEngine;

public partial class CutScene_Controller : MonoBehaviour
{

    /// <summary>
    /// Raises the alarm state: it turns Elements_Act[13] on and [37] off, and SpiderBattleWin_Corut
    /// later reverses exactly that pair. It also brightens the light on [14] to an intensity of 1.7
    /// and starts the rotation on the Melody_Puzzle of [26].
    /// </summary>
    public void RedLight_Alarm_On()
    {
        Elements_Act[46].SetActive(true);
        Elements_Act[47].SetActive(true);
        Elements_Act[13].SetActive(true);
        Elements_Act[37].SetActive(false);
        Elements_Act[14].GetComponent<Light>().intensity = 1.7f;
        Elements_Act[26].GetComponent<Melody_Puzzle>().RotationOn();
        // GO_Anim is enabled before the RotationOn trigger is set, so the trigger lands on a
        // running Animator.
        Elements_Act[26].GetComponent<Melody_Puzzle>().GO_Anim.enabled = true;
        Elements_Act[26].GetComponent<Melody_Puzzle>().GO_Anim.SetTrigger("RotationOn");
        Elements_Act[38].SetActive(false);
        Elements_Act[39].SetActive(false);
    }


    /// <summary>
    /// Opens the three boxes at Elements_Act[27] to [29]; each of those objects must carry a
    /// RAN_WeaponBox.
    /// </summary>
    public void OpenWeaponBox()
    {
        Elements_Act[27].GetComponent<RAN_WeaponBox>().OpenBox();
        Elements_Act[28].GetComponent<RAN_WeaponBox>().OpenBox();
        Elements_Act[29].GetComponent<RAN_WeaponBox>().OpenBox();
    }
    /// <summary>
    /// Opens only the separate box at Elements_Act[31].
    /// </summary>
    public void OpenWeaponBox_Helper()
    {
        Elements_Act[31].GetComponent<RAN_WeaponBox>().OpenBox();
    }
    /// <summary>
    /// Opens the extra box at Elements_Act[30] and plays Sound[8] only when the player is low on
    /// ammo or on healing; otherwise it does nothing.
    /// </summary>
    public void Open_Add_WeaponBox()
    {
        // Each total counts loaded plus reserve bullets for one weapon type.
        int inv_1 = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBullets + Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBulletsAll;
        int inv_2 = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.UziBullets + Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.UziBulletsAll;
        // Uzi rounds count half and use integer division. With 10 gun rounds and 11 uzi rounds the
        // sum is 10 + 5 = 15, so the box opens; with 12 uzi rounds it is 16, so only the second
        // test can open it: no medic packs and Heal at 15 or less.
        if (inv_1 + (inv_2 / 2) <= 15 || (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.MedicPack <= 0 && Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal <= 15))
        {

            Elements_Act[30].GetComponent<RAN_WeaponBox>().OpenBox();
            Sound[8].Play();
        }
    }
    /// <summary>
    /// Returns at once while the sequence runs over later frames on this MonoBehaviour;
    /// deactivating this GameObject stops the sequence partway.
    /// </summary>
    public void Start_Fight_Spiders()
    {
        StartCoroutine(Start_Fight_Spiders_Corut());
    }
    /// <summary>
    /// Timeline from the call: at 2 s the drone is sent to [41], at 3 s a line plays and the game
    /// saves, at 5 s the drone moves to [42], at 6 s the alarm starts, at 8 s sparks start and the
    /// boxes open, and at 11 s the spider waves and Music[1] begin.
    /// </summary>
    IEnumerator Start_Fight_Spiders_Corut()
    {
        Elements_Act[6].GetComponent<Animator>().enabled = true;

        // The drone's other targeting modes are switched off so that only Hard_Target steers it.
        yield return new WaitForSeconds(2f);
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[41].transform;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;

        yield return new WaitForSeconds(1f);
        Partner_Sound_Play(30);
        // The save comes before the alarm and the waves, so a reload resumes from before the
        // fight.
        Save_Trigger_Comp[1].SaveGame();
        yield return new WaitForSeconds(2f);
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[42].transform;
        yield return new WaitForSeconds(1f);
        //BlocksAlarm
        RedLight_Alarm_On();

        Sound[5].Play();


        // SendMessage calls SparkElectro_On on every component of the drone object; Unity logs an
        // error if none of them has it.
        yield return new WaitForSeconds(2f);
        Elements_Act[12].SendMessage("SparkElectro_On");
        Sound[3].Play();
        OpenWeaponBox();
        Sound[6].Play();
        yield return new WaitForSeconds(3f);
        // Spiders_Spawn_Battle runs as its own coroutine, so Music[1] starts in the same frame as
        // the first wave.
        StartCoroutine(Spiders_Spawn_Battle());
        Music[1].Play();

    }
    /// <summary>
    /// Rebuilds the fight's start state in one frame, then repeats the alarm steps on a shorter
    /// timeline. The first three waits total 3 s, 8 s and 10 s, and Music[1] follows at 11 s.
    /// </summary>
    IEnumerator Start_Fight_Spiders_OnLoad()
    {
        SkyBox[3].SetColor("_EmissionColor", Color.white);
        Elements_Act[5].SetActive(true);
        Elements_Act[7].SetActive(true);
        Elements_Act[8].SetActive(true);
        Elements_Act[1].GetComponent<Animator>().enabled = true;
        Elements_Act[2].GetComponent<Animator>().enabled = true;
        Elements_Act[3].GetComponent<Animator>().enabled = true;
        Elements_Act[4].GetComponent<Animator>().enabled = true;
        Elements_Act[6].GetComponent<Animator>().enabled = true;

        Elements_Act[12].SetActive(true);
        // The drone is placed on its current Hard_Target, so that Transform must already be
        // assigned when this runs.
        Elements_Act[12].transform.position = Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target.position;

        Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;

        yield return new WaitForSeconds(3f);
        // The partner line plays only when the Phrase_Talk preference is missing or set to 0.
        if (!PlayerPrefs.HasKey("Phrase_Talk") || PlayerPrefs.GetInt("Phrase_Talk") == 0)
        { Partner_Sound_Play(30); }
        Elements_Act[12].SendMessage("SparkElectro_On");
        yield return new WaitForSeconds(5f);
        //BlocksAlarm
        RedLight_Alarm_On();
        Sound[5].Play();
        yield return new WaitForSeconds(2f);

        Sound[3].Play();

        OpenWeaponBox();
        Sound[6].Play();

        // The waves start before the 1 s wait, so Music[1] follows the first spiders by one
        // second.
        StartCoroutine(Spiders_Spawn_Battle());
        yield return new WaitForSeconds(1f);
        Music[1].Play();

    }




    /// <summary>
    /// Releases three timed waves from SpawnController.Bot_List_Simple, which needs at least 13
    /// entries. Counting the difficulty checks, DifID 0 gives 3 + 2 + 3 = 8 spiders, DifID 1 gives
    /// 4 + 2 + 3 = 9, and DifID 2 gives 4 + 3 + 3 = 10.
    /// </summary>
    IEnumerator Spiders_Spawn_Battle()
    {
        // Sets Ubegaet_Dist to 2 on every entry, including ones that spawn later, so each entry
        // needs a Spider_Enemy component.
        for (int i = 0; i < SpawnController.Bot_List_Simple.Length; i++)
        {
            SpawnController.Bot_List_Simple[i].GetComponent<Spider_Enemy>().Ubegaet_Dist = 2f;
        }
        // Battle_Check_DeadMob is shared controller state that is set before any spider is active.
        Battle_Check_DeadMob = true;

        //SPAWN


        SpawnController.Bot_List_Simple[0].SetActive(true);
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[2].SetActive(true);
        SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        // Spider 3 joins for DifID 1 and 2, while spider 8 in the second wave joins only when
        // DifID is exactly 2.
        if (DifID >= 1)
        {
            SpawnController.Bot_List_Simple[3].SetActive(true);
            SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        }
        // Spider 6 is activated without FastLookUs, unlike the others in this wave.
        SpawnController.Bot_List_Simple[6].SetActive(true);


        // The second wave comes 30 s after the first, and the third 60 s after the first.
        yield return new WaitForSeconds(30f);
        SpawnController.Bot_List_Simple[1].SetActive(true);
        SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[7].SetActive(true);
        if (DifID == 2)
        {
            SpawnController.Bot_List_Simple[8].SetActive(true);
            SpawnController.Bot_List_Simple[8].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        }


        yield return new WaitForSeconds(30f);
        // Clearing loop lets Sound[3] finish its current pass instead of stopping it at once.
        Sound[3].loop = false;
        SpawnController.Bot_List_Simple[4].SetActive(true);
        SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[5].SetActive(true);
        SpawnController.Bot_List_Simple[5].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[12].SetActive(true);
        SpawnController.Bot_List_Simple[12].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);

        // After this last wait the coroutine ends without any further action; this method does not
        // call the win.
        yield return new WaitForSeconds(30f);
    }

    /// <summary>
    /// Second phase with three waves at 0 s, 20 s and 40 s; it uses list entries 9 to 17, so the
    /// list needs at least 18 entries. SpiderBattleWin is called at 70 s on the timer alone,
    /// without checking for spiders still alive.
    /// </summary>
    IEnumerator Spiders_Spawn_Battle_2()
    {
        Spider_Battle_Phasa2 = true;
        Debug.Log("Spiders_Spawn_Battle_2");
        // The extra weapon box is checked once, at the start of the phase, against the ammo and
        // healing the player has at that moment.
        Open_Add_WeaponBox();

        SpawnController.Bot_List_Simple[16].SetActive(true);
        SpawnController.Bot_List_Simple[16].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[10].SetActive(true);
        SpawnController.Bot_List_Simple[10].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        yield return new WaitForSeconds(20f);
        SpawnController.Bot_List_Simple[9].SetActive(true);
        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[14].SetActive(true);
        SpawnController.Bot_List_Simple[14].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        Partner_Sound_Play(49);
        if (DifID == 2)
        {
            SpawnController.Bot_List_Simple[17].SetActive(true);
            SpawnController.Bot_List_Simple[17].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        }
        yield return new WaitForSeconds(20f);
        SpawnController.Bot_List_Simple[11].SetActive(true);
        SpawnController.Bot_List_Simple[11].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[13].SetActive(true);
        SpawnController.Bot_List_Simple[13].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        // Spider 15 joins for DifID 1 and 2 and, like spider 6, gets no FastLookUs.
        if (DifID >= 1)
        { SpawnController.Bot_List_Simple[15].SetActive(true); }

        yield return new WaitForSeconds(30f);


        // Sound[5] has its loop cleared here but is not stopped, unlike in SpidersFabricBattleWin.
        SpiderBattleWin();
        Sound[5].loop = false;

        Debug.Log("Fin !!!!!!!!!!!");
    }


    public void MeetPartner_Scene_Dialog()
    {
        Partner_Sound_Play_Baze(Sub_ID);
        Sub_ID += 1;
    }
    public void EnterToZal_Ran()
    {
        StartCoroutine(EnterToZal_Ran_Corut());
    }
    /// <summary>
    /// Sends every spider in the list toward Elements_Act[34], then plays director[1]. At 6.3 s it
    /// moves the drone to [20] and clears SmallGodMode. At 7.3 s it stops the director and gives
    /// control back, and at 8.3 s it turns NPCs off.
    /// </summary>
    IEnumerator EnterToZal_Ran_Corut()
    {
        // Every list entry must carry a Spider_Enemy, whether or not it has been spawned.
        foreach (GameObject Spider_List in SpawnController.Bot_List_Simple)
        {
            Spider_List.GetComponent<Spider_Enemy>().HardTarget = Elements_Act[34].transform;
            Spider_List.GetComponent<Spider_Enemy>().HardTarget_Mode = true;
        }

        director[1].Play();
        // The 6.3 s wait sets when the teleport and the mode changes happen within director[1].
        yield return new WaitForSeconds(6.3f);
        Elements_Act[12].transform.position = Elements_Act[20].transform.position;

        Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;

        Elements_Act[33].SetActive(true);


        // SmallGodMode is cleared while the director is still playing, one second before the
        // player gets control back.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SmallGodMode = false;

        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[20].transform;
        yield return new WaitForSeconds(1f);
        // The director is stopped by hand rather than left to reach its end.
        director[1].Stop();

        Player_Camera_TargetOff();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
        yield return new WaitForSeconds(1f);
        // NPCs are turned off one second after the inventory is unlocked.
        SpawnController.NPC_OffFast();
    }

    /// <summary>
    /// Enables the Animator on Elements_Act[21] at once; the rest of the win runs in the coroutine
    /// below.
    /// </summary>
    public void SpiderBattleWin()
    {

        Elements_Act[21].GetComponent<Animator>().enabled = true;

        StartCoroutine(SpiderBattleWin_Corut());
    }
    /// <summary>
    /// Timeline: the drone is sent to [19] at once, at 0.5 s the alarm state is undone and Music[1]
    /// fades, at 3.5 s the partner speaks, and at 6.5 s Music[2] starts.
    /// </summary>
    IEnumerator SpiderBattleWin_Corut()
    {
        //Дрон дела

        Elements_Act[12].SetActive(true);
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
        Elements_Act[12].SendMessage("SparkElectro_Off");
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[19].transform;
        Elements_Act[19].GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        Sound[4].Play();
        // Turns [13] off and [37] back on, the reverse of RedLight_Alarm_On.
        Elements_Act[13].SetActive(false);
        Elements_Act[37].SetActive(true);
        // Music[1] is handed to its Sound_FadeLevel to fade out, and its loop is cleared so it
        // cannot restart.
        Music[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        Music[1].loop = false;
        yield return new WaitForSeconds(3f);
        Partner_Sound_Play(38);
        yield return new WaitForSeconds(3f);
        Music[2].Play();
    }
    public void Elevator_Podval_Start2()
    {
        StartCoroutine(Elevator_Podval_Start2_Corut());
    }

    /// <summary>
    /// Same win as SpiderBattleWin, but the two alarm-related loops Sound[3] and Sound[5] are also
    /// stopped at once instead of left to run out.
    /// </summary>
    public void SpidersFabricBattleWin()
    {
        SpiderBattleWin();
        Sound[3].loop = false;
        Sound[5].loop = false;
        Sound[3].Stop();
        Sound[5].Stop();
    }


    /// <summary>
    /// Sends the drone to Elements_Act[24]; after 2 s it shows [22] and enables the Animator on
    /// [23], which Elevator_Podval_GoTo_Zerkala_RAN_Corut later triggers.
    /// </summary>
    IEnumerator Elevator_Podval_Start2_Corut()
    {
        Sound[9].Play();

        Elements_Act[12].SetActive(true);
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
        Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[24].transform;
        yield return new WaitForSeconds(2f);
        Elements_Act[22].SetActive(true);
        Elements_Act[23].GetComponent<Animator>().enabled = true;
        Sound[10].Play();
    }

    public void Elevator_Podval_GoTo_Zerkala_RAN()
    {
        StartCoroutine(Elevator_Podval_GoTo_Zerkala_RAN_Corut());
    }
    /// <summary>
    /// Timeline: Close at 2 s, then sounds at 5, 6 and 9 s, a partner line at 13 s, a 2 s black
    /// screen at 17 s, a fade on Sound[20] at 19 s, and the save in slot 3 at 21 s.
    /// </summary>
    IEnumerator Elevator_Podval_GoTo_Zerkala_RAN_Corut()
    {
        yield return new WaitForSeconds(2f);
        Sound[11].Play();
        // Needs the Animator on [23] that Elevator_Podval_Start2_Corut enables.
        Elements_Act[23].GetComponent<Animator>().SetTrigger("Close");

        yield return new WaitForSeconds(3f);
        Sound[13].Play();
        yield return new WaitForSeconds(1f);
        Sound[12].Play();
        yield return new WaitForSeconds(3f);
        Sound[14].Play();
        yield return new WaitForSeconds(4f);
        Partner_Sound_Play(44);
        yield return new WaitForSeconds(4f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(2f);
        yield return new WaitForSeconds(2f);
        Sound[20].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        yield return new WaitForSeconds(2f);
        // The save is the last step, so it only records the game if the whole sequence has run.
        Save_Trigger_Comp[3].SaveGame();
    }
    /// <summary>
    /// Applies the scene changes that RAN_Fin_Corut needs for checkpoints 4 and 5. It expects an
    /// Ozero_Ice_Holes on [63] and a Partner_Dron on [4].
    /// </summary>
    public void RAN_Details_AfterPlatz()
    {
        Elements_Act[61].SetActive(true);
        Elements_Act[62].SetActive(false);
        Elements_Act[49].SetActive(false);
        Elements_Act[63].GetComponent<Ozero_Ice_Holes>()._UpdateMode = true;
        Elements_Act[68].SetActive(false);
        // OffsetRazbros is set to 1.2 on the drone at Elements_Act[4], the index used for the
        // partner drone in this RAN section.
        Elements_Act[4].GetComponent<Partner_Dron>().OffsetRazbros = 1.2f;
    }
    /// <summary>
    /// Plays the particle systems on Elements_Act[20] and [21], so those entries must carry a
    /// ParticleSystem when this is called.
    /// </summary>
    public void SnowOnScreen()
    {
        Elements_Act[20].GetComponent<ParticleSystem>().Play();
        Elements_Act[21].GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Starts a 25 s black screen and restores checkpoint _ID; the coroutine ends the black screen
    /// after 0.1 s.
    /// </summary>
    public void RAN_Fin(int _ID)
    {
        // The black screen is started in the same call, so the checkpoint setup is hidden from its
        // first frame.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(RAN_Fin_Corut(_ID));
    }

    public void RAN_CollectorEffectsOff()
    {
        Elements_Act[64].SetActive(false);
        Elements_Act[65].SetActive(false);
        Elements_Act[66].SetActive(false);
    }
    /// <summary>
    /// Rebuilds a RAN checkpoint. Shared objects are hidden first, then one branch for _ID 1 to 5
    /// places the player, and common inventory grants follow. Only _ID 1 and 2 then run timed
    /// animation steps. Any other _ID gets the shared steps and the grants but no placement.
    /// </summary>
    IEnumerator RAN_Fin_Corut(int _ID)
    {
        yield return new WaitForSeconds(0.1f);
        Elements_Act[78].SetActive(false);
        Elements_Act[79].SetActive(false);
        Elements_Act[80].SetActive(false);
        Elements_Act[81].SetActive(false);
        Elements_Act[82].SetActive(false);
        Elements_Act[51].SetActive(false);
        Elements_Act[67].SetActive(false);
        Elements_Act[32].SetActive(false);
        Elements_Act[39].SetActive(false);
        RAN_CollectorEffectsOff();
        // Ends the black screen 0.1 s in, once the objects above are hidden.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.gameObject.GetComponent<Man_Procedural_Anim>().enabled = true;

        SpawnController.Spawn_RAN_Slushanki();
        Elements_Act[15].SetActive(false);
        Elements_Act[16].SetActive(false);

        Elements_Act[19].SetActive(false);
        Elements_Act[23].SetActive(false);

        Elements_Act[24].SetActive(false);

        Elements_Act[26].GetComponent<Animator>().enabled = false;
        Debug.Log("выключаем мамку !!!!!  -  " + Elements_Act[19].activeSelf);
        Elements_Act[33].SetActive(false);
        // Each branch calls Fast_Prichal_Load on Save_Trigger_Comp[0].Prichal after its
        // PlayerPose.
        if (_ID == 1)
        {
            PlayerPose(11);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(3f, 12, 12);
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();
        }
        // Checkpoint 2 also completes the terminal step: it hands the terminal the player
        // controller and then calls RAN_TerminalDone.
        if (_ID == 2)
        {
            PlayerPose(12);
            Gates_Open();
            DronPartner_Fast_Pose(12, 4);
            StartCoroutine(Partner_After_Terminal());
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();
            // Main task 33 is marked done for checkpoints 2 and 3, and task 34 for checkpoint 5.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[33] = 1;
            Elements_Act[35].GetComponent<TakeItem>().ActionGO[0].GetComponent<RAN_Terminal>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
            Elements_Act[35].GetComponent<TakeItem>().RAN_TerminalDone();
            Elements_Act[36].SetActive(true);

            Music[9].Play();

        }
        // Checkpoints 3, 4 and 5 turn off [52] to [54] and enable the BoxCollider on [55].
        if (_ID == 3)
        {
            PlayerPose(13);
            DronPartner_Fast_Pose(12, 4);
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[33] = 1;
            Music[10].Play();
            Elements_Act[52].SetActive(false);
            Elements_Act[53].SetActive(false);
            Elements_Act[54].SetActive(false);
            Elements_Act[72].SetActive(false);

            Elements_Act[55].GetComponent<BoxCollider>().enabled = true;

        }
        // Checkpoint 4 starts the Start_SpiderMom_Battle sequence and applies the
        // RAN_Details_AfterPlatz changes.
        if (_ID == 4)
        {
            PlayerPose(14);
            Start_SpiderMom_Battle();
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();
            Elements_Act[52].SetActive(false);
            Elements_Act[53].SetActive(false);
            Elements_Act[54].SetActive(false);

            Elements_Act[55].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[56].SetActive(true);
            Elements_Act[57].SetActive(false);
            Elements_Act[58].SetActive(true);
            Elements_Act[72].SetActive(false);
            RAN_Details_AfterPlatz();

        }


        // Checkpoint 5 is the furthest: it also plays director[5], turns off the collider on [74]
        // and moves the drone to [71], where it follows the player.
        if (_ID == 5)
        {
            PlayerPose(15);
            director[5].Play();
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();

            Elements_Act[46].SetActive(false);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[34] = 1;
            Elements_Act[49].SetActive(false);

            Elements_Act[52].SetActive(false);
            Elements_Act[53].SetActive(false);
            Elements_Act[54].SetActive(false);

            Elements_Act[55].GetComponent<BoxCollider>().enabled = true;
            Elements_Act[56].SetActive(true);
            Elements_Act[57].SetActive(false);
            Elements_Act[58].SetActive(true);
            Elements_Act[74].GetComponent<BoxCollider>().enabled = false;
            RAN_Details_AfterPlatz();
            Elements_Act[73].SetActive(true);
            // The drone is moved to [71] first and then set to follow the player with a random
            // offset at a height of 2.3.
            Elements_Act[4].transform.position = Elements_Act[71].transform.position;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;

            Elements_Act[4].GetComponent<Partner_Dron>().SetPlayerTarget(Scene_Loaded.Menu_Script.Player_Controller, Scene_Loaded);
            Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Y = 2.3f;

        }



        // The character controller is enabled for every _ID, after the branch has set the pose.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;

        Take_Dron_Condens_Key();
        Fleshka_Gife();
        Give_Shlem();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[8] = true;
        // The reserve gun ammo is set to 44 rather than added to, so any reserve count held before
        // is replaced.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBulletsAll = 44;



        //ANIM

        if (_ID == 1)
        {

            // Checkpoint 1 timeline, counted after the first 0.1 s: at 3 s [3] animates and music
            // starts, at 5 s the partner speaks and task 32 is set, at 6 s spider 0 appears, at 7
            // s the drone flies to [5], and at 11 s the drone follows the player and spider 0
            // turns to face them.
            Sound[1].Play();


            yield return new WaitForSeconds(3f);

            Elements_Act[3].GetComponent<Animator>().enabled = true;
            Music[5].Play();
            Sound[0].Play();
            yield return new WaitForSeconds(2f);
            Partner_Sound_Play(0);
            Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[32] = 1;
            yield return new WaitForSeconds(1f);
            // Spider 0 is activated here, and FastLookUs and CanLost are set on it only 5 s later.
            SpawnController.Bot_List_Simple[0].SetActive(true);
            yield return new WaitForSeconds(1f);
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[5].transform;
            yield return new WaitForSeconds(4f);
            Elements_Act[36].SetActive(true);
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;


            SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
            // CanLost is cleared on spider 0, the only spider this sequence spawns.
            SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().CanLost = false;
        }
        // Checkpoint 2 first sends the drone to [47] and also gives it the player as a target;
        // after 3 s it switches to following the player.
        if (_ID == 2)
        {

            Elements_Act[3].GetComponent<Animator>().enabled = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[47].transform;
            Elements_Act[4].GetComponent<Partner_Dron>().SetPlayerTarget(Scene_Loaded.Menu_Script.Player_Controller, Scene_Loaded);
            Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();
            yield return new WaitForSeconds(3f);
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();
        }

    }

    /// <summary>
    /// Sets Items_Quest[17] to true; calling it again has no further effect.
    /// </summary>
    public void Give_Shlem()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[17] = true;
    }



    public void PartnerFind_Crack()
    {
        StartCoroutine(PartnerFind_Crack_Corut());
    }

    IEnumerator PartnerFind_Crack_Corut()
    {
        yield return new WaitForSeconds(1f);
        Partner_Sound_Play(1);
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(2);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[12] = 1;
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(3);
        yield return new WaitForSeconds(7f);
        Partner_Sound_Play(4);
        Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().CanCheckTry = true;
        yield return new WaitForSeconds(7f);
        // Later hints play only while the terminal's Baza_Menu is not active. Each next one at 38,
        // 45, 51 and 60 s plays only while the puzzle is not won and the keygen is not done, so
        // the chain ends as soon as either succeeds.
        if (!Elements_Act[7].GetComponent<RAN_Terminal>().Baza_Menu.activeSelf)
        {
            Partner_Sound_Play(5);
            yield return new WaitForSeconds(10f);
            if (!Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().Win && !Elements_Act[7].GetComponent<RAN_Terminal>().CodeKeygenDone)
            {
                Partner_Sound_Play(6);
                yield return new WaitForSeconds(7f);
                if (!Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().Win && !Elements_Act[7].GetComponent<RAN_Terminal>().CodeKeygenDone)
                {
                    Partner_Sound_Play(7);
                    // The cutoff on Music[0]'s AudioHighPassFilter goes to 1300 here and to 800 at
                    // the last hint, so that object must carry the filter.
                    Music[0].gameObject.GetComponent<AudioHighPassFilter>().cutoffFrequency = 1300;
                    yield return new WaitForSeconds(6f);
                    if (!Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().Win && !Elements_Act[7].GetComponent<RAN_Terminal>().CodeKeygenDone)
                    {
                        Partner_Sound_Play(8);
                        yield return new WaitForSeconds(9f);
                        if (!Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().Win && !Elements_Act[7].GetComponent<RAN_Terminal>().CodeKeygenDone)
                        {
                            Partner_Sound_Play(9);
                            Music[0].gameObject.GetComponent<AudioHighPassFilter>().cutoffFrequency = 800;
                        }


                    }
                }
            }
        }
    }





    public void PartnerTalk_AboutDronFly1()
    {
        Partner_Sound_Play(10);
    }


    /// <summary>
    /// The hint plays only while DronUpgrade is 0, so once the drone has any upgrade the call does
    /// nothing.
    /// </summary>
    public void PartnerTalk_AboutDronFly2()
    {
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronUpgrade == 0)
        { Partner_Sound_Play(11); }
    }
}
