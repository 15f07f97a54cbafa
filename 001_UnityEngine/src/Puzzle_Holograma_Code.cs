/*
 * Runs a hologram puzzle split between one main instance (MainScript set) and trigger instances.
 * When the drone enters a trigger, the trigger turns on the main instance's music flags and calls
 * EnterTrigger with its _ID, which lights that sprite and starts its timer. Each frame the main
 * instance counts the timers down and hides any sprite whose timer has run out, playing an abort
 * sound at its position. Once every sprite is lit at the same time, it calls WinFunc and sets Win.
 * Each entry also lengthens all still-running timers, and the try count can start partner
 * dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Puzzle_Holograma_Code : MonoBehaviour
{
    public bool MusicPlay;
    public bool MusicAnalise;
    public CutScene_Controller CutSceneController;

    public bool MainScript;
    public SpriteRenderer[] Sprites;
    public float[] _Timer;
    public bool[] State;
    public Sprite[] SpriteTexture;
    public bool TriggerScript;
    public int _ID;
    public float AddScore = 1f;
    public Puzzle_Holograma_Code Puzzle_HologramaMain;
    public float Timer_Max = 5f;
    public bool AllDone;
    public bool Win;
    public bool CanCheckTry;
    public int Try;
    public Material MatHolografia;
    public Color ColorMat;
    public Color ColorMat_Win;
    public AudioSource Sound;
    public AudioSource SoundAbort;
    public Transform SoundAbortTR;
    public AudioSource MusicKeygen;

    private void Start()
    {
        // Only the main instance hides and tints the sprites and sets the material distortion;
        // trigger instances do nothing at start.
        if (MainScript)
        {
            for (int i = 0; i < Sprites.Length; i++)
            {
                Sprites[i].enabled = false;
                Sprites[i].color = ColorMat;
            }
            MatHolografia.SetFloat("_DistortAdd", 0.7f);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (MainScript && MusicAnalise)
        {
            if (MusicKeygen.isPlaying)
            {
                // Fades the music in by 0.03 per second while it is at or below 0.12, as long as
                // the puzzle is unsolved, music is on and the drone state is set.
                if (!Win && MusicPlay && CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronState && MusicKeygen.volume <= 0.12f)
                {
                    MusicKeygen.volume += 0.03f * Time.deltaTime;
                }

                // Fades out by 0.03 per second once the puzzle is won, the music is off or the
                // drone state is cleared; the check before subtracting lets the volume stop near
                // 0.01.
                if (Win || !MusicPlay || !CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronState)
                {
                    if (MusicKeygen.volume >= 0.01f)
                    {
                        MusicKeygen.volume -= 0.03f * Time.deltaTime;
                    }
                }
            }
        }

        if (MainScript)
        {
            if (!Win)
            {
                // AllDone starts true and is cleared below if any sprite is hidden.
                AllDone = true;
                for (int i = 0; i < _Timer.Length; i++)
                {
                    if (_Timer[i] >= 0f)
                    {
                        _Timer[i] -= Time.deltaTime;
                    }

                    // Clamps small leftovers to 0 so the expiry branch below runs on this frame;
                    // for example, a timer at 0.005 becomes 0.
                    if (_Timer[i] <= 0.01f)
                    {
                        _Timer[i] = 0f;
                    }

                    if (_Timer[i] <= 0f)
                    {
                        // The abort sound plays only for a sprite that was still lit, moved to its
                        // position, so sprites that were already hidden stay silent.
                        if (Sprites[i].enabled)
                        {
                            SoundAbortTR.position = Sprites[i].gameObject.transform.position;
                            SoundAbort.Play();
                        }

                        Sprites[i].enabled = false;
                    }

                    State[i] = Sprites[i].enabled;
                }

                for (int i = 0; i < Sprites.Length; i++)
                {
                    if (!Sprites[i].enabled)
                    {
                        AllDone = false;
                    }
                }

                if (AllDone)
                {
                    WinFunc();
                    // Setting Win stops this whole block from the next frame, so WinFunc runs
                    // once.
                    Win = true;
                }
            }
        }
    }

    public void EnterTrigger(int ID)
    {
        Sprites[ID].enabled = true;
        // The new timer is set first, so the loop below also adds the bonus to it. With Timer_Max
        // 5 and AddScore 1, it ends at 7.5, and every other timer still at 0.01 or more gains 2.5.
        _Timer[ID] = Timer_Max;
        for (int i = 0; i < _Timer.Length; i++)
        {
            if (_Timer[i] >= 0.01f)
            {
                _Timer[i] += 2.5f * AddScore;
            }
        }
        // Try counts up only while CanCheckTry is set; values of 5 and 9 start the two
        // drone-flight dialogues.
        if (CanCheckTry)
        {
            Try++;
        }

        if (Try == 5)
        {
            CutSceneController.PartnerTalk_AboutDronFly1();
        }
        if(Try == 9)
        {
            CutSceneController.PartnerTalk_AboutDronFly2();
        }
    }

    public void WinFunc()
    {
        // Removes the distortion and recolours every sprite with the win colour before the delayed
        // win dialogue starts.
        MatHolografia.SetFloat("_DistortAdd", 0f);
        for (int i = 0; i < Sprites.Length; i++)
        {
            Sprites[i].color = ColorMat_Win;
        }

        StartCoroutine(PartnerTalk_WinCodeRAN());
    }

    private IEnumerator PartnerTalk_WinCodeRAN()
    {
        // Plays music entry 17 after 0.5 seconds, then starts the win dialogue 2 seconds later.
        yield return new WaitForSeconds(0.5f);
        CutSceneController.Music[17].Play();
        yield return new WaitForSeconds(2f);
        CutSceneController.PartnerTalk_WinCodeRAN();
    }

    /// <summary>
    /// OnTriggerEnter is called when the Collider other enters the trigger.
    /// </summary>
    /// <param name="other">The other Collider involved in this collision.</param>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Drone")
        {
            // Trigger instances forward to the main instance, which holds all the sprites and
            // timers; nothing happens once the main instance is won.
            if (!Puzzle_HologramaMain.Win)
            {
                CutSceneController.Music[7].mute = false;
                Puzzle_HologramaMain.MusicPlay = true;
                Puzzle_HologramaMain.MusicAnalise = true;
                Sound.Play();
                Puzzle_HologramaMain.SoundAbort.mute = false;
                Puzzle_HologramaMain.EnterTrigger(_ID);
            }
        }
    }

    /// <summary>
    /// Editor context-menu helper that copies SpriteTexture entries onto the sprites by index, so
    /// SpriteTexture needs at least as many entries as Sprites.
    /// </summary>
    [ContextMenu("_SetTexture")]
    private void SetTexture()
    {
        for (int i = 0; i < Sprites.Length; i++)
        {
            Sprites[i].sprite = SpriteTexture[i];
        }
    }

    public void OffAllImages()
    {
        // Hides the sprites without touching their timers or State.
        foreach (SpriteRenderer img in Sprites)
        {
            img.enabled = false;
        }
    }
}
