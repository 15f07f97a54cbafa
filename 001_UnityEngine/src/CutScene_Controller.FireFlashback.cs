/*
 * Runs scripted story sequences for the base at night, the base in the morning and the flashbacks.
 * Most public entry points do some scene setup at once and then start a coroutine that paces the
 * rest with WaitForSeconds. The steps act on arrays shared across this partial class: Elements_Act
 * scene objects are shown, hidden, retagged or driven through their components, alongside the
 * Sound and Music audio sources, the director timelines and the Save_Trigger_Comp savers. Player
 * state is reached through Scene_Loaded.Menu_Script and its Loader_Script.Player_Controller. A
 * locked sequence clears the controller, camera, pose and busy flags at its start and sets them
 * back at its end. The flashback entry points follow one order: start the black screen and hide
 * objects, then in the coroutine set the outfit, VHS and pose, arrange the doors, end the black
 * screen and retarget the bot on Elements_Act[10].
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Rendering;
using UnityEngine.AI;
using UnityEngine.Playables;

public partial class CutScene_Controller : MonoBehaviour
{
    #region BAZA_NIGHT
    IEnumerator Baza_Night_Cut_Corut()
    {
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = false;
        // The camera is aimed at the first child of entry 1 of Scene_Loaded.PlayerPose, the array,
        // not the PlayerPose method called further down.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[1].GetChild(0);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
        
        yield return new WaitForSeconds(0.3f);

        // This call takes a much smaller argument than the call made after the 5 s wait.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.001f);

        yield return new WaitForSeconds(2f);
        
        Sound[10].Play();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubtitlesOrder_1();
        Partner_Sound_Play_Baze(0);

        yield return new WaitForSeconds(5f);

        // Movement is returned only after the 5 s wait that covers the opening sound and
        // subtitles.
        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);

        // The pose is applied three times, 0.1 s apart. The last time comes after camera control
        // is back on.
        PlayerPose(1);

        yield return new WaitForSeconds(0.1f);

        PlayerPose(1);

        yield return new WaitForSeconds(0.1f);

        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
        }

        PlayerPose(1);

        yield return new WaitForSeconds(0.8f);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Heal_Point_Show = true;

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
        
        Partner_Sound_Play(46);

        yield return new WaitForSeconds(3f);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubtitlesOrder_0();

        yield return new WaitForSeconds(7f);

        Partner_Sound_Play(1);

        yield return new WaitForSeconds(8f);

        Partner_Sound_Play(2);
    }

    public void NightSpider_Run_1()
    {
        director[2].Play();

    }

        public void MolodecDorveno()
    {
        StartCoroutine(MolodecDorveno_Corut());
    }

    IEnumerator MolodecDorveno_Corut()
    {
        // Partner voice 28 plays 2 s after MolodecDorveno is called. Nothing else in the sequence
        // is delayed.
        yield return new WaitForSeconds(2f);

        Partner_UinversalVoice(28);
    }
    #endregion BAZA_NIGHT

    #region BAZA_MORNING_MOM_ATTACK
    /// <summary>
    /// Starts the mom attack: it fades out Music[1] through its Sound_FadeLevel flag, plays the
    /// director[0] timeline with the timeline camera on, and starts a 30 s follow-up coroutine.
    /// </summary>
    public void Baza_MomAttack()
    {
        Elements_Act[56].SetActive(false);
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;
        
        Music[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        
        director[0].Play();
        CameraInTimeline_On();
        
        StartCoroutine(Baza_MomAttack_Corut());

        // Setting both objects to Untagged takes them out of any tag-based check they matched
        // before.
        Elements_Act[73].gameObject.tag = "Untagged";
        Elements_Act[74].gameObject.tag = "Untagged";
    }

    IEnumerator Baza_MomAttack_Corut()
    {
        // Exactly 30 s after Baza_MomAttack, the Terrain component on Elements_Act[40] is switched
        // off, so Unity stops drawing that terrain.
        yield return new WaitForSeconds(30f);

        Elements_Act[40].GetComponent<Terrain>().enabled = false;


    }
    #endregion BAZA_MORNING_MOM_ATTACK

    #region BAZA_MORNING
    public void FireStart()
    {
        // Sound[3] is started and then given its SoundOn fade flag, so the fade acts on a source
        // that is already playing.
        Sound[3].Play();
        
        Sound[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;

        Music[2].Play();

        // Main task 13 is set to 0 and task 14 to 1. Baza_Night_Tunnel writes the same pair, so
        // either entry point leaves the task list in the same state.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[13] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[14] = 1;

    }

    public void Baza_Night_Tunnel()
    {
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;

        // StartCoroutine runs Baza_Night_Tunnel_Corut up to its first yield straight away.
        // Everything else in this method therefore finishes before the coroutine applies pose 2,
        // 0.3 s later.
        StartCoroutine(Baza_Night_Tunnel_Corut());

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[13] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[14] = 1;


        DronOn();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;

        Elements_Act[53].SetActive(true);

        // Clearing the parent keeps the object's world position, so it stays where it is before it
        // is shown.
        Elements_Act[35].transform.parent = null;
        Elements_Act[35].SetActive(true);

        Elements_Act[37].transform.localEulerAngles = new Vector3(0, 0, -120);

        // Shadow casting is turned off only on the terrain in Elements_Act[63].
        Elements_Act[63].GetComponent<Terrain>().shadowCastingMode = ShadowCastingMode.Off;

        Music[2].Play();

        // Sets the base walk speed to 0.6. Nothing in this file resets it.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.6f;
        
        BaseAttack_GO_Off();



        SpawnController.Spawn_Robot_Kid_Tunnel();

        // These four objects are hidden only after the tunnel robot spawn has been requested.
        Elements_Act[47].SetActive(false);
        Elements_Act[48].SetActive(false);

        Elements_Act[62].SetActive(false);
        Elements_Act[60].SetActive(false);

    }

    IEnumerator Baza_Night_Tunnel_Corut()
    {
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;

        yield return new WaitForSeconds(0.3f);


        // Pose 2 is applied before the controller is enabled, so the player starts moving from the
        // new pose.
        PlayerPose(2);
        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.4f);

        Elements_Act[61].SetActive(false);

    }

    #endregion BAZA_MORNING

    #region BAZA_NIGHT_END
    public void Baza_Night_Fin_Black()
    {
        StartCoroutine(SimpleFromBlack_uni());
    }

    public void Baza_Night_Fin()
    {
        // Both IDs are written before CutSceneReady_All is called. The director[1] timeline and
        // the menu's after-night music then start in the same frame.
        Cut_ID = 1;
        CutScene_ID = 42;

        CutSceneReady_All();

        director[1].Play();

        Scene_Loaded.Menu_Script.MusicAfterNightBaza.Play();


    }
    #endregion BAZA_NIGHT_END

    #region FIREFLASHBACK

    public void Flashback_Gram()
    {
        Elements_Act[12].SetActive(false);
        Elements_Act[14].SetActive(false);

        // The black screen starts now. The coroutine ends it 0.5 s later, after the pose and scene
        // changes are done out of view.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);


        StartCoroutine(Flashback_Gram_Corut());


    }

    public void CrowFallScene()
    {
        Elements_Act[51].GetComponent<CrowFall_Controller>().PlayFalling();
    }

    public void PartnerNightPhraze()
    {
        Partner_Sound_Play_Baze(6);
    }

    /// <summary>
    /// First flashback: it sets the outfit and pose, locks the player, runs the chapter text,
    /// music, sound and two mind steps, and returns full control at about 9.5 s (0.1 + 0.4 + 1 + 1
    /// + 1 + 4 + 2).
    /// </summary>
    IEnumerator Flashback_Gram_Corut()
    {
        yield return new WaitForSeconds(0.1f);

        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();

        PlayerPose(1);

        if (Scene_Loaded.Menu_Script != null)
        {
            // The controller, busy, camera and pose flags cleared here are set back at the end of
            // this coroutine. After_Gram_Meet also sets them back.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;

            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.PlayerBusy = true;
            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.CameraControl = false;
            Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.PlayerPoseControl = false;

            // The camera Animator is enabled before the trigger is set, so the Camera_Sleep_2_Off
            // transition can run on its next update.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetTrigger("Camera_Sleep_2_Off");

        }

        PlayerPose(1);

        // With VHS_Config at 1, FlashBack_VHS_On is recorded and the VHS effect is applied. Any
        // other value leaves both unchanged. Each flashback coroutine repeats this block.
        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
             FlashBack_VHS_On = true;
            Scene_Loaded.Menu_Script.VHS_Set();
        }

        Dorveno_NotCanInventar();

        Elements_Act[5].SetActive(false);
        
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;

        Elements_Act[8].GetComponent<Animator>().SetBool("CloseIdle",true);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Can_LightAnalize = true;

        yield return new WaitForSeconds(0.4f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.4f);

        // The chapter text is started together with the fade out of black.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(3f, 5, 5);

        yield return new WaitForSeconds(1f);

        Music[7].Play();
        
        yield return new WaitForSeconds(1f);

        Sound[4].Play();

        yield return new WaitForSeconds(1f);

        Dorveno_Mind_Start(2);

        yield return new WaitForSeconds(4f);
        
        // The sound level 0.3 call and mind step 3 come 4 s after step 2, and 2 s before control
        // returns.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.ActionBase_PlayBabkaLevel(0.3f);

        Dorveno_Mind_Start(3);
        
        yield return new WaitForSeconds(2f);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.PlayerBusy = false;
        Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.CameraControl = true;
        Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.PlayerPoseControl = true;

        // The bot's look distance is set from DifID after control is back. The other flashbacks do
        // this right after the black screen ends.
        Elements_Act[10].GetComponent<Buratino_Controller>().Look_Dist_Difficult(DifID);
    }


    /// <summary>
    /// _VAR selects the coroutine: 0 runs Flashback_Gram_Corut_2 and 1 runs
    /// Flashback_Gram_Corut_2_DOP. Any other value starts neither, so only the shared setup above
    /// is done.
    /// </summary>
    public void Flashback_Gram_2(int _VAR)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);

        Elements_Act[12].SetActive(false);
        Elements_Act[14].SetActive(false);

        Elements_Act[18].tag = "Untagged";
        Elements_Act[19].tag = "Untagged";
        Elements_Act[30].SetActive(false);
        if(_VAR == 0)
        {
             StartCoroutine(Flashback_Gram_Corut_2());
        }
        if(_VAR == 1)
        {
            StartCoroutine(Flashback_Gram_Corut_2_DOP());
        }

        
    }

    /// <summary>
    /// This variant applies pose 2, plays Music[10] and shows Elements_Act[57]. It ends the same
    /// way as After_Gram_MeetMusic: 0.3 s after the fade, Sound[8] plays and Elements_Act[53] is
    /// tagged Subject.
    /// </summary>
    IEnumerator Flashback_Gram_Corut_2()
    {
        yield return new WaitForSeconds(0.1f);


        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();

        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
             FlashBack_VHS_On = true;
            Scene_Loaded.Menu_Script.VHS_Set();
        }
        Dorveno_NotCanInventar();

        // Pose 2 is set before the controller is enabled, as in the tunnel sequence.
        PlayerPose(2);


        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }


        Music[10].Play();

        Elements_Act[38].SetActive(false);
        Elements_Act[57].SetActive(true);
        Elements_Act[58].GetComponent<BoxCollider>().enabled = true;


        // Both animators are set to CloseIdle and Elements_Act[6] gets its obstacle and collider,
        // so that object blocks both navigation and movement.
        Elements_Act[4].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<NavMeshObstacle>().enabled = true;
        Elements_Act[5].SetActive(true);

        Elements_Act[7].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<BoxCollider>().enabled = true;

        Elements_Act[8].GetComponent<Animator>().SetBool("Open", true);

        Elements_Act[11].SetActive(false);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Can_LightAnalize = true;

        yield return new WaitForSeconds(0.4f);

        // The black screen ends 0.5 s after the coroutine starts. The bot's look distance is set
        // in the same frame.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);


        Elements_Act[10].GetComponent<Buratino_Controller>().Look_Dist_Difficult(DifID);
        yield return new WaitForSeconds(0.3f);

        Sound[8].Play();
        Elements_Act[53].tag = "Subject";


    }
    /// <summary>
    /// This variant differs from Flashback_Gram_Corut_2 in several ways: pose 10, no music,
    /// Elements_Act[5] hidden instead of shown, door 20 closed and untagged, and the bot placed at
    /// the Elements_Act[59] anchor. It ends by writing RestartMode.
    /// </summary>
    IEnumerator Flashback_Gram_Corut_2_DOP()
    {
        yield return new WaitForSeconds(0.1f);


        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();

        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
            FlashBack_VHS_On = true;
            Scene_Loaded.Menu_Script.VHS_Set();
        }
        Dorveno_NotCanInventar();

        PlayerPose(10);


        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }



        Elements_Act[38].SetActive(false);


        Elements_Act[4].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<NavMeshObstacle>().enabled = true;
        Elements_Act[5].SetActive(false);

        Elements_Act[7].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<BoxCollider>().enabled = true;

        Elements_Act[8].GetComponent<Animator>().SetBool("Open", true);

        Elements_Act[11].SetActive(false);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Can_LightAnalize = true;

        yield return new WaitForSeconds(0.4f);

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);


        Elements_Act[10].GetComponent<Buratino_Controller>().Look_Dist_Difficult(DifID);
        yield return new WaitForSeconds(0.3f);

        Elements_Act[53].tag = "Subject";
        // Open is written first and LoadState is called after it. Every door reset in this file
        // uses this same pair.
        Elements_Act[20].GetComponent<Base_Door_Script>().Open = 0;
        Elements_Act[20].GetComponent<Base_Door_Script>().LoadState();
        Elements_Act[20].tag = "Untagged";

        // Gram_Position_DOp starts a coroutine that keeps Elements_Act[3] off for 1 s. The 0.5 s
        // wait here means the second look-distance call happens while Elements_Act[3] is still
        // off.
        Gram_Position_DOp();
        yield return new WaitForSeconds(0.5f);
        Elements_Act[10].GetComponent<Buratino_Controller>().Look_Dist_Difficult(DifID);
        
        // Stores 0 under the RestartMode key. PlayerPrefs keeps the value across sessions.
        PlayerPrefs.SetInt("RestartMode", 0);
    }

    /// <summary>
    /// Closes the door on Elements_Act[6] with the Open/LoadState pair. It also turns on that
    /// door's collider and NavMeshObstacle and sets CloseIdle on the animator of Elements_Act[7].
    /// </summary>
    public void DoorKalitka_Close()
    {
        Elements_Act[6].GetComponent<BoxCollider>().enabled = true;
        Elements_Act[6].GetComponent<NavMeshObstacle>().enabled = true;
        Elements_Act[6].GetComponent<Base_Door_Script>().Open = 0;
        Elements_Act[6].GetComponent<Base_Door_Script>().LoadState();
        Elements_Act[7].GetComponent<Animator>().SetBool("CloseIdle", true);

    }

    public void After_Gram_MeetMusic()
    {
        Elements_Act[57].SetActive(true);
        
        Music[10].Play();
        
        Sound[8].Play();
        
        Elements_Act[53].tag = "Subject";


    }
    public void After_Gram_Meet()
    {
        // Stops the director[0] timeline before giving control back. The flags restored here are
        // the ones Flashback_Gram_Corut clears.
        director[0].Stop();

        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
        }

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.Voice_Breathe.Play();

        // The door is closed after control returns, in the same frame, so the player never moves
        // with it still open.
        DoorKalitka_Close();

        Elements_Act[12].SetActive(false);

        Elements_Act[45].SetActive(false);

    }

    public void After_Gram_Door1()
    {
        Elements_Act[13].GetComponent<Animator>().SetTrigger("AfterGram_1");
    }

    public void After_Gram_Door2()
    {
        Elements_Act[13].GetComponent<Animator>().SetTrigger("After_Gram_Close");
    }
    
    public void Save_Gram()
    {
        // Waits 0.8 s, resets door 20, and only then calls SaveGame. Any state the save reads from
        // that door will be the closed, untagged state.
        StartCoroutine(Save_Gram_Corut_3());
    }

    IEnumerator Save_Gram_Corut_3()
    {
        yield return new WaitForSeconds(0.8f);
        
        Elements_Act[20].GetComponent<Base_Door_Script>().Open = 0;
        Elements_Act[20].GetComponent<Base_Door_Script>().LoadState();
        Elements_Act[20].tag = "Untagged";
        
        Save_Trigger_Comp[1].SaveGame();
    }

    #endregion FIREFLASHBACK

    #region FIREFLASHBACK_2

    /// <summary>
    /// Builds the third flashback from the same setup as Flashback_Gram_2, plus hiding
    /// Elements_Act[38], starting Music[4] and running the red alert.
    /// </summary>
    public void Flashback_Gram_3()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);

        Elements_Act[12].SetActive(false);
        Elements_Act[14].SetActive(false);

        Elements_Act[18].tag = "Untagged";
        Elements_Act[19].tag = "Untagged";
        Elements_Act[30].SetActive(false);

        Elements_Act[38].SetActive(false);


        Music[4].Play();

        // Babka_RedAlert starts a 2 s coroutine that sets CloseIdle false on Elements_Act[7]. The
        // coroutine below sets CloseIdle true at 0.1 s, so the animator ends with CloseIdle false
        // at 2 s.
        Babka_RedAlert();//отдельно

        StartCoroutine(Flashback_Gram_Corut_3());
    }

    /// <summary>
    /// Third flashback: pose 3, the bot placed at the Elements_Act[54] anchor, door 20 closed at
    /// 0.6 s, the black screen ended in the same frame, and Sound[9] played 1 s later.
    /// </summary>
    IEnumerator Flashback_Gram_Corut_3()
    {
        yield return new WaitForSeconds(0.1f);

        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();

        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
             FlashBack_VHS_On = true;
            Scene_Loaded.Menu_Script.VHS_Set();
        }

        Dorveno_NotCanInventar();

        PlayerPose(3);


        if (Scene_Loaded.Menu_Script != null)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        }


        Elements_Act[57].SetActive(false);


        Elements_Act[4].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<NavMeshObstacle>().enabled = true;
        Elements_Act[5].SetActive(false);

        Elements_Act[7].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<BoxCollider>().enabled = true;

        Elements_Act[8].GetComponent<Animator>().SetBool("Open", true);

        Elements_Act[11].SetActive(false);

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Can_LightAnalize = true;

        // Gram_Position_IfOff is called before the 0.5 s wait. Its 1 s reposition coroutine is
        // still running when the fade ends.
        Gram_Position_IfOff();

        yield return new WaitForSeconds(0.5f);

        Elements_Act[20].GetComponent<Base_Door_Script>().Open = 0;
        Elements_Act[20].GetComponent<Base_Door_Script>().LoadState();
        Elements_Act[20].tag = "Untagged";


        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);


        Elements_Act[10].GetComponent<Buratino_Controller>().Look_Dist_Difficult(DifID);

        yield return new WaitForSeconds(1f);

        Sound[9].Play();


        yield return new WaitForSeconds(1f);

    }

    public void Babka_MeetMusic()
    {
        Music[1].Play();
    }

    public void InParentRoom()
    {
        StartCoroutine(InParentRoom_Corut_3());

    }

    IEnumerator InParentRoom_Corut_3()
    {
        // A Door_Glazok_ID of -1 is written on the TakeItem of Elements_Act[35] before the
        // sequence starts.
        Elements_Act[35].GetComponent<TakeItem>().Door_Glazok_ID = -1;

        // Timeline from the call: Sound[7] at 6.5 s, Sound[3] and Sound[5] at 7.5 s, the second
        // subtitles at 8.5 s, the voice clip at 14.5 s and the door changes at 17.5 s.
        Subtitles_Uni(1, 1);

        yield return new WaitForSeconds(6.5f);

        Sound[7].Play();

        yield return new WaitForSeconds(1f);

        Sound[3].Play();
        Sound[5].Play();

        yield return new WaitForSeconds(1f);

        Subtitles_Uni(0, 0);

        yield return new WaitForSeconds(6f);

        // A LangVoiceID of 0 selects Audio_Clip[0]. Any other value selects Audio_Clip[1]. The
        // clip is assigned before Play so the chosen language is heard.
        if (Scene_Loaded.Menu_Script.LangVoiceID == 0)
        {
            Sound[2].clip = Audio_Clip[0];
        }
        else
        {
            Sound[2].clip = Audio_Clip[1];
        }

        Sound[2].Play();

        yield return new WaitForSeconds(3f);


        // Door 20 becomes interactable (tag Subject, ActID 3, CloseID 0) at the moment door 6 is
        // closed and given CloseID 1.
        Elements_Act[20].tag = "Subject";
        Elements_Act[20].GetComponent<Base_Door_Script>().ActID = 3;
        Elements_Act[20].GetComponent<Base_Door_Script>().CloseID = 0;

        Elements_Act[6].GetComponent<Base_Door_Script>().Open = 0;
        Elements_Act[6].GetComponent<Base_Door_Script>().LoadState();
        Elements_Act[7].GetComponent<Animator>().SetBool("CloseIdle", true);
        Elements_Act[6].GetComponent<Base_Door_Script>().CloseID = 1;

        Elements_Act[36].GetComponent<TakeItem>().ActionGO[0].SetActive(true);
        Elements_Act[37].SetActive(true);
    }
    public void Babka_RedAlert()
    {
        // Starts the light animation and shows the alert objects 22 to 25 and 34. It also enables
        // the Animator on Elements_Act[46] and hides Elements_Act[31].
        Elements_Act[39].GetComponent<ControllerLight_HomeHeads>().Animat = true;
        Elements_Act[22].SetActive(true);
        Elements_Act[23].SetActive(true);
        Elements_Act[24].SetActive(true);
        Elements_Act[25].SetActive(true);

        Elements_Act[46].GetComponent<Animator>().enabled = true;

        Elements_Act[31].SetActive(false);

        Elements_Act[34].SetActive(true);

        StartCoroutine(Kalitka_CloseIdle_Off());
    }


    IEnumerator Kalitka_CloseIdle_Off()
    {
        // After 2 s, CloseIdle is cleared on the Elements_Act[7] animator. This overrides any
        // CloseIdle true set during those 2 s.
        yield return new WaitForSeconds(2f);
        Elements_Act[7].GetComponent<Animator>().SetBool("CloseIdle", false);
    }
    public void Babka_Music()
    {
        StartCoroutine(Babka_Music_Corut());
    }

    IEnumerator Babka_Music_Corut()
    {
        // Music[4] starts 5 s after Babka_Music is called.
        yield return new WaitForSeconds(5f);

        Music[4].Play();

    }

    /// <summary>
    /// pos is a Vector3 struct, so the position is copied when this is called. Later movement of
    /// its source does not change where the bot is sent.
    /// </summary>
    public void BabkaHear(Vector3 pos)
    {
        StartCoroutine(BabkaHear_Corut(pos));
    }

    IEnumerator BabkaHear_Corut(Vector3 pos)
    {
        // The obstacle on Elements_Act[4] comes on at 4 s. The bot hears pos at 9.5 s (4 + 5.5).
        yield return new WaitForSeconds(4f);

        Elements_Act[4].GetComponent<NavMeshObstacle>().enabled = true;

        yield return new WaitForSeconds(5.5f);
        Elements_Act[10].GetComponent<Buratino_Controller>().BotHear_OtherSound(pos);
    }

    /// <summary>
    /// Enables random finding, moves Elements_Act[16] to the Elements_Act[17] anchor, points the
    /// bot at the player's current position and calls RunOff. Gram_Position_IfOff does the same
    /// with anchor 54 and Gram_Position_DOp with anchor 59.
    /// </summary>
    public void Gram_Position()
    {
        Gram_Find();

        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar = false;
        Elements_Act[16].transform.position = Elements_Act[17].transform.position;
        Elements_Act[3].SetActive(true);

        Elements_Act[10].GetComponent<Buratino_Controller>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        Elements_Act[10].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        Elements_Act[10].GetComponent<Buratino_Controller>().RunOff();

        // StartCoroutine runs Gram_Position_Corut up to its first yield at once. Elements_Act[3],
        // switched on above, is therefore off again when this method returns, and comes back on 1
        // s later.
        StartCoroutine(Gram_Position_Corut(Elements_Act[17].transform.position));
    }

   public void Gram_Position_IfOff()
    {
        Gram_Find();

        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar = false;
        Elements_Act[16].transform.position = Elements_Act[54].transform.position;
        Elements_Act[3].SetActive(true);

        Elements_Act[10].GetComponent<Buratino_Controller>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        Elements_Act[10].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        Elements_Act[10].GetComponent<Buratino_Controller>().RunOff();

        StartCoroutine(Gram_Position_Corut(Elements_Act[54].transform.position));
    }
    public void Gram_Position_DOp()
    {
        Gram_Find();

        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar = false;
        Elements_Act[16].transform.position = Elements_Act[59].transform.position;
        Elements_Act[3].SetActive(true);

        Elements_Act[10].GetComponent<Buratino_Controller>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        Elements_Act[10].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
        Elements_Act[10].GetComponent<Buratino_Controller>().RunOff();

        StartCoroutine(Gram_Position_Corut(Elements_Act[59].transform.position));
    }
    /// <summary>
    /// Hides Elements_Act[3], waits 1 s, moves Elements_Act[16] to _Pose and shows Elements_Act[3]
    /// again. _Pose is a copy, so a moved anchor is not followed.
    /// </summary>
    IEnumerator Gram_Position_Corut(Vector3 _Pose)
    {

        Elements_Act[3].SetActive(false);

        yield return new WaitForSeconds(1f);

        Elements_Act[16].transform.position = _Pose;
        Elements_Act[3].SetActive(true);
    }

    public void Gram_StartRun(GameObject _GO0, GameObject _GO1)
    {
        StartCoroutine(Gram_StartRun_Corut(_GO0, _GO1));
    }

    /// <summary>
    /// Chase sequence: hard target mode is on for the first 1 s, and the flashlight and rotation
    /// flags come back at 3.9 s. Random finding is then turned off and the target level is raised
    /// in steps.
    /// </summary>
    IEnumerator Gram_StartRun_Corut(GameObject _GO0, GameObject _GO1)
    {
        Elements_Act[26].GetComponent<BoxCollider>().enabled = false;
        Elements_Act[27].GetComponent<BoxCollider>().enabled = false;
        Elements_Act[28].GetComponent<BoxCollider>().enabled = false;

        HardWalkFromLocker = false;

        Elements_Act[47].GetComponent<Animator>().enabled = true;

        Elements_Act[10].GetComponent<Buratino_Controller>().Can_BodyRotate = false;
        Elements_Act[10].GetComponent<Buratino_Controller>().Flashlight_LookFast = false;
        Elements_Act[10].GetComponent<Buratino_Controller>().Flashlight_Detect = false;
        // The flashlight and rotation flags turned off here are turned back on together 3.9 s
        // later (1 + 2.9).
        Elements_Act[10].GetComponent<Buratino_Controller>().Hard_Target_Mode = true; ;

        Gram_Find();

        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar_Level = 0;
        Elements_Act[3].SetActive(true);

        Elements_Act[4].GetComponent<Animator>().SetBool("OpenFast", true);
        Elements_Act[4].GetComponent<AudioSource>().Play();

        Music[3].Play();


        Elements_Act[10].GetComponent<Buratino_Controller>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
        Elements_Act[10].GetComponent<Buratino_Controller>().BotHear_OtherSound(_GO0.transform.position);

        // BabkaHear and Babka_Music run as separate coroutines, so their 4 s, 9.5 s and 5 s delays
        // run alongside this one.
        BabkaHear(_GO1.transform.position);

        Babka_Music();

        Elements_Act[5].SetActive(false);

        yield return new WaitForSeconds(1f);

        Elements_Act[10].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;

        yield return new WaitForSeconds(2.9f);

        Elements_Act[10].GetComponent<Buratino_Controller>().Can_BodyRotate = true;
        Elements_Act[10].GetComponent<Buratino_Controller>().Flashlight_LookFast = true;
        Elements_Act[10].GetComponent<Buratino_Controller>().Flashlight_Detect = true;

        HardWalkFromLocker = true;

        // Random.Range with int bounds excludes the upper bound, so it returns 0 to 3 and the
        // branch has a 1 in 4 chance. Taken: level 1 at 3.9 s and again at 33.9 s, level 2 at 93.9
        // s, finding back on at 213.9 s. Not taken: level 1 at 63.9 s, level 2 at 123.9 s, finding
        // back on at 243.9 s.
        if (UnityEngine.Random.Range(0, 4) == 0)
        {
            Gram_Not_Find();
            Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar_Level = 1;
        }
        else
        {
            yield return new WaitForSeconds(30f);
        }

        yield return new WaitForSeconds(30f);
        Gram_Not_Find();
        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar_Level = 1;
        
        yield return new WaitForSeconds(60f);
        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar_Level = 2;


        yield return new WaitForSeconds(120f);
        // After the final 120 s wait, random finding is switched back on and Target_Point_NewVar
        // is cleared.
        Gram_Find();

        Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar = false;


    }

    /// <summary>
    /// Sets CanRandDorvenoFind on the bot to true. Each Gram_Position variant calls this first, and
    /// so does the chase coroutine.
    /// </summary>
    public void Gram_Find()
    {
        Elements_Act[10].GetComponent<Buratino_Controller>().CanRandDorvenoFind = true;
    }

    public void Gram_Not_Find()
    {
        Elements_Act[10].GetComponent<Buratino_Controller>().CanRandDorvenoFind = false;
    }

    public void Gram_End()
    {
        // The TextMesh on Elements_Act[44] is filled from subtitle entry 13 of the menu's in-game
        // subtitles before the end timeline starts.
        Elements_Act[44].GetComponent<TextMesh>().text = Scene_Loaded.Menu_Script.Subtitles_InGame.Subtitles_uni_Text[13];

        Music[6].Stop();
        Elements_Act[42].SetActive(false);

        Music[11].Stop();
        Danger_Music_Off();
        // Danger_Music_Off is called again after the Babka_End call, and the danger source also
        // gets its SoundOff fade flag.
        Danger_Music.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        director[1].Play();



        Elements_Act[21].SetActive(true);

        Elements_Act[3].SetActive(false);


        // Menu_Script is assigned to the saver before Babka_End is called on it.
        Save_Trigger_Comp[2].Menu_Script = Scene_Loaded.Menu_Script;
        Save_Trigger_Comp[2].Babka_End();


        Danger_Music_Off();


        StartCoroutine(Gram_End_AstralMusic());



    }

    IEnumerator Gram_End_AstralMusic()
    {
        // Elements_Act[43] and Sound[6] come on 5 s after Gram_End, and the menu's
        // Music_Stranger_Small plays at 8 s.
        yield return new WaitForSeconds(5f);

        Elements_Act[43].SetActive(true);

        Sound[6].Play();

        yield return new WaitForSeconds(3f);
        Scene_Loaded.Menu_Script.Music_Stranger_Small.Play();
    }

    public void DronMeetBot()
    {
        // The coroutine and the director[7] timeline start in the same frame.
        StartCoroutine(DronMeetBot_Corut());
        director[7].Play();
    }


    #endregion FIREFLASHBACK_2

}
