/*
 * Runs timed scripted sequences as coroutines: public entry points start a matching private
 * coroutine, which makes scene changes between WaitForSeconds pauses so each change lands at a
 * fixed offset from the call. Scene objects, sky materials, colours, fog levels, audio sources and
 * timelines are all reached by index into the shared Elements_Act, SkyBox, FogColor, Fog_Level,
 * Sound, Music and director arrays, so those indices must match the scene setup. Player, inventory
 * and menu state goes through Scene_Loaded.Menu_Script. Quest progress moves forward by clearing
 * one Tasks_Main_State slot and setting the next: 7 to 8, 8 to 9, 9 to 11, 11 to 12 and 12 to 13.
 * Each cutscene start here sets Cut_ID to 1 and a CutScene_ID, calls CutSceneReady_All and then
 * plays a director entry.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public partial class CutScene_Controller : MonoBehaviour
{  
    private IEnumerator Final_2_Level_Corut()
    {        
        // SendMessage finds its receiver by method name at run time, so renaming a receiving
        // method compiles without error but breaks this call and every other string-based call in
        // this file.
        Elements_Act[9].SendMessage("EngineSoundFadeOff_Func", 1f);

        yield return new WaitForSeconds(1f);

        Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarOff();

        Cut_ID = 1;
        CutScene_ID = 24;
        CutSceneReady_All();

        director[3].Play();

        Elements_Act[47].SetActive(true);

        RenderSettings.fogDensity = 0.008f;
        RenderSettings.skybox = SkyBox[4];

        Elements_Act[3].SetActive(false);

        Elements_Act[9].transform.position = Elements_Act[17].transform.position;
        Elements_Act[9].transform.eulerAngles = Elements_Act[17].transform.eulerAngles;

        Elements_Act[9].SendMessage("HandsOffFast");

        Elements_Act[9].SendMessage("Car_Bot_1");

        // The bot inputs and speed go on a separate object, Elements_Act[8]. They are fixed
        // values, so the car keeps the same throttle and a slight left steer until something else
        // changes them.
        Elements_Act[8].GetComponent<MSSceneControllerFree>().BaseSpeed = 0.3f;
        Elements_Act[8].GetComponent<MSSceneControllerFree>().VerticalInput_Bot = 0.13f;
        Elements_Act[8].GetComponent<MSSceneControllerFree>().HorizontalInput_Bot = -0.04f;

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2f);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[2] = false;

        yield return new WaitForSeconds(5f);

        Partner_Sound_Play_Baze(30);
    }

    public void VolumeOn()
    {
        // The VolumetricLightRenderer must already be on the cutscene camera. GetComponent returns
        // null otherwise and this line throws.
        CameraCutScene.GetComponent<VolumetricLightRenderer>().enabled = true;
    }

    //Level_1

    // 4.1 Flashback_Before_Translator
    public void Flashback_Before_Translator()
    {
        // The black screen starts before the coroutine, so the first coroutine steps run hidden.
        // The coroutine ends it 0.9 s later with a 0.5 s fade.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(Flashback_Before_Translator_Corut());
    }

    /// <summary>
    /// Offsets from the call: 0.3 s player posed, 0.9 s Elements_Act[4] shown and fade out, 3.8 s
    /// subtitle 0, 11.8 s subtitle 1, 23.3 s subtitle 2 with director[1] stopped and the timeline
    /// camera released, 27.3 s Music[0], 32.3 s Sound[1].
    /// </summary>
    private IEnumerator Flashback_Before_Translator_Corut()
    {
        CameraInTimeline2_On();

        // The player's camera animator is turned off so it does not compete with the timeline
        // camera switched on just above.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera.enabled = false;

        director[1].Play();
        director[2].Play();

        Dorveno_NotCanInventar();

        // Clearing Phonar_Base before PhonarOff turns the light off for this sequence.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarOff();
        
        yield return new WaitForSeconds(0.3f);

        PlayerPose(1);

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2f, 3, 3);
        }
        Music[1].Play();

        // KeyManager and the DoController's Player_Controller are given to the object before
        // Kachalka_Sit_Func_Main is called. Kachalka_Cut is set just before that call.
        Elements_Act[0].GetComponent<TakeItem>().KeyManager = Scene_Loaded.Menu_Script.KeyManager;
        Elements_Act[0].GetComponent<DoController>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;

        Elements_Act[0].GetComponent<TakeItem>().Kachalka_Cut = true;
        Elements_Act[0].GetComponent<TakeItem>().Kachalka_Sit_Func_Main();

        Elements_Act[0].GetComponent<TakeItem>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;

        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(0.1f);

        Elements_Act[4].SetActive(true);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);

        yield return new WaitForSeconds(2.9f);

        Subtitles_Uni(0, 0);

        yield return new WaitForSeconds(8f);

        Subtitles_Uni(1, 0);

        yield return new WaitForSeconds(11.5f);

        Subtitles_Uni(2, 3);

        Elements_Act[5].SetActive(false);
        // Elements_Act[5] is hidden and Elements_Act[4] switches clip at the same moment as the
        // last subtitle, ending the flashback.
        Elements_Act[4].SendMessage("OtherClipSet");

        director[1].Stop();

        CameraInTimeline2_Off();

        yield return new WaitForSeconds(4f);

        Music[0].Play();
        
        yield return new WaitForSeconds(5f);
        Sound[1].Play();
    }

    //2.2 Baza_Before_Translator
    public void Baza_Before_Translator()
    {        
        // Elements_Act[1] is hidden at once. Everything else waits 0.3 s inside the coroutine.
        Elements_Act[1].SetActive(false);
        StartCoroutine(Baza_Before_Translator_Corut());
    }

    private IEnumerator Baza_Before_Translator_Corut()
    {
        yield return new WaitForSeconds(0.3f);
       
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.18f);
  
        // The player is teleported to PlayerPose[6]. The trail is cleared right after so the jump
        // is not recorded as movement.
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[6].position;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerTrailClear();

        // Only the Y angle of the pose is copied. X and Z are zero so the character stays upright
        // even if the pose marker is tilted. PlayerRotationSet then applies the new facing.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0f, Scene_Loaded.PlayerPose[6].eulerAngles.y, 0f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();

        // The camera target is the first child of PlayerPose[6], so that transform must have at
        // least one child or GetChild(0) throws.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[6].GetChild(0);

        Elements_Act[68].tag = "Untagged";

        Sound[6].Play();
        Sound[7].Play();

        Elements_Act[14].GetComponent<BoxCollider>().enabled = false;

        Elements_Act[16].SetActive(false);


        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }
        Elements_Act[52].SetActive(true);

        Elements_Act[19].SetActive(true);

        Elements_Act[45].SetActive(true);
        Elements_Act[46].SetActive(false);

        Elements_Act[2].SetActive(false);
        Elements_Act[23].SetActive(false);

        Elements_Act[7].SetActive(false);
        Elements_Act[8].SetActive(true);

        Elements_Act[9].transform.position = Elements_Act[20].transform.position;
        Elements_Act[9].transform.eulerAngles = Elements_Act[20].transform.eulerAngles;

        // Drone setup: DronFistStart is set, DronOn fills power and adds ItemsAll[3], and the car
        // at Elements_Act[9] is told its computer is done and given TargetCar[0] as its navigator
        // target.
        Elements_Act[51].SendMessage("CanGide_Off");

        Scene_Loaded.Menu_Script.Player_Controller.InventarController.DronFistStart = true;
        DronOn();
        Elements_Act[9].SendMessage("ComputerDone");
        Elements_Act[9].SendMessage("Navigator_Target", TargetCar[0]);

        Elements_Act[21].SetActive(false);
        Elements_Act[22].SetActive(true);

        Elements_Act[24].GetComponent<BoxCollider>().enabled = true;

        yield return new WaitForSeconds(1f);

        // At 1.3 s after the call the partner timer text appears and the quest moves from task 7
        // to task 8.
        Partner_Timer_Text(0, 1);
        

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[7] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[8] = 1;

        Cassete_First_On();

        Elements_Act[54].SetActive(false);
        Elements_Act[55].SetActive(false);
        Elements_Act[56].SetActive(false);

        yield return new WaitForSeconds(5f);

        // The inventory GUI is checked 6.3 s after the call. One second later Elements_Act[73] is
        // shown.
        CheckInventarGUI();

        yield return new WaitForSeconds(1f);

        Elements_Act[73].SetActive(true);

        // SkyBox holds Material assets, so an entry can be put on a MeshRenderer as well as used
        // for RenderSettings.skybox.
        Elements_Act[74].GetComponent<MeshRenderer>().material = SkyBox[7];
    }

    public void Cassete_First_On()
    {
        // Unlocks the first cassette: Audio_State[0] on the menu and Items_Quest[6] in the
        // inventory.
        Scene_Loaded.Menu_Script.Audio_State[0] = true;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[6] = true;
    }


    public void DronOn()
    {
        // Power is reset to 100 on every call, so calling this again refills the drone rather than
        // adding to it.
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.DronPower = 100;
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[3] = true;
    }


    /// <summary>
    /// The 0.5 s delay puts the drone and ItemsAll[6] into the inventory after the callers' own
    /// first steps. Translator_1, Translator_2, Translator_3 and Baza_Night_Corut all start it.
    /// </summary>
    private IEnumerator Dron_Key_InInvetar()
    {
        yield return new WaitForSeconds(0.5f);
        DronOn();
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[6] = true;
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so this lock lasts _PauseTime seconds of game time. It
    /// stays on longer if the game is slowed or paused.
    /// </summary>
    private IEnumerator EscapePause(float _PauseTime)
    {
        Scene_Loaded.Menu_Script.PauseEscape = true;

        yield return new WaitForSeconds(_PauseTime);
        Scene_Loaded.Menu_Script.PauseEscape = false;
    }

    private IEnumerator EscapePauseOff_Corut()
    {
        Scene_Loaded.Menu_Script.PauseEscape = true;
        // Realtime wait: the 0.5 s lock ends even when Time.timeScale is 0. The scaled EscapePause
        // above would stay on while time is stopped.
        yield return new WaitForSecondsRealtime(0.5f);
        Scene_Loaded.Menu_Script.PauseEscape = false;
    }

    public void EscapePauseOff()
    {        
        StartCoroutine(EscapePauseOff_Corut());
    }

    //3.2 CutScene_To_Translator
    public void CutScene_To_Translator()
    {
        // The 3 s black screen covers the coroutine's first 4 s. Escape is locked until 4.5 s so
        // the transition cannot be interrupted.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(3f);
        StartCoroutine(CutScene_To_Translator_Corut());
    }

    /// <summary>
    /// Offsets: 0 s damage off on the car and a 0.6 s engine fade, 0.5 s global volume restored and
    /// car sound off, 2 s Music_ToTranslator starts, 4 s cutscene 33 with director[4] and fade out,
    /// 4.2 s lights on the car at Elements_Act[25].
    /// </summary>
    private IEnumerator CutScene_To_Translator_Corut()
    {
        StartCoroutine(EscapePause(4.5f));

        Elements_Act[9].SendMessage("CanDamage_OFF");
        Elements_Act[9].SendMessage("EngineSoundFadeOff_Func", 0.6f);

        yield return new WaitForSeconds(0.5f);

        Scene_Loaded.Menu_Script.GlobalVolume_FromCutScene();
        Elements_Act[9].SendMessage("SoundOff");

        yield return new WaitForSeconds(1.5f);
        Scene_Loaded.Menu_Script.Music_ToTranslator.Play();

        yield return new WaitForSeconds(2f);
        

        Cut_ID = 1;
        CutScene_ID = 33;
        CutSceneReady_All();

        director[4].Play();

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2f);

        Elements_Act[8].SetActive(false);

        yield return new WaitForSeconds(0.2f);

        Elements_Act[25].GetComponent<MSVehicleControllerFree>().Light_On_Fast();       

        // _LightMain is set on both car materials to the same value, 2. Translator_Night does the
        // same.
        CarMaterial.SetFloat("_LightMain", 2);
        CarMaterial_New.SetFloat("_LightMain", 2);
    }

    public void PartnerCepochka_Super()
    {
        StartCoroutine(PartnerCepochka_SuperCorut());
    }

    private IEnumerator PartnerCepochka_SuperCorut()
    {
        yield return new WaitForSeconds(2f);
        Partner_Sound_Play(29);
    }

    public void Translator_FlareColorDown()
    {
        // Subtracting keeps the flare 100 units lower after every call, so two calls move it 200
        // units down.
        Elements_Act[37].GetComponent<LensFlare>().color = FogColor[7];
        Elements_Act[37].transform.position -= new Vector3(0f, 100f, 0f);

        RenderSettings.skybox = SkyBox[4];        

        Elements_Act[38].GetComponent<SpriteRenderer>().color = FogColor[10];
        Elements_Act[39].GetComponent<SpriteRenderer>().color = FogColor[10];
        Elements_Act[40].GetComponent<SpriteRenderer>().color = FogColor[10];
        Elements_Act[41].GetComponent<SpriteRenderer>().color = FogColor[10];

        // SetColor changes the material itself, so every renderer and skybox using SkyBox[5] gets
        // FogColor[9].
        SkyBox[5].SetColor("_ColorEmission", FogColor[9]);
        
    }

    //4.2 Translator_FAST
    public void Translator_FastOff()
    {
        Elements_Act[29].SetActive(false);
        Elements_Act[30].SetActive(false);        
    }

    //5.2 Translator_SpiderTimelineProgrev
    public void Translator_SpiderTimelineProgrev()
    {
        
    }
    //6.3 Translator_1
    public void Translator_1()
    {
        StartCoroutine(Translator_1_Corut());
    }

    private IEnumerator Translator_1_Corut()
    {
        // Elements_Act[5] is moved to the position of Elements_Act[6]. Translator_2 and
        // Translator_3 do the same.
        Elements_Act[5].transform.position = Elements_Act[6].transform.position;

        StartCoroutine(Dron_Key_InInvetar());

        Elements_Act[28].SetActive(false);

        yield return new WaitForSeconds(0.3f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.6f);

        // The music may already be playing from CutScene_To_Translator, so Play is only called
        // when it is not, to avoid restarting the track.
        if (!Scene_Loaded.Menu_Script.Music_ToTranslator.isPlaying)
        {
            Scene_Loaded.Menu_Script.Music_ToTranslator.Play();
        }
        
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[8] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[9] = 1;

        Cut_ID = 1;
        CutScene_ID = 34;
        CutSceneReady_All();

        director[0].Play();

        yield return new WaitForSeconds(21f);

        if (CutScene_Play_Check())
        {
            Partner_Sound_Play_Baze(5);
        }

        // Sound_FadeLevel is enabled with SoundOff set, which starts the fade. Stop below cuts
        // whatever is left.
        Scene_Loaded.Menu_Script.Music_ToTranslator.gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        Scene_Loaded.Menu_Script.Music_ToTranslator.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        yield return new WaitForSeconds(20f);
        Scene_Loaded.Menu_Script.Music_ToTranslator.Stop();
    }
    //6.4 FastInCar
    public void FastInCar()
    {
        StartCoroutine(FastInCar_Corut());
    }

    /// <summary>
    /// Same steps as FastInCar_Corut_FromSave. Only the delay differs: 0.5 s here, 0.3 s there.
    /// </summary>
    private IEnumerator FastInCar_Corut()
    {
        yield return new WaitForSeconds(0.5f);

        // The two messages go to Car_Component_2 before Start_Engine is called.
        Car_Component_2.SendMessage("Fast_InCar");
        Car_Component_2.SendMessage("CarDefSettings");
        Car_Component_2.Start_Engine();
    }

    //5.3a FastInCar_FromSave
    public void FastInCar_FromSave()
    {
        StartCoroutine(FastInCar_Corut_FromSave());
    }

    private IEnumerator FastInCar_Corut_FromSave()
    {
        yield return new WaitForSeconds(0.3f);

        Car_Component_2.SendMessage("Fast_InCar");
        Car_Component_2.SendMessage("CarDefSettings");
        Car_Component_2.Start_Engine();
    }    

    public void Translator_2()
    {
        // The 25 s black screen is ended 0.3 s later by the coroutine with a 1 s fade, so it only
        // covers the setup.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(Translator_2_Corut());
    }

    private IEnumerator Translator_2_Corut()
    {
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(Dron_Key_InInvetar());

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);

        PlayerPose(2);

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }

        Elements_Act[0].SetActive(false);
        Elements_Act[5].transform.position = Elements_Act[6].transform.position;
        Elements_Act[7].SetActive(true);

        Elements_Act[28].SetActive(false);

        // Terrain_Lightmap[1] reapplies its terrain parameters after the swaps above. Translator_3
        // does the same.
        Terrain_Lightmap[1].TerrainParamSet();

        // Same quest step as Translator_1: task 8 cleared, task 9 set.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[8] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[9] = 1;
    }

    public void Translator_3(int Level)
    {
        StartCoroutine(Translator_3_Corut(Level));
    }

    /// <summary>
    /// Level picks the branch. With 3 the player goes to pose 3, tasks move from 9 to 11 and the
    /// gate opens. With 4 the player goes to pose 4 and the rest of the level 4 branch runs below.
    /// Any other value gets only the shared steps in between.
    /// </summary>
    private IEnumerator Translator_3_Corut(int Level)
    {
        
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(Dron_Key_InInvetar());

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2f);
        if (Level == 3)
        {
            PlayerPose(3);            
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[9] = 0;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[11] = 1;
            Translator_GateOpen();
        }
        if (Level == 4)
        {
            PlayerPose(4);
        }

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }

        Elements_Act[0].SetActive(false);
        Elements_Act[5].transform.position = Elements_Act[6].transform.position;
        Elements_Act[7].SetActive(true);

        Elements_Act[28].SetActive(false);

        Terrain_Lightmap[1].TerrainParamSet();

        // Level 4 also opens the gate, through Translator_4_Zakat. It then marks the
        // Translator_EWM on ActionGO[1] of Elements_Act[32] as done, decoded and with the message
        // seen, and moves tasks from 11 to 12.
        if (Level == 4)
        {
            Translator_4_Zakat();

            Elements_Act[32].gameObject.GetComponent<TakeItem>().ActionGO[1].gameObject.GetComponent<Translator_EWM>().Done = true;
            Elements_Act[32].gameObject.GetComponent<TakeItem>().ActionGO[1].gameObject.GetComponent<Translator_EWM>().DecodeDone = true;
            Elements_Act[32].gameObject.GetComponent<TakeItem>().ActionGO[1].gameObject.GetComponent<Translator_EWM>().LookDadMessage = true;
            Music[3].Play();

            Elements_Act[33].SetActive(false);

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[11] = 0;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[12] = 1;

        }
    }
        
    /// <summary>
    /// Switches lighting, fog, sky, sprites and the sun to another look, and moves the car to the
    /// pose of Elements_Act[19].
    /// </summary>
    public void Translator_4_Zakat()
    {
        Translator_GateOpen();

        // Car sounds are muted while the car is repositioned below. ChangeSunShaft1 turns them
        // back on 1.3 s later.
        Car_Component_2.CanSound = false;
        Car_Component_2.CanSoundWheel = false;

        RenderSettings.skybox = SkyBox[1];
        RenderSettings.fogColor = FogColor[6];
        RenderSettings.fogDensity = Fog_Level[6]; 

        // The intensity is multiplied, not assigned, so repeated calls compound. Starting from
        // 1.0, one call gives 0.3 and a second gives 0.09.
        RenderSettings.reflectionIntensity *= 0.3f;

        // The distance colour is written to the grass component and also set as a global shader
        // value, so shaders reading _GlobalColor_DistanceCity get it too.
        Elements_Act[10].GetComponent<Terrain_GrassSimple>().GlobalColor_DistanceCity = FogColor[1];
        Shader.SetGlobalColor("_GlobalColor_DistanceCity", FogColor[1]);

        Elements_Act[36].SetActive(false);

        Elements_Act[8].SetActive(false);
        Elements_Act[9].SetActive(true);

        Elements_Act[11].GetComponent<SpriteRenderer>().color = FogColor[2];
        Elements_Act[12].GetComponent<SpriteRenderer>().color = FogColor[2];
        Elements_Act[13].GetComponent<SpriteRenderer>().color = FogColor[2];
        Elements_Act[14].GetComponent<SpriteRenderer>().color = FogColor[2];

        Elements_Act[5].transform.position = Elements_Act[15].transform.position;

        Elements_Act[5].GetComponent<Sun_Shaft_MainLight>().sunColor = FogColor[3];

        // The sun shaft is switched off while the sun object moves and changes colour.
        // ChangeSunShaft1 turns it on again after 0.3 s.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SunShaft_Comp.enabled = false;
        StartCoroutine(ChangeSunShaft1());
        Elements_Act[18].SetActive(true);
        Elements_Act[21].SetActive(true);

        Elements_Act[28].SetActive(true);

        Car_Component_2.Door_Collider.GetComponent<TakeItem>().NivaCar_TransmissionGide = 0;
        Elements_Act[31].SetActive(false);

        CarPose.transform.position = Elements_Act[19].transform.position;
        CarPose.transform.eulerAngles = Elements_Act[19].transform.eulerAngles;

        Elements_Act[20].GetComponent<TakeItem>().NivaCar_Event = 1;
    }

    /// <summary>
    /// Offsets: 0.3 s sun shaft back on, 1.3 s car engine and wheel sounds back on.
    /// </summary>
    private IEnumerator ChangeSunShaft1()
    {
        yield return new WaitForSeconds(0.3f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SunShaft_Comp.enabled = true;
        yield return new WaitForSeconds(1f);
        Car_Component_2.CanSound = true;
        Car_Component_2.CanSoundWheel = true;
    }

    //7.5 Zakat
    public void Translator_Zakat()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);        

        // The car gets its messages and Elements_Act[43] switches its glass to the night state
        // before cutscene 35 starts on director[1].
        Car_Component_2.SendMessage("ShadowOn_EngineOff");

        Elements_Act[43].SendMessage("Window_Glass_CutNight");

        Cut_ID = 1;
        CutScene_ID = 35;
        CutSceneReady_All();

        director[1].Play();

        RenderSettings.fogColor = FogColor[0];
        RenderSettings.fogDensity = Fog_Level[5];

        Elements_Act[28].SetActive(false);

        StartCoroutine(Translator_Zakat2());
    }

    IEnumerator Translator_Zakat2()
    {
        yield return new WaitForSeconds(0.5f);
        Car_Component_1.HorizontalInput_Bot = -0.3f;
        Car_Component_2.SendMessage("Car_Bot_1");
        Car_Component_1.VerticalInput_Bot = -1.1f;
        Car_Component_1.BaseSpeed = 0.3f;

        yield return new WaitForSeconds(4.5f);
        Car_Component_1.VerticalInput_Bot = 0.9f;
        yield return new WaitForSeconds(1f);
        Car_Component_1.HorizontalInput_Bot = 0.4f;
        Partner_Sound_Play_Baze(15);
        yield return new WaitForSeconds(5f);
        Car_Component_1.HorizontalInput_Bot = 0f;
    }

    public void Translator_DorvenoGo()
    {
        Partner_Sound_Play_Baze(31);
    }
 
    public void Translator_GateOpen()
    {
        Elements_Act[34].SetActive(false);
        // OpenFast is set on the gate's Animator and Elements_Act[34] is hidden. Translator_3 at
        // level 3 and Translator_4_Zakat both call this.
        Elements_Act[35].GetComponent<Animator>().SetBool("OpenFast", true);
    }

    //8.4 Translator_Night
    public void Translator_Night()
    {
        Elements_Act[7].SetActive(false);

        // Night look: fog, ambient sky and equator colours, and the skybox all change together.
        RenderSettings.fogColor = FogColor[4];
        RenderSettings.fogDensity = Fog_Level[4];
        RenderSettings.ambientSkyColor = FogColor[5];
        RenderSettings.ambientEquatorColor = FogColor[5];                
        RenderSettings.skybox = SkyBox[3];

        // The car on Elements_Act[22] gets its lights on, its engine sound muted and both car
        // materials set to _LightMain 2.
        Elements_Act[22].GetComponent<MSVehicleControllerFree>().Light_On_Fast();
        Elements_Act[22].GetComponent<MSVehicleControllerFree>().SoundEngine_Mute();
        CarMaterial.SetFloat("_LightMain", 2);
        CarMaterial_New.SetFloat("_LightMain", 2);

        Debug.Log("Car Light ON !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! Car Light ON    Done - " + CarMaterial.GetFloat("_LightMain"));

        Elements_Act[23].SetActive(true);

        // Car_Window_Animation is switched to rain with the wipers running at speed 4 before the
        // glass switches to its night state.
        Elements_Act[22].GetComponent<Car_Window_Animation>().Rain = true;
        Elements_Act[22].GetComponent<Car_Window_Animation>().Dvornik_Play = true;
        Elements_Act[22].GetComponent<Car_Window_Animation>().Speed = 4f;
        Elements_Act[22].SendMessage("Window_Glass_CutNight");

        StartCoroutine(Translator_Night_Corut());
    }

    IEnumerator Translator_Night_Corut()
    {

        yield return new WaitForSeconds(1f);

        Elements_Act[24].SetActive(true);

        // One second after Translator_Night, Elements_Act[24] is shown and the two TextMesh texts
        // are set to the fixed values "3" and "40".
        Elements_Act[25].GetComponent<TextMesh>().text = "3";
        Elements_Act[26].GetComponent<TextMesh>().text = "40";

    }

    //2.3 Baza_Night
    public void Baza_Night()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        // Setup for the night sequence: the EWM on ElementsScript[0] is marked done, the first
        // save trigger is switched off and the drone is refilled with its signal cleared.
        ElementsScript[0].GetComponent<TakeItem>().Dorveno_EWM_Done();
        Save_Trigger_Comp[0].gameObject.SetActive(false);
        Elements_Act[57].SetActive(false);
        Elements_Act[58].SetActive(false);

        DronOn();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;

        // Shadow casting is turned off on the Terrain at Elements_Act[63].
        Elements_Act[63].GetComponent<Terrain>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

        // PlayerPrefs.GetInt returns 0 when the key is missing. So 0 or no key runs
        // Baza_Night_Corut with the chapter title after 2 s, and 1 runs Baza_Night_Cut_Corut with
        // the title after 5 s. Any other value runs neither.
        if (PlayerPrefs.GetInt("CutScene") == 0)
        {
            StartCoroutine(Baza_Night_Corut());
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2f, 4, 4);
        }
        if (PlayerPrefs.GetInt("CutScene") == 1) 
        {
            StartCoroutine(Baza_Night_Cut_Corut());
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(5f, 4, 4);
        }

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.6f;

        SpawnController.Spawn_Robot_Kid_Tunnel();

        Elements_Act[47].SetActive(false);
        Elements_Act[48].SetActive(false);
        Elements_Act[54].SetActive(false);
        Elements_Act[56].SetActive(false);

        // The key is reset after both checks. The next call takes the 0 branch unless something
        // sets it to 1 again.
        PlayerPrefs.SetInt("CutScene", 0);

        // Quest step: task 12 cleared, task 13 set. ItemsAll[4] is also added.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[12] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[13] = 1;
        
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;

        StartCoroutine(MusicTrevogaBaza());
    }

    private IEnumerator MusicTrevogaBaza()
    {
        yield return new WaitForSeconds(0.1f);            
        Scene_Loaded.Menu_Script.Music_TrevogaAfterCrush.Play();
        Debug.Log("Music_TrevogaAfterCrush!!!!! ");

        yield return new WaitForSeconds(5f);
    }
    
    public void DoorKick_CutScene_Mom()
    {
        Sound[2].Stop();
        // Random.Range with ints excludes the upper bound, so the index is 0 to 4 and
        // Audio_ClipRandom needs at least five clips. The pitch is picked between 0.9 and 1.1 so
        // repeated hits sound different.
        Audio_ClipRandom_ID = UnityEngine.Random.Range(0, 5);
        Sound[1].clip = Audio_ClipRandom[Audio_ClipRandom_ID];
        Sound[1].pitch = UnityEngine.Random.Range(0.9f, 1.1f);

        Sound[1].Play();
    }

    public void Megafon_Play()
    {
        StartCoroutine(Megafon_Play_Corut());
        director[3].Play();
        Sound[4].Play();
    }

    private IEnumerator Megafon_Play_Corut()
    {
        yield return new WaitForSeconds(1f);
        Sound[0].Play();


        // The collider on Elements_Act[59] is enabled and Elements_Act[64] is shown at 1 s,
        // together with Sound[0].
        Elements_Act[59].GetComponent<BoxCollider>().enabled = true;
        Elements_Act[64].SetActive(true);

        yield return new WaitForSeconds(2f);
        Partner_Sound_Play(17);

        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(18);
    }

    public void Megafon_Crush()
    {
        Elements_Act[58].SetActive(true);
        // Stops the Sound[0] started by Megafon_Play_Corut and shows Elements_Act[58].
        Sound[0].Stop();
        Music[1].Play();
    }
    public void Spider_Knock()
    {
        Partner_Timer_Text(3, 0);
        Save_Trigger_Comp[0].gameObject.SetActive(true);
        // Changing Dorveno_EWM_ID switches the TakeItem on Elements_Act[5] to its case 2.
        // DronPainter_enable does the same with case 3 on Elements_Act[49].
        Elements_Act[5].GetComponent<TakeItem>().Dorveno_EWM_ID = 2;

        Elements_Act[56].SetActive(true);
        Sound[2].Play();
    }

    public void DronPainter_enable()
    {
        Elements_Act[49].GetComponent<TakeItem>().Dorveno_EWM_ID = 3;
    }

    public void DronPainter()
    {
        Elements_Act[50].SetActive(true);
    }

    private IEnumerator Baza_Night_Corut()
    {       
        yield return new WaitForSeconds(0.3f);

        Elements_Act[61].SetActive(false);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Heal_Point_Show = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;


        PlayerPose(1);

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[13] = true;

        StartCoroutine(Dron_Key_InInvetar());

        yield return new WaitForSeconds(0.1f);
        PlayerPose(1);
                
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);

        yield return new WaitForSeconds(1);
        Partner_Sound_Play(1);
        yield return new WaitForSeconds(5);
        Partner_Sound_Play(2);
    }
}
