/*
 * Runs a car radio on a track list taken from MenuScriptMain. RadioTracksUpdate picks the built-in
 * or the user list, RadioOn_Off plays or pauses the current clip, and Radio_Plus and Radio_Minus
 * step Track_ID over entries whose TrackState flag is true. All three controls do nothing unless
 * TrackState[0] is true. Text meshes show the track number and a dot bar for volume, and two
 * coroutines sweep a low-pass filter on entering or leaving the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarRadio : MonoBehaviour
{
    public MenuScriptMain Menu_Script;
    public bool RadioOn;
    public AudioSource AudioComp;
    public AudioLowPassFilter AudioLowEffect;
    public AudioHighPassFilter AudioHighEffect;
    public int Track_ID;
    public bool[] TrackState;
    public AudioClip[] Track;
    public TextMesh TextTrack1;
    public TextMesh TextTrack2;
    public TextMesh TextVolume;
    public string[] TrackName;
    public AudioSource RadioButton;


    /// <summary>
    /// Assigns the menu's arrays by reference, so later changes to them show up here. Track and
    /// TrackState must line up index for index because Track_ID indexes both.
    /// </summary>
    public void RadioTracksUpdate(MenuScriptMain MenuScriptComp)
    {
        Menu_Script = MenuScriptComp;
        if (!Menu_Script.User_Tracks_Mode)
        {
            TrackState = Menu_Script.Audio_State;
            Track = Menu_Script.Audio_Clip_Music;
        }
        if (Menu_Script.User_Tracks_Mode)
        {
            TrackState = Menu_Script.PlayersCarTrack_Comp.TrackState;
            Track = Menu_Script.PlayersCarTrack_Comp.PlayerTrack;
        }
    }

    public void RadioMute()
    {
        AudioComp.mute = true;
    }
    public void RadioMute_Off()
    {
        AudioComp.mute = false;
    }
    /// <summary>
    /// Draws one dot per tenth of volume, from one dot at 0.14 or below to ten dots at 0.95 or
    /// above. For example, volume 0.5 falls in the 0.45–0.54 band and shows five dots.
    /// </summary>
    public void TextVolume_Set()
    {
        if (AudioComp.volume <= 0.14f)
        {
            TextVolume.text = ".";
        }
        if (AudioComp.volume >= 0.15f && AudioComp.volume <= 0.24f)
        {
            TextVolume.text = "..";
        }
        if (AudioComp.volume >= 0.25f && AudioComp.volume <= 3.4f)
        {
            TextVolume.text = "...";
        }
        if (AudioComp.volume >= 0.35f && AudioComp.volume <= 0.44f)
        {
            TextVolume.text = "....";
        }
        if (AudioComp.volume >= 0.45f && AudioComp.volume <= 0.54f)
        {
            TextVolume.text = ".....";
        }
        if (AudioComp.volume >= 0.55f && AudioComp.volume <= 0.64f)
        {
            TextVolume.text = "......";
        }
        if (AudioComp.volume >= 0.65f && AudioComp.volume <= 0.74f)
        {
            TextVolume.text = ".......";
        }
        if (AudioComp.volume >= 0.75f && AudioComp.volume <= 0.84f)
        {
            TextVolume.text = "........";
        }
        if (AudioComp.volume >= 0.85f && AudioComp.volume <= 0.94f)
        {
            TextVolume.text = ".........";
        }
        if (AudioComp.volume >= 0.95f)
        {
            TextVolume.text = "..........";
        }
    }
    /// <summary>
    /// Shows the numeric index Track_ID rather than a name.
    /// </summary>
    public void NameTrack()
    {
        TextTrack2.text = "" + Track_ID;
    }
    /// <summary>
    /// Toggles RadioOn. Turning on sets the high-pass cutoff to 300 Hz, loads Track[Track_ID],
    /// plays it and refreshes the track and volume text. Turning off pauses playback and hides the
    /// track label.
    /// </summary>
    public void RadioOn_Off()
    {
        if (TrackState[0])
        {
            RadioOn = !RadioOn;
            if (RadioOn)
            {
                AudioHighEffect.cutoffFrequency = 300;
                AudioComp.clip = Track[Track_ID];
                AudioComp.Play();
                TextTrack1.gameObject.SetActive(true);
                NameTrack();
                TextVolume_Set();
            }
            if (!RadioOn)
            {
                AudioComp.Pause();
                TextTrack1.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Since TrackState[0] is true in this branch, the search loop always reaches an enabled slot
    /// and ends. With TrackState [true, false, true], it goes from 0 to 1, skips it and stops at 2;
    /// from 2 it wraps to 0. The clip changes even while the radio is off, but it plays only when
    /// RadioOn is set, and the button click sounds either way.
    /// </summary>
    public void Radio_Plus()
    {
        if (TrackState[0])
        {
            Track_ID++;
            if (Track_ID >= TrackState.Length)
            {
                Track_ID = 0;
            }
            while (!TrackState[Track_ID])
            {
                Track_ID++;
                if (Track_ID >= TrackState.Length)
                {
                    Track_ID = 0;
                }
            }
            if (Track_ID >= TrackState.Length)
            {
                Track_ID = 0;
            }
            AudioComp.clip = Track[Track_ID];
            NameTrack();
            if (RadioOn)
            {
                AudioComp.Play();
            }
            RadioButton.Play();
        }
    }
    /// <summary>
    /// Steps back to the previous enabled track and wraps past the start, as Radio_Plus does forward.
    /// </summary>
    public void Radio_Minus()
    {
        if (TrackState[0])
        {
            // With TrackState [true, false, true], this goes from 2 to 1, skips it and lands on 0;
            // from 0 it wraps to 2.
            Track_ID--;
            if (Track_ID < 0)
            {
                Track_ID = TrackState.Length - 1;
            }
            while (!TrackState[Track_ID])
            {
                Track_ID--;
                if (Track_ID < 0)
                {
                    Track_ID = TrackState.Length - 1;
                }
            }
            AudioComp.clip = Track[Track_ID];
            NameTrack();
            if (RadioOn)
            {
                AudioComp.Play();
            }
            RadioButton.Play();
        }
    }


    public void RadioSound_InCar()
    {
        StartCoroutine(RadioSound_InCar_Corut());
    }
    public void RadioSound_OutCar()
    {
        StartCoroutine(RadioSound_OutCar_Corut());
    }
    /// <summary>
    /// Opens the low-pass filter in steps of 2000, 4000, 7000 and 10000 Hz, 0.2 s apart, so the
    /// sound brightens over about 0.6 s. The out-of-car coroutine closes the same filter from 7000
    /// to 1500 Hz over 0.9 s.
    /// </summary>
    IEnumerator RadioSound_InCar_Corut()
    {
        AudioLowEffect.cutoffFrequency = 2000;
        yield return new WaitForSeconds(0.2f);
        AudioLowEffect.cutoffFrequency = 4000;
        yield return new WaitForSeconds(0.2f);
        AudioLowEffect.cutoffFrequency = 7000;
        yield return new WaitForSeconds(0.2f);
        AudioLowEffect.cutoffFrequency = 10000;
    }
    IEnumerator RadioSound_OutCar_Corut()
    {
        AudioLowEffect.cutoffFrequency = 7000;
        yield return new WaitForSeconds(0.3f);
        AudioLowEffect.cutoffFrequency = 4000;
        yield return new WaitForSeconds(0.3f);
        AudioLowEffect.cutoffFrequency = 2000;
        yield return new WaitForSeconds(0.3f);
        AudioLowEffect.cutoffFrequency = 1500;
    }
}
