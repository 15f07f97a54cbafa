/*
 * Runs the scripted story sequences for the home, roof and cascade areas. A public entry point
 * usually starts a black-screen fade and then a coroutine. The coroutine waits, toggles scene
 * objects by index in Elements_Act, starts or stops PlayableDirector timelines, sets quest and
 * inventory flags on the player's inventory controller, plays music and subtitles, and fades back
 * in. Player state is reached through the Scene_Loaded.Menu_Script chain, and the same indices
 * into Elements_Act, director, Music and Save_Trigger_Comp recur across methods. Paired methods
 * such as Spider_Fall/Spider_Roof_End, Look_Robots/Look_Robots_End and
 * Dad_Work_1/Dorveno_PlayGame_End must agree on which timeline and objects they touch. Several
 * flows end by saving through a Save_Trigger_Comp entry after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Playables;
using UnityEngine.AI;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class CutScene_Controller : MonoBehaviour
{
    /// <summary>
    /// Each index used here must exist in Elements_Act. A shorter array throws
    /// IndexOutOfRangeException at the first missing index, and the changes made before it stay
    /// applied. Home_5_Corut calls this to rebuild the closed-roof state without a timeline.
    /// </summary>
    public void RoofLukClose()
    {
        // Enabling the Animator component lets element 46 run its animation. No trigger is sent.
        Elements_Act[46].GetComponent<Animator>().enabled = true;
        Elements_Act[47].SetActive(false);
        Elements_Act[48].SetActive(false);
        // Only the collider is turned off, so element 49 stays visible but no longer collides or
        // fires trigger events.
        Elements_Act[49].GetComponent<BoxCollider>().enabled = false;
        Elements_Act[60].SetActive(true);
    }




    /// <summary>
    /// Starts timeline 4 with element 29 shown. Spider_Roof_End stops the same director and hides
    /// element 29 again, so the two indices must stay in step.
    /// </summary>
    public void Spider_Fall()
    {
        Elements_Act[29].SetActive(true);
        director[4].Play();
        CameraInTimeline_On();
    }
    /// <summary>
    /// Home_5_Corut also calls this, so the fast restore path gets the same track as the timeline
    /// path.
    /// </summary>
    public void MusicAfterSpiderFall()
        {
            Music[10].Play();
        }

    /// <summary>
    /// Hands control back after the spider timeline. It stops director 4, hides elements 28 to 30,
    /// drops the camera targets, clears the post-process fog, spawns a bot, frees the inventory and
    /// schedules a save.
    /// </summary>
    public void Spider_Roof_End()
    {
        director[4].Stop();
        Elements_Act[30].SetActive(false);

        Elements_Act[29].SetActive(false);

        Elements_Act[28].SetActive(false);

        // FlyTime is reset to 0 at both the start and the end of this method, around the pose and
        // camera changes.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FlyTime = 0;
        PlayerPose(11);

        Player_Camera_TargetOff();

        PlayerPose(11);
        // PostProcessControllerAnim must be assigned before the SendMessage below. SendMessage
        // invokes Fog_Off on every component of that GameObject that has the method, and with the
        // default options it logs an error if none does.
        PostProcessControllerAnim = Scene_Loaded.Menu_Script.CameraCutScene_Animator.gameObject;
        Skip_CutScene_Effects();
        PostProcessControllerAnim.SendMessage("Fog_Off");

        SpawnController.Spawn_Toilet_Bot();

        // Collider 35 is enabled here and in Home_5_Corut, so both ways out of the spider scene
        // leave the same trigger active.
        Elements_Act[35].GetComponent<BoxCollider>().enabled = true;
        // Robots_tolpa_Spawn waits 2 s and then activates element 39.
        StartCoroutine(Robots_tolpa_Spawn());

        // Clearing PlayerBusy and setting CanInventar give the inventory back to the player.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar= true;
        // The save through slot 4 runs 0.2 s later. It lands after every change in this method and
        // before element 39 appears at 2 s.
        StartCoroutine(SafeAfterSpiderFall());

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FlyTime = 0;
        PlayerPose(11);
    }

    IEnumerator SafeAfterSpiderFall()
        {
        yield return new WaitForSeconds(0.2f);

        Save_Trigger_Comp[4].SaveGame();
    }


    /// <summary>
    /// Resets Stairs_ID on element 51's ToolAction, calls Spider_Roof_1, and then takes element 64
    /// out of play.
    /// </summary>
    public void HomeFastRoof()
    {
        Elements_Act[51].GetComponent<ToolAction>().Stairs_ID = 0;

        Spider_Roof_1();
        Elements_Act[64].GetComponent<BoxCollider>().enabled = false;
        // Scaling element 64 to 0.01 leaves the object and its components active, unlike
        // SetActive(false). Its collider was disabled on the line above.
        Elements_Act[64].transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    }


    /// <summary>
    /// Restores the state that follows the spider-roof sequence without playing it. The fade starts
    /// at once and Home_5_Corut applies the changes behind it.
    /// </summary>
    public void Home_5()
    {
        Off_Koridor_FX();
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Home_5_Corut());
    }

        IEnumerator Robots_tolpa_Spawn()
        {
            yield return new WaitForSeconds(2);
            Elements_Act[39].SetActive(true);
        }
        
    IEnumerator Home_5_Corut()
    {

        // The corridor spider is switched off and the toilet bot is spawned before the first
        // yield, so both happen in the same frame as the call.
        Off_Spider_Koridor1(0);
        SpawnController.Spawn_Toilet_Bot();

        // The 0.1 s wait puts the remaining changes after the fade started in Home_5 has begun.
        yield return new WaitForSeconds(0.1f);

        RoofLukClose();
        MusicAfterSpiderFall();



        // Sets main task 18 to state 1. SweetHome_Final_Corut sets it back to 0.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[18] = 1;

        Elements_Act[51].GetComponent<ToolAction>().Stairs_ID = 0;

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);

        PlayerPose(6);

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Take_Dron_Condens_Key();
        }

        Elements_Act[31].SetActive(false);

        // Local Euler angles are in degrees. Elements 32 and 33 are placed at fixed z rotations of
        // -111 and 155 rather than being animated there.
        Elements_Act[32].transform.localEulerAngles=new Vector3(0, 0, -111);
        Elements_Act[33].transform.localEulerAngles = new Vector3(0, 0, 155);
        Fleshka_Gife();

        Elements_Act[35].GetComponent<BoxCollider>().enabled = true;

        // Uses the same delayed crowd spawn as Spider_Roof_End, so element 39 appears 2 s after
        // this line on either path.
        StartCoroutine(Robots_tolpa_Spawn());
    }


    /// <summary>
    /// Grants ItemsAll[7] and sets KeyUpgrade to 1 and KeyHacker to true. Home_5_Corut,
    /// Dad_Work_1_Corut, Dad_Work_2_Corut, Cascade_1_Corut and Cascade_2_Corut call it. The flags
    /// get fixed values, so repeated calls leave them unchanged, but On_Detector_Dron_Condens and
    /// the Dron_Key_InInvetar coroutine run again on each call.
    /// </summary>
    public void Take_Dron_Condens_Key()
    {
        On_Detector_Dron_Condens();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;

        StartCoroutine(Dron_Key_InInvetar());
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyUpgrade = 1;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyHacker = true;
    }

    /// <summary>
    /// Plays timeline 5 with element 29 shown, clears the fog, and starts partner lines.
    /// </summary>
    public void Look_Robots()
    {
        director[5].Play();
        
        Elements_Act[29].SetActive(true);
         PostProcessControllerAnim = Scene_Loaded.Menu_Script.CameraCutScene_Animator.gameObject;
        PostProcessControllerAnim.SendMessage("Fog_Off");
        // Look_Robots_End does not stop this coroutine. Its partner sounds still fire at 4 s and
        // 10 s even if the timeline is ended earlier.
        StartCoroutine(Look_Robots_End_Corut());
    }

    /// <summary>
    /// Stops director 5 and enables collider 36. It also returns the camera target and inventory
    /// access taken during the timeline.
    /// </summary>
    public void Look_Robots_End()
    {
        Player_Camera_TargetOff();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
        director[5].Stop();
        Elements_Act[36].GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// The waits add up: sound 3 plays at 4 s and sound 4 at 4 + 6 = 10 s after Look_Robots.
    /// </summary>
    IEnumerator Look_Robots_End_Corut()
    {
        yield return new WaitForSeconds(4);
        Partner_Sound_Play(3);
        yield return new WaitForSeconds(6);
        Partner_Sound_Play(4);
    }

    /// <summary>
    /// Disables bots 3 and 4 and flags Music[12]'s Sound_FadeLevel with SoundOff instead of
    /// stopping its AudioSource directly. The timed part then runs in a coroutine.
    /// </summary>
    public void SweetHome_Final(float _time)
    {
        SpawnController.Bot_List[3].SetActive(false);
        SpawnController.Bot_List[4].SetActive(false);


        Music[12].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        Debug.Log("SweetHome_Final !!!!!!!!!!!!!!!!!!!!!!!!!!!");

        StartCoroutine(SweetHome_Final_Corut(_time));
    }

        /// <summary>
        /// The quest flags are cleared before the _time wait, so they are reset even if the
        /// coroutine is cut short later. With _time = 3, flags clear at 0 s, the fade starts at 3
        /// s, timeline 6 starts at 3.5 s, and the drone capture and fade-in happen at 4 s.
        /// </summary>
        IEnumerator SweetHome_Final_Corut(float _time)
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[18] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[5] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[8] = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[7] = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[9] = false;

        yield return new WaitForSeconds(_time);

        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(5);
        yield return new WaitForSeconds(0.5f);
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarOff();
        Sound[7].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        director[6].Play();

        // Cut_ID and CutScene_ID are set before CutSceneReady_All is called.
        // Start_DorvenoMeet_Bot_Corut follows the same pattern with 71.
        Cut_ID = 1;
        CutScene_ID = 65;
        CutSceneReady_All();

        // The colour correction is assigned first. GlobalFog_Ref is then pointed at the player's
        // fog before CopyParam, which copies from that reference.
        CameraCutScene.GetComponent<GlobalFogExtended>().Contrast_Shader_FogBlur.ColorCor = Light_ColorCor[0];
        CameraCutScene.GetComponent<Copy_Component>().GlobalFog_Ref = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended;
        CameraCutScene.GetComponent<Copy_Component>().CopyParam();
        yield return new WaitForSeconds(0.5f);
       
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Dron_Zahvat();
        PlayerPose(1);
        
     
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(3);
        Dorveno_Mind_Clear();
        Heal_CrushMinus();
    }

    public void MusicToPepelacGame()
        {
        Scene_Loaded.Menu_Script.MusicToPepelac.Play();
        }

    /// <summary>
    /// Hides element 11 and starts the flashback sequence behind a fade. The coroutine hands the
    /// camera to timeline 2, and Dorveno_PlayGame_End ends it.
    /// </summary>
    public void Dad_Work_1()
    {
        Elements_Act[11].SetActive(false);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Dad_Work_1_Corut());
    }

    IEnumerator Dad_Work_1_Corut()
    {
        // The flag is reset before the check, so only VHS_Config == 1 turns it on. Any other
        // value, such as 0 or 2, leaves it false when VHS_Set runs.
        FlashBack_VHS_On = false;
        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
            FlashBack_VHS_On = true;
        }

        Scene_Loaded.Menu_Script.VHS_Set();

        yield return new WaitForSeconds(0.1f);

        Dorveno_NotCanInventar();
        // Dad_Work_Girl_1_Corut later sets this phrase index to 1.
        Elements_Act[21].GetComponent<TakeItem>().Car_Toy_Phrase = 2;

        PlayerPose(1);
        Elements_Act[16].SetActive(false);


        if (Scene_Loaded.Menu_Script)
        {
            Take_Dron_Condens_Key();
        }

        Elements_Act[15].SetActive(true);

        director[2].Play();

        // The pose and camera targets are the transforms of elements 13 and 14.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[13].transform;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[14].transform;

        // Disabling the CharacterController, camera and pose control and marking the player busy
        // hands the view fully to director 2; Dorveno_PlayGame_End undoes these and sets both lerp
        // speeds back to 1.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = false;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = true;

        // The lerp speed of 5 is five times the value that Dorveno_PlayGame_End restores.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 5f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 5f;

        Fleshka_Gife();
        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;

        // Timing from the start of this coroutine: the fade-in begins at 0.1 + 0.4 = 0.5 s, the
        // camera moves into the timeline at 1.5 s, and Music[1] starts at 7.5 s.
        yield return new WaitForSeconds(0.4f);


        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);

        yield return new WaitForSeconds(1);
        CameraInTimeline_On();
        yield return new WaitForSeconds(6);
        Music[1].Play();
    }

    /// <summary>
    /// CanInventar and CanTakeItem are always switched together, here and in Dorveno_CanInventar.
    /// </summary>
    public void Dorveno_NotCanInventar()
    {
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanInventar = false;
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanTakeItem = false;
    }
        public void Dorveno_CanInventar()
        {
            Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanInventar = true;
            Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanTakeItem = true;
        }

    /// <summary>
    /// Camera targeting is released before the lerp speeds drop back to 1 and the
    /// CharacterController is re-enabled. Director 2 is then stopped and element 15, shown by
    /// Dad_Work_1_Corut, is hidden.
    /// </summary>
    public void Dorveno_PlayGame_End()
    {

        Player_Camera_TargetOff();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 1f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 1f;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        
        director[2].Stop();

        Elements_Act[15].SetActive(false);


        CameraInTimeline_Off();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2,7,7);
    }

    public void Dad_Work_Girl_1()
    {
        StartCoroutine(Dad_Work_Girl_1_Corut());
    }

    /// <summary>
    /// Timeline of this coroutine: sound 0 at 1 s, subtitle 0 at 6 s, subtitle 1 at 10.5 s, sound 1
    /// at 14.5 s, and camera release at 15.5 s.
    /// </summary>
    IEnumerator Dad_Work_Girl_1_Corut()
    {
        yield return new WaitForSeconds(1);
        Dorveno_Sound_Play_Baze(0,0.3f);

        Elements_Act[3].GetComponent<Animator>().SetTrigger("Talk2");

        // Phrase index 1 here, against 2 in Dad_Work_1_Corut, selects different lines for the toy
        // car TakeItem.
        Elements_Act[21].GetComponent<TakeItem>().Car_Toy_Phrase = 1;

        yield return new WaitForSeconds(5);
        Subtitles_Uni(0,0);

        yield return new WaitForSeconds(4.5f);
        Subtitles_Uni(1, 0);

        yield return new WaitForSeconds(4);
        Dorveno_Sound_Play_Baze(1, 0.3f);

        yield return new WaitForSeconds(1);
        Player_Camera_TargetOff();
    }

    public void Dad_Work_Girl_2()
    {
        StartCoroutine(Dad_Work_Girl_2_Corut());
    }

    IEnumerator Dad_Work_Girl_2_Corut()
    {
        yield return new WaitForSeconds(1);
        Elements_Act[3].GetComponent<Animator>().SetTrigger("Talk");
        Subtitles_Uni(2,0);
    }

    public void Dad_Work_Girl_Walk()
    {
        StartCoroutine(Dad_Work_Girl_Walk_Corut());
    }

    /// <summary>
    /// Swaps element 5 for element 6 at once. Subtitle 3 follows at 0.5 s, subtitle 4 and the
    /// walk-speed change at 5.5 s, and collider 2 and animator 7 are disabled at 11 s.
    /// </summary>
    IEnumerator Dad_Work_Girl_Walk_Corut()
        {
        Elements_Act[5].SetActive(false);
        Elements_Act[6].SetActive(true);

        Elements_Act[3].GetComponent<Animator>().SetTrigger("Walk");

        yield return new WaitForSeconds(0.5f);
        Subtitles_Uni(3, 0);

        yield return new WaitForSeconds(5);
        Subtitles_Uni(4, 0);

        Scene_Loaded.Menu_Script.Player_Controller.Walk_Speed_Base = 1;

        yield return new WaitForSeconds(5.5f);
        Elements_Act[2].GetComponent<BoxCollider>().enabled = false;
        Elements_Act[7].GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// A direct-restore counterpart to Dad_Work_1. It applies the end state of the girl scenes
    /// without playing timeline 2.
    /// </summary>
    public void Dad_Work_2()
    {
        Elements_Act[11].SetActive(false);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Dad_Work_2_Corut());
    }

    IEnumerator Dad_Work_2_Corut()
    {

        // This uses the same VHS_Config rule as Dad_Work_1_Corut.
        FlashBack_VHS_On = false;
        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
            FlashBack_VHS_On = true;
        }

        Scene_Loaded.Menu_Script.VHS_Set();

        // Everything up to the 0.1 s wait runs in the calling frame, right after the fade started
        // in Dad_Work_2.
        Dorveno_NotCanInventar();

        Elements_Act[16].SetActive(false);

        Elements_Act[3].GetComponent<Animator>().SetTrigger("Fast_Stand");

        Elements_Act[2].GetComponent<BoxCollider>().enabled = false;

        Elements_Act[0].SetActive(false);

        Elements_Act[5].SetActive(false);
        Elements_Act[6].SetActive(true);

        Elements_Act[12].SetActive(false);

        Elements_Act[9].SetActive(false);
        // With gravity on and isKinematic off, element 8 is moved by the physics simulation
        // instead of by script or animation.
        Elements_Act[8].GetComponent<Rigidbody>().useGravity = true;
        Elements_Act[8].GetComponent<Rigidbody>().isKinematic = false;
        Elements_Act[7].GetComponent<Animator>().enabled = false;
        Elements_Act[18].SetActive(false);

        yield return new WaitForSeconds(0.1f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);

        PlayerPose(2);


        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Take_Dron_Condens_Key();
        }

        Fleshka_Gife();
        // Sets the same clothing index and flashlight flag as Dad_Work_1_Corut, so both paths
        // leave the player equal in these respects.
        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;

        Elements_Act[0].SetActive(false);
        Elements_Act[1].SetActive(false);

        Music[2].Play();
        Music[3].Play();
    }

    /// <summary>
    /// Plays timeline 0 and moves the camera into it 2 s later. Start_DorvenoMeet_Bot_Corut stops
    /// this director.
    /// </summary>
    public void PoligonStart_Scene()
    {
        director[0].Play();
        StartCoroutine(PoligonStart_Scene_Corut());
    }

    IEnumerator PoligonStart_Scene_Corut()
    {
        yield return new WaitForSeconds(2);
        CameraInTimeline_On();
    }

    /// <summary>
    /// Shows subtitle 8 on channel 1 and points the player's VHS post-effect animator at element
    /// 20.
    /// </summary>
    public void Dad_Work_Subtitles()
    {
        Subtitles_Uni(8,1);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ChangePosteffectAnimatorForVHS(Elements_Act[20]);
        StartCoroutine(Dad_Work_Subtitles_Corut());
    }

    /// <summary>
    /// Subtitle 5 appears at 9 s, subtitle 6 at 11 s and subtitle 7 at 14 s, and the Poligon music
    /// starts at 18 s after Dad_Work_Subtitles.
    /// </summary>
    IEnumerator Dad_Work_Subtitles_Corut()
        {
        yield return new WaitForSeconds(9);
        Subtitles_Uni(5, 1);

        yield return new WaitForSeconds(2);
        Subtitles_Uni(6, 1);

        yield return new WaitForSeconds(3);
        Subtitles_Uni(7, 1);

        yield return new WaitForSeconds(4);
        Scene_Loaded.Menu_Script.MusicPoligon.Play();
    }


    /// <summary>
    /// Element 11 is shown here, while Dad_Work_1 and Dad_Work_2 hide it.
    /// </summary>
    public void Start_DorvenoMeet_Bot()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(2);
        Elements_Act[11].SetActive(true);
        StartCoroutine(Start_DorvenoMeet_Bot_Corut());
    }

    /// <summary>
    /// After 3 s it turns the VHS effect off, switches from timeline 0 to timeline 1, fades in, and
    /// sets the fog.
    /// </summary>
    IEnumerator Start_DorvenoMeet_Bot_Corut()
    {
        yield return new WaitForSeconds(3);
        FlashBack_VHS_On = false;
        Scene_Loaded.Menu_Script.VHS_Set();
        
        director[0].Stop();

        director[1].Play();

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);


        RenderSettings.fogDensity = Fog_Level[0]; // Global Fog
        RenderSettings.fogColor = FogColor[1];
        // In Linear mode Unity uses only the start and end distances, fading from 5 to 16 units.
        // fogDensity applies only to the exponential modes.
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = 5;
        RenderSettings.fogEndDistance = 16;

        Cut_ID = 1;
        CutScene_ID = 71;
        CutSceneReady_All();
    }

    /// <summary>
    /// When the skip-block object is active, the standard level-end cutscene path runs first. The
    /// fade and delayed save follow either way.
    /// </summary>
    public void To_Cascade()
    {

        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SKIP_Button_Block.activeSelf)
        {
            CutScene_End_Standart_ToNewLevel();
        }

        Cut_ID = 0;

        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(5);

        StartCoroutine(To_Cascade_Corut());
    }

    IEnumerator To_Cascade_Corut()
    {
        yield return new WaitForSeconds(2);

        // The trigger gets the current Menu_Script before SaveGame runs. Director 1, started in
        // Start_DorvenoMeet_Bot_Corut, is stopped in between.
        Save_Trigger_Comp[1].Menu_Script = Scene_Loaded.Menu_Script;
        director[1].Stop();
        Save_Trigger_Comp[1].SaveGame();
    }

    public void Cascade_ToolUp()
    {
        StartCoroutine(Cascade_ToolUp_Corut());
    }

    /// <summary>
    /// After 3 s, element 63 is hidden if the player holds ItemsAll[9] or has ToolUpgrade equal to
    /// 1. Either one is enough, while a ToolUpgrade of 2 alone does not hide it.
    /// </summary>
    IEnumerator Cascade_ToolUp_Corut()
    {
        yield return new WaitForSeconds(3);
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[9] || Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ToolUpgrade == 1)
        {
            Elements_Act[63].SetActive(false);
        }
    }

    /// <summary>
    /// Enters the cascade level. It plays the intro camera cut unless the last session set
    /// RestartMode.
    /// </summary>
    public void Cascade_1()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Cascade_1_Corut());
    }
    IEnumerator Cascade_1_Corut()
    {



        yield return new WaitForSeconds(0.1f);

        Elements_Act[58].SetActive(false);

        PlayerPose(1);

        if (Scene_Loaded.Menu_Script)
        {
            Take_Dron_Condens_Key();
            Fleshka_Gife();
        }

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[19] = 1;

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.NewLayers();
            // Disabling the controller and camera and pose control and marking the player busy
            // hand the view to the camera animator for the intro.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;

            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.PlayerBusy = true;
            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.CameraControl = false;
            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.PlayerPoseControl = false;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera.enabled = false;

            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = false;

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);

            StartCutScene = true;

            // PlayerPrefs.GetInt returns 0 for a missing key, so the intro plays unless
            // RestartMode was stored as 1. The key is reset to 0 right after, so only one load
            // skips it.
            if(PlayerPrefs.GetInt("RestartMode") == 1)
            {
                StartCutScene = false;
            }

            PlayerPrefs.SetInt("RestartMode", 0);

            if (StartCutScene)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetTrigger("Camera_Cascade_FirstCut");
            }


            // The restart path applies at once what the intro path applies at its end: player
            // control, default layers, camera animator, hiding element 13, and the robot's
            // FastWork trigger in place of the dialogue.
            if (!StartCutScene)
            {
                PlayerPose(1);
                Player_Camera_TargetOff();

                Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = true;

                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DefLayers();

                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera.enabled = true;

                Elements_Act[13].SetActive(false);
                Elements_Act[12].GetComponent<Animator>().SetTrigger("FastWork");
                Elements_Act[14].SetActive(false);
                Elements_Act[15].SetActive(true);
                Elements_Act[16].GetComponent<Animator>().SetTrigger("Open");
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = false;
            }

        }

        // The fade-in starts 0.6 s after Cascade_1, and the cascade bots spawn in both paths.
        yield return new WaitForSeconds(0.5f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.3f);

        ScatteringFog_On_Cascade();

        Music[0].Play();


        SpawnController.Spawn_Cascade_Bots();

        // StartCutScene is a field set earlier in this coroutine, so the choice made before the
        // wait still holds here.
        if (StartCutScene)
        {
            StartCoroutine(Cascade_Robot_blue_Talk1());
        }

        yield return new WaitForSeconds(2);

        // The two waits put the release at about 25.6 s after Cascade_1. It runs on both paths, so
        // the restart path repeats these settings.
        yield return new WaitForSeconds(23);

        Player_Camera_TargetOff();

        Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = true;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DefLayers();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera.enabled = true;

        Elements_Act[13].SetActive(false);

    }

    /// <summary>
    /// The base scattering fog is switched on before the cascade-specific settings, and the River
    /// variant follows the same order.
    /// </summary>
    public void ScatteringFog_On_Cascade()
    {
        ScatteringFog_On();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ScatteringFog_Cascade();
    }

    public void ScatteringFog_On_River()
    {
        ScatteringFog_On();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ScatteringFog_River();
    }

    IEnumerator Cascade_Robot_blue_Talk1()
    {
        yield return new WaitForSeconds(5);
        Subtitles_Uni(9, 0);
        yield return new WaitForSeconds(6);
        Subtitles_Uni(10, 0);
        yield return new WaitForSeconds(7);
        Subtitles_Uni(11, 0);

        yield return new WaitForSeconds(8);
        Subtitles_Uni(12, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.GlitchActHard();
        yield return new WaitForSeconds(9);
        Subtitles_Uni(13, 0);

        yield return new WaitForSeconds(6);
        Subtitles_Uni(14, 0);

        yield return new WaitForSeconds(6);
        Subtitles_Uni(15, 0);
        yield return new WaitForSeconds(8);
        Subtitles_Uni(16, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.GlitchActHard();
        yield return new WaitForSeconds(6);
        Subtitles_Uni(17, 0);

        yield return new WaitForSeconds(10);
        Subtitles_Uni(18, 0);

        yield return new WaitForSeconds(5);
        Elements_Act[12].GetComponent<Animator>().SetTrigger("Work");
    }

    //33  Включение света каскад

    public void Cascade_Power_On()
    {

        // Powers the cascade on. It swaps object sets, enables colliders 7, 11 and 62, lights the
        // lamp material and powers the terminal on element 53.
        Elements_Act[2].SetActive(false);
        Elements_Act[4].SetActive(true);

        Elements_Act[5].SetActive(false);
        Elements_Act[6].SetActive(true);
        Elements_Act[7].SetActive(true);
        Elements_Act[7].GetComponent<BoxCollider>().enabled = true;
        Elements_Act[11].GetComponent<BoxCollider>().enabled = true;

        Elements_Act[62].GetComponent<BoxCollider>().enabled = true;

        // The save through slot 0 runs 2 s later, after every change in this method.
        StartCoroutine(Cascade_Power_On_Save());

        Elements_Act[17].SetActive(true);

        CascadeLampMat_On();

        Elements_Act[53].GetComponent<TakeItem>().Terminal_PowerOn();
    }

    IEnumerator Cascade_Power_On_Save()
        {
        yield return new WaitForSeconds(2);
        Save_Trigger_Comp[0].SaveGame();
    }

    //34 Включился робот-дрон каскад

    public void Cascade_Robot_1_On_Start()
    {
        // The robot sequence runs as a coroutine so its timed steps do not block the caller.
        StartCoroutine(Cascade_Robot_1_On());
    }

    IEnumerator Cascade_Robot_1_On()
    {

        // The Sound_FadeLevel component is enabled before SoundOff is set, so the flag is seen by
        // an active component.
        Music[13].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        Music[13].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;


        SpawnController.Bot_List_Simple[0].GetComponent<NavMeshAgent>().acceleration = 9f;

        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().CanLost = false;

        // The multiplication applies on every run, so a bot at 100 life drops to 60, and a second
        // run leaves it at 36.
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().Life *= 0.6f;

        SpawnController.Bot_List_Simple[0].SetActive(true);
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().Can_look_Player = false;
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().LaserAttack_Hard = false;
        // HardTarget_Mode aims the bot at element 10 while looking at the player is off. Both are
        // reversed later in this coroutine.
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().HardTarget_Mode = true;
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().HardTarget = Elements_Act[10].transform;
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().HelperAlertLookUs_Play();
        yield return new WaitForSeconds(0.4f);

        Music[0].Stop();

        yield return new WaitForSeconds(0.4f);

        // Counting the waits, Music[0] stops at 0.4 s, Music[14] starts and the hard target is
        // released at 3.3 s, and player detection resumes at 4.3 s.
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(1);
        Music[14].Play();
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().HardTarget_Mode = false;
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().Speed_Stop = 1.0f;
        yield return new WaitForSeconds(1);

        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().Can_look_Player = true;

        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().LookDetect();

        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().randomDist = 2;

    }

    /// <summary>
    /// SkyBox[4] is used as a Material here. Black emission turns the lamp glow off and
    /// CascadeLampMat_On sets it to white.
    /// </summary>
    public void CascadeLampMat_Off()
    {
        SkyBox[4].SetColor("_EmissionColor", Color.black);
    }
    
    public void CascadeLampMat_On()
    {
        SkyBox[4].SetColor("_EmissionColor", Color.white);

        Debug.Log("CascadeLampMat_On");
    }

    /// <summary>
    /// Forwards to the player controller. The Cascade and River variants call it before their own
    /// settings.
    /// </summary>
    public void ScatteringFog_On()
    {

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ScatteringFog_On();
    }

    /// <summary>
    /// Swaps element 51 for element 52.
    /// </summary>
    public void Cascade_Ograda()
    {
        Elements_Act[51].SetActive(false);
        Elements_Act[52].SetActive(true);
    }

    /// <summary>
    /// Restores the cascade state past the blue-bot room. Unlike Cascade_1, it skips the intro and
    /// does not read RestartMode.
    /// </summary>
    public void Cascade_2()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Cascade_2_Corut());
    }
    IEnumerator Cascade_2_Corut()
    {
        yield return new WaitForSeconds(0.1f);

        Elements_Act[58].SetActive(false);

        // The fog is set before the fade-in begins, so the first visible frame already has it.
        ScatteringFog_On_Cascade();

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[19] = 1;

        PlayerPose(2);

        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Take_Dron_Condens_Key();
            Fleshka_Gife();
        }

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);

        // Robots spawn before the room is marked done and the robot gets its FastWork trigger.
        Cascade_BlueBotRoomDone_Spawn_Robots();

        Elements_Act[12].GetComponent<Animator>().SetTrigger("FastWork");

        Cascade_RoomBlueBot_Done();
    }


    /// <summary>
    /// Shows subtitle 19 on channel 0.
    /// </summary>
    public void Cascade_BlueBot_DoorOpen()
    {
        Subtitles_Uni(19, 0);
    }
}
