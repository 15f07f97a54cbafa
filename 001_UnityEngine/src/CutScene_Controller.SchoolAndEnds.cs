/*
 * Runs scripted story sequences as coroutines, using fixed waits between subtitle calls, music and
 * sound plays, PlayableDirector starts and stops, and toggles of scene objects picked by index
 * from arrays such as Elements_Act, Music, Sound and director. Public methods start these
 * sequences. Many of them take control from the player by disabling Player_Controller.controller
 * and pointing PlayerPoseTarget and CameraTarget at scene transforms, then later re-enable the
 * controller. The shared Cut_ID field marks a running cutscene, and CutScene_Play_Check reads it.
 * End handlers either go through CutScene_End_Standart to restore the gameplay camera, audio
 * listener and directors, or fade to black, wait and call SaveGame on one of the Save_Trigger_Comp
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class CutScene_Controller : MonoBehaviour
{

    /// <summary>
    /// Each wait is relative to the previous step, so subtitles 0 to 8 appear at 5, 12, 20.2, 26.9,
    /// 29.5, 32.1, 37.6, 44.1 and 47.1 seconds after the coroutine starts. Music[0] begins at the
    /// 12 second mark.
    /// </summary>
    IEnumerator Scool_Dialog()
    {
        yield return new WaitForSeconds(5);
        Subtitles_Uni(0, 0);
        yield return new WaitForSeconds(7);
        Subtitles_Uni(1, 0);
        Music[0].Play();
        // SoundOn is set on the Sound_FadeLevel of the same object in the same frame as Play, so
        // that component acts on the source that has just started.
        Music[0].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;
        yield return new WaitForSeconds(8.2f);
        Subtitles_Uni(2, 0);
        yield return new WaitForSeconds(6.7f);
        Subtitles_Uni(3, 0);
        yield return new WaitForSeconds(2.6f);
        Subtitles_Uni(4, 1);
        yield return new WaitForSeconds(2.6f);
        Subtitles_Uni(5, 2);
        yield return new WaitForSeconds(5.5f);
        Subtitles_Uni(6, 2);
        yield return new WaitForSeconds(6.5f);
        Subtitles_Uni(7, 1);
        yield return new WaitForSeconds(3f);
        Subtitles_Uni(8, 1);
    }

    /// <summary>
    /// Hands control back after the opening sequence. It re-enables the character controller, stops
    /// director[0], hides Elements_Act[11] and turns off the Camera on Elements_Act[20], the same
    /// camera that Driver_Dead_Corut turns on.
    /// </summary>
    public void Scool_CanWalk()
    {
        Player_Camera_TargetOff();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        director[0].Stop();
        Elements_Act[11].SetActive(false);
        Elements_Act[20].GetComponent<Camera>().enabled = false;
    }


    /// <summary>
    /// Elements_Act[18] is activated before the coroutine starts, so it is visible for the full 1
    /// second lead-in before the first line.
    /// </summary>
    public void Teacher_Talk()
    {
        Elements_Act[18].SetActive(true);
        StartCoroutine(Teacher_Talk_Corut());
    }
    IEnumerator Teacher_Talk_Corut()
    {
        yield return new WaitForSeconds(1);
        // The low-pass filter on VoiceSource[2] is enabled before subtitle 9 and is not turned off
        // anywhere in this coroutine.
        VoiceSource[2].GetComponent<AudioLowPassFilter>().enabled = true;
        Subtitles_Uni(9, 2);
        yield return new WaitForSeconds(6);
        // Before each of subtitles 10 to 13, the player's distance to Elements_Act[4] is checked
        // and Subtitles_Write is cleared when it is 4 units or more. For example, at 3.9 units the
        // flag is left as it is, and at 4.0 it is cleared. There is no check before subtitle 9.
        // The lines fall at 1, 7, 13, 23 and 29 seconds.
        if (Vector3.Distance(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position, Elements_Act[4].transform.position) >= 4f)
        {
            Subtitles_Write = false;
        }
        Subtitles_Uni(10, 2);
        yield return new WaitForSeconds(6);
        if (Vector3.Distance(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position, Elements_Act[4].transform.position) >= 4f)
        {
            Subtitles_Write = false;
        }
        Subtitles_Uni(11, 2);
        yield return new WaitForSeconds(10);
        if (Vector3.Distance(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position, Elements_Act[4].transform.position) >= 4f)
        {
            Subtitles_Write = false;
        }
        Subtitles_Uni(12, 2);
        yield return new WaitForSeconds(6);
        if (Vector3.Distance(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position, Elements_Act[4].transform.position) >= 4f)
        {
            Subtitles_Write = false;
        }
        Subtitles_Uni(13, 2);
    }


    /// <summary>
    /// Shows subtitle 18 with 5 as the second argument, the only place in this code that passes
    /// that value.
    /// </summary>
    public void GoodDay()
    {
        Subtitles_Uni(18, 5);
    }

    public void TakeCrowbar()
    {
        StartCoroutine(TakeCrowbar_Corut());
    }
    /// <summary>
    /// Music[1] starts fading first, and the timeline begins 0.2 s later. The player is locked
    /// between 0.2 s and 8.2 s. The remaining sounds follow at 9.2 s, and Music[3], Music[5] and
    /// Sound[3] start together at 11.2 s.
    /// </summary>
    IEnumerator TakeCrowbar_Corut()
    {
        Music[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(0.2f);
        director[1].Play();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SitState = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 1f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 1f;
        // The controller is disabled and target following switched on in the same frame before the
        // pose and camera targets are assigned, so player input does not fight the move toward
        // Elements_Act[7] and Elements_Act[8].
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
        Player_Camera_TargetOn();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[7].transform;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[8].transform;
        yield return new WaitForSeconds(1);
        Sound[0].Play();
        Elements_Act[19].SetActive(true);
        yield return new WaitForSeconds(7);
        // Control returns 7 seconds after the pickup sound. The crowbar objects Elements_Act[9]
        // and [10] are hidden, and Elements_Act[14] is swapped for Elements_Act[15] once
        // director[1] has stopped.
        Player_Camera_TargetOff();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        Elements_Act[9].SetActive(false);
        Elements_Act[10].SetActive(false);
        director[1].Stop();
        Elements_Act[14].SetActive(false);
        Elements_Act[15].SetActive(true);
        yield return new WaitForSeconds(1);
        Sound[1].Play();
        yield return new WaitForSeconds(2);
        Music[3].Play();
        Music[5].Play();
        Sound[3].Play();

    }


    /// <summary>
    /// Calls Play with no isPlaying check, so a radio that is already playing restarts from the
    /// beginning. Final_Loca_Corut guards against this.
    /// </summary>
    public void Music_ScoolRadioPlay()
    {
        Scene_Loaded.Menu_Script.Music_ScoolRadio.Play();
    }

    /// <summary>
    /// The pose and camera targets are assigned at once, in the same frame the timeline starts.
    /// Following them, the cutscene camera and the controller lock only take effect 0.1 s later
    /// inside the coroutine.
    /// </summary>
    public void Driver_Dead()
    {
        director[2].Play();
        StartCoroutine(Driver_Dead_Corut());
        CameraInTimeline_On();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[1].transform;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[2].transform;
    }
    IEnumerator Driver_Dead_Corut()
    {
        yield return new WaitForSeconds(.1f);
        Player_Camera_TargetOn();
        Elements_Act[20].GetComponent<Camera>().enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SitState = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 1f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 1f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
    }

    /// <summary>
    /// The black screen starts at once. The VHS effect is turned off after 1 s, while the screen is
    /// dark, and the save on Save_Trigger_Comp[1] happens at 1.5 s.
    /// </summary>
    public void To_FinalLoca()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(To_FinalLoca_Corut());
    }
    IEnumerator To_FinalLoca_Corut()
    {
        yield return new WaitForSeconds(1);
        FlashBack_VHS_On = false;
        Scene_Loaded.Menu_Script.VHS_Set();
        yield return new WaitForSeconds(.5f);
        Save_Trigger_Comp[1].SaveGame();
    }

    public void FinalRiver_End()
    {

    }




    /// <summary>
    /// _ID selects the arrival variant. Only 1 and 2 have their own branches; any other value gets
    /// only the shared hiding, key, item and boat steps.
    /// </summary>
    public void Final_Loca(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(Final_Loca_Corut(_ID));
    }
    IEnumerator Final_Loca_Corut(int _ID)
    {
        Elements_Act[8].SetActive(false);
        Elements_Act[9].SetActive(false);
        Elements_Act[11].SetActive(false);
        Elements_Act[15].SetActive(false);
        Elements_Act[16].SetActive(false);
        Elements_Act[17].SetActive(false);
        Elements_Act[18].SetActive(false);
        Elements_Act[19].SetActive(false);
        Elements_Act[27].SetActive(false);
        // The shared steps run before the first wait: clearing the previous area's objects,
        // enabling procedural animation on the partner's sound object, and handing over the key
        // and item.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.gameObject.GetComponent<Man_Procedural_Anim>().enabled = true;
        Take_Dron_Condens_Key();
        Fleshka_Gife();
        yield return new WaitForSeconds(.1f);
        if (_ID == 1)
        {
            // AudioSource.Play restarts a source that is already playing, so the radio is only
            // started when it is silent.
            if (!Scene_Loaded.Menu_Script.Music_ScoolRadio.isPlaying)
            {
                Scene_Loaded.Menu_Script.Music_ScoolRadio.Play();
            }
            // In variant 1 the player is placed at pose 1 and seated in the boat. Both variants
            // set main task 36 to 1.
            PlayerPose(1);
            SitToBoatFast();
            Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[36] = 1;
        }
        if (_ID == 2)
        {
            PlayerPose(2);
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Elements_Act[0].GetComponent<ToolAction>().Boat_VaveAnim();
            Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[36] = 1;
            // The drone is given its player target before it is teleported to Elements_Act[39] and
            // its mode flags are changed. Target_ToPlayer is called last, after waiting mode is
            // off and player mode is on without a random offset.
            Elements_Act[4].GetComponent<Partner_Dron>().SetPlayerTarget(Scene_Loaded.Menu_Script.Player_Controller, Scene_Loaded);
            Elements_Act[4].transform.position = Elements_Act[39].transform.position;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
            Elements_Act[4].GetComponent<Partner_Dron>().Target_ToPlayer();
        }
        yield return new WaitForSeconds(.4f);
        // Boat_VaveAnim runs here for both variants, so variant 2 triggers it twice, 0.4 s apart.
        Elements_Act[0].GetComponent<ToolAction>().Boat_VaveAnim();
        yield return new WaitForSeconds(1.0f);
        // The fade-in starts 1.5 s after the call. In variant 1 the chapter title is requested in
        // the same frame.
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(.5f);
        if (_ID == 1)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2, 13, 13);
        }
        if (_ID == 2)
        {
            yield return new WaitForSeconds(2);
            // This test runs about 3.5 s after the call (0.1 + 0.4 + 1 + 2), once the screen has
            // faded back in.
            if (!Elements_Act[34].GetComponent<BoxCollider>().enabled)// если фонарик не взяли
            {
                Elements_Act[20].SetActive(false);
                Elements_Act[37].SetActive(true);
            }

        }
    }


    public void Fleshka_Read_Final_Scene()
    {
        StartCoroutine(Fleshka_Read_Final_Scene_Corut());
    }
    /// <summary>
    /// Music[4] fades out for 4 s before the screen goes black. One second later the drone capture,
    /// timeline, fog and cutscene state are all set while the screen is dark, and the fade-in
    /// starts 0.5 s after that.
    /// </summary>
    IEnumerator Fleshka_Read_Final_Scene_Corut()
    {
        Music[4].GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(4);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        yield return new WaitForSeconds(1);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Dron_Zahvat();
        Elements_Act[26].SetActive(false);
        director[1].Play();
        RenderSettings.fogDensity = Fog_Level[1];
        // Setting Cut_ID to 1 makes CutScene_Play_Check return true for this scene.
        Cut_ID = 1;
        CutScene_ID = 132;
        CutSceneReady_All();
        yield return new WaitForSeconds(.5f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(.7f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);
        // Sub_ID is reset to 0 so that the next Father_Final_Talk calls show subtitles 0, 1, 2 and
        // so on.
        Sub_ID = 0;
    }
    /// <summary>
    /// Each call shows subtitle Sub_ID with second argument 0 and then advances the counter by one.
    /// Nothing here caps the counter, so it keeps rising with every call.
    /// </summary>
    public void Father_Final_Talk()
    {
        Subtitles_Uni(Sub_ID, 0);
        Sub_ID++;
    }


    /// <summary>
    /// Returns true only when Cut_ID is exactly 1. Zero, as set by the end handlers, or any other
    /// value gives false.
    /// </summary>
    bool CutScene_Play_Check()
    {
        if (Cut_ID == 1)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Teleports the player to Scene_Loaded.PlayerPose[poseID]. Only the yaw of that pose is
    /// copied, with pitch and roll set to 0, and the camera target becomes its first child, so
    /// every pose transform used here needs at least one child. Fall speed is cleared both before
    /// and after the move.
    /// </summary>
    public void PlayerPose(int poseID)
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerSpeedFall_Null();
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[poseID].position;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, Scene_Loaded.PlayerPose[poseID].eulerAngles.y, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[poseID].GetChild(0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerTrailClear();
        Light_Dist_Culling_Set(0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerSpeedFall_Null();
    }

    /// <summary>
    /// Moves the player 1 unit above the given point without changing rotation or camera target.
    /// For example, (10, 2, 5) becomes (10, 3, 5). Despite the parameter name, the argument is a
    /// position.
    /// </summary>
    public void PlayerPose_Boat(Vector3 poseID)
    {
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = new Vector3(poseID.x, poseID.y + 1f, poseID.z);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerTrailClear();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerSpeedFall_Null();
    }


    /// <summary>
    /// Like PlayerPose, but the spot is PlayerPoint[Scene_Loaded.MultyPoint_ID] of the
    /// Player_Pose_Points component on PlayerPose[poseID]. That component and index must exist.
    /// Unlike PlayerPose, this method does not set light culling and clears fall speed only at the
    /// end.
    /// </summary>
    public void Player_MultyPosePose(int poseID)
    {
        int _MultyPointID = Scene_Loaded.MultyPoint_ID;
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[poseID].gameObject.GetComponent<Player_Pose_Points>().PlayerPoint[_MultyPointID].position;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, Scene_Loaded.PlayerPose[poseID].gameObject.GetComponent<Player_Pose_Points>().PlayerPoint[_MultyPointID].eulerAngles.y, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[poseID].gameObject.GetComponent<Player_Pose_Points>().PlayerPoint[_MultyPointID].GetChild(0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerTrailClear();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerSpeedFall_Null();
    }



    /// <summary>
    /// Returns from cutscene view to gameplay. It disables the cutscene camera and makes the player
    /// camera the game camera, re-attaches the second audio listener to the player camera, hides
    /// the skip button, resets field of view, clears CutSceneOn and Cut_ID, and stops the directors
    /// after a short delay.
    /// </summary>
    public void CutScene_End_Standart()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AudioListener_LowPassStart();

        // A null or empty MimicScript array skips deactivation entirely.
        if (MimicScript != null)
        {
            if (MimicScript.Length >= 1)
            {
                for (int i = 0; i < MimicScript.Length; i++)
                {
                    MimicScript[i].SetActive(false);
                }
            }
        }

        // The camera currently held in CameraGame is disabled before the field is reassigned,
        // otherwise the cutscene camera would stay on alongside the player camera.
        Scene_Loaded.Menu_Script.CameraGame.enabled = false;
        Scene_Loaded.Menu_Script.CameraGame = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera;
        Scene_Loaded.Menu_Script.CameraGame.enabled = true;
        Scene_Loaded.Menu_Script.Back_BlackCamera_Off();

        // The listener is parented to PlayerCamera_TR and its local position and rotation are
        // zeroed, so sound is heard from the player's camera rather than from where the cutscene
        // left it.
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.parent = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR;
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.localPosition = new Vector3(0, 0, 0);
        Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);

        SkipButtonOff();
        Skip_CutScene_Effects();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera.fieldOfView = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_Default;

        Scene_Loaded.Menu_Script.CutSceneOn = false;
        Cut_ID = 0;

        StartCoroutine(DirectorsOff_corut());
    }
    /// <summary>
    /// After 0.2 s, every director in the array is stopped, but only when DirectorOff is true.
    /// Otherwise timelines are left as they are.
    /// </summary>
    IEnumerator DirectorsOff_corut()
    {
        yield return new WaitForSeconds(0.2f);
        if (DirectorOff)
        {
            foreach (PlayableDirector d in director)
            {
                d.Stop();
            }
        }
    }

    /// <summary>
    /// A lighter ending for scene changes: it clears CutSceneOn and Cut_ID and hides the skip
    /// button, but does not restore the camera, listener or field of view as CutScene_End_Standart
    /// does.
    /// </summary>
    public void CutScene_End_Standart_ToNewLevel()
    {
        Scene_Loaded.Menu_Script.CutSceneOn = false;
        Cut_ID = 0;
        SkipButtonOff();
    }





    public void CutScene_1_End()
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30f);
        StartCoroutine(CutScene_1_End_Corut());
    }

    /// <summary>
    /// After a 0.2 s wait under the black screen, this places the player at PlayerPose[1] using the
    /// same steps as PlayerPose, freezes them, grants item 4 and detector level 1, then runs the
    /// standard ending before the 0.3 s fade-in.
    /// </summary>
    IEnumerator CutScene_1_End_Corut()
    {
        yield return new WaitForSeconds(.2f);
        Debug.Log("CutScene_1_End");
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_NotJump();
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[1].position;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, Scene_Loaded.PlayerPose[1].eulerAngles.y, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[1].GetChild(0);
        PlayerFreeze();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[4] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Detector_level_1();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        CutScene_End_Standart();
        CutSceneElements[0].SetActive(false);
        Music[0].volume = .3f;
        StartCoroutine(Partner1_Text());
        // The player's camera animator is stored in CameraCutScene_Animator. CutScene_Zakat_1_End2
        // calls ResetTrigger on this same field.
        CameraCutScene_Animator = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera;
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(.3f);
    }


    /// <summary>
    /// Waits 200 seconds and then starts Music[9].
    /// </summary>
    IEnumerator MuseumMusicLoop_On()
    {
        yield return new WaitForSeconds(200f);
        Music[9].Play();
    }

    /// <summary>
    /// Runs the standard ending at once. The black screen starts 0.05 s later, and the save on
    /// Save_Trigger_Comp[0] follows 1 s after that.
    /// </summary>
    public void MuseumFinal_Cut_End(bool _SoftBlack)
    {
        CutScene_End_Standart();
        Cut_ID = 0;
        StartCoroutine(MuseumFinal_Cut_End_Corut());
    }

    IEnumerator MuseumFinal_Cut_End_Corut()
    {
        yield return new WaitForSeconds(.05f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
        yield return new WaitForSeconds(1f);
        Save_Trigger_Comp[0].SaveGame();
    }

    /// <summary>
    /// Clears the "Base_Zakat_1" trigger on CameraCutScene_Animator, places the player at
    /// PlayerPose[1] as PlayerPose does, restores control with the standard ending, and switches
    /// the scene elements before CameraFromBlack_Corut runs.
    /// </summary>
    public void CutScene_Zakat_1_End2()
    {
        CameraCutScene_Animator.ResetTrigger("Base_Zakat_1");
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[1].position;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, Scene_Loaded.PlayerPose[1].eulerAngles.y, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[1].GetChild(0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        CutScene_End_Standart();
        Cut_ID = 0;
        CutSceneElements[0].SetActive(false);
        ElementMode_Basa_1();
        StartCoroutine(CameraFromBlack_Corut());
    }


    /// <summary>
    /// Chains directly into the next cutscene instead of returning control. It stops director[0],
    /// swaps CutSceneElements[0] for [1], prepares cutscene 22, parks the player 10 units above
    /// PlayerPose[2], plays director[1] and re-arms the skip button.
    /// </summary>
    public void CutScene_Zakat_1_End()
    {
        director[0].Stop();
        CutSceneElements[0].SetActive(false);
        ElementMode_Basa_1();
        CutScene_ID = 22;
        CutSceneReady_All();
        CutSceneElements[1].SetActive(true);
        // Only the height is offset. For example, a pose at (4, 0, 7) puts the player at (4, 10,
        // 7).
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = new Vector3(Scene_Loaded.PlayerPose[2].position.x, Scene_Loaded.PlayerPose[2].position.y + 10, Scene_Loaded.PlayerPose[2].position.z);
        SkipButtonOff();
        director[1].Play();
        StartCoroutine(SkipButton());
        StartCoroutine(Cut_ID_1_Set());
        ElementsScript[0].GetComponent<TakeItem>().Dorveno_EWM_Done();
    }
    /// <summary>
    /// Cut_ID becomes 1 only 0.5 s after the second cutscene starts, so CutScene_Play_Check returns
    /// false during that first half second.
    /// </summary>
    IEnumerator Cut_ID_1_Set()
    {
        yield return new WaitForSeconds(.5f);
        Cut_ID = 1;
    }

    /// <summary>
    /// Ends the second cutscene started by CutScene_Zakat_1_End. It stops director[1], runs the
    /// standard ending, places the player at PlayerPose[1], frees the inventory, sets task 2 and
    /// item 4, and rearranges the Elements_Act objects for the next stage.
    /// </summary>
    public void CutScene_EWM_End()
    {
        director[1].Stop();
        CutSceneElements[1].SetActive(false);
        Cut_ID = 0;
        CutScene_End_Standart();
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[1].position;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, Scene_Loaded.PlayerPose[1].eulerAngles.y, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[1].GetChild(0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
        ElementsScript[0].GetComponent<TakeItem>().Dorveno_EWM_Default();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        StartCoroutine(EWM_Subtitles2());
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[2] = 1;
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;
        // Deactivating and then reactivating Element_On[3] in the same frame makes Unity run its
        // OnDisable and then OnEnable again.
        Element_On[3].SetActive(false);
        Element_On[3].SetActive(true);
        Elements_Act[32].SetActive(false);
        Elements_Act[37].SetActive(true);
        Elements_Act[38].SetActive(true);
        Music[5].Play();
        Elements_Act[57].SetActive(false);
        Elements_Act[58].SetActive(false);
        Elements_Act[59].SetActive(true);
        Elements_Act[60].SetActive(false);
        Elements_Act[75].SetActive(false);
    }

    /// <summary>
    /// The first second runs under a black screen while the world, lighting and pose 3 are set. The
    /// player then regains movement at about 22 s (1 + 6 + 6 + 1 + 2.5 + 2.5 + 3). HardFov stays
    /// true for the whole sequence and is cleared at the very end.
    /// </summary>
    IEnumerator Flashback_1_End()
    {
        Budilnik_WakeUp();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.HardFov = true;
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);

        yield return new WaitForSeconds(1f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1;
        ElementMode_Basa_1();
        ElementsScript[0].GetComponent<TakeItem>().Dorveno_EWM_Done();
        Rassvet();
        HermoDoor_Ready();
        FlashBack_VHS_On = false;
        Scene_Loaded.Menu_Script.VHS_Set();
        Dorveno_CanInventar();
        PlayerPose(3);
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[3] = 1;
        RenderSettings.ambientSkyColor = Light_Global_Color[0];
        RenderSettings.ambientEquatorColor = Light_Global_Color[1];
        RenderSettings.ambientGroundColor = Light_Global_Color[2];
        DorvenoRoom_Change_Light();

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(.4f);
        Save_Trigger_Comp[0].SaveGame();
        // Kurtka_Kofta_ID is set to 0 before Set_Kurtka_Kofta applies it.
        Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 0;
        Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();
        // NewLayers and the disabled camera animator hold for the wake-up shot. DefLayers and
        // re-enabling AnimatorCamera near the end undo both.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.NewLayers();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera.enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_Ref = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_Default;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetBool("War_Dof", false);
        CameraInTimeline_Off();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetTrigger("Camera_WakeUp_Budilnik");
        yield return new WaitForSeconds(6);
        Partner_Sound_Play(36);
        Sound[9].Play();
        yield return new WaitForSeconds(6);
        Partner_Sound_Play(37);
        yield return new WaitForSeconds(1f);
        Music[16].Play();
        Scene_Loaded.Menu_Script.Player_Controller.Player_SoundController.Take_Item_Base_On(0.7f, .2f);
        Budilnik_WakeUp_2();
        yield return new WaitForSeconds(2.5f);
        Sound[3].Play();
        yield return new WaitForSeconds(2.5f);
        Scene_Loaded.Menu_Script.Player_Controller.Player_SoundController.Take_Item_Base_On(0.6f, .3f);
        yield return new WaitForSeconds(3f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DefLayers();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera.enabled = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.HealAdd_Dinamic.SetActive(true);
        // FOV_UpdateParam_Hard runs both before and after director[5] is stopped, each time while
        // HardFov is still true.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_UpdateParam_Hard();
        Elements_Act[67].GetComponent<BoxCollider>().enabled=true;
        director[5].Stop();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_UpdateParam_Hard();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.HardFov = false;
    }

    /// <summary>
    /// Sets fixed values: Elements_Act[61] range 1.25, Elements_Act[62] intensity 0.6 and range 4,
    /// activates Elements_Act[63], and sets the reflection probe on Elements_Act[64] to intensity
    /// 0.5.
    /// </summary>
    public void DorvenoRoom_Change_Light()
    {
        Elements_Act[61].GetComponent<Light>().range = 1.25f;
        Elements_Act[62].GetComponent<Light>().intensity = 0.6f;
        Elements_Act[62].GetComponent<Light>().range = 4f;
        Elements_Act[63].SetActive(true);
        Elements_Act[64].GetComponent<ReflectionProbe>().intensity = .5f;
    }


    /// <summary>
    /// Cut_ID is cleared at once. The black screen starts 0.05 s later, Save_Trigger_Comp[5] saves
    /// after another second, and only then does the light ending for a level change run.
    /// </summary>
    public void CarToHome_End()
    {
        Cut_ID = 0;
        StartCoroutine(CarToHome_End_Corut());
    }

    IEnumerator CarToHome_End_Corut()
    {
        yield return new WaitForSeconds(.05f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
        yield return new WaitForSeconds(1f);
        Save_Trigger_Comp[5].SaveGame();
        CutScene_End_Standart_ToNewLevel();
    }


    /// <summary>
    /// The coroutine and the black screen start in the same frame. Sound[2] fades while the screen
    /// darkens, and Save_Trigger_Comp[0] saves 2 s later.
    /// </summary>
    public void FlashbackDvor_End()
    {
        StartCoroutine(FlashbackDvor_End_Corut());
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
    }
    IEnumerator FlashbackDvor_End_Corut()
    {
        Sound[2].GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(2f);
        Save_Trigger_Comp[0].SaveGame();
    }

    /// <summary>
    /// Shows the given subtitle with second argument 1.
    /// </summary>
    public void FlashbackDvor_Text(int ID)
    {
        Subtitles_Uni(ID, 1);
    }

    /// <summary>
    /// Follows the same timing as CarToHome_End, but pauses director[4] instead of stopping it,
    /// saves through Save_Trigger_Comp[4], and does not call either end-standard method.
    /// </summary>
    public void CarToTranslator_Cut_End()
    {
        Debug.Log("CarToTranslator_Cut_End !!!!!!!!!!!!!!!!");
        Cut_ID = 0;
        StartCoroutine(CarToTranslator_Cut_End_Corut());
    }
    IEnumerator CarToTranslator_Cut_End_Corut()
    {
        yield return new WaitForSeconds(.05f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
        yield return new WaitForSeconds(1f);
        director[4].Pause();
        Save_Trigger_Comp[4].SaveGame();
    }

    /// <summary>
    /// Item 7 is granted only when Scene_Loaded.Menu_Script evaluates true. For a Unity object that
    /// test is false both for null and for a destroyed object.
    /// </summary>
    public void Translator_1Terrain_End()
    {
        Cut_ID = 0;
        StartCoroutine(Translator_1Terrain_End_Corut());
        if (Scene_Loaded.Menu_Script)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;
        }
    }



}
