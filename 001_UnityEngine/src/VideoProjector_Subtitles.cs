/*
 * Shows timed subtitles for a video by polling its playback time every 0.1 s against the SubPoint
 * cue times. When a cue is within 0.3 s, its Sub_ID goes to the player's cut-scene controller, the
 * automatic one, or both. A one-second pause then blocks repeats. Optionally, it also pauses the
 * video while the menu is open, stops the movie at EndTimer, and limits automatic subtitles to
 * while the player is inside a trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class VideoProjector_Subtitles : MonoBehaviour
{
    public VideoPlayer VideoProjector;

    public ToolAction Tool_Action;
    public double Dlina;
    public double Fact_Time;
    public bool StandartProjector = true;
    public bool AutomatProjector = false;
    public CutScene_Controller CutScene_ContComp;

    /// <summary>
    /// Parallel arrays: SubPoint[i] is a cue time in seconds and Sub_ID[i] the subtitle sent for
    /// it, so Sub_ID needs at least as many entries as SubPoint.
    /// </summary>
    public double[] SubPoint;
    public int[] Sub_ID;

    public int _IDNumber = 0;
    /// <summary>
    /// Set when a cue fires; PauseTimer clears it after one second, and OnDisable clears it so a
    /// re-enabled projector is not stuck.
    /// </summary>
    public bool _Pause = false;

    /// <summary>
    /// Time in seconds at which the movie is stopped when EndTimer_On is set, matched with the same
    /// ±0.3 s window.
    /// </summary>
    public double EndTimer;
    public bool EndTimer_On = false;

    public float Timer = 0.1f;

    [Header("   ________________________________________________________")]
    public bool CanPauseVideo = false;
    public VideoPlayer _VideoPlayer;
    public VideoClip videoClip_Other;

    /// <summary>
    /// Gates only the automatic projector's subtitles.
    /// </summary>
    public bool CanText = true;

    [Header("   ________________________________________________________")]
    public bool TriggerReact = false;

    void OnEnable()
    {
        Dlina = VideoProjector.length;
    }

    public void OtherClipSet()
    {
        _VideoPlayer.Stop();
        _VideoPlayer.clip = videoClip_Other;
        _VideoPlayer.Play();
    }

    void OnDisable()
    {
        // Disabling also hides subtitles through the controller.
        _Pause = false;
        CutScene_ContComp.Subtitles_Off();
    }

    public void Check_PauseVideo()
    {
        if (CutScene_ContComp && CutScene_ContComp.Scene_Loaded.Menu_Script)
        {
            if (CutScene_ContComp.Scene_Loaded.Menu_Script.Menu_On == true)
            {
                _VideoPlayer.playbackSpeed = 0f;
            }

            if (CutScene_ContComp.Scene_Loaded.Menu_Script.Menu_On == false)
            {
                _VideoPlayer.playbackSpeed = 1f;
            }
        }
    }

    void Update()
    {
        if (CanPauseVideo)
        {
            Check_PauseVideo();
        }

        // Scaled time, so polling halts while timeScale is zero.
        Timer -= Time.deltaTime;
        if (Timer <= 0f)
        {
            Fact_Time = VideoProjector.time;
            Check_Subtitles();
            Timer = 0.1f;
        }
    }

    /// <summary>
    /// With TriggerReact set, CanText tracks whether PlayerPrefab is inside this trigger.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (TriggerReact)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                CanText = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (TriggerReact)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                CanText = false;
            }
        }
    }


    public void Check_Subtitles()
    {
        if (_Pause == false)
        {
            // The 0.6 s window is wider than the 0.1 s poll step, so a cue at 12.0 fires near
            // 11.7. The one-second pause then outlasts the window, so that cue fires once. All
            // cues matching in the same poll are sent, since the loop does not stop early.
            for (var i = 0; i < SubPoint.Length; i++)
            {
                if (Fact_Time <= SubPoint[i] + 0.3f && Fact_Time >= SubPoint[i] - 0.3f)
                {
                    if (StandartProjector)
                    {
                        Tool_Action.Player_Controller.CutSceneController.Subtitles_CameraProjector = true;
                        Tool_Action.Player_Controller.CutSceneController.Subtitles_Uni(Sub_ID[i], 15);
                    }

                    if (AutomatProjector && CanText == true)
                    {
                        CutScene_ContComp.Subtitles_CameraProjector = true;
                        CutScene_ContComp.Subtitles_Uni(Sub_ID[i], 15);
                    }

                    _Pause = true;
                    StartCoroutine(PauseTimer());
                }
            }

            if (EndTimer_On)
            {
                // The end check is skipped while a cue pause is active.
                if (Fact_Time <= EndTimer + 0.3f && Fact_Time >= EndTimer - 0.3f)
                {
                    OffMovie();
                }
            }
        }
    }

    IEnumerator PauseTimer()
    {
        yield return new WaitForSeconds(1f);
        _Pause = false;
    }

    /// <summary>
    /// Stops _VideoPlayer, not VideoProjector, and hides entry 25 of the controller's Elements_Act.
    /// </summary>
    public void OffMovie()
    {
        _VideoPlayer.Stop();
        CutScene_ContComp.Elements_Act[25].SetActive(false);
    }
}
