/*
 * Saves and restores game state through Unity PlayerPrefs. It covers key bindings and menu
 * options, chapter and level progress (optionally copied to a cloud save through GameController),
 * per-level player inventory, and per-level world objects such as doors, items, triggers, a car
 * and physics props. Most per-level keys join Glava and Level as text and can add a "_Rest"
 * suffix, so a restart-mode copy sits beside the normal one and Rest_Mode picks between them.
 * Start runs LoadGameSettingsStart once to fill MenuScriptMain with stored settings, progress,
 * stats and gallery flags. Each load method has to rebuild exactly the key strings its matching
 * save method writes. SaveWorld and the restart-mode load run as coroutines with short waits
 * between their steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All storage goes through PlayerPrefs string keys, and the component is a MonoBehaviour so it can
/// use Start and run the save and load coroutines.
/// </summary>
public class Save_Controller : MonoBehaviour
{
    public PlayerController Player_Controller;   /// Перетащить в Инспекторе
    public Inventar_Controller InventarController;   /// Перетащить в Инспекторе
    /// <summary>
    /// SaveWorld_Corut and Save_Piramid overwrite this from Menu_Script.Scene_Loaded before they
    /// use it, so an Inspector value only lasts until the first world save.
    /// </summary>
    public SceneLoaded Scene_Loaded_Main;
    public Key_Manager KeyManager;

    public MenuScriptMain Menu_Script;
    /// <summary>
    /// This is a separate reference from Scene_Loaded_Main. Only MultyPoint_Load writes through it,
    /// so it must be assigned in the Inspector.
    /// </summary>
    public SceneLoaded Scene_Loaded;
    /// <summary>
    /// When true, every per-level player and world key gets the "_Rest" suffix, so saves and loads
    /// use a second, separate key set. SaveWorld_Corut and the restart-mode load coroutine set it
    /// back to false when they finish.
    /// </summary>
    public bool Rest_Mode;

    /// <summary>
    /// Shows the stored SaveSettings value as text: 1 after a settings save, 0 after
    /// Delete_Settings or on a fresh install.
    /// </summary>
    public Text SaveInt;

    /// <summary>
    /// The waits are built once and reused by every yield, so the coroutines create no new
    /// WaitForSeconds per step. wfs_03 waits 0.3 s and wfs_02 waits 0.05 s.
    /// </summary>
    WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    WaitForSeconds wfs_01 = new WaitForSeconds(0.03f);
    WaitForSeconds wfs_02 = new WaitForSeconds(0.05f);

    /// <summary>
    /// Scratch vector. LoadWorld fills it first with the saved car position and then reuses it for
    /// the saved Euler angles.
    /// </summary>
    Vector3 CarPose_Cash;
    /// <summary>
    /// When false, SaveWorld_Corut writes no car transform keys, and whatever was stored before
    /// stays in place.
    /// </summary>
    public bool CarPoseSave = true;

    /// <summary>
    /// Scratch vector that LoadWorld reuses for each physics object's local position and then its
    /// local Euler angles.
    /// </summary>
    Vector3 PhisicGOPose_Cash;

    [Header(" Проверяем есть ли сохранение в облаке_______________________________________________________")]
    public bool Load_CloudSteam;
    /// <summary>
    /// Cloud back end. Every call into it in this class first checks that its GameObject is active,
    /// so deactivating that object turns cloud sync off.
    /// </summary>
    public GameController SaveGameController;

    [Header(" После проверки показываем есть ли файл__________________________________________")]
    public bool SaveCloud_File;

    [Header(" Cash Variables__________________________________________")]
    public string Glava_Level;    // Cвоя для кадого уровня
    public string Glava_Level2;   // Cвоя для кадого уровня
    public string[] Descript;
    ////////////////////////////////////////////////////////////////////// 
    void Start()
    {
        // Runs once when the component starts, so the menu holds the stored settings and progress
        // before any save method is called.
        LoadGameSettingsStart();
    }
    /// <summary>
    /// Старт
    /// </summary>
    public void LoadGameSettingsStart()
    {
        Menu_Script.ColorCor_Enable_Simple();
        // SaveGameSettings only ever writes 1 to _RobotsMuseum. Once set, the flag stays on across
        // launches until the prefs are cleared.
        if (PlayerPrefs.GetInt("_RobotsMuseum") == 1)
        {
            Menu_Script._RobotsMuseum_All = true;
        }
        /// Первый запуск игры
        if (PlayerPrefs.GetInt("SaveSettings") == 0)
        {
            // A missing SaveSettings key reads as 0 (the PlayerPrefs.GetInt default), so a fresh
            // install gets default settings. A stored value other than 0 or 1 runs neither branch.
            Menu_Script.DefaultSettings();
        }
        if (PlayerPrefs.GetInt("SaveSettings") == 1)
        {
            LoadGameSettings();
        }
        // A missing Glava_ID and a stored 0 both mean no progress, so the menu gets a default
        // game. A stored value of 1 or more restores chapter and level just below.
        if (PlayerPrefs.HasKey("Glava_ID"))
        {
            if (PlayerPrefs.GetInt("Glava_ID") == 0)
            {
                Menu_Script.DefaultGame();
            }
        }
        else
        {
            Menu_Script.DefaultGame();
        }
        if (PlayerPrefs.HasKey("Glava_ID") && PlayerPrefs.GetInt("Glava_ID") >= 1)
        {
            Menu_Script.Glava_ID = PlayerPrefs.GetInt("Glava_ID");
            // Level_ID has no HasKey check; if only Glava_ID exists, this reads 0.
            Menu_Script.Level_ID = PlayerPrefs.GetInt("Level_ID");
            Menu_Script.GameHaveSaves();

        }

        /// DLC_Load
        if (PlayerPrefs.HasKey("DLC_1") && PlayerPrefs.GetInt("DLC_1") >= 2)
        {
            // DLC progress is restored only when stored as 2 or more; smaller values leave that
            // Level_ID_DLC slot unchanged. Slots 1 to 3 are written and slot 0 is not, so
            // Level_ID_DLC needs at least four entries.
            Menu_Script.Level_ID_DLC[1] = PlayerPrefs.GetInt("DLC_1");
        }
        if (PlayerPrefs.HasKey("DLC_2") && PlayerPrefs.GetInt("DLC_2") >= 2)
        {
            Menu_Script.Level_ID_DLC[2] = PlayerPrefs.GetInt("DLC_2");
        }
        if (PlayerPrefs.HasKey("DLC_3") && PlayerPrefs.GetInt("DLC_3") >= 2)
        {
            Menu_Script.Level_ID_DLC[3] = PlayerPrefs.GetInt("DLC_3");
        }

        // The cloud check runs after local progress is loaded because it compares the cloud save
        // with the local Glava_ID and Level_ID keys.
        if (Load_CloudSteam && SaveGameController.gameObject.activeSelf)
        {
            
            Debug.Log("  _____________________________Steam_Cloud_Check!!!!!!!!!!!! ");
            Check_SteamCloudSave();
        }
        Menu_Script.Check_ModelsZnak();  
        // Shows 1 when settings have been saved and 0 otherwise.
        SaveInt.text = "" + PlayerPrefs.GetInt("SaveSettings");        
    }
    /// <summary>
    /// Удалить файл в облаке
    /// </summary>
    public void DeleteCloudSaves()
    {
        if (SaveGameController.gameObject.activeSelf)
        {
            SaveGameController.DeleteCloudFile();
        }
    }
    /// <summary>
    /// Если запустить игру в облаке 
    /// </summary>
    public void Check_SteamCloudSave()
    {
        // Unity's bool conversion on SaveGameController is false when the reference is unset or
        // destroyed, so without a cloud controller the method returns quietly.
        if (SaveGameController && SaveGameController.gameObject.activeSelf)
        {
            if (SaveGameController.SaveFile_True())
            {
                // SaveCloud_File is only ever set to true here. After one positive check, later
                // calls load the cloud file even if SaveFile_True returns false.
                SaveCloud_File = true;
                Debug.Log(" _____________________________Steam_Cloud   - TRUE  !!!!!!!!!!!! ");
            }
            if (SaveCloud_File)
            {
                // LoadGame fills _Game_Glava and _Game_Level, which are logged and then compared
                // with local progress.
                SaveGameController.LoadGame();
                Debug.Log("Glava_ID " + SaveGameController._Game_Glava);
                Debug.Log("Level_ID " + SaveGameController._Game_Level);
                // Progress is packed as Glava*100+Level, so chapter 2 level 10 gives 210. A cloud
                // save of chapter 3 level 4 gives 304, which is at least 211, so the cloud values
                // win. Equal or lower cloud progress leaves local data untouched. The ordering
                // holds while Level stays below 100.
                int GameProgress = PlayerPrefs.GetInt("Glava_ID") * 100 + PlayerPrefs.GetInt("Level_ID");
                if (SaveGameController._Game_Glava * 100 + SaveGameController._Game_Level >= GameProgress + 1)
                {
                    Menu_Script.Glava_ID = SaveGameController._Game_Glava;       /// Перезаписываем только для загрузки
                    Menu_Script.Level_ID = SaveGameController._Game_Level;        /// Перезаписываем только для загрузки
                    // Writing the cloud values back makes the next startup and the next comparison
                    // use them as the local baseline.
                    PlayerPrefs.SetInt("Glava_ID", Menu_Script.Glava_ID);
                    PlayerPrefs.SetInt("Level_ID", Menu_Script.Level_ID);
                    Menu_Script.GameHaveSaves();
                }
            }
            if (!SaveCloud_File)
            {
                Debug.Log("  _____________________________Steam_Cloud   - FALSE  !!!!!!!!!!!! ");
            }
        }
    }
    /// <summary>
    /// Загружаем добротность
    /// </summary>
    public void LoadGameSettings()
    {
        /// Keys
        KeyManager.EnterKey = (KeyCode)PlayerPrefs.GetInt("Key_EnterKey");
        // Each binding is stored as the integer value of its KeyCode. A missing key reads 0, which
        // casts to KeyCode.None and leaves that action unbound.
        KeyManager.ForwMovKey = (KeyCode)PlayerPrefs.GetInt("Key_ForwMovKey");
        KeyManager.BackMovKey = (KeyCode)PlayerPrefs.GetInt("Key_BackMovKey");
        KeyManager.LeftMovKey = (KeyCode)PlayerPrefs.GetInt("Key_LeftMovKey");
        KeyManager.RightMovKey = (KeyCode)PlayerPrefs.GetInt("Key_RightMovKey");
        KeyManager.JumpKey = (KeyCode)PlayerPrefs.GetInt("Key_JumpKey");
        KeyManager.RunKey = (KeyCode)PlayerPrefs.GetInt("Key_RunKey");
        KeyManager.BackKey = (KeyCode)PlayerPrefs.GetInt("Key_BackKey");
        KeyManager.FlashlightKey = (KeyCode)PlayerPrefs.GetInt("Key_FlashlightKey");
        KeyManager.UpKey = (KeyCode)PlayerPrefs.GetInt("Key_UpKey");
        KeyManager.DownKey = (KeyCode)PlayerPrefs.GetInt("Key_DownKey");
        KeyManager.LeftKey = (KeyCode)PlayerPrefs.GetInt("Key_LeftKey");
        KeyManager.RightKey = (KeyCode)PlayerPrefs.GetInt("Key_RightKey");
        KeyManager.InventarKey = (KeyCode)PlayerPrefs.GetInt("Key_InventarKey");
        KeyManager.SitKey = (KeyCode)PlayerPrefs.GetInt("Key_SitKey");

        // These five are read without HasKey, so settings stored without them load those actions
        // as KeyCode.None.
        KeyManager.Medic_Act_Key = (KeyCode)PlayerPrefs.GetInt("Key_Medic_Act_Key");
        KeyManager.Photomode_Key = (KeyCode)PlayerPrefs.GetInt("Key_Photomode_Key");
        KeyManager.Reverse_Key = (KeyCode)PlayerPrefs.GetInt("Key_Reverse_Key");
        KeyManager.Trans_Plus_Key = (KeyCode)PlayerPrefs.GetInt("Key_Trans_Plus_Key");
        KeyManager.Trans_Minus_Key = (KeyCode)PlayerPrefs.GetInt("Key_Trans_Minus_Key");
        // RightMouse and Reload are guarded by HasKey so settings stored without their entry keep
        // the Key_Manager default instead of None.
        if (PlayerPrefs.HasKey("RightMouse_Key"))
        {
            KeyManager.RightMouse = (KeyCode)PlayerPrefs.GetInt("RightMouse_Key");
        }
        if (PlayerPrefs.HasKey("Key_ReloadKey"))
        {
            KeyManager.ReloadKey = (KeyCode)PlayerPrefs.GetInt("Key_ReloadKey");
        }
        /// Paremetrs
        Menu_Script.ResID = PlayerPrefs.GetInt("ResID");
        // Menu options are stored as integer indices and copied straight into MenuScriptMain. They
        // are applied by AutomatSettingsSet once every field is filled.
        Menu_Script.QualID = PlayerPrefs.GetInt("QualID");
        Menu_Script.MB_ID = PlayerPrefs.GetInt("MBID");
        Menu_Script.VsincID = PlayerPrefs.GetInt("VsincID");
        Menu_Script.BrighID = PlayerPrefs.GetInt("BrighID");
        Menu_Script.VolID = PlayerPrefs.GetInt("VolID");
        Menu_Script.VolMusicID = PlayerPrefs.GetInt("VolMusicID");
        Menu_Script.VolVoiceID = PlayerPrefs.GetInt("VolVoiceID");
        Menu_Script.VolEffectID = PlayerPrefs.GetInt("VolEffectID");
        Menu_Script.MenuMusicID = PlayerPrefs.GetInt("MenuMusicID");
        Menu_Script.SSAOID = PlayerPrefs.GetInt("SSAOID");
        Menu_Script.SSRID = PlayerPrefs.GetInt("SSRID");
        Menu_Script.AntialID = PlayerPrefs.GetInt("AntialID");
        Menu_Script.AbberID = PlayerPrefs.GetInt("AbberID");
        Menu_Script.VHSID = PlayerPrefs.GetInt("VHSID");
        Menu_Script.FovID = PlayerPrefs.GetInt("FovID");

        Menu_Script.ColorCorID = PlayerPrefs.GetInt("ColorCorID");

        Menu_Script.LangID = PlayerPrefs.GetInt("LangID");
        Menu_Script.LangVoiceID = PlayerPrefs.GetInt("LangVoiceID");
        Menu_Script.VibrID = PlayerPrefs.GetInt("VibrID");
        Menu_Script.SubID = PlayerPrefs.GetInt("SubID");
        Menu_Script.CPointID = PlayerPrefs.GetInt("CPointID");
        Menu_Script.HudID = PlayerPrefs.GetInt("HudID");
        Menu_Script.SignTransID = PlayerPrefs.GetInt("SignTransID");
        Menu_Script.DifID = PlayerPrefs.GetInt("DifID");
        Menu_Script.MSensID = PlayerPrefs.GetInt("MSensID");
        Menu_Script.MSoftID = PlayerPrefs.GetInt("MSoftID");
        Menu_Script.YInvertID = PlayerPrefs.GetInt("YInvertID");
        Menu_Script.HeadBobID = PlayerPrefs.GetInt("HeadBobID");
        Menu_Script.MNaklonID = PlayerPrefs.GetInt("MNaklonID");
        Menu_Script.DronSensID = PlayerPrefs.GetInt("DronSensID");
        
        Menu_Script.GamepadID = PlayerPrefs.GetInt("GamepadID");
        // On a Steam Deck the gamepad option is set to 1 whatever value was stored. The forced
        // value reaches storage only when SaveGameSettings next runs.
        if (Menu_Script.SteamDeck == 1)
        {
            Menu_Script.GamepadID = 1;
        }
        Menu_Script.CarGazReverse = PlayerPrefs.GetInt("CarGazReverse");
        Menu_Script.CarGaz = PlayerPrefs.GetInt("CarGaz");

        // Runs only after every option field above has been read, so it works on the full loaded
        // set rather than a mix of loaded and default values.
        Menu_Script.AutomatSettingsSet();

        /// Cash
        for (int i = 0; i < Menu_Script.Audio_State.Length; i++)
        {
            // Cassette flags are stored as 1 or 0 per index. A missing key reads 0, so a cassette
            // with no key loads as false.
            if (PlayerPrefs.GetInt("_Audio_State_" + i) == 1)
            {
                Menu_Script.Audio_State[i] = true;
            }
            else
            {
                Menu_Script.Audio_State[i] = false;
            }
        }

        // Book, video and terminal scores are loaded inside the settings load, so they are
        // restored only when SaveSettings is 1.
        LoadStats();
        /// Загружаем Галлерею 
        for (int i = 1; i <= 10; i++)
        {
            // Gallery indices run from 1 to 10, as in SaveStats, so Gallery_State needs at least
            // 11 entries and index 0 is never touched.
            GalleryLoad(i);
        }
    }
    /// <summary>
    /// Сохраняем добротность
    /// </summary>
    public void SaveGameSettings()
    {
        //////////////////////////////////////////////////////
        /// Keys
        PlayerPrefs.SetInt("SaveSettings", 1);
        // SaveSettings is set to 1 first, and LoadGameSettingsStart uses it to choose stored
        // settings over defaults. Key_ReloadKey and RightMouse_Key are written on every save, so
        // the HasKey checks in LoadGameSettings pass after any settings save.
        PlayerPrefs.SetInt("Key_EnterKey", (int)KeyManager.EnterKey);
        PlayerPrefs.SetInt("Key_ReloadKey", (int)KeyManager.ReloadKey);
        PlayerPrefs.SetInt("Key_ForwMovKey", (int)KeyManager.ForwMovKey);
        PlayerPrefs.SetInt("Key_BackMovKey", (int)KeyManager.BackMovKey);
        PlayerPrefs.SetInt("Key_LeftMovKey", (int)KeyManager.LeftMovKey);
        PlayerPrefs.SetInt("Key_RightMovKey", (int)KeyManager.RightMovKey);
        PlayerPrefs.SetInt("Key_JumpKey", (int)KeyManager.JumpKey);
        PlayerPrefs.SetInt("Key_RunKey", (int)KeyManager.RunKey);
        PlayerPrefs.SetInt("Key_BackKey", (int)KeyManager.BackKey);
        PlayerPrefs.SetInt("Key_FlashlightKey", (int)KeyManager.FlashlightKey);
        PlayerPrefs.SetInt("Key_UpKey", (int)KeyManager.UpKey);
        PlayerPrefs.SetInt("Key_DownKey", (int)KeyManager.DownKey);
        PlayerPrefs.SetInt("Key_LeftKey", (int)KeyManager.LeftKey);
        PlayerPrefs.SetInt("Key_RightKey", (int)KeyManager.RightKey);
        PlayerPrefs.SetInt("Key_InventarKey", (int)KeyManager.InventarKey);
        PlayerPrefs.SetInt("Key_SitKey", (int)KeyManager.SitKey);
        PlayerPrefs.SetInt("Key_Medic_Act_Key", (int)KeyManager.Medic_Act_Key);
        PlayerPrefs.SetInt("Key_Photomode_Key", (int)KeyManager.Photomode_Key);
        PlayerPrefs.SetInt("Key_Reverse_Key", (int)KeyManager.Reverse_Key);
        PlayerPrefs.SetInt("Key_Trans_Plus_Key", (int)KeyManager.Trans_Plus_Key);
        PlayerPrefs.SetInt("Key_Trans_Minus_Key", (int)KeyManager.Trans_Minus_Key);
        PlayerPrefs.SetInt("RightMouse_Key", (int)KeyManager.RightMouse);
        /// Paremetrs
        PlayerPrefs.SetInt("ResID", Menu_Script.ResID);
        PlayerPrefs.SetInt("QualID", Menu_Script.QualID);
        PlayerPrefs.SetInt("MBID", Menu_Script.MB_ID);
        PlayerPrefs.SetInt("VsincID", Menu_Script.VsincID);
        PlayerPrefs.SetInt("BrighID", Menu_Script.BrighID);
        PlayerPrefs.SetInt("VolID", Menu_Script.VolID);
        PlayerPrefs.SetInt("VolMusicID", Menu_Script.VolMusicID);
        PlayerPrefs.SetInt("VolVoiceID", Menu_Script.VolVoiceID);
        PlayerPrefs.SetInt("VolEffectID", Menu_Script.VolEffectID);
        PlayerPrefs.SetInt("MenuMusicID", Menu_Script.MenuMusicID);
        PlayerPrefs.SetInt("SSAOID", Menu_Script.SSAOID);
        PlayerPrefs.SetInt("SSRID", Menu_Script.SSRID);
        PlayerPrefs.SetInt("AntialID", Menu_Script.AntialID);
        PlayerPrefs.SetInt("AbberID", Menu_Script.AbberID);
        PlayerPrefs.SetInt("MBID", Menu_Script.MB_ID);
        PlayerPrefs.SetInt("VHSID", Menu_Script.VHSID);
        PlayerPrefs.SetInt("FovID", Menu_Script.FovID);
        PlayerPrefs.SetInt("ColorCorID", Menu_Script.ColorCorID);
        // _ColorCor_Mode is set to 1 when the last entry of Settings_1_List is active. Nothing
        // here writes 0, so the flag stays until the prefs are deleted. Settings_1_List must not
        // be empty, because the index is its length minus one.
        if (Menu_Script.Settings_1_List[Menu_Script.Settings_1_List.Length - 1].gameObject.activeSelf)
        {
            PlayerPrefs.SetInt("_ColorCor_Mode", 1);
        }
        // Like _ColorCor_Mode, this flag is only ever raised; the startup read in
        // LoadGameSettingsStart restores it.
        if (Menu_Script._RobotsMuseum_All)
        {
            PlayerPrefs.SetInt("_RobotsMuseum", 1);
        }

        PlayerPrefs.SetInt("LangID", Menu_Script.LangID);
        PlayerPrefs.SetInt("LangVoiceID", Menu_Script.LangVoiceID);
        PlayerPrefs.SetInt("VibrID", Menu_Script.VibrID);
        PlayerPrefs.SetInt("SubID", Menu_Script.SubID);
        PlayerPrefs.SetInt("CPointID", Menu_Script.CPointID);
        PlayerPrefs.SetInt("HudID", Menu_Script.HudID);
        PlayerPrefs.SetInt("SignTransID", Menu_Script.SignTransID);
        PlayerPrefs.SetInt("DifID", Menu_Script.DifID);
        PlayerPrefs.SetInt("MSensID", Menu_Script.MSensID);
        PlayerPrefs.SetInt("MSoftID", Menu_Script.MSoftID);
        PlayerPrefs.SetInt("YInvertID", Menu_Script.YInvertID);
        PlayerPrefs.SetInt("HeadBobID", Menu_Script.HeadBobID);
        PlayerPrefs.SetInt("MNaklonID", Menu_Script.MNaklonID);
        PlayerPrefs.SetInt("DronSensID", Menu_Script.DronSensID);
        PlayerPrefs.SetInt("GamepadID", Menu_Script.GamepadID);

        PlayerPrefs.SetInt("CarGazReverse", Menu_Script.CarGazReverse);
        PlayerPrefs.SetInt("CarGaz", Menu_Script.CarGaz);

        SaveInt.text = "" + PlayerPrefs.GetInt("SaveSettings");
    }
    /// <summary>
    /// Удаление сохранённых настроек
    /// </summary>
    public void Delete_Settings()
    {
        // Only the SaveSettings flag is removed and the stored values stay. The next startup reads
        // the flag as 0 and applies DefaultSettings instead of those values.
        PlayerPrefs.DeleteKey("SaveSettings");
        SaveInt.text = "" + PlayerPrefs.GetInt("SaveSettings");
    }
    /// <summary>
    /// Сохраняем прогресс в новую игру
    /// </summary>
    public void SaveGame()
    {
        // Writes main progress locally, refreshes the menu's has-save state, then sends Glava_ID
        // and Level_ID to the cloud when its controller is active. Check_SteamCloudSave later
        // compares against these same keys.
        PlayerPrefs.SetInt("Glava_ID", Menu_Script.Glava_ID);
        PlayerPrefs.SetInt("Level_ID", Menu_Script.Level_ID);
        Debug.Log(" Save Game  : Glava - " + Menu_Script.Glava_ID + " Level - " + Menu_Script.Level_ID + " !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        Menu_Script.GameHaveSaves();
        if (SaveGameController && SaveGameController.gameObject.activeSelf)
        {
            SaveGameController.SaveGame(Menu_Script.Glava_ID, Menu_Script.Level_ID);
        }
    }
    /// <summary>
    /// Сохраняем прогресс в когда играем ДЛС
    /// </summary>
    public void SaveGame_DLC()
    {
        // DLC 1, 2 and 3 are written here, matching the keys startup reads. The cloud call
        // still sends the main chapter and level, not DLC progress.
        if (Menu_Script.FactGlavaNumber_DLC == 1)
        {
            PlayerPrefs.SetInt("DLC_1", Menu_Script.FactLevelNumber_DLC);
        }
        if (Menu_Script.FactGlavaNumber_DLC == 2)
        {
            PlayerPrefs.SetInt("DLC_2", Menu_Script.FactLevelNumber_DLC);
        }
        if (Menu_Script.FactGlavaNumber_DLC == 3)
        {
            PlayerPrefs.SetInt("DLC_3", Menu_Script.FactLevelNumber_DLC);
        }
        
        // A FactGlavaNumber_DLC outside 1 to 3 writes no DLC key, but the method still logs,
        // refreshes the menu and makes the cloud call.
        Debug.Log(" Save Game DLC  :  - " + Menu_Script.FactGlavaNumber_DLC + "_" + Menu_Script.FactLevelNumber_DLC+ " !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        Menu_Script.GameHaveSaves();
        if (SaveGameController && SaveGameController.gameObject.activeSelf)
        {
            SaveGameController.SaveGame(Menu_Script.Glava_ID, Menu_Script.Level_ID);
        }
    }
    /// <summary>
    /// Удалить игры
    /// </summary>
    public void DeleteGameSaves()
    {
        // DeleteAll removes every key, including settings. The two calls after it write back the
        // in-memory settings, cassette flags, gallery flags and, when set, _RobotsMuseum. Progress
        // and per-level state are lost. The ST_ score keys are not written back, because all three
        // flags passed to SaveStats are 0, so the scores read as 0 next time.
        PlayerPrefs.DeleteAll();
        SaveGameSettings();
        SaveStats(0, 0, 0, 0, 0);
    }    
    /// <summary>
    ///  Сохраняем прогресс игрока
    /// </summary>
    public void SaveGame_Player(int Glava, int Level, int Open_Level, bool _TimeInterval)
    {
        /// Карта Доступа
        InventarController = Player_Controller.InventarController;
        // The inventory field is taken again from the player just above, so it points at the
        // current player's inventory. Glava and Level join as text (3 and 7 give "37"), and that
        // text keys every value below.
        Glava_Level = Glava.ToString() + Level.ToString();
        /// Если не переход
        string _Restart_Mode = "";
        // Rest_Mode is read when this method is called. The restart-mode copy of each key gets the
        // "_Rest" suffix, so it never overwrites the normal save.
        if (Rest_Mode)
        {
            _Restart_Mode = "_Rest";
        }

        // The flashlight state, like the in-car flag further down, is written only when Open_Level
        // is 0 or less. A positive Open_Level keeps the values already stored.
        if (Open_Level <= 0)
        {
            if (InventarController.PhonarGO.activeSelf)
            {
                PlayerPrefs.SetInt("_Phonar_" + Glava_Level + _Restart_Mode, 1);
            }
            else
            {
                PlayerPrefs.SetInt("_Phonar_" + Glava_Level + _Restart_Mode, 0);
            }
        }

        // Every item slot is written as 1 or 0, so a slot emptied since the last save is also
        // cleared in storage. LoadGame_Player only ever sets slots to true.
        for (int i = 0; i < InventarController.ItemsAll.Length; i++)
        {
            ///// Ключ предметов
            if (InventarController.ItemsAll[i])
            {
                PlayerPrefs.SetInt("_Item__" + Glava_Level + "_" + i + _Restart_Mode, 1);
            }
            else
            {
                PlayerPrefs.SetInt("_Item__" + Glava_Level + "_" + i + _Restart_Mode, 0);
            }
        }
        for (int i = 0; i < InventarController.Items_Quest.Length; i++)
        {
            ///// Ключ предметов
            if (InventarController.Items_Quest[i])
            {
                PlayerPrefs.SetInt("_Item_Quest__" + Glava_Level + "_" + i + _Restart_Mode, 1);
            }
            else
            {
                PlayerPrefs.SetInt("_Item_Quest__" + Glava_Level + "_" + i + _Restart_Mode, 0);
            }
        }

        // Upgrade levels are stored as plain integers, and LoadGame_Player restores each one only
        // if its key exists.
        PlayerPrefs.SetInt("_ToolUpgrade_" + Glava_Level + _Restart_Mode, InventarController.ToolUpgrade);
        PlayerPrefs.SetInt("_KeyUpgrade_" + Glava_Level + _Restart_Mode, InventarController.KeyUpgrade);
        PlayerPrefs.SetInt("_DronUpgrade_" + Glava_Level + _Restart_Mode, InventarController.DronUpgrade);
        PlayerPrefs.SetInt("_DetectorUpgrade_" + Glava_Level + _Restart_Mode, InventarController.DetectorUpgrade);
        PlayerPrefs.SetInt("_GunUpgrade_" + Glava_Level + _Restart_Mode, InventarController.GunUpgrade);

        // Task states are stored by presence: a state of 1 writes the key and any other value
        // deletes it. LoadGame_Player only raises entries to 1 and never lowers them.
        for (int i = 0; i < InventarController.Tasks_Main_State.Length; i++)
        {
            if (InventarController.Tasks_Main_State[i] == 1)
            {
                PlayerPrefs.SetInt("_Tasks_Main_State__" + Glava_Level + "_" + i + _Restart_Mode, 1);
            }
            else
            {
                PlayerPrefs.DeleteKey("_Tasks_Main_State__" + Glava_Level + "_" + i + _Restart_Mode);
            }
        }
        for (int i = 0; i < InventarController.Tasks_Add_State.Length; i++)
        {
            if (InventarController.Tasks_Add_State[i] == 1)
            {
                PlayerPrefs.SetInt("_Tasks_Add_State__" + Glava_Level + "_" + i + _Restart_Mode, 1);
            }
            else
            {
                PlayerPrefs.DeleteKey("_Tasks_Add_State__" + Glava_Level + "_" + i + _Restart_Mode);
            }
        }

        if (Open_Level <= 0)
        {
            // InCar is written as 1 while the player is in the car. It is written as 0 only if the
            // key already exists, so a level never saved in the car has no key and LoadGame_Player
            // skips the car step.
            if (Player_Controller.InCar)
            {
                PlayerPrefs.SetInt("_InCar_" + Glava_Level + _Restart_Mode, 1);
            }
            if (Player_Controller.InCar == false && PlayerPrefs.HasKey("_InCar_" + Glava_Level + _Restart_Mode))
            {
                PlayerPrefs.SetInt("_InCar_" + Glava_Level + _Restart_Mode, 0);
            }
        }

        ///// Ключи экипировки и гаджетов
        PlayerPrefs.SetInt("_Eat__" + Glava_Level + _Restart_Mode, InventarController.Eat);
        // Counters, ammo and float stats use the same Glava+Level+suffix pattern that
        // LoadGame_Player reads. Heal is stored as a float and also, under a separate key,
        // truncated to an int (73.9 becomes 73).
        PlayerPrefs.SetInt("_Battery__" + Glava_Level + _Restart_Mode, InventarController.Battery);
        PlayerPrefs.SetInt("_Coins__" + Glava_Level + _Restart_Mode, InventarController.Coins);
        PlayerPrefs.SetInt("_Details_Base__" + Glava_Level + _Restart_Mode, InventarController.Details_Base);
        PlayerPrefs.SetInt("_MedicPack__" + Glava_Level + _Restart_Mode, InventarController.MedicPack);
        PlayerPrefs.SetInt("_Himoz_Craft__" + Glava_Level + _Restart_Mode, InventarController.Himoz_Craft);
        PlayerPrefs.SetFloat("_Heal__" + Glava_Level + _Restart_Mode, InventarController.Heal);
        PlayerPrefs.SetInt("_Heal_DemoInt__" + Glava_Level + _Restart_Mode, (int)InventarController.Heal);
        PlayerPrefs.SetFloat("_CondensPower__" + Glava_Level + _Restart_Mode, InventarController.CondensatorPower);
        PlayerPrefs.SetFloat("_Hunger__" + Glava_Level + _Restart_Mode, InventarController.Hunger);
        PlayerPrefs.SetInt("_GunBullets__" + Glava_Level + _Restart_Mode, InventarController.GunBullets);
        PlayerPrefs.SetInt("_GunBulletsAll__" + Glava_Level + _Restart_Mode, InventarController.GunBulletsAll);
        PlayerPrefs.SetInt("_UziBullets__" + Glava_Level + _Restart_Mode, InventarController.UziBullets);
        PlayerPrefs.SetInt("_UziBulletsAll__" + Glava_Level + _Restart_Mode, InventarController.UziBulletsAll);

        /// Cassete
        if (!Rest_Mode)
        {
            // Cassette flags are global rather than per level, so restart-mode saves leave them
            // unchanged.
            SaveCassete();
        }

        Debug.Log(" Save Player DONE !!!!!!!!!!!!!!!!!!!!!!   Time  " + System.DateTime.Now.ToString("HH:mm:ss")
            + " _TimeInterval -" + _TimeInterval);
    }
    /// <summary>
    /// Кассеты
    /// </summary>
    public void SaveCassete()
    {
        /// Cassete
        for (int i = 0; i < Menu_Script.Audio_State.Length; i++)
        {
            // Writes 1 or 0 for each cassette index under the keys that LoadGameSettings reads
            // back.
            if (Menu_Script.Audio_State[i])
            {
                PlayerPrefs.SetInt("_Audio_State_" + i, 1);
            }
            if (Menu_Script.Audio_State[i] == false)
            {
                PlayerPrefs.SetInt("_Audio_State_" + i, 0);
            }
        }
    }
    /// <summary>
    /// Сохраняем Картинки
    /// </summary>
    public void GallerySave(int _ImageId)
    {
        // _ImageId indexes Gallery_State directly, and SaveStats passes 1 to 10.
        if (Menu_Script.Gallery_State[_ImageId])
        {
            PlayerPrefs.SetInt("_Gallery_State_" + _ImageId, 1);
        }
        if (Menu_Script.Gallery_State[_ImageId] == false)
        {
            PlayerPrefs.SetInt("_Gallery_State_" + _ImageId, 0);
        }
    }
    /// <summary>
    /// Сохраняем Cтатистику
    /// </summary>
    public void SaveStats(int Glava, int Level, int NeedBook, int NeedVideo, int NeedTerminal)
    {
        // Cassettes and gallery flags are written on every call, whatever the flags are. Each Need
        // flag must be exactly 1 to save its score and markers.
        SaveCassete();
        /// Перезапись метки уровня
        if (NeedBook == 1)
        {
            PlayerPrefs.SetInt("ST_BookStats", Menu_Script.BookScore);
            for (int i = 0; i < Menu_Script.Scene_Loaded.Item.Length; i++)
            {
                if (Menu_Script.Scene_Loaded.Item[i].Book && Menu_Script.Scene_Loaded.Item[i].On_State == 1000)
                {
                    // Only items at On_State 1000 are marked. The key holds Scene_ID and Descript
                    // with no Glava, Level or "_Rest" part, so a finished book or terminal stays
                    // finished in both key sets and when the scene is played again. LoadWorld
                    // reads this exact format for Terminal and Book items.
                    PlayerPrefs.SetInt("_ItemLevel_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.Item[i].Descript + "", 1000);
                }
            }
        }
        if (NeedTerminal == 1)
        {
            PlayerPrefs.SetInt("ST_TerminalStats", Menu_Script.TerminalScore);
            for (int i = 0; i < Menu_Script.Scene_Loaded.Item.Length; i++)
            {
                if (Menu_Script.Scene_Loaded.Item[i].Terminal && Menu_Script.Scene_Loaded.Item[i].On_State == 1000)
                {
                    PlayerPrefs.SetInt("_ItemLevel_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.Item[i].Descript + "", 1000);
                }
            }
        }
        if (NeedVideo == 1)
        {
            PlayerPrefs.SetInt("ST_VideoStats", Menu_Script.VideoScore);
            for (int i = 0; i < Menu_Script.Scene_Loaded.ToolAct.Length; i++)
            {
                if (Menu_Script.Scene_Loaded.ToolAct[i].CameraProjector && Menu_Script.Scene_Loaded.ToolAct[i].On_State == 1000)
                {
                    // Camera projector tools follow the same rule, keyed by Scene_ID under the
                    // _ToolAction_ prefix.
                    PlayerPrefs.SetInt("_ToolAction_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.ToolAct[i].Descript + "", 1000);
                }
            }
        }
        /// Gallery
        for (int i = 1; i <= 10; i++)
        {
            GallerySave(i);
        }
    }
    /// <summary>
    /// Загружаем Картинки
    /// </summary>
    public void GalleryLoad(int _ImageId)
    {
        // Any stored value other than 1, including a missing key, loads as false.
        if (PlayerPrefs.GetInt("_Gallery_State_" + _ImageId) == 1)
        {
            Menu_Script.Gallery_State[_ImageId] = true;
        }
        else
        {
            Menu_Script.Gallery_State[_ImageId] = false;
        }
    }
    /// <summary>
    /// Сохраняем состояня мира
    /// </summary>    
    public void SaveWorld(int Glava, int Level, int Open_Level)
    {
        // Starts the coroutine and returns at once, so the world keys are written over the next
        // several frames and are not all stored when this call returns.
        StartCoroutine(SaveWorld_Corut(Glava, Level, Open_Level));
    }
    IEnumerator SaveWorld_Corut(int Glava, int Level, int Open_Level)
    {
        // The scene reference and key text are captured before the first wait, but Rest_Mode is
        // read after the 0.05 s wait, so changing Rest_Mode during that wait changes which key set
        // is written.
        Scene_Loaded_Main = Menu_Script.Scene_Loaded;
        Glava_Level2 = Glava.ToString() + Level.ToString();

        yield return wfs_02;
        /// Cохраняем состояния индексов всеx обьектов и дверей
        string _Restart_Mode = "";
        if (Rest_Mode)
        {
            _Restart_Mode = "_Rest";
        }

        // With a positive Open_Level nothing in the world is written, but the coroutine still logs
        // and clears Rest_Mode.
        if (Open_Level <= 0)
        {
            for (int i = 0; i < Scene_Loaded_Main.Doors.Length; i++)
            {
                // Every door's Open value is saved. CloseID is saved only for doors flagged
                // CanLoadCloseState, the same condition LoadWorld checks before restoring it.
                PlayerPrefs.SetInt("_Door_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.Doors[i].Open);

                if (Scene_Loaded_Main.Doors[i].CanLoadCloseState)
                {
                    PlayerPrefs.SetInt("_Door_CloseID_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.Doors[i].CloseID);
                }
            }
            // Each block ends with a 0.05 s wait, which spreads the writes over several frames.
            yield return wfs_02;
            ////////////////////////////////////////////////////////////////////////////////////
            for (int i = 0; i < Scene_Loaded_Main.Item.Length; i++)
            {
                // Terminals and books are skipped because SaveStats stores them under Scene_ID
                // keys. Descript follows Glava+Level with no separator: index 4, "25" and Descript
                // "Lamp" give "_ItemLevel_4_25Lamp", and LoadWorld must build the identical
                // string.
                if (Scene_Loaded_Main.Item[i].Terminal == false && Scene_Loaded_Main.Item[i].Book == false)
                {
                    PlayerPrefs.SetInt("_ItemLevel_" + i + "_" + Glava_Level2 + Scene_Loaded_Main.Item[i].Descript + _Restart_Mode, Scene_Loaded_Main.Item[i].On_State);
                }
            }
            yield return wfs_02;
            for (int i = 0; i < Scene_Loaded_Main.ToolAct.Length; i++)
            {
                if (Scene_Loaded_Main.ToolAct[i].CameraProjector == false)
                {
                    PlayerPrefs.SetInt("_ToolAction_" + i + "_" + Glava_Level2 + Scene_Loaded_Main.ToolAct[i].Descript + _Restart_Mode, Scene_Loaded_Main.ToolAct[i].On_State);
                }
            }
            yield return wfs_02;
            for (int i = 0; i < Scene_Loaded_Main.ActionTrigger.Length; i++)
            {
                // A trigger's state is whether its BoxCollider is enabled, stored as 1 or 0, so
                // every ActionTrigger needs a BoxCollider. LoadWorld passes the value to the
                // trigger as LoadID.
                if (Scene_Loaded_Main.ActionTrigger[i].gameObject.GetComponent<BoxCollider>().enabled)
                {
                    PlayerPrefs.SetInt("_ActionTrigger_" + i + "_" + Glava_Level2 + _Restart_Mode, 1);
                }
                if (Scene_Loaded_Main.ActionTrigger[i].gameObject.GetComponent<BoxCollider>().enabled == false)
                {
                    PlayerPrefs.SetInt("_ActionTrigger_" + i + "_" + Glava_Level2 + _Restart_Mode, 0);
                }
            }
            yield return wfs_02;
            /// CarPose
            if (CarPoseSave)
            {
                // The car is saved in world space, position and Euler angles, one float key per
                // axis. A scene without CarPose writes no car keys, and LoadWorld checks the X
                // position key to decide whether to restore the car.
                if (Menu_Script.Player_Controller.CutSceneController.CarPose)
                {
                    Debug.Log(" _CarSave!!!!   _Restart_Mode " + _Restart_Mode + "   Car Pose  " + Menu_Script.Player_Controller.CutSceneController.CarPose.position);
                }
                if (Menu_Script.Player_Controller.CutSceneController.CarPose != null)
                {
                    PlayerPrefs.SetFloat("_Car_Pose_X_" + Glava_Level2 + _Restart_Mode, Menu_Script.Player_Controller.CutSceneController.CarPose.position.x);
                }
                if (Menu_Script.Player_Controller.CutSceneController.CarPose != null)
                {
                    PlayerPrefs.SetFloat("_Car_Pose_Y_" + Glava_Level2 + _Restart_Mode, Menu_Script.Player_Controller.CutSceneController.CarPose.position.y);
                }
                if (Menu_Script.Player_Controller.CutSceneController.CarPose != null)
                {
                    PlayerPrefs.SetFloat("_Car_Pose_Z_" + Glava_Level2 + _Restart_Mode, Menu_Script.Player_Controller.CutSceneController.CarPose.position.z);
                }
                if (Menu_Script.Player_Controller.CutSceneController.CarPose != null)
                {
                    PlayerPrefs.SetFloat("_Car_Rot_X_" + Glava_Level2 + _Restart_Mode, Menu_Script.Player_Controller.CutSceneController.CarPose.eulerAngles.x);
                }
                if (Menu_Script.Player_Controller.CutSceneController.CarPose != null)
                {
                    PlayerPrefs.SetFloat("_Car_Rot_Y_" + Glava_Level2 + _Restart_Mode, Menu_Script.Player_Controller.CutSceneController.CarPose.eulerAngles.y);
                }
                if (Menu_Script.Player_Controller.CutSceneController.CarPose != null)
                {
                    PlayerPrefs.SetFloat("_Car_Rot_Z_" + Glava_Level2 + _Restart_Mode, Menu_Script.Player_Controller.CutSceneController.CarPose.eulerAngles.z);
                }
            }
            yield return wfs_02;
            for (int i = 0; i < Scene_Loaded_Main.KolobokGO.Length; i++)
            {
                // Each DeadState is saved as it is, and LoadWorld hides the objects stored as 1.
                PlayerPrefs.SetInt("_Kolobok_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.KolobokGO[i].DeadState);
            }
            /// Глобальная Фезика na scene Loaded
            for (int i = 0; i < Scene_Loaded_Main.SimpleGO_Phisic.Length; i++)
            {
                // Only objects with a CapsuleCollider get a disabled flag: a disabled collider
                // stores 1, an enabled one deletes the key, and objects without the collider keep
                // whatever key they had. Every object's pose is saved in local space.
                if (Scene_Loaded_Main.SimpleGO_Phisic[i].GetComponent<CapsuleCollider>())
                {
                    if (!Scene_Loaded_Main.SimpleGO_Phisic[i].GetComponent<CapsuleCollider>().enabled)
                    {
                        PlayerPrefs.SetInt("_GO_Phisic_" + i + "_" + Glava_Level2 + _Restart_Mode, 1);
                    }
                    else
                    {
                        PlayerPrefs.DeleteKey("_GO_Phisic_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    }
                }
                PlayerPrefs.SetFloat("_GO_Phis_Pose_X_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localPosition.x);
                PlayerPrefs.SetFloat("_GO_Phis_Pose_Y_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localPosition.y);
                PlayerPrefs.SetFloat("_GO_Phis_Pose_Z_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localPosition.z);
                PlayerPrefs.SetFloat("_GO_Phis_Rot_X_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localEulerAngles.x);
                PlayerPrefs.SetFloat("_GO_Phis_Rot_Y_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localEulerAngles.y);
                PlayerPrefs.SetFloat("_GO_Phis_Rot_Z_" + i + "_" + Glava_Level2 + _Restart_Mode, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localEulerAngles.z);
            }  
        }


        Debug.Log(" Save World DONE !!!!!!!!!!!!!!!!!!!!!!   Time  " + System.DateTime.Now.ToString("HH:mm:ss"));
        // Clears restart mode after the world save, so later saves and loads use the normal key
        // set unless Rest_Mode is set again.
        Rest_Mode = false;
    }
    /// <summary>
    /// Сохранение двигаемой пирамиды
    /// </summary>
    public void Save_Piramid(int Glava, int Level)
    {
        Scene_Loaded_Main = Menu_Script.Scene_Loaded;
        Glava_Level2 = Glava.ToString() + Level.ToString();

        // Writes only local poses, without the "_Rest" suffix, over the same keys SaveWorld_Corut
        // uses in normal mode. Disabled flags are left alone, and the writes happen at once
        // instead of in a coroutine.
        for (int i = 0; i < Scene_Loaded_Main.SimpleGO_Phisic.Length; i++)
        {
            PlayerPrefs.SetFloat("_GO_Phis_Pose_X_" + i + "_" + Glava_Level2, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localPosition.x);
            PlayerPrefs.SetFloat("_GO_Phis_Pose_Y_" + i + "_" + Glava_Level2, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localPosition.y);
            PlayerPrefs.SetFloat("_GO_Phis_Pose_Z_" + i + "_" + Glava_Level2, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localPosition.z);
            PlayerPrefs.SetFloat("_GO_Phis_Rot_X_" + i + "_" + Glava_Level2, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localEulerAngles.x);
            PlayerPrefs.SetFloat("_GO_Phis_Rot_Y_" + i + "_" + Glava_Level2, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localEulerAngles.y);
            PlayerPrefs.SetFloat("_GO_Phis_Rot_Z_" + i + "_" + Glava_Level2, Scene_Loaded_Main.SimpleGO_Phisic[i].transform.localEulerAngles.z);
        }
    }
    /// <summary>
    /// Загружаем статистику
    /// </summary>
    public void LoadStats()
    {
        // Missing score keys read as 0.
        Menu_Script.BookScore = PlayerPrefs.GetInt("ST_BookStats");
        Menu_Script.VideoScore = PlayerPrefs.GetInt("ST_VideoStats");
        Menu_Script.TerminalScore = PlayerPrefs.GetInt("ST_TerminalStats");
    }    
    /// <summary>
    /// Загружаем состояние игрока
    /// </summary>    
    public void LoadGame_Player(int Glava, int Level)
    {
        /// Cash
        Glava_Level = Glava.ToString() + Level.ToString();
        // Uses the same Glava+Level text and "_Rest" suffix as SaveGame_Player, so Rest_Mode must
        // match its value at save time.
        string _Restart_Mode = "";
        if (Rest_Mode)
        {
            _Restart_Mode = "_Rest";
        }

        // A stored 1 turns the flashlight on through PhonarOn_FromLoad. Any other value, including
        // a missing key, deactivates the flashlight GameObject.
        if (PlayerPrefs.GetInt("_Phonar_" + Glava_Level + _Restart_Mode) == 1)
        {
            Player_Controller.InventarController.PhonarOn_FromLoad();
        }
        else
        {
            Player_Controller.InventarController.PhonarGO.SetActive(false);
        }
        // A stored 1 sets the slot to true. A 0 or a missing key leaves the slot as it already is,
        // so loading can only add items.
        for (int i = 0; i < Player_Controller.InventarController.ItemsAll.Length; i++)
        {
            if (PlayerPrefs.GetInt("_Item__" + Glava_Level + "_" + i + _Restart_Mode) == 1)
            {
                Player_Controller.InventarController.ItemsAll[i] = true;
            }
        }
        for (int i = 0; i < Player_Controller.InventarController.Items_Quest.Length; i++)
        {
            if (PlayerPrefs.GetInt("_Item_Quest__" + Glava_Level + "_" + i + _Restart_Mode) == 1)
            {
                Player_Controller.InventarController.Items_Quest[i] = true;
            }
        }

        // Upgrades, like the counters further down, are read only when their key exists, so a save
        // without one keeps the current value.
        if (PlayerPrefs.HasKey("_ToolUpgrade_" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.ToolUpgrade = PlayerPrefs.GetInt("_ToolUpgrade_" + Glava_Level + _Restart_Mode);
        }

        if (PlayerPrefs.HasKey("_KeyUpgrade_" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.KeyUpgrade = PlayerPrefs.GetInt("_KeyUpgrade_" + Glava_Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_DronUpgrade_" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.DronUpgrade = PlayerPrefs.GetInt("_DronUpgrade_" + Glava_Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_DetectorUpgrade_" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.DetectorUpgrade = PlayerPrefs.GetInt("_DetectorUpgrade_" + Glava_Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_GunUpgrade_" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.GunUpgrade = PlayerPrefs.GetInt("_GunUpgrade_" + Glava_Level + _Restart_Mode);
        }


        for (int i = 0; i < Player_Controller.InventarController.Tasks_Main_State.Length; i++)
        {
            if (PlayerPrefs.GetInt("_Tasks_Main_State__" + Glava_Level + "_" + i + _Restart_Mode) == 1)
            {
                Player_Controller.InventarController.Tasks_Main_State[i] = 1;
            }
        }
        for (int i = 0; i < Player_Controller.InventarController.Tasks_Add_State.Length; i++)
        {
            if (PlayerPrefs.GetInt("_Tasks_Add_State__" + Glava_Level + "_" + i + _Restart_Mode) == 1)
            {
                Player_Controller.InventarController.Tasks_Add_State[i] = 1;
            }
        }

        /// В машину
        if (PlayerPrefs.HasKey("_InCar_" + Glava_Level + _Restart_Mode))
        {
            // Only a stored 1 puts the player in the car through FastInCar_FromSave. A stored 0
            // leaves InCar as it was and does not take the player out.
            if (PlayerPrefs.GetInt("_InCar_" + Glava_Level + _Restart_Mode) == 1)
            {
                Player_Controller.InCar = true;
                Player_Controller.CutSceneController.FastInCar_FromSave();
            }
        }

        ///// Ключи экипировки и гаджетов
        if (PlayerPrefs.HasKey("_Eat__" + Glava_Level + _Restart_Mode))
        {
            // The key read here is built from Glava and Level directly, which gives the same text
            // as Glava_Level used in the HasKey check, for example "_Eat__25".
            Player_Controller.InventarController.Eat = PlayerPrefs.GetInt("_Eat__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_Battery__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.Battery = PlayerPrefs.GetInt("_Battery__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_Coins__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.Coins = PlayerPrefs.GetInt("_Coins__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_Details_Base__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.Details_Base = PlayerPrefs.GetInt("_Details_Base__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_MedicPack__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.MedicPack = PlayerPrefs.GetInt("_MedicPack__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_Himoz_Craft__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.Himoz_Craft = PlayerPrefs.GetInt("_Himoz_Craft__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_Heal__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.Heal = PlayerPrefs.GetFloat("_Heal__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_CondensPower__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.CondensatorPower = PlayerPrefs.GetFloat("_CondensPower__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_Hunger__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.Hunger = PlayerPrefs.GetFloat("_Hunger__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_GunBulletsAll__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.GunBulletsAll = PlayerPrefs.GetInt("_GunBulletsAll__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_GunBullets__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.GunBullets = PlayerPrefs.GetInt("_GunBullets__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_UziBulletsAll__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.UziBulletsAll = PlayerPrefs.GetInt("_UziBulletsAll__" + Glava + Level + _Restart_Mode);
        }
        if (PlayerPrefs.HasKey("_UziBullets__" + Glava_Level + _Restart_Mode))
        {
            Player_Controller.InventarController.UziBullets = PlayerPrefs.GetInt("_UziBullets__" + Glava + Level + _Restart_Mode);
        }
    }
    /// <summary>
    /// Загружаем состояния мира
    /// </summary>    
    public void LoadWorld(int Glava, int Level)
    {
        /// Cash
        Glava_Level2 = Glava.ToString() + Level.ToString();
        // Restores state into Menu_Script.Scene_Loaded at once, with keys built as in
        // SaveWorld_Corut. Anything with no stored key keeps its value from the scene.
        string _Restart_Mode = "";
        if (Rest_Mode)
        {
            _Restart_Mode = "_Rest";
        }
        /// Indexs
        for (int i = 0; i < Menu_Script.Scene_Loaded.Doors.Length; i++)
        {
            // Each door's LoadState runs even when no key exists, so every door refreshes from its
            // current Open and CloseID values.
            if (PlayerPrefs.HasKey("_Door_" + i + "_" + Glava_Level2 + _Restart_Mode))
            {
                Menu_Script.Scene_Loaded.Doors[i].Open = PlayerPrefs.GetInt("_Door_" + i + "_" + Glava_Level2 + _Restart_Mode);
            }
            if (PlayerPrefs.HasKey("_Door_CloseID_" + i + "_" + Glava_Level2 + _Restart_Mode) && Menu_Script.Scene_Loaded.Doors[i].CanLoadCloseState)
            {
                Menu_Script.Scene_Loaded.Doors[i].CloseID = PlayerPrefs.GetInt("_Door_CloseID_" + i + "_" + Glava_Level2 + _Restart_Mode);
            }
            Menu_Script.Scene_Loaded.Doors[i].LoadState();
        }
        for (int i = 0; i < Menu_Script.Scene_Loaded.Item.Length; i++)
        {
            // Every item gets the player reference, whether or not any saved state exists for it.
            Menu_Script.Scene_Loaded.Item[i].Player_Controller = Player_Controller;

            // Ordinary items read the per-level key with the "_Rest" suffix. Terminals and books
            // read the Scene_ID key that SaveStats writes, which has no suffix. Load_Decsript
            // tells the item which of the two paths restored it.
            if (PlayerPrefs.HasKey("_ItemLevel_" + i + "_" + Glava_Level2 + Menu_Script.Scene_Loaded.Item[i].Descript + _Restart_Mode) && Menu_Script.Scene_Loaded.Item[i].Terminal == false
                && Menu_Script.Scene_Loaded.Item[i].Book == false)
            {
                Menu_Script.Scene_Loaded.Item[i].On_State = PlayerPrefs.GetInt("_ItemLevel_" + i + "_" + Glava_Level2 + Menu_Script.Scene_Loaded.Item[i].Descript + _Restart_Mode);
                Menu_Script.Scene_Loaded.Item[i].Load_Decsript = "Load_Item";
                Menu_Script.Scene_Loaded.Item[i].LoadState();
            }
            if (PlayerPrefs.HasKey("_ItemLevel_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.Item[i].Descript))
            {
                if (Menu_Script.Scene_Loaded.Item[i].Terminal || Menu_Script.Scene_Loaded.Item[i].Book)
                {
                    Menu_Script.Scene_Loaded.Item[i].On_State = PlayerPrefs.GetInt("_ItemLevel_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.Item[i].Descript);
                    Menu_Script.Scene_Loaded.Item[i].Load_Decsript = "Load_Terminal_Book";
                    Menu_Script.Scene_Loaded.Item[i].LoadState();
                }
            }
        }
        for (int i = 0; i < Menu_Script.Scene_Loaded.ToolAct.Length; i++)
        {
            Menu_Script.Scene_Loaded.ToolAct[i].Player_Controller = Player_Controller;
            // Tools are split the same way: non-projectors use the per-level key and camera
            // projectors use the Scene_ID key.
            if (PlayerPrefs.HasKey("_ToolAction_" + i + "_" + Glava_Level2 + Menu_Script.Scene_Loaded.ToolAct[i].Descript + _Restart_Mode) && Menu_Script.Scene_Loaded.ToolAct[i].CameraProjector == false)
            {
                Menu_Script.Scene_Loaded.ToolAct[i].On_State = PlayerPrefs.GetInt("_ToolAction_" + i + "_" + Glava_Level2 + Menu_Script.Scene_Loaded.ToolAct[i].Descript + _Restart_Mode);
                Menu_Script.Scene_Loaded.ToolAct[i].LoadState();
            }
            if (PlayerPrefs.HasKey("_ToolAction_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.ToolAct[i].Descript) && Menu_Script.Scene_Loaded.ToolAct[i].CameraProjector)
            {
                Menu_Script.Scene_Loaded.ToolAct[i].On_State = PlayerPrefs.GetInt("_ToolAction_" + i + "_" + Menu_Script.Scene_Loaded.Scene_ID + "_ID_" + Menu_Script.Scene_Loaded.ToolAct[i].Descript);
                Menu_Script.Scene_Loaded.ToolAct[i].LoadState();
            }
        }
        for (int i = 0; i < Menu_Script.Scene_Loaded.ActionTrigger.Length; i++)
        {
            // The stored 1 or 0 becomes LoadID before the trigger's LoadState runs.
            if (PlayerPrefs.HasKey("_ActionTrigger_" + i + "_" + Glava_Level2 + _Restart_Mode))
            {
                Menu_Script.Scene_Loaded.ActionTrigger[i].LoadID = PlayerPrefs.GetInt("_ActionTrigger_" + i + "_" + Glava_Level2 + _Restart_Mode);
                Menu_Script.Scene_Loaded.ActionTrigger[i].LoadState();
            }
        }
        /// Machine   
        if (Menu_Script.Player_Controller.CutSceneController.CarPose != null && PlayerPrefs.HasKey("_Car_Pose_X_" + Glava_Level2 + _Restart_Mode))
        {
            // The car is restored only when its X position key exists. If the car is active with
            // its MSVehicleControllerFree enabled, it gets Kinematic_On before the move and
            // Phisic_Force_Clear after it, so an active CarPose must have that component. The
            // stored Y gets 0.1 added (2.0 becomes 2.1), and CarPose_Marker, when set, gets the
            // same position and rotation.
            if (Menu_Script.Player_Controller.CutSceneController.CarPose.gameObject.activeInHierarchy
                && Menu_Script.Player_Controller.CutSceneController.CarPose.gameObject.GetComponent<MSVehicleControllerFree>().enabled)
            {
                Menu_Script.Player_Controller.CutSceneController.CarPose.gameObject.SendMessage("Kinematic_On");
            }
            CarPose_Cash.x = PlayerPrefs.GetFloat("_Car_Pose_X_" + Glava_Level2 + _Restart_Mode);
            CarPose_Cash.y = PlayerPrefs.GetFloat("_Car_Pose_Y_" + Glava_Level2 + _Restart_Mode) + 0.1f;
            CarPose_Cash.z = PlayerPrefs.GetFloat("_Car_Pose_Z_" + Glava_Level2 + _Restart_Mode);
            Debug.Log(" _CarLoad!!!!   _Restart_Mode " + _Restart_Mode + "   Car Pose  " + CarPose_Cash);
            if (Menu_Script.Player_Controller.CutSceneController.CarPose)
            {
                Menu_Script.Player_Controller.CutSceneController.CarPose.position = CarPose_Cash;
            }
            if (Menu_Script.Player_Controller.CutSceneController.CarPose_Marker)
            {
                Menu_Script.Player_Controller.CutSceneController.CarPose_Marker.position = CarPose_Cash;
            }
            // CarPose_Cash now holds the stored Euler angles, which are applied in world space to
            // match how they were saved.
            CarPose_Cash.x = PlayerPrefs.GetFloat("_Car_Rot_X_" + Glava_Level2 + _Restart_Mode);
            CarPose_Cash.y = PlayerPrefs.GetFloat("_Car_Rot_Y_" + Glava_Level2 + _Restart_Mode);
            CarPose_Cash.z = PlayerPrefs.GetFloat("_Car_Rot_Z_" + Glava_Level2 + _Restart_Mode);
            if (Menu_Script.Player_Controller.CutSceneController.CarPose)
            {
                Menu_Script.Player_Controller.CutSceneController.CarPose.eulerAngles = CarPose_Cash;
            }
            if (Menu_Script.Player_Controller.CutSceneController.CarPose_Marker)
            {
                Menu_Script.Player_Controller.CutSceneController.CarPose_Marker.eulerAngles = CarPose_Cash;
            }
            //////////////////////////////////////////////////////////////////////////////////
            /// Clear
            if (Menu_Script.Player_Controller.CutSceneController.CarPose
                && Menu_Script.Player_Controller.CutSceneController.CarPose.gameObject.activeInHierarchy
                && Menu_Script.Player_Controller.CutSceneController.CarPose.gameObject.GetComponent<MSVehicleControllerFree>().enabled)
            {
                Menu_Script.Player_Controller.CutSceneController.CarPose.gameObject.SendMessage("Phisic_Force_Clear");
            }
        }

        // Each stored DeadState is assigned, but only entries stored as 1 are deactivated; other
        // values leave the object active.
        if (Menu_Script.Scene_Loaded.KolobokGO != null)
        {
            for (int i = 0; i < Menu_Script.Scene_Loaded.KolobokGO.Length; i++)
            {
                if (PlayerPrefs.HasKey("_Kolobok_" + i + "_" + Glava_Level2 + _Restart_Mode))
                {
                    Menu_Script.Scene_Loaded.KolobokGO[i].DeadState = PlayerPrefs.GetInt("_Kolobok_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    if (Menu_Script.Scene_Loaded.KolobokGO[i].DeadState == 1)
                    {
                        Menu_Script.Scene_Loaded.KolobokGO[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        ///// Глобальная Фезика na scene Loaded///////////////////////////
        if (Menu_Script.Scene_Loaded.SimpleGO_Phisic != null)
        {
            for (int i = 0; i < Menu_Script.Scene_Loaded.SimpleGO_Phisic.Length; i++)
            {
                // A stored disabled flag deactivates the object and turns off its CapsuleCollider;
                // SaveWorld_Corut writes that flag only for objects that have one. The pose is
                // restored in local space when the X position key exists.
                if (PlayerPrefs.HasKey("_GO_Phisic_" + i + "_" + Glava_Level2 + _Restart_Mode))
                {
                    Menu_Script.Scene_Loaded.SimpleGO_Phisic[i].SetActive(false);
                    Menu_Script.Scene_Loaded.SimpleGO_Phisic[i].GetComponent<CapsuleCollider>().enabled = false;
                }
                if (PlayerPrefs.HasKey("_GO_Phis_Pose_X_" + i + "_" + Glava_Level2 + _Restart_Mode))
                {
                    PhisicGOPose_Cash.x = PlayerPrefs.GetFloat("_GO_Phis_Pose_X_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    PhisicGOPose_Cash.y = PlayerPrefs.GetFloat("_GO_Phis_Pose_Y_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    PhisicGOPose_Cash.z = PlayerPrefs.GetFloat("_GO_Phis_Pose_Z_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    Menu_Script.Scene_Loaded.SimpleGO_Phisic[i].transform.localPosition = PhisicGOPose_Cash;

                    PhisicGOPose_Cash.x = PlayerPrefs.GetFloat("_GO_Phis_Rot_X_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    PhisicGOPose_Cash.y = PlayerPrefs.GetFloat("_GO_Phis_Rot_Y_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    PhisicGOPose_Cash.z = PlayerPrefs.GetFloat("_GO_Phis_Rot_Z_" + i + "_" + Glava_Level2 + _Restart_Mode);
                    Menu_Script.Scene_Loaded.SimpleGO_Phisic[i].transform.localEulerAngles = PhisicGOPose_Cash;
                }
            }
        }
    }    
    /// <summary>
    /// Сохраняем Respawn 
    /// </summary>
    public void MultyPoint_Save(int _Glava, int _Level, int _PointID)
    {
        // The key joins Glava and Level with no separator (2 and 5 give "_MultyPoint_25") and has
        // no "_Rest" variant.
        PlayerPrefs.SetInt("_MultyPoint_" + _Glava + _Level, _PointID);
        Debug.Log("!!!!!!!!!!!!!!!!!!  _MultyPoint_   " + _Glava + _Level + "      " + _PointID);
    }
    /// <summary>
    /// Загружаем Respawn
    /// </summary>
    public void MultyPoint_Load(int _Glava, int _Level)
    {
        // With no stored point, Scene_Loaded.MultyPoint_ID keeps its current value.
        if (PlayerPrefs.HasKey("_MultyPoint_" + _Glava + _Level))
        {
            Scene_Loaded.MultyPoint_ID = PlayerPrefs.GetInt("_MultyPoint_" + _Glava + _Level);
            Debug.Log("!!!!!!!!!!!!!!!!!!  _MultyPoint _Load_   " + _Glava + _Level + "      " + PlayerPrefs.GetInt("_MultyPoint_" + _Glava + _Level));
        }
    }
    /// <summary>
    /// Сохраняем Метки на карте
    /// </summary>
    public void Level_Metka_Save(int Level_Metka)
    {
        // One global key, replaced on each call and removed by Level_Metka_Clear.
        PlayerPrefs.SetInt("_Level_Metka", Level_Metka);
    }

    public void Level_Metka_Clear()
    {
        PlayerPrefs.DeleteKey("_Level_Metka");
    }
    /// <summary>
    /// Удаляем Текст
    /// </summary>
    public void DeletePhrase_Talk()
    {
        PlayerPrefs.DeleteKey("Phrase_Talk");
    }
    [ContextMenu("_DeleteItemSaves")]
    void DeleteItemSaves()
    {
    }
    /// <summary>
    /// Загрузка перехода
    /// </summary>
    public void LoadGame_Player_RestartMode()
    {
        // Starts the restart-mode load and returns at once.
        StartCoroutine(LoadGame_Player_RestartMode_Corut());
    }
    IEnumerator LoadGame_Player_RestartMode_Corut()
    {
        // Waits 0.3 s before switching to restart mode and another 0.3 s between the player and
        // world loads. Rest_Mode stays true for both loads, so they read the "_Rest" keys, and it
        // is cleared at the end so later calls use the normal keys.
        yield return wfs_03;
        /// Переход
        Rest_Mode = true;

        // Both loads use FactGlavaNumber and FactLevelNumber, so these must equal the Glava and
        // Level passed to the restart-mode saves for the keys to match.
        LoadGame_Player(Menu_Script.FactGlavaNumber, Menu_Script.FactLevelNumber);
        yield return wfs_03;
        LoadWorld(Menu_Script.FactGlavaNumber, Menu_Script.FactLevelNumber);

        Debug.Log("LoadGame_FromSave - RestartMode %%%%%%%%%%%%%%%%%% ");
        Rest_Mode = false;
    }
}
