/*
 * Partial MenuScriptMain members that switch photo mode on and off, drive the clickable link grid
 * of the creators block, build the photo-mode key hint, and hold menu settings fields and a few
 * audio helpers. Photomode_ON and Photomode_OFF mirror each other on the shared Player_Controller,
 * camera and contour material. They pause or resume time only when given category 0, so a caller
 * should pass the same category to both. The link grid is addressed by CreatorsBlock_ID_X as the
 * column and CreatorsBlock_ID_Y as the row: CreatorsBlockGlow_Set moves the highlight and
 * CreatorsBlock_Act opens the matching link. Short realtime coroutines raise BackButtonPause or
 * CreatorsBlockPause briefly and then clear them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Video;
using UnityEngine.Rendering;
using UnityEngine.UI;


public partial class MenuScriptMain : MonoBehaviour
{
    public void Photomode_OFF_AfterDead()
    {
        // Does nothing unless photo mode is showing. When it is, the menu overlay is switched back
        // first, and time is resumed only if the main menu is not open, so Time.timeScale is left
        // untouched while Menu_On is true.
        if(Photomode_GO.activeSelf)
        {
            PhotoMode_Comp.Canvas_MenuOff_Func_Off();
            Photomode_GO.SetActive(false);
            if(!Menu_On) Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Freezes the camera animator and applies the menu FOV before Photomode_Mode is raised, stops
    /// the walking loop sound, and sets the contour shader level to 0; Photomode_OFF puts it back
    /// to 1.
    /// </summary>
    public void Photomode_ON(int _Category)
    {
        Photomode_GO.SetActive(true);
        PhotoMode_Comp.DOF.enabled = true;
        PhotoMode_Comp.Canvas_MenuOff_Func_On();
        Player_Controller.AnimatorCamera.enabled = false;
        Player_Controller.FOV_UpdateParam();
        Player_Controller.PlayerCamera.fieldOfView = Player_Controller.FOV_FromMenu_Fin;
        Player_Controller.Photomode_Mode = true;
        Player_Controller.PhotomodeSaturate.enabled = true;

        Player_Controller.Player_SoundController.Walk_Loop.Stop();

        Player_Controller.MouselookLimited.enabled = true;
        Player_Controller.Hands_Layer_Trigger();

        Player_Controller.ConturMaterial.SetFloat("_Level_Photomode", 0);


        // Only category 0 pauses time here, and Photomode_OFF with category 0 sets Time.timeScale
        // back to 1; any other category leaves time running in both.
        if(_Category == 0)
        {
            PauseTime();
        }


        // Photo-mode stats are refreshed only when the achievement controller's object is active.
        if(Achievment_Controller.gameObject.activeSelf)
        {
            PhotomodeStats();
        }


    }

    /// <summary>
    /// Reverses Photomode_ON's toggles: depth of field, saturation and limited mouselook go off,
    /// the hands return to the player layer, the contour level returns to 1, and the camera root is
    /// reset last.
    /// </summary>
    public void Photomode_OFF(int _Category)
    {
        Photomode_GO.SetActive(false);
        PhotoMode_Comp.DOF.enabled = false;        
        Player_Controller.Photomode_Mode = false;
        Player_Controller.PhotomodeSaturate.enabled = false; 
        Player_Controller.MouselookLimited.enabled = false; 
        Player_Controller.Hands_Layer_Player();


        if(_Category == 0)
        {
            Time.timeScale = 1;
        }

        Player_Controller.ConturMaterial.SetFloat("_Level_Photomode", 1);

        Player_Controller.PlayerCamera_Root_Def();

    }


    /// <summary>
    /// Column 0 places the glow on CreatorsBlock_Project[row] and column 1 on
    /// CreatorsBlock_Nets[row]; any other column leaves it where it was. For X = 1 and Y = 2 the
    /// glow moves to CreatorsBlock_Nets[2]. Y must be a valid index into the chosen array.
    /// </summary>
    public void CreatorsBlockGlow_Set()
    {
        if(CreatorsBlock_ID_X == 0)
        {
            CreatorsBlock_Glow.position = CreatorsBlock_Project[CreatorsBlock_ID_Y].position;
        }

        if(CreatorsBlock_ID_X == 1)
        {
            CreatorsBlock_Glow.position = CreatorsBlock_Nets[CreatorsBlock_ID_Y].position;
        }
    }


    /// <summary>
    /// Opens the link for the selected cell. Column 0 has rows 0 to 3 and column 1 has rows 0 to 4;
    /// any other pair opens nothing.
    /// </summary>
    public void CreatorsBlock_Act()
    {
        if(CreatorsBlock_ID_X == 0 && CreatorsBlock_ID_Y == 0)
        {
            Application.OpenURL("https://games.example/project-1");
        }

        if(CreatorsBlock_ID_X == 0 && CreatorsBlock_ID_Y == 1)
        {
            Application.OpenURL("https://games.example/project-2");
        }

        if(CreatorsBlock_ID_X == 0 && CreatorsBlock_ID_Y == 2)
        {
            Application.OpenURL("https://games.example/project-3");
        }

        if(CreatorsBlock_ID_X == 0 && CreatorsBlock_ID_Y == 3)
        {
            Application.OpenURL("https://games.example/project-4");
        }




        if(CreatorsBlock_ID_X == 1 && CreatorsBlock_ID_Y == 0)
        {
            Application.OpenURL("https://social.example/community");
        }

        if(CreatorsBlock_ID_X == 1 && CreatorsBlock_ID_Y == 1)
        {
            Application.OpenURL("https://social.example/author");
        }

        if(CreatorsBlock_ID_X == 1 && CreatorsBlock_ID_Y == 2)
        {
            Application.OpenURL("https://video.example/channel");
        }

        if(CreatorsBlock_ID_X == 1 && CreatorsBlock_ID_Y == 3)
        {
            Application.OpenURL("https://photos.example/gamedev");
        }

        if(CreatorsBlock_ID_X == 1 && CreatorsBlock_ID_Y == 4)
        {
            Application.OpenURL("https://chat.example/channel");
        }
    }








    /// <summary>
    /// Holds BackButtonPause true for half a second of unscaled time, so it expires even while
    /// Time.timeScale is 0. If it is started again before it ends, the earlier run clears the flag
    /// first.
    /// </summary>
    IEnumerator BackButtonPauseCorut()
    {
        BackButtonPause = true;
        yield return new WaitForSecondsRealtime(0.5f);
        BackButtonPause = false;
    }


    /// <summary>
    /// Cached scaled-time waits, unlike the WaitForSecondsRealtime objects built inside these
    /// coroutines; they do not advance while Time.timeScale is 0.
    /// </summary>
    readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    readonly WaitForSeconds wfs_4 = new WaitForSeconds(4f);

    /// <summary>
    /// After one real second CanAct_Control is enabled, and two seconds later, three in total, the
    /// photo-mode hint is shown.
    /// </summary>
    IEnumerator Photomode_Show_Start()
    {
        yield return new WaitForSecondsRealtime(1);
        CanAct_Control = true;
        yield return new WaitForSecondsRealtime(2);
        Photomode_Show();
    }

    /// <summary>
    /// Refreshes the hint after 0.2 real seconds.
    /// </summary>
    IEnumerator Photomode_Buttons_Local()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        Photomode_Buttons();
    }

    public void Photomode_Show()
    {
        Photomode_Buttons();



        // The hint text, gamepad image and main icon start fully transparent (alpha 0), and the
        // TextMesh_Color component gets the same colour.
        Photomode_Text.color = new Color(1,1,1,0);
        Photomode_Gamepad.color = new Color(1,1,1,0);
        Photomode_MainIcon.color = new Color(1,1,1,0);
        Photomode_Text.GetComponent<TextMesh_Color>().textColor = new Color(1,1,1,0);
        
        // Turning the icon off and on again runs its disable and enable callbacks even when it was
        // already active.
        Photomode_Icon.SetActive(false);
        Photomode_Icon.SetActive(true);
    }


    public void Photomode_Buttons()
    {
        // The label scale is reset on every call, and only its width is then narrowed to 0.5 for
        // LangID 3 or 5.
        Photomode_Text.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        if(LangID == 3 || LangID == 5) Photomode_Text.gameObject.transform.localScale = new Vector3(0.5f, 0.7f, 0.7f);
        
        // Keyboard case: the label carries the bound key's name after MenuKeys[18], and the
        // gamepad button image is hidden.
        if(KeyManager.GamepadID == 0)
        {
            Photomode_Text.text = SubtitlesInterface.MenuKeys[18] + " - " + KeyManager.GetKeyName(KeyManager.FactKeyCode2[0].ToString(), 0);
            Photomode_Gamepad.gameObject.SetActive(false);
        }

        // Gamepad case: the label ends in " - " and is followed by the button image, taken from
        // slot 13 of the table for GamepadID 1 or 2. Any other nonzero ID keeps whatever sprite
        // was set before.
        if(KeyManager.GamepadID != 0)
        {
            //XBOX
            if(KeyManager.GamepadID == 1)
            {
                Photomode_Gamepad.sprite = Buttons_Controller.XBOX_ButtonImageFin[13];
            }

            //PS
            if(KeyManager.GamepadID == 2)
            {
                Photomode_Gamepad.sprite = Buttons_Controller.PS_ButtonImageFin[13];
            }

            Photomode_Text.text = SubtitlesInterface.MenuKeys[18] + " - ";
            Photomode_Gamepad.gameObject.SetActive(true);
        }
    }



    /// <summary>
    /// Same pattern as BackButtonPauseCorut, with a 0.1 s realtime window.
    /// </summary>
    IEnumerator CreatorsBlockPauseSet()
    {
        CreatorsBlockPause = true;
        yield return new WaitForSecondsRealtime(0.1f);
        CreatorsBlockPause = false;
    }

    /// <summary>
    /// Copies MenuAnyKeys entries 54 to 60 into labels 0 to 6 in order, so CreatorsBlock_Text needs
    /// at least seven entries.
    /// </summary>
    public void CreatorsBlockLocalization()
    {
        CreatorsBlock_Text[0].text = SubtitlesInterface.MenuAnyKeys[54];
        CreatorsBlock_Text[1].text = SubtitlesInterface.MenuAnyKeys[55];
        CreatorsBlock_Text[2].text = SubtitlesInterface.MenuAnyKeys[56];
        CreatorsBlock_Text[3].text = SubtitlesInterface.MenuAnyKeys[57];
        CreatorsBlock_Text[4].text = SubtitlesInterface.MenuAnyKeys[58];
        CreatorsBlock_Text[5].text = SubtitlesInterface.MenuAnyKeys[59];
        CreatorsBlock_Text[6].text = SubtitlesInterface.MenuAnyKeys[60];
    }


    public bool ConfigResolRead = true;
    public bool ButtonControl = true;

    public float Player_FOV = 60;

    public bool Menu_On = true;








    [Header("Vibration________________________________________________________")]
    public int VibrID = 1;




    [Header("Sub ________________________________________________________")]
    public int SubID = 1;
    

    [Header(" Game_Hardness_Level ________________________________________________________")]


    public int DifID = 1;
    [Header("Translate Signs________________________________________________________")]
    public int SignTransID = 1;

    [Header("CentralPoint ________________________________________________________")]
    public int CPointID = 1;

    public int HudConfig = 1;
    public int MenuMusicID = 1;
    public int VHS_Config = 1;

    [Header("Gamepad_Autotarget soft ________________________________________________________")]
    public int Gamepad_Autotarget = 1;

 

    [Header("FOV ________________________________________________________")]
    public float FOVFloat = 60;
    public int FovID = 1;


    [Header("ColorCor ________________________________________________________")]
    public int ColorCorID = 1;

    int FirstKeyID = 1;

    public int BookScore_MaxForAch = 3;
    public int VideoScore_MaxForAch = 5;
    public int TerminalScore_MaxForAch = 11;





    //--------------------------------------------------- Levels Select ----------

    [System.Serializable] public class LevelsName_List
    {
        public string[] Levels_Name_List;
    };
    [System.Serializable] public class LevelsList
    {
        public Transform[] LevelButton;
    };

    [System.Serializable] public class LevelDescript
    {
        public string[] Level_Text;
        public Sprite[] Level_Image;
    }








        //--------------------------------------------------- DLC ----------

    [System.Serializable]
    public class DLCList
    {
        public Transform[] DLCButton;
        public Sprite[] DLC_Image;
        public string[] Levels_Name_List_DLC;
    };



    float ScaleLanguageLevel = 0.4f;
    float Music_Cassete_Timer = 1;




    public bool AudioLowPass_Mode = true;


    public void SettingsDescript_Off()
    {
        SettingsDescript.gameObject.SetActive(false);
    }



    /// <summary>
    /// _TextID indexes SubtitlesInterface.UI_Comment, and the text is set before the object is
    /// shown.
    /// </summary>
    public void SettingsDescript_On(int _TextID)
    {
        SettingsDescript.text = SubtitlesInterface.UI_Comment[_TextID];
        SettingsDescript.gameObject.SetActive(true);
    }







    /// <summary>
    /// Dips the listener volume: a 0.1 s fade out, 0.5 s of silence, then a 0.1 s fade back to the
    /// level captured at the start. These are scaled seconds, because MuteListenerTemporarily uses
    /// Time.deltaTime and WaitForSeconds.
    /// </summary>
    public void GlobalVolume_FromCutScene()
    {
        StartCoroutine(MuteListenerTemporarily(0.1f, 0.5f));
    }

    IEnumerator GlobalVolume_FromCutScene_Corut(float _Vol)
    {
        yield return new WaitForSecondsRealtime(0.3f);
        AudioListener.volume = _Vol;
    }


    /// <summary>
    /// Hands the texture streaming budget from ConfigComponentNew._TEX_STR to Streaming_Textures
    /// and logs the call.
    /// </summary>
    public void Set_TextStreamBudget()
    {
        Streaming_Textures.Set_Streaming_Budget(ConfigComponentNew._TEX_STR);
        Debug.Log("Set_TextStreamBudget  -  FromMenu ===================");
    }




    /// <summary>
    /// Locks the cursor and forces gamepad mode 1 and Settings_5_ID 1 before SelectGamepad is
    /// called, then enlarges the gamepad map to 2.3 times.
    /// </summary>
    public void SteamDeck_Buttons()
    {
        LockCursore_On();
        SteamDeck = 1; 
        GamepadID = 1;
        Settings_5_ID = 1;
        SelectGamepad();
        GamepadMap_TR.localScale = new Vector3(2.3f, 2.3f, 2.3f);
    }


    

    /// <summary>
    /// originalVolume is read once at the start and restored at the end. Each fade step sets the
    /// volume to Lerp(start, end, t / fadeTime); with fadeTime 0.1, a frame at t = 0.05 gives half
    /// the original volume. The assignment after each loop pins the exact end value, which the loop
    /// stops short of.
    /// </summary>
    IEnumerator MuteListenerTemporarily(float fadeTime = 0.3f, float pauseTime = 0.5f)
    {
        float originalVolume = AudioListener.volume;

        // Плавно убираем громкость
        float t = 0f;
        while (t < fadeTime)
        {
            AudioListener.volume = Mathf.Lerp(originalVolume, 0f, t / fadeTime);
            yield return null;
            t += Time.deltaTime;
        }
        AudioListener.volume = 0f;

        // Пауза
        yield return new WaitForSeconds(pauseTime);

        // Плавно возвращаем громкость
        t = 0f;
        while (t < fadeTime)
        {
            AudioListener.volume = Mathf.Lerp(0f, originalVolume, t / fadeTime);
            yield return null;
            t += Time.deltaTime;
        }
        AudioListener.volume = originalVolume;
    }
}
