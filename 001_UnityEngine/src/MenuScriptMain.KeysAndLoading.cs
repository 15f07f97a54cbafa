/*
 * Drives the main menu's key rebinding, game and DLC level loading, the switch between menu and
 * gameplay, ambient volume steps and default settings. Rebinding runs in three steps: ChangeKey
 * blanks the chosen label and keeps its old text in KeyReserve, KeySetDone writes KeyCodeCash into
 * the matching KeyManager field and saves, and KeySetReset puts the old text back. Level loading
 * starts from NewGame_Continue, LoadLevel_FromList or LoadDLC_FromList, which fill
 * FactGlavaNumber/FactLevelNumber (or the DLC pair) before coroutines show the load screen, wait
 * in real time and call LoadSceneAsync. MenuOn and MenuOff are mirror images that swap cameras,
 * audio listeners, cursor state, time scale and mixer pitch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using System.IO;

public partial class MenuScriptMain : MonoBehaviour
{
    /// <summary>
    /// Puts the selected key row into waiting state: KeyPause is raised for 0.2 s, the row's label
    /// is found by KeyCategory, and the glow switches to the noise material with colour index 1.
    /// </summary>
    public void ChangeKey()
    {
        StartCoroutine(KeySetPause());
        // Category 0 is the main key list and 1 the second list; any other value keeps the
        // ListChild left by an earlier call.
        if (KeyCategory == 0)
        {
            ListChild = Settings_3_List[Settings_3_ID].gameObject.transform.GetChild(0);
        }
        if (KeyCategory == 1)
        {
            ListChild = Settings_3_2_List[Settings_3_2_ID].gameObject.transform.GetChild(0);
        }
        // Skipping a label that already reads "NONE" keeps a second call during the wait from
        // overwriting KeyReserve with "NONE", which KeySetReset would otherwise restore.
        if (ListChild.gameObject.GetComponent<TextMesh>().text != "NONE")
        {
            KeyReserve = ListChild.gameObject.GetComponent<TextMesh>().text;
            ListChild.gameObject.GetComponent<TextMesh>().text = "NONE";
            SpriteKeysGlow.sharedMaterial = SpriteNoise;
            SpriteKeysGlow.color = SpriteKeysGlow_Color[1];
        }
    }

    /// <summary>
    /// Stores KeyCodeCash in the KeyManager field that matches the selected row. Main-list rows
    /// count from FirstKeyID, so with FirstKeyID 2 and Settings_3_ID 4 the offset is 2 and
    /// ForwMovKey is set. Offsets 0 to 16 map to seventeen actions; a row outside that range
    /// assigns nothing, but the labels, glow and save step still run.
    /// </summary>
    public void KeySetDone()
    {
        StartCoroutine(KeySetPause());
        Debug.Log("New Key Set!!!");
        if (KeyCategory == 0)
        {
            if (Settings_3_ID == FirstKeyID)
            {
                KeyManager.EnterKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 1)
            {
                KeyManager.ReloadKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 2)
            {
                KeyManager.ForwMovKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 3)
            {
                KeyManager.BackMovKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 4)
            {
                KeyManager.LeftMovKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 5)
            {
                KeyManager.RightMovKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 6)
            {
                KeyManager.JumpKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 7)
            {
                KeyManager.RunKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 8)
            {
                KeyManager.BackKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 9)
            {
                KeyManager.FlashlightKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 10)
            {
                KeyManager.UpKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 11)
            {
                KeyManager.DownKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 12)
            {
                KeyManager.LeftKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 13)
            {
                KeyManager.RightKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 14)
            {
                KeyManager.InventarKey = KeyCodeCash;
            }
            if (Settings_3_ID == FirstKeyID + 15)
            {
                KeyManager.SitKey = KeyCodeCash;
            }
			if (Settings_3_ID == FirstKeyID + 16)
			{
				KeyManager.Medic_Act_Key = KeyCodeCash;
			}
		}

		// The second list is indexed from 0 directly, with five bindable rows.
		if (KeyCategory == 1)
        {
            if (Settings_3_2_ID == 0)
            {
                KeyManager.Photomode_Key = KeyCodeCash;
            }
            if (Settings_3_2_ID == 1)
            {
                KeyManager.Reverse_Key = KeyCodeCash;
            }
            if (Settings_3_2_ID == 2)
            {
                KeyManager.Trans_Plus_Key = KeyCodeCash;
            }
            if (Settings_3_2_ID == 3)
            {
                KeyManager.Trans_Minus_Key = KeyCodeCash;
            }
            if (Settings_3_2_ID == 4)
            {
                KeyManager.RightMouse = KeyCodeCash;
            }
        }

        KeysSet();
        SpriteKeysGlow.sharedMaterial = SpriteBase;
        SpriteKeysGlow.color = SpriteKeysGlow_Color[0];
        // The save waits 0.3 s in real time, so it still fires while the time scale is near zero.
        StartCoroutine(SaveGameSettingsCorute());
    }

    /// <summary>
    /// Cancels a pending rebind by writing KeyReserve back to the row's label and restoring the
    /// base glow; the trailing wait only delays the coroutine's end and nothing follows it.
    /// </summary>
    IEnumerator KeySetReset()
    {
        if (KeyCategory == 0)
        {
            ListChild = Settings_3_List[Settings_3_ID].gameObject.transform.GetChild(0);
        }
        if (KeyCategory == 1)
        {
            ListChild = Settings_3_2_List[Settings_3_2_ID].gameObject.transform.GetChild(0);
        }
        ListChild.gameObject.GetComponent<TextMesh>().text = KeyReserve;
        SpriteKeysGlow.sharedMaterial = SpriteBase;
        SpriteKeysGlow.color = SpriteKeysGlow_Color[0];

        yield return new WaitForSecondsRealtime(0.2f);
    }

    /// <summary>
    /// Holds KeyPause for 0.2 s of real time. If two of these overlap, the first one clears the
    /// flag at its own 0.2 s mark, before the second finishes.
    /// </summary>
    IEnumerator KeySetPause()
    {
        KeyPause = true;
        Debug.Log("KeySetPause");

        yield return new WaitForSecondsRealtime(0.2f);
       
        KeyPause = false;
    }

    public void DefaultKeys()
    {
        KeyManager.DefaultKeysSet();
        KeysSet();
        StartCoroutine(SaveGameSettingsCorute());
    }

    /// <summary>
    /// Progress in either the main chapters or the DLC counts as "continue" and simply closes the
    /// menu, unless the game is over. Otherwise a new game starts at the saved chapter and level if
    /// Glava_ID is at least 1, or else at chapter 1, level 1 (Glava_ID 0 gives 1/1).
    /// </summary>
    public void NewGame_Continue()
    {

        if (FactGlavaNumber >= 1 || FactLevelNumber_DLC >= 1) //Если это не новая игра
        {
            if (GameOver == false)
            {
                Menu_On = false;
                MenuOff();
            }
        }

        if (FactGlavaNumber <= 0 && FactLevelNumber_DLC <= 0) //Если это новая игра
        {
            ButtonControl = false;
            if (Glava_ID >= 1)
            {
                FactGlavaNumber = Glava_ID;
                FactLevelNumber = Level_ID;
            }
            else
            {
                FactGlavaNumber = 1;
                FactLevelNumber = 1;
                Glava_ID = 1;
                Level_ID = 1;
            }
            StartCoroutine(LoadLevels());
        }
    }

    /// <summary>
    /// The vertical list index picks the chapter and the horizontal index picks the level, so row
    /// 4, column 2 loads chapter 4, level 2.
    /// </summary>
    public void LoadLevel_FromList()
    {
        Music_Back_Off();
        Debug.Log("LoadLevel_FromList --- " + Levels_Horizontal_ID);

        FactGlavaNumber = Levels_Vertical_ID;
        FactLevelNumber = Levels_Horizontal_ID;
        ButtonControl = false;

        StartCoroutine(LoadLevels());
    }

    /// <summary>
    /// All waits use real time because the menu keeps Time.timeScale at 0.0005; about 3.2 s pass
    /// between the call and the scene load, and the load screen appears after the first 0.2 s.
    /// </summary>
    IEnumerator LoadLevels()
    {
        Debug.Log("LoadLevels From List");
        yield return new WaitForSecondsRealtime(0.2f);
        LoadScreen.SetActive(true);
        Cursor.visible = false;

        yield return new WaitForSecondsRealtime(1f);

        // Устанавливаем предзагрузку текстур для стриминга
        Streaming_Textures.Set_PreloadBudget();

        yield return new WaitForSecondsRealtime(2f);

        // Some chapter and level pairs record a level mark before loading: chapter 3 level 2,
        // chapter 12 levels 1 to 5, and chapter 13 level 7.
        if (FactGlavaNumber == 3 && FactLevelNumber == 2)
        {
            SaveController.Level_Metka_Save(3);
        }
        if (FactGlavaNumber == 12 && FactLevelNumber == 1 || FactGlavaNumber == 12 && FactLevelNumber == 2 || FactGlavaNumber == 12 && FactLevelNumber == 3 || FactGlavaNumber == 12 && FactLevelNumber == 4 || FactGlavaNumber == 12 && FactLevelNumber == 5)
        {
            SaveController.Level_Metka_Save(12);
        }
        if (FactGlavaNumber == 13 && FactLevelNumber == 7)
        {
            SaveController.Level_Metka_Save(13);
        } 

        Photomode_OFF_toNewLevel();
        GameOverReset();
        Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0f);
        ButtonControl = false;
        // The scene name is looked up by chapter first, then by level, in the nested name lists.
        // The async load is started and not awaited, so the coroutine ends here.
        SceneManager.LoadSceneAsync(Levels_Name_List_Glava[FactGlavaNumber].Levels_Name_List[FactLevelNumber]);
    }

    /// <summary>
    /// The main chapter and level are zeroed after the coroutine starts. The coroutine yields
    /// before reading anything, and it only uses the DLC numbers, so the order is harmless. Zeroing
    /// keeps NewGame_Continue treating the session as DLC progress.
    /// </summary>
    public void LoadDLC_FromList()
    {
        FactGlavaNumber_DLC = DLC_Vertical_ID;
        FactLevelNumber_DLC = DLC_Horizontal_ID;
        ButtonControl = false;
        StartCoroutine(LoadLevels_DLC());
        FactGlavaNumber = 0;
        FactLevelNumber = 0;
    }

    /// <summary>
    /// Looks for the bundle in a DLC folder next to the data folder: "dlc_2_bundle" resolves to
    /// dataPath/../DLC/dlc_2_bundle. Only existence is checked; the file is not opened.
    /// </summary>
    public static bool IsBundleAvailable(string bundleName) //проверка наличия бандла
    {
        // На уровень выше от Assets
        string projectRoot = Path.Combine(Application.dataPath, "../DLC");
        
        // Полный путь до файла
        string bundlePath = Path.Combine(projectRoot, bundleName);

        // Проверка существования папки и файла
        return Directory.Exists(projectRoot) && File.Exists(bundlePath);
    }

    /// <summary>
    /// Uses the same real-time steps as LoadLevels, but stops the background music here and does
    /// not record level marks or call GameOverReset.
    /// </summary>
    IEnumerator LoadLevels_DLC()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        LoadScreen.SetActive(true);
        Cursor.visible = false;

        yield return new WaitForSecondsRealtime(1f);

        // Устанавливаем предзагрузку текстур для стриминга
        Streaming_Textures.Set_PreloadBudget();

        yield return new WaitForSecondsRealtime(2f);

        Music_Back_Off();
        Photomode_OFF_toNewLevel();
        Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0f);
        ButtonControl = false;

        // Формируем имя бандла по схеме dlc_[CampaignID]_bundle
        string expectedBundleName = $"dlc_{FactGlavaNumber_DLC}_bundle";

        // Проверяем наличие бандла
        if (IsBundleAvailable(expectedBundleName))
        {
            // Only the DLC campaign number names the bundle, so every level of one campaign
            // depends on the same file.
            SceneManager.LoadSceneAsync(DLC_List[FactGlavaNumber_DLC].Levels_Name_List_DLC[FactLevelNumber_DLC]);
        }
        else
        {
            // On a missing bundle the load screen is hidden and the cursor and ButtonControl are
            // restored, so the menu is usable again instead of staying behind the load screen.
            Debug.Log("DLC bundle '" + expectedBundleName + "' не найден");
            LoadScreen.SetActive(false);
            Cursor.visible = true;
            ButtonControl = true;
        }
    }

    public void CameraAnimDef()
    {
        CameraMenu[0].GetComponent<Animator>().SetBool("ModelMode", false);
    }

    public void CameraAnimModel()
    {
        CameraMenu[0].GetComponent<Animator>().SetBool("ModelMode", true);
    }

    public void LoadPlayerPrefab()
    {
        Loader_Script.LoadPlayerPrefab();
    }

    /// <summary>
    /// Closes the menu without the photo-mode time handling, canvas call, open/close lock or player
    /// inventory steps that MenuOff performs; time is restored only when photo mode is inactive.
    /// </summary>
    public void MenuOff_Automat()
    {
        MenuOff_StandartEvent();
        MenuAmbient.Stop();
        if (Photomode_GO.activeSelf == false)
        {
            Time.timeScale = 1f;
        }
        Menu_On = false;
        CameraMenu[0].enabled = false;
        CameraMenu[1].enabled = false;
        CameraGame.enabled = true;
        BlackScreen_Canvas.enabled = true;
        BlockMainButton.SetActive(false);
    }

    /// <summary>
    /// Time is slowed rather than stopped: at 0.0005, one real second advances game time by 0.0005
    /// s.
    /// </summary>
    public void PauseTime()
    {
        Time.timeScale = 0.0005f;
    }

    /// <summary>
    /// Reaches the inventory through Player_Controller, so it needs a player; callers in this file
    /// check for one first.
    /// </summary>
    public void InventarOff_Func()
    {

        Player_Controller.InventarController.Invent_Off_Func();
        Player_Controller.InventarController.Inventar_GO_Off();
        Player_Controller.InventarController.InventoryFog_Off();
        Player_Controller.InventarController.CameraInventar[0].enabled = false;

    }

    public void LockCursore_On()
    {
        Cursor.visible = false;
    }
    public void LockCursore_Off()
    {
        Cursor.visible = true;
    }

    /// <summary>
    /// Pauses the game under the menu. Shooting and actions are blocked, time slows, the cursor is
    /// freed, the menu cameras replace the game camera and the menu selection resets to the first
    /// item. Listener 0 is enabled and listener 1 disabled, so one listener stays active at a time.
    /// </summary>
    public void MenuOn()
    {
        BlockMainButton.SetActive(true);
        MenuAmbient.Play();
        PauseShoot = true;
        PauseAct = true;
        PauseTime();
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        PhotoMode_Comp.Canvas_MenuOff_Func_Off();
        StartCoroutine(Menu_OnOff_Pause_Corut());
        CameraMenu[0].enabled = true;
        CameraMenu[1].enabled = true;
        CameraGame.enabled = false;
        BackFunc();
        Menu_ID = 0;
        MenuMain_ID = 0;
        GlowTransformMain();
        Audio_Listener[0].enabled = true;
        Audio_Listener[0].gameObject.SetActive(true);
        Audio_Listener[1].enabled = false;
        Audio_Listener[1].gameObject.SetActive(false);
        LoadBlock_State();
        if (Player_Controller)
        {
            Player_Controller.VFX_Update_Func();
            // The open-inventory flag is read before InventarOff_Func closes the inventory.
            // Clearing Invent_CanAfterMenu therefore happens only when the inventory was open as
            // the menu came up.
            if (Player_Controller.InventarController.InventarOn)
            {
                Player_Controller.InventarController.Invent_CanAfterMenu = false;
            }
            InventarOff_Func();
        }
        BlackScreen_Canvas.enabled = false;
        SoundsMenuPause();
        MenuShaderUpdate.MenuMusic_PauseOff();
        MenuShaderUpdate.MenuFX_On();
        Vibro_Gamepad.Vibro_Null();
        // Counts menu openings; on every fifth call photo mode is shown and the count starts again
        // (calls 1 to 4 do nothing, call 5 shows it).
        PhotoMode_Score++;
        if (PhotoMode_Score >= 5)
        {
            Photomode_Show();
            PhotoMode_Score = 0;
        }
    }

    /// <summary>
    /// Shared closing steps for MenuOff and MenuOff_Automat. PauseShoot and PauseAct are released
    /// one after the other by PauseShoot_Corut, not at once. Listener 1 is switched on before
    /// listener 0's object is deactivated.
    /// </summary>
    public void MenuOff_StandartEvent()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        StartCoroutine(PauseShoot_Corut());
        SoundsMenuPause_Off();
        MenuShaderUpdate.MenuMusic_Pause();
        MenuShaderUpdate.MenuFX_Off();
        MusicCasseteOff();
        Audio_Listener[0].enabled = false;
        Audio_Listener[1].enabled = true;
        Audio_Listener[1].gameObject.SetActive(true);
        Audio_Listener[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// With photo mode off, time returns to normal. With it on, _Time 0 keeps the slowed menu time
    /// and _Time 1 restores normal speed; any other value leaves the time scale as the menu set it.
    /// </summary>
    public void MenuOff()
    {
        if (Photomode_GO.activeSelf == false)
        {
            Time.timeScale = 1f;
        }
        if (Photomode_GO.activeSelf == true)
        {
            if (PhotoMode_Comp._Time == 0)
            {
                PauseTime();
            }
            if (PhotoMode_Comp._Time == 1)
            {
                Time.timeScale = 1f;
            }
        }

        PhotoMode_Comp.Canvas_MenuOff_Func_On();
        MenuOff_StandartEvent();
        MenuAmbient.Stop();
        StartCoroutine(Menu_OnOff_Pause_Corut());
        CameraMenu[0].enabled = false;
        CameraMenu[1].enabled = false;
        CameraGame.enabled = true;
        if (Player_Controller)
        {
            Player_Controller.VFX_Update_Func();
            InventarOff_Func();
            Player_Controller.InventarController.Invent_CanAfterMenu_Timer();
        }
        BlackScreen_Canvas.enabled = true;
        BlockMainButton.SetActive(false);
    }

    /// <summary>
    /// Mixer pitches of 0 halt the playing groups in place, and FX volume drops to -80 dB, the
    /// mixer's floor.
    /// </summary>
    public void SoundsMenuPause()
    {
        //Раняем все что звучит
        MixerVoice.SetFloat("Music_Pitch", 0f);
        Music_Back_Pause();
        MixerVoice.SetFloat("Voice_Pitch", 0f);
        MixerVoice.SetFloat("Effect_Pitch", 0f);
        MixerVoice.SetFloat("FX_Volume", -80f);
        MixerVoice.SetFloat("CarMusic_Pitch", 0f);
        MixerVoice.SetFloat("CarMusic_Vol", 0f);
        MixerVoice.SetFloat("AmbientMotor_Pitch", 0f);
    }
    /// <summary>
    /// Sets back the same exposed parameters SoundsMenuPause changed, each to 1.
    /// </summary>
    public void SoundsMenuPause_Off()
    {
        MixerVoice.SetFloat("Music_Pitch", 1f);
        Music_Back_PauseOff();
        MixerVoice.SetFloat("Voice_Pitch", 1f);
        MixerVoice.SetFloat("Effect_Pitch", 1f);
        MixerVoice.SetFloat("FX_Volume", 1f);
        MixerVoice.SetFloat("CarMusic_Pitch", 1f);
        MixerVoice.SetFloat("CarMusic_Vol", 1f);
        MixerVoice.SetFloat("AmbientMotor_Pitch", 1f);
    }
    /// <summary>
    /// The remaining ambient methods move both ambient parameters together. The coroutine variants
    /// step through an intermediate value for 0.2 s of real time: Def goes -2 then 0, InRoom -2
    /// then -4, FromNull -5 then -2, FromLow -6 then -4, and InRoom_Low -6 then -10 dB. When these
    /// overlap, the last write wins.
    /// </summary>
    public void Ambient_Volume_Null()
    {
        MixerVoice.SetFloat("Ambient_Volume", -20f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -20f);
    }

    public void Ambient_Volume_Def()
    {

        StartCoroutine(Ambient_Volume_Def_Corut());
    }

    IEnumerator Ambient_Volume_Def_Corut()
    {
        MixerVoice.SetFloat("Ambient_Volume", -2f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -2f);

        yield return new WaitForSecondsRealtime(0.2f);

        MixerVoice.SetFloat("Ambient_Volume", 0f);
        MixerVoice.SetFloat("AmbientMotor_Volume", 0f);
    }

    public void Ambient_Volume_InCar()
    {
        MixerVoice.SetFloat("Ambient_Volume", -10f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -10f);
    }

    public void Ambient_Volume_InRoom()
    {
        StartCoroutine(Ambient_Volume_InRoom_Corut());
    }

    IEnumerator Ambient_Volume_InRoom_Corut()
    {
        MixerVoice.SetFloat("Ambient_Volume", -2f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -2f);

        yield return new WaitForSecondsRealtime(0.2f);

        MixerVoice.SetFloat("Ambient_Volume", -4f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -4f);
    }

    public void Ambient_Volume_FromNull()
    {
        StartCoroutine(Ambient_Volume_FromNull_Corut());
    }

    IEnumerator Ambient_Volume_FromNull_Corut()
    {
        MixerVoice.SetFloat("Ambient_Volume", -5f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -5f);

        yield return new WaitForSecondsRealtime(0.2f);

        MixerVoice.SetFloat("Ambient_Volume", -2f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -2f);
    }

    public void Ambient_Volume_FromLow()
    {
        StartCoroutine(Ambient_Volume_FromLow_Corut());
    }

    IEnumerator Ambient_Volume_FromLow_Corut()
    {
        MixerVoice.SetFloat("Ambient_Volume", -6f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -6f);

        yield return new WaitForSecondsRealtime(0.2f);

        MixerVoice.SetFloat("Ambient_Volume", -4f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -4f);
    }

    public void Ambient_Volume_InRoom_Low()
    {
        StartCoroutine(Ambient_Volume_InRoom_Low_Corut());
    }

    IEnumerator Ambient_Volume_InRoom_Low_Corut()
    {
        MixerVoice.SetFloat("Ambient_Volume", -6f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -6f);

        yield return new WaitForSecondsRealtime(0.2f);

        MixerVoice.SetFloat("Ambient_Volume", -10f);
        MixerVoice.SetFloat("AmbientMotor_Volume", -10f);
    }

    /// <summary>
    /// Raises Menu_OnOff_Pause for 0.1 s of real time each time the menu opens or closes.
    /// </summary>
    IEnumerator Menu_OnOff_Pause_Corut()
    {
        Menu_OnOff_Pause = true;
        yield return new WaitForSecondsRealtime(0.1f);
        Menu_OnOff_Pause = false;
    }

    /// <summary>
    /// The two flags are released one wfs_01 apart, so shooting is allowed back before other
    /// actions.
    /// </summary>
    IEnumerator PauseShoot_Corut()
    {
        yield return wfs_01;
        PauseShoot = false;
        yield return wfs_01;
        PauseAct = false;
    }

    IEnumerator SaveGameSettingsCorute()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        SaveController.SaveGameSettings();
    }

    /// <summary>
    /// Fills every settings index with its default and then applies them all through
    /// AutomatSettingsSet. Resolution takes the last entry of Res_X_List. The language is 0 on a
    /// Russian system and 1 on any other. SteamDeck set to 1 turns gamepad mode on.
    /// </summary>
    public void DefaultSettings()
    {
        SystemLanguage Cash = Application.systemLanguage;
        Debug.Log("DefaultSettings " + Cash);
        ResID = Res_X_List.Length - 1;
        QualID = 1;
        VsincID = 1;
        BrighID = 1;
        VolID = 10;
        VolMusicID = 10;
        VolVoiceID = 10;
        VolEffectID = 10;
        MenuMusicID = 1;
        SSAOID = 1;
        SSRID = 0;
        AntialID = 2;
        AbberID = 1;
        MSensID = 0;
        MSoftID = 0;
        DronSensID = 0;
        MNaklonID = 0;
        YInvertID = 0;
        HeadBobID = 2;
        GamepadID = 0;
        if (SteamDeck == 1)
        {
            GamepadID = 1;
        }
        VHSID = 0;
        FovID = 0;
        ColorCorID = 0;
        MB_ID = 1;
        CarGazReverse = 0;
        CarGaz = 0;
        CarTormoz = 0;
        if (Cash == SystemLanguage.Russian)
        {
            LangID = 0;
        }
        else
        {
            LangID = 1;
        }
        LangVoiceID = 0;
        VibrID = 1;
        SubID = 1;
        CPointID = 1;
        HudID = 1;
        SignTransID = 1;
        DifID = 1;
        AutomatSettingsSet();
    }

    /// <summary>
    /// Leaving the resolution group (Settings_ID 1) calls ResolReset before the switch. Every row
    /// cursor then returns to 0, so the new group opens at its top row.
    /// </summary>
    public void FastSettingsBlock(int _SettingsIconId)
    {
        if (Settings_ID == 1)
        {
            ResolReset();
        }
        Settings_ID = _SettingsIconId;
        Settings_1_ID = 0;
        Settings_1_2_ID = 0;
        Settings_2_ID = 0;
        Settings_3_ID = 0;
        Settings_4_ID = 0;
        Settings_5_ID = 0;
        SettingsGroupSet();
    }

    public void SettingsIcon_Set()
    {
        // Settings_ID runs from 1, so it is shifted by one to index the six icons; all icons are
        // dimmed and only the chosen one highlighted. Outside the settings (0) there is no icon.
        if (Settings_ID == 0)
        {
            return;
        }
        // Settings_ID 3, for example, moves the glow to icon index 2 and lights that sprite alone.
        SettingsIconGlow.position = SettingsIcon[Settings_ID - 1].position;

        SettingsIconSprite[0].color = SettingsIconColor[1];
        SettingsIconSprite[1].color = SettingsIconColor[1];
        SettingsIconSprite[2].color = SettingsIconColor[1];
        SettingsIconSprite[3].color = SettingsIconColor[1];
        SettingsIconSprite[4].color = SettingsIconColor[1];
        SettingsIconSprite[5].color = SettingsIconColor[1];
        SettingsIconSprite[Settings_ID - 1].color = SettingsIconColor[0];
    }

    /// <summary>
    /// Marks menu items 1 and 2 as available; GameHaveSaves does the same.
    /// </summary>
    public void LoadGameBlockOn()
    {
        MenuMain_List[1].gameObject.GetComponent<TextMesh>().color = ColorText_On;
        MenuMain_List[2].gameObject.GetComponent<TextMesh>().color = ColorText_On;
    }

    /// <summary>
    /// Dims the load entries and clears the saved chapter and level. After this, NewGame_Continue
    /// starts from chapter 1, level 1.
    /// </summary>
    public void DefaultGame()
    {
        MenuMain_List[1].gameObject.GetComponent<TextMesh>().color = ColorText_Off;
        MenuMain_List[2].gameObject.GetComponent<TextMesh>().color = ColorText_Off;
        Glava_ID = 0;
        Level_ID = 0;
    }

    public void GameHaveSaves()
    {
        MenuMain_List[1].gameObject.GetComponent<TextMesh>().color = ColorText_On;
        MenuMain_List[2].gameObject.GetComponent<TextMesh>().color = ColorText_On;
    }

    /// <summary>
    /// Any main-chapter or DLC progress lights menu item 1 and replaces item 0's text with entry 31
    /// of MenuAnyKeys. Without progress, item 1 is dimmed and item 0's text is left as it was.
    /// </summary>
    public void LoadBlock_State()
    {
        if (Glava_ID >= 1 || FactGlavaNumber_DLC >= 1)
        {
            MenuMain_List[1].gameObject.GetComponent<TextMesh>().color = ColorText_On;
            MenuMain_List[0].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAnyKeys[31];
        }
        if (Glava_ID <= 0 && FactGlavaNumber_DLC <= 0)
        {
            MenuMain_List[1].gameObject.GetComponent<TextMesh>().color = ColorText_Off;
        }
    }

    /// <summary>
    /// Sets each row index field to that row's position before calling the row's Select method.
    /// Vibration uses Settings_5_ID 2 between language rows, and Settings_1_2_ID 3 is never set.
    /// The index fields are left at the last rows used, such as Settings_1_ID 12 and Settings_5_ID
    /// 1.
    /// </summary>
    public void AutomatSettingsSet()
    {
        Settings_1_ID = 1;
        SelectResol();
        ResolSet();
        Settings_1_ID = 2;
        SelectQual();
        Settings_1_ID = 3;
        SelectMB();
        Settings_1_ID = 4;
        SelectVsinc();
        Settings_1_ID = 5;
        SelectBrigh();
        Settings_1_ID = 6;
        SelectSSAO();
        Settings_1_ID = 7;
        SelectSSR();
        Settings_1_ID = 8;
        SelectAntial();
        Settings_1_ID = 9;
        SelectAbber();
        Settings_1_ID = 10;
        SelectVHS();
        Settings_1_ID = 11;
        SelectFOV();
        Settings_1_ID = 12;
        SelectColorCor();
        Settings_1_2_ID = 1;
        SelectLang();
        Settings_1_2_ID = 2;
        SelectLangVoice();
        Settings_5_ID = 2;
        SelectVibr();
        Settings_1_2_ID = 4;
        SelectSub();
        Settings_1_2_ID = 5;
        SelectCentralPoint();
        Settings_1_2_ID = 6;
        SelectHUD();
        Settings_1_2_ID = 7;
        SelectSignTrans();
        Settings_1_2_ID = 8;
        SelectDif();
        Settings_2_ID = 1;
        SelectMSens();
        Settings_2_ID = 2;
        SelectMSoft();
        Settings_2_ID = 3;
        SelectYInvert();
        Settings_2_ID = 4;
        SelectHeadBob();
        Settings_2_ID = 5;
        SelectMNaklon();
        Settings_2_ID = 6;
        SelectDronSens();
        Settings_4_ID = 1;
        SelectVol();
        Settings_4_ID = 2;
        SelectVolMusic();
        Settings_4_ID = 3;
        SelectVolVoice();
        Settings_4_ID = 4;
        SelectVolEffect();
        Settings_4_ID = 5;
        SelectMenuMusic();
        Settings_5_ID = 1;
        SelectGamepad();
    }
}
