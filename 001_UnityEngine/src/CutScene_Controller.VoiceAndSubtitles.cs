/*
 * Plays the partner's radio lines, Dorveno's spoken and inner-thought lines, and the shared bottom
 * subtitle, and also runs a few timed story sequences and scene toggles. Most event methods end in
 * Partner_Sound_Play, DorvenoText, Dorveno_Mind_Start(_Uni) or Subtitles_Uni. Each of these does
 * nothing while CanWriteText reports an open menu, looks up text and clip by ID in the subtitle
 * tables, and starts a typing coroutine. Its handle is kept in a field, so a new line stops the
 * unfinished one. One-shot flags (Partner_UniversalPhrase, ButtonGide, Subtitles_CameraProjector,
 * Subtitles_Write, PersonageTalkTrigger) are set just before a call and reset by it.
 */
using System.Collections;
using System.Text;
using UnityEngine;

public partial class CutScene_Controller : MonoBehaviour
{
    /// <summary>
    /// Ends a cutscene without playing it: puts the player at a pose, restores control, fades the
    /// camera in and hides the cutscene root CutSceneElements[0].
    /// </summary>
    public void NoCut_Scene(int _PoseHard)
    {
        int Facter = 0;

        // Any negative argument falls back to the current level's pose, so -1 uses
        // PlayerPose[FactLevelNumber], while 2 uses PlayerPose[2] whatever the level.
        if (_PoseHard <= -1)
        {
            Facter = Scene_Loaded.Menu_Script.FactLevelNumber;
        }
        else
        {
            Facter = _PoseHard;
        }

        // The player is moved before the trails are cleared, so the jump to the pose is not left
        // drawn as a trail.
        Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position =
        Scene_Loaded.PlayerPose[Facter].position;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerTrailClear(); // Очищаем трейлы

        // Only the pose's yaw is copied; pitch and roll are forced to zero so the character stands
        // upright even if the pose marker is tilted.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles =
        new Vector3(0f,
        Scene_Loaded.PlayerPose[Facter].eulerAngles.y,
        0f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet(); // Устанавливаем флаг поворота персонажа

        // The pose transform must have at least one child, because its first child becomes the
        // camera target.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget =
        Scene_Loaded.PlayerPose[Facter].GetChild(0);

        // The character controller is re-enabled before unfreezing, so the player can move as soon
        // as Player_UnFreeze returns.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        Player_UnFreeze();

        StartCoroutine(CameraFromBlack_Corut()); // Включаем камеру из черного

        CutSceneElements[0].SetActive(false);
    }

    /// <summary>
    /// Fades the cutscene camera in from black by raising animator layer 1 to full weight, firing
    /// the trigger, then dropping the layer back to zero after the two waits.
    /// </summary>
    IEnumerator CameraFromBlack_Corut()
    {
        Debug.Log(" Camera From Black !!!!!!!!!!!!!!!!");
        CameraCutScene_Animator.SetTrigger("CameraFromBlack");
        CameraCutScene_Animator.SetLayerWeight(1, 1);
        yield return wfs_05;

        // The trigger is reset after the first wait, so an unconsumed trigger cannot replay the
        // fade the next time the layer is raised.
        CameraCutScene_Animator.ResetTrigger("CameraFromBlack");
        yield return wfs_1;
        CameraCutScene_Animator.SetLayerWeight(1, 0);
    }

    public void PartnerTalkAboutDoor()
    {
        // The door line (partner ID 60) plays when the saved key is missing or holds 0; any other
        // stored value skips it.
        if (!PlayerPrefs.HasKey("Phrase_Talk") || PlayerPrefs.GetInt("Phrase_Talk") == 0)
        {
            Partner_Sound_Play(60);
        }
        
        // DeletePhrase_Talk runs whether or not the line played.
        Scene_Loaded.Menu_Script.SaveController.DeletePhrase_Talk();
    }

    public void TeacherTalk_1()
    {
        Subtitles_Uni(54, 3);
    }

    public void TeacherMusicAfterMeet()
    {
        Music[7].Play();
    }

    public void ScoolNews_1()
    {
        Subtitles_Uni(24, 6);
        StartCoroutine(ScoolNews_4());
    }

    public void ScoolNews_2()
    {
    }

    IEnumerator ScoolNews_3()
    {
        yield return new WaitForSeconds(5f);
        Subtitles_Uni(26, 6);
        yield return new WaitForSeconds(5f);
        Subtitles_Uni(27, 6);
    }

    IEnumerator ScoolNews_4()
    {
        yield return new WaitForSeconds(4.2f);
        Subtitles_Uni(25, 6);
        yield return new WaitForSeconds(8.5f);
        Subtitles_Uni(26, 6);
        yield return new WaitForSeconds(9f);
        Subtitles_Uni(27, 6);
    }

    /// <summary>
    /// Types the partner line one character per wfs_004 wait, rebuilding the whole string each
    /// tick. For "Hi" the field shows "H", then "Hi".
    /// </summary>
    IEnumerator PartnerWriteText(string _Text)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < _Text.Length; i++)
        {
            sb.Append(_Text[i]);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text = sb.ToString();
            yield return wfs_004;
        }
        // The handle is cleared only when typing finishes, so Partner_Sound_Play can tell a line
        // still in progress and stop it.
        typingCoroutinePartner = null;
    }

    /// <summary>
    /// Every subtitle entry point checks this first, so calls made while the restart menu or load
    /// screen is up are dropped, not queued.
    /// </summary>
    bool CanWriteText()
    {
        //Если открыли меню - нельзя показывать субтитры
        return !Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Restart_Game_Menu.activeSelf && !Scene_Loaded.Menu_Script.LoadScreen.activeSelf;
    }

    /// <summary>
    /// Shows one partner radio line: beep at standard volume, partner text typed in, display timer
    /// sized from the full text, and the clip played on the subtitle source and on VoicePartner if
    /// it exists.
    /// </summary>
    public void Partner_Sound_Play(int ID)
    {
        if (CanWriteText())
        {
            // Stopping the previous typing coroutine keeps two lines from writing into
            // Partner_Text at once.
            if (typingCoroutinePartner != null)
            {
                StopCoroutine(typingCoroutinePartner);
            }

            // The font size is set before typing starts, so each character is laid out at the
            // final size.
            Subtitles_Left_Scale_Set();
            BIP_Standart();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.Play();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_ParametersSet_Fast();

            // Partner_UniversalPhrase picks the table: 0 reads Partner_Text and Partner_Audio, 1
            // reads Subtitles_DorvenoMind_uni and Partner_Audio_Uni, so the same ID must be valid in
            // the chosen pair.
            if (Partner_UniversalPhrase == 0)
            {
                // The text is cleared first so the old line does not stay visible until the first
                // typing tick.
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text = null;
                typingCoroutinePartner =
          StartCoroutine(PartnerWriteText(Scene_Loaded.Subtitles_InGame.Partner_Text[ID]));
                // The timer gets the complete string, not the typed part, so its length covers the
                // whole line.
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_TimerUpdate_New(Scene_Loaded.Subtitles_InGame.Partner_Text[ID]);
            }
            if (Partner_UniversalPhrase == 1)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text = null;
                typingCoroutinePartner =
          StartCoroutine(PartnerWriteText(Scene_Loaded.Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni[ID]));
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_TimerUpdate_New(Scene_Loaded.Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni[ID]);
            }

            if (Partner_UniversalPhrase == 0)
            {
                // In mode 0 the clip is added without stopping the source, so it can overlap a
                // line still playing.
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.PlayOneShot(Scene_Loaded.Subtitles_InGame.Partner_Audio[ID], 1f);
            }
            if (Partner_UniversalPhrase == 1)
            {
                // Mode 1 stops the source first, so a new universal line cuts off the previous
                // one.
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.Stop();
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.PlayOneShot(Scene_Loaded.Subtitles_InGame.Partner_Audio_Uni[ID], 1f);
            }

            // Цифровая связь

            if (VoicePartner)
            {
                // VoicePartner gets the same clip and the same stop rule as the subtitle source,
                // so both outputs stay in step.
                if (Partner_UniversalPhrase == 0)
                {
                    VoicePartner.PlayOneShot(Scene_Loaded.Subtitles_InGame.Partner_Audio[ID], 1f);
                }
                if (Partner_UniversalPhrase == 1)
                {
                    VoicePartner.Stop();
                    VoicePartner.PlayOneShot(Scene_Loaded.Subtitles_InGame.Partner_Audio_Uni[ID], 1f);
                }
            }

            // The mode resets after every call that passes CanWriteText; a value other than 0 or 1
            // plays only the beep and the font change.
            Partner_UniversalPhrase = 0;
        }
    }

    /// <summary>
    /// Stops VoicePartnerCut and the partner subtitle source if they are playing; VoicePartner is
    /// left alone.
    /// </summary>
    public void Partner_VoiceStop()
    {
        if (VoicePartnerCut && VoicePartnerCut.isPlaying)
        {
            VoicePartnerCut.Stop();
        }
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.Stop();
        }
    }

    /// <summary>
    /// Shows the partner line on the bottom subtitle at once with no typing, and does not stop
    /// earlier audio, so clips can overlap.
    /// </summary>
    public void Partner_Sound_Play_Baze(int ID)
    {
        if (CanWriteText())
        {
            Subtitles_Scale_Set();
            // Text and clip both come from Partner_Text/Partner_Audio at the same ID, so the two
            // tables must line up.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.text = Scene_Loaded.Subtitles_InGame.Partner_Text[ID];
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.PlayOneShot(Scene_Loaded.Subtitles_InGame.Partner_Audio[ID], 1f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.BazeSub_TimerUpdate();

            // Цифровая связь

            if (VoicePartnerCut)
            {
                VoicePartnerCut.PlayOneShot(Scene_Loaded.Subtitles_InGame.Partner_Audio[ID], 1f);
            }
        }
    }

    /// <summary>
    /// Sets the flag to 1 and then plays; the flag is cleared again after the call, so a blocked
    /// call does not leave it set for the next line.
    /// </summary>
    public void Partner_UinversalVoice(int ID)
    {
        Partner_UniversalPhrase = 1;
        Partner_Sound_Play(ID);
        Partner_UniversalPhrase = 0;
    }

    /// <summary>
    /// Single-int entry point that plays the Dorveno base line at full volume 1.0.
    /// </summary>
    public void Dorveno_Sound_Play_Baze_FromSignal(int ID)
    {
        Dorveno_Sound_Play_Baze(ID, 1.0f);
    }

    /// <summary>
    /// Dorveno's line goes to the bottom subtitle in one step; _Volume scales only the one-shot
    /// clip, not the text.
    /// </summary>
    public void Dorveno_Sound_Play_Baze(int ID, float _Volume)
    {
        if (CanWriteText())
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.text = Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID];
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Sound.PlayOneShot(Scene_Loaded.Subtitles_InGame.Dorveno_Audio[ID], _Volume);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.BazeSub_TimerUpdate();
        }
    }

    public void Subtitles_Off()
    {
        // ВЫключаем субтитры
        BazeSub_Off();
    }
    public void BazeSub_Off()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.BazeSub_Off();
    }

    public void Partner_Dialog_Start()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dialog_Start_Func();
    }

    /// <summary>
    /// Only hides the components; their text stays, so re-enabling one shows its old line. Only
    /// Dorveno_Text[0] is hidden, not slots 1 and 2.
    /// </summary>
    public void AllSubtitlesOff()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[0].enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Text.enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.enabled = false;
    }

    /// <summary>
    /// Appends to whatever Dorveno_Text[0] already holds, which is why DorvenoText writes the speaker
    /// name prefix before starting this.
    /// </summary>
    IEnumerator DorvenoWriteText(string _Text)
    {
        // Menu state is checked once at start; a menu opened mid-line does not stop the typing.
        if (CanWriteText())
        {
            for (int i = 0; i < _Text.Length; i++)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[0].text += _Text[i];
                // A key-tick sound plays for every character, spaces included.
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.TextWriteSound.PlayOneShot(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.TextWriteSoundClip, 0.2f);
                yield return wfs_002;
            }
            // Like the partner version, the handle is cleared only on a full run, letting
            // DorvenoText stop an unfinished line.
            typingCoroutineDorveno = null;
        }
    }

    /// <summary>
    /// Types an inner-thought line into Dorveno_Mind_Text, rebuilding the whole string each tick;
    /// outside guide mode it starts with "* ".
    /// </summary>
    IEnumerator DorvenoWriteTextMind(string _Text, bool _ButtonGide_Mode)
    {
        if (CanWriteText())
        {
            StringBuilder sb = new StringBuilder();
            if (!_ButtonGide_Mode)
            {
                sb = new StringBuilder("* ");
            }

            for (int i = 0; i < _Text.Length; i++)
            {
                sb.Append(_Text[i]);
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Text.text = sb.ToString();

                // The tick is skipped for spaces and for the last character. "Hi there" (8 chars)
                // gives 6 ticks: no tick for the space at index 2 or the final "e".
                if (_Text[i] != ' ' && i != (_Text.Length - 1))
                {
                    var p_sound = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController;
                    p_sound.TextWriteSound.PlayOneShot(p_sound.TextWriteSoundClip, 0.2f);
                }

                yield return wfs_002;
            }
            typingCoroutineDorvenoMind = null;
        }
    }

    /// <summary>
    /// Shows a spoken Dorveno line as "&lt;name&gt;: " plus typed text. It stops any unfinished
    /// line and starts the display timer and, if one exists, the voice clip.
    /// </summary>
    public void DorvenoText(int ID)
    {
        if (CanWriteText())
        {
            if (typingCoroutineDorveno != null)
            {
                StopCoroutine(typingCoroutineDorveno);
            }

            BIP_Standart();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.Play();

            // Clearing to null is followed at once by the prefix assignment, so only the prefix is
            // visible before typing starts.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[0].text = null;

            // The prefix comes from SubtitlesName_Text[0], and DorvenoWriteText then adds characters
            // after it.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[0].text = Scene_Loaded.Menu_Script.SubtitlesInterface.SubtitlesName_Text[0] + ": ";

            typingCoroutineDorveno =
            StartCoroutine(DorvenoWriteText(Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID]));

            // The timer gets the line without the name prefix, so the prefix length does not count
            // toward display time.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_TimerUpdate_New(Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID]);

            // Если есть речь - воспроизводим ее
            if (Scene_Loaded.Subtitles_InGame.Dorveno_Audio[ID])
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Sound.PlayOneShot(
                Scene_Loaded.Subtitles_InGame.Dorveno_Audio[ID], 1.0f);
            }
        }
    }

    /// <summary>
    /// Types an inner-thought line from the same Dorveno_Text table DorvenoText uses, with the
    /// quieter, lower mind beep and no voice clip.
    /// </summary>
    public void Dorveno_Mind_Start(int ID)
    {
        if (CanWriteText())
        {
            if (typingCoroutineDorvenoMind != null)
            {
                StopCoroutine(typingCoroutineDorvenoMind);
            }

            BIP_Mind();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.Play();

            // This "* " is replaced on the first typing tick, because DorvenoWriteTextMind rebuilds
            // the full text with its own prefix.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Text.text = "* ";

            // The false argument selects the "* " prefix.
            typingCoroutineDorvenoMind =
            StartCoroutine(DorvenoWriteTextMind(Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID], false));
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_TimerUpdate_New(Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID]);
        }
    }

    /// <summary>
    /// RadioBip keeps its volume and pitch between plays, so every caller sets one preset before
    /// Play; otherwise a mind beep at 0.2 volume and 0.8 pitch would carry over.
    /// </summary>
    public void BIP_Standart()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.volume = 1f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.pitch = 1f;
    }

    public void BIP_Mind()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.volume = 0.2f;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.pitch = 0.8f;
    }

    /// <summary>
    /// Like Dorveno_Mind_Start, but the text comes from Subtitles_DorvenoMind_uni, and the prefix
    /// is dropped when ButtonGide is set.
    /// </summary>
    public void Dorveno_Mind_Start_Uni(int ID)
    {
        if (CanWriteText())
        {
            if (typingCoroutineDorvenoMind != null)
            {
                StopCoroutine(typingCoroutineDorvenoMind);
            }

            BIP_Mind();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.RadioBip.Play();

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Text.text = null;

            // ButtonGide true passes guide mode, so the line is typed without "* ".
            bool BashSprite = false;
            if (ButtonGide)
            {
                BashSprite = true;
            }

            typingCoroutineDorvenoMind =
            StartCoroutine(DorvenoWriteTextMind(Scene_Loaded.Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni[ID], BashSprite));


            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_TimerUpdate_New(Scene_Loaded.Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni[ID]);
            // ButtonGide is cleared after use, so only the next call skips the prefix.
            ButtonGide = false;
        }
    }

    /// <summary>
    /// Only the text is cleared; an unfinished typing coroutine keeps running and writes its text
    /// back on the next tick.
    /// </summary>
    public void Dorveno_Mind_Clear()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Text.text = null;
    }

    /// <summary>
    /// Subtitle setting 1 gives partner text size 26 and setting 2 gives 27; any other SubID keeps
    /// the current size.
    /// </summary>
    public void Subtitles_Left_Scale_Set()
    {
        if (Scene_Loaded.Menu_Script.SubID == 1)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.fontSize = 26;
        }
        if (Scene_Loaded.Menu_Script.SubID == 2)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.fontSize = 27;
        }
    }

    /// <summary>
    /// Places and scales the bottom subtitle from the screen aspect ratio and the one-shot
    /// camera-projector flag, then applies the size set for SubID.
    /// </summary>
    public void Subtitles_Scale_Set()
    {
        float Sc_width = Screen.width;
        float Sc_height = Screen.height;

        // For example, 1920x1080 gives 1.78, 2560x1080 gives 2.37 and 3840x1080 gives 3.56.
        float Sc_Ratio = (Sc_width / Sc_height);

        float offset_Postion = 0;

        // Ratios from 2 to 3 inclusive raise the subtitle by 35, and above 3 by 75. At 1.78 the
        // offset stays 0, so the non-camera position is y = -165, and at 2.37 it is -130.
        if (Sc_Ratio >= 2)
        {
            if (Sc_Ratio <= 3)
            {
                offset_Postion = 35;
            }
            else
            {
                offset_Postion = 75;
            }
        }

        //Если камера
        if (Subtitles_CameraProjector)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localPosition =
            new Vector3(4.5f, -110f + offset_Postion, 0f);
        }
        else // А если титры
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localPosition =
            new Vector3(4.5f, -165f + offset_Postion, 0f);
        }
        // The flag resets here, so the higher camera position applies only to the one call made
        // after it is set.
        Subtitles_CameraProjector = false;

        // SubID values other than 1 and 2 leave scale and font size unchanged.
        if (Scene_Loaded.Menu_Script.SubID == 1)
        {
            Subtitles_Scale_1(Sc_Ratio);
        }
        if (Scene_Loaded.Menu_Script.SubID == 2)
        {
            Subtitles_Scale_2(Sc_Ratio);
        }
    }

    public void Subtitles_Scale_1(float _Ratio_aspect)
    {
        // Ratio 2 or less picks 0.38 and 3 or more picks 0.32; between them, 0.35. At exactly 2
        // the offset is already 35 but the scale is still 0.38.
        if (_Ratio_aspect <= 2)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localScale =
            new Vector3(0.38f, 0.38f, 0.38f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.fontSize = 32;
        }
        else if (_Ratio_aspect >= 3)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localScale =
            new Vector3(0.32f, 0.32f, 0.32f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.fontSize = 32;
        }
        else
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localScale =
            new Vector3(0.35f, 0.35f, 0.35f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.fontSize = 32;
        }
    }

    //Основной
    public void Subtitles_Scale_2(float _Ratio_aspect)
    {
        // Same three aspect bands as Subtitles_Scale_1, with larger scales 0.45, 0.42 and 0.39 and
        // font size 33.
        if (_Ratio_aspect <= 2)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localScale =
            new Vector3(0.45f, 0.45f, 0.45f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.fontSize = 33;
        }
        else if (_Ratio_aspect >= 3)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localScale =
            new Vector3(0.39f, 0.39f, 0.39f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.fontSize = 33;
        }
        else
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.gameObject.transform.localScale =
            new Vector3(0.42f, 0.42f, 0.42f);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.fontSize = 33;
        }
    }

    /// <summary>
    /// Shows shared subtitle ID on the bottom text and plays Uni_Audio[ID] on voice source Source.
    /// Source must be a valid VoiceSource index.
    /// </summary>
    public void Subtitles_Uni(int ID, int Source)
    {
        if (CanWriteText())
        {
            Subtitles_Scale_Set();

            // Сбросили таймер
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.BazeSub_Timer = 0.5f;

            // When a PersonageTalkTrigger is set, its ShowSubtitles decides whether text is shown;
            // otherwise Subtitles_Write decides.
            if (Scene_Loaded.Menu_Script)
            {
                //Если есть PersonageTalkTrigger в сцене
                if (PersonageTalkTrigger)
                {
                    //Если у триггера включено отображение субтитров
                    if (PersonageTalkTrigger.ShowSubtitles)
                    {
                        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.text = Scene_Loaded.Menu_Script.Subtitles_InGame.Subtitles_uni_Text[ID];
                    }
                }
                else //Если нету PersonageTalkTrigger
                {
                    if (Subtitles_Write)
                    {
                        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.text = Scene_Loaded.Menu_Script.Subtitles_InGame.Subtitles_uni_Text[ID];
                    }
                }

                // Both gates reset after each call, so a hidden-subtitle request covers only the
                // next line.
                PersonageTalkTrigger = null;
                Subtitles_Write = true;
            }

            // The audio plays only when element 0 of VoiceSource is assigned, whatever index
            // Source names.
            if (VoiceSource[0])
            {
                VoiceSource[Source].PlayOneShot(Scene_Loaded.Subtitles_InGame.Uni_Audio[ID], 1f);
            }

            if (Scene_Loaded.Menu_Script)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.BazeSub_TimerUpdate();
            }
        }
    }

    // Сбрасываем субтитры
    public void Subtitles_Uni_Off(int Source)
    {
        // Stops the given voice source and clears the bottom text, plus both partner sources when
        // assigned; the partner subtitle source is not stopped.
        VoiceSource[Source].Stop();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.text = null;
        if (VoicePartner)
        {
            VoicePartner.Stop();
        }
        if (VoicePartnerCut)
        {
            VoicePartnerCut.Stop();
        }
    }

    /// <summary>
    /// Fills the three dialog slots from Dorveno_Text; -1 skips a slot and keeps its previous text.
    /// </summary>
    public void Dorveno_Dialog_Start(int ID1, int ID2, int ID3)
    {
        if (ID1 != -1)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[0].text =
            Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID1];
        }
        if (ID2 != -1)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[1].text =
            Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID2];
        }
        if (ID3 != -1)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Text[2].text =
            Scene_Loaded.Subtitles_InGame.Dorveno_Text[ID3];
        }
    }

    // Сюжетная миссия Центр - Полигон
    public void ElementMode_Perehod_1()
    {
        // Uses the scene lists Element_On and Element_Off by fixed index, so each list's order
        // must match these indexes.
        Element_On[0].SetActive(true);
        Element_Off[0].SetActive(false);
    }

    // Сюжетная миссия Центр - База
    public void ElementMode_Basa_1()
    {
        // Включаем ворота на базу
        Element_On[0].SetActive(true);
        Element_On[1].SetActive(true);
        // Включаем турели
        Element_On[2].SetActive(true);
        Element_On[3].SetActive(true);
        // База - дверь
        Element_On[4].GetComponent<Base_Door_Script>().Open = 1;
        // Open is set before LoadState is called, so that call sees the new value.
        Element_On[4].GetComponent<Base_Door_Script>().LoadState();
        // Выключаем проблему . Если нет то она актуальна
        Element_Off[0].SetActive(false);
    }

    public void CameraBorder_Rect()
    {
        // Normalized viewport: the image covers y 0.08 to 0.93, leaving an 8% band at the bottom
        // and 7% at the top.
        CameraCutScene.rect = new Rect(0f, 0.08f, 1f, 0.85f);
    }

    IEnumerator Partner1_Text()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.NoEnergy_Message = false;
        yield return new WaitForSeconds(2f);
        Player_UnFreeze();
        yield return new WaitForSeconds(1f);
        Partner_Sound_Play(0);
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(1);

        yield return new WaitForSeconds(3f);
        yield return new WaitForSeconds(3f);
        CheckInventarGUI();

        yield return new WaitForSeconds(9f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.NoEnergy_Message = true;
    }

    public void CheckInventarGUI()
    {
        StartCoroutine(CheckInventarGUI_Corut(0));
    }

    public void CheckInventarGUI_Braslet()
    {
        StartCoroutine(CheckInventarGUI_Corut(1));
    }

    /// <summary>
    /// The guide flag must be set before Dorveno_Mind_Uni runs, so the hint line is typed without the
    /// "* " prefix.
    /// </summary>
    IEnumerator CheckInventarGUI_Corut(int _ID)
    {
        ButtonGide = true;
        if (_ID == 0)
        {
            Dorveno_Mind_Uni(2, 0);
        }
        if (_ID == 1)
        {
            Dorveno_Mind_Uni(17, 0);
        }

        // The short wait lets the hint start before the button icon or key label is set.
        yield return new WaitForSeconds(0.1f);
        CheckInventar();
    }

    /// <summary>
    /// Shows the inventory control next to the thought text: the button sprite for a gamepad, the
    /// bound key's name for keyboard. Exactly one of the two is enabled.
    /// </summary>
    public void CheckInventar()
    {
        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GamepadID != 0)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button.sprite =
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Buttons_Controller.ButtonImageFin[5];
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button_Text.enabled = false;
        }

        if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager.GamepadID == 0)
        {
            Invent_Button_Text_Str =
            Scene_Loaded.Menu_Script.KeyManager.GetKeyName(Scene_Loaded.Menu_Script.KeyManager.InventarKey.ToString(), 0);

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button_Text.text =
            Invent_Button_Text_Str;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button_Text.enabled = true;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button.enabled = false;
        }
    }

    // Главное меню - Вводная база
    public void EWM_Subtitles1()
    {
        StartCoroutine(Baza_Text1());
    }

    IEnumerator Baza_Text1()
    {
        Partner_Sound_Play_Baze(0);
        yield return new WaitForSeconds(9f);

        // The second line plays only if Cut_ID is still 1 after 9 s, so a cutscene change in
        // between drops it.
        if (Cut_ID == 1)
        {
            Partner_Sound_Play_Baze(1);
        }
    }

    public void Ach_GoodDriver()
    {
        StartCoroutine(Ach_GoodDriver_Corut());
    }

    public void Ach_BadDriver()
    {
        StartCoroutine(Ach_BadDriver_Corut());
    }

    /// <summary>
    /// Each achievement fires 2 s after the call; IDs 7 and 8 tell good and bad driving apart.
    /// </summary>
    IEnumerator Ach_GoodDriver_Corut()
    {
        yield return new WaitForSeconds(2f);
        Ach_Activation(7, 0f);
    }

    IEnumerator Ach_BadDriver_Corut()
    {
        yield return new WaitForSeconds(2f);
        Ach_Activation(8, 0f);
    }

    IEnumerator EWM_Subtitles2()
    {
        yield return new WaitForSeconds(2f);
        // Даем достижение GG
        Ach_Activation(3, 0f);
        BazeSub_Off();
        Partner_Sound_Play(5);
        yield return new WaitForSeconds(8f);
        Partner_Sound_Play(2);
    }

    // Сюжетка Куто - База - Рассвет
    public void Baza_Partner_Rassvet_1()
    {
        Partner_Sound_Play(6);
    }

    public void Baza_Partner_Rassvet_2()
    {
        Partner_Sound_Play(7);
    }

    public void Baza_Partner_Rassvet_3()
    {
        Partner_Sound_Play(8);
    }

    public void Baza_Partner_Detaly_3()
    {
        Partner_Sound_Play(9);
    }

    public void Baza_Partner_Detaly_4()
    {
        Partner_Sound_Play(10);
    }

    public void Dorveno_NeedLight_Mind()
    {
        Dorveno_Mind_Start(3);
    }

    public void Text_About_Bots_OnHill()
    {
        StartCoroutine(Text_About_Bots_OnHill_Corut());
    }

    IEnumerator Text_About_Bots_OnHill_Corut()
    {
        Partner_Sound_Play(3);
        yield return new WaitForSeconds(6f);
        Partner_Sound_Play(4);
    }

    public void Partner_Timer_Text(int ID, int t)
    {
        StartCoroutine(Partner_Timer_Text_Corut(ID, t));
    }

    /// <summary>
    /// t from 0 to 4 uses the shared wfs_ waits, and any other t makes a new WaitForSeconds(t). For
    /// example, t = 6 waits 6 s, and a negative t does not wait.
    /// </summary>
    IEnumerator Partner_Timer_Text_Corut(int ID, int t)
    {
        if (t == 0)
        {
            yield return wfs_0;
        }
        if (t == 1)
        {
            yield return wfs_1;
        }
        if (t == 2)
        {
            yield return wfs_2;
        }
        if (t == 3)
        {
            yield return wfs_3;
        }
        if (t == 4)
        {
            yield return wfs_4;
        }
        if (t != 0 && t != 1 && t != 2 && t != 3 && t != 4)
        {
            yield return new WaitForSeconds(t);
        }
        Partner_Sound_Play(ID);
    }

    IEnumerator Perehod_Text1()
    {
        yield return new WaitForSeconds(1f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
        yield return new WaitForSeconds(4f);
        Partner_Sound_Play(22);
        yield return new WaitForSeconds(8f);
        CheckInventarGUI_Braslet();
    }

    public void Perehod_Text2()
    {
        Partner_Sound_Play(23);
    }

    public void RainOn()
    {
        Scene_VFX_Comp.Rain_TR.gameObject.SetActive(true);
        // The particles are turned off first, so they are re-activated half a second after the
        // rain object even if they were already on.
        Scene_VFX_Comp.Rain_Particle.gameObject.SetActive(false);
        StartCoroutine(RainOn_Corut());
    }

    IEnumerator RainOn_Corut()
    {
        yield return new WaitForSeconds(0.5f);
        Scene_VFX_Comp.Rain_Particle.gameObject.SetActive(true);
    }

    public void Dorveno_Mind_AboutPrepas()
    {
        StartCoroutine(Dorveno_Mind_AboutPrepas_Cor());
    }

    IEnumerator Dorveno_Mind_AboutPrepas_Cor()
    {
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[38] = 1;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.8f;
        yield return new WaitForSeconds(7f);
        Dorveno_Mind(9, 0);
        yield return new WaitForSeconds(5f);
        Dorveno_Mind(10, 0);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1f;
    }

    /// <summary>
    /// The guide check runs at call time, so a delayed line is dropped only if Check_Gide_Button
    /// returns true when called, not when the delay ends.
    /// </summary>
    public void Dorveno_Mind(int ID, int t)
    {
        if (!Check_Gide_Button())
        {
            StartCoroutine(Dorveno_Mind_Corut(ID, t));
        }
    }

    IEnumerator Dorveno_Mind_Corut(int ID, int t)
    {
        if (t == 0)
        {
            yield return wfs_0;
        }
        if (t == 1)
        {
            yield return wfs_1;
        }
        if (t == 2)
        {
            yield return wfs_2;
        }
        if (t == 3)
        {
            yield return wfs_3;
        }
        // The shared waits cover only t 0 to 3 here, so t = 4 makes a new WaitForSeconds(4).
        if (t != 0 && t != 1 && t != 2 && t != 3)
        {
            yield return new WaitForSeconds(t);
        }
        Dorveno_Mind_Start(ID);
    }
}
