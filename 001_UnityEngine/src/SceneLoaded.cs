/*
 * Sets up a playable scene once it has loaded. When an active object named "Menu Main" exists,
 * SceneReady gives that object's MenuScriptMain this scene's cut-scene, subtitle and save-trigger
 * components, asks the menu to spawn the player and autosave, and then runs a setup branch chosen
 * by FactGlavaNumber and Level_ID. FactGlavaNumber comes from the one-shot PlayerPrefs key
 * "_Level_Metka" read in Awake, which runs before the scene-loaded callback; Level_ID and the
 * quality setting come from the menu. After the branch, Light_Quality picks the shadow resolution,
 * and the delayed coroutine LoadGame_FromSave restores saved world and player state and brings the
 * audio listener back. The ContextMenu methods at the end are run by hand in the editor to fill
 * the arrays of saveable doors, items, tool actions and triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Methods that read Menu_Script depend on SceneReady having run first, because Awake clears that
/// field and only SceneReady fills it again.
/// </summary>
public class SceneLoaded : MonoBehaviour
{
    /// <summary>
    /// DLC_Mode decides where Level_ID comes from (FactLevelNumber_DLC instead of FactLevelNumber)
    /// and which of the two setup branches in SceneReady runs. The two branches reuse the same
    /// chapter numbers, so chapter 1 with DLC_Mode on is a different setup from chapter 1 with it
    /// off.
    /// </summary>
    [Header(" Скрипт лежит в сцене, когда она загрузилась, он сообщает в меню, что нужно загружать перса ________________________________________________________")]
    public bool DLC_Mode;
    /// <summary>
    /// Holds the PlayerPrefs "RestartMode" value read in SceneReady. Several level steps pick an
    /// alternate setup from it (1 in most places, 63 for one chapter 6 level), and
    /// LoadGame_FromSave treats any value of 1 or more as a restart-mode load.
    /// </summary>
    public int RestartMode_STATE;
    /// <summary>
    /// Only written inside the FactGlavaNumber 2 block. It is cleared before the Level_ID 3 check,
    /// raised there when RestartMode_STATE is 1, and then read by the shared block for levels 2 to
    /// 5.
    /// </summary>
    bool Tower_Save;
    /// <summary>
    /// Cleared in Awake and found again by object name in SceneReady, so any value assigned in the
    /// inspector is discarded at runtime.
    /// </summary>
    public MenuScriptMain Menu_Script;
    public GameObject Menu_GO;
    public Transform Player_TR;
    public Transform PlayerCamera_TR;
    public int Scene_ID;
    /// <summary>
    /// The directional light component that Light_Quality configures. When it is unassigned,
    /// SceneReady only logs a message and sets no shadow resolution.
    /// </summary>
    public NGSS_Directional NGSSDirectional;
    /// <summary>
    /// Picks the row used by Light_Quality; each higher value shifts the whole mapping one
    /// resolution tier lower. Any value other than 1 to 4 makes Light_Quality set nothing.
    /// </summary>
    public int ShadowQuality = 1;
    /// <summary>
    /// Read only by Light_Quality_Debug, which maps it to a resolution without looking at the
    /// menu's QualID.
    /// </summary>
    public int Light_QualityID=0;
    /// <summary>
    /// Defaults to 1 and is replaced in Awake only when "_Level_Metka" holds 1 or more. It selects
    /// the chapter block in SceneReady and the exceptions tested in LoadGame_FromSave.
    /// </summary>
    public int FactGlavaNumber = 1;
    /// <summary>
    /// Overwritten from the menu in SceneReady before any branch reads it, so the inspector value
    /// never reaches the level steps.
    /// </summary>
    public int Level_ID = 1;
    public int MultyPoint_ID;

    /// <summary>
    /// Filled in the editor by Load_SaveTrigger. SceneReady writes the menu's SaveController and
    /// MenuScriptMain into every element, so each slot needs a component in it.
    /// </summary>
    [Header(" Триггеры сохранений ________________________________________________________")]
    public Save_Trigger[] SaveTrigger;
    GameObject[] SaveTriggerGO;

    /// <summary>
    /// Needs to be assigned: SceneReady writes Menu_Script into it, and the main-campaign path
    /// calls its voice loaders.
    /// </summary>
    [Header(" Субтитры на сцене, коннектятся к меню после  загрузки сцены________________________________________________________")]
    public Subtitles_Interface Subtitles_InGame;

    /// <summary>
    /// Positions are read by index. Element 0 becomes the loader's cached player pose in every
    /// scene, and element 4 becomes the damage controller's restart pose in several FactGlavaNumber
    /// 2 levels, so those scenes need at least five entries.
    /// </summary>
    [Header("  ________________________________________________________")]
    public Transform[] PlayerPose;

    [Header("  Volume_Light ________________________________________________________")]
    public bool Volume_Light_On;

    /// <summary>
    /// Receives most of the per-level calls in SceneReady and is also handed to the loader, the
    /// player controller and the difficulty controller, so every scene needs it assigned.
    /// </summary>
    [Header("  CutScene ________________________________________________________")]
    public CutScene_Controller CutSceneController;
    /// <summary>
    /// Used by the chapter 4, 5 and 6 steps to switch the extended fog on for the player, so scenes
    /// that reach those steps need it assigned.
    /// </summary>
    public Scene_Effect Scene_Effect_Comp;
    public DifficultController Difficult_Controller;

    /// <summary>
    /// These arrays are filled by the ContextMenu methods below, not at runtime. Item_Dinamic comes
    /// from objects tagged "Subject_No_Bullet"; the three Action_Trigger arrays come from scans of
    /// every active Action_Trigger.
    /// </summary>
    [Header("  Save Elements _______Загружаем вручную объекты для сохранения, кнопкой_________________________________________")]
    public TakeItem[] Item_Dinamic;
    public Action_Trigger[] ActionTrigger_NotList;
    public Action_Trigger[] ActionTrigger_Hard;
    public Action_Trigger[] ActionTrigger_NoTag;

    /// <summary>
    /// Filled by the matching ContextMenu methods. ActionTrigger has to be filled before the
    /// NotList buttons run, because they exclude whatever it already holds.
    /// </summary>
    [Header(" ______________________________ For Checking")]
    public Base_Door_Script[] Doors;
    public TakeItem[] Item;
    public Action_Trigger[] ActionTrigger;
    public ToolAction[] ToolAct;
    public Kolobok[] KolobokGO;
    public GameObject[] SimpleGO_Phisic;

    [Header("  Terrain ________________________________________________________")]
    public Terrain_Texture_Detect[] Terrain_TextureDetect;
    /// <summary>
    /// Reads the one-shot chapter marker and deletes it, so a later scene load without a fresh
    /// marker keeps FactGlavaNumber at its default of 1. A stored 0 or a missing key (GetInt
    /// returns 0) also leaves the default. Time.fixedDeltaTime is global, so the 0.01 s step, which
    /// gives 100 physics steps per second, stays in force after this scene.
    /// </summary>
    void Awake()
    {
        Menu_Script = null;

        if (PlayerPrefs.GetInt("_Level_Metka") >= 1)
        {
            FactGlavaNumber = PlayerPrefs.GetInt("_Level_Metka");
        }
        PlayerPrefs.DeleteKey("_Level_Metka");

        Time.fixedDeltaTime = 0.01f;
    }

    /// <summary>
    /// Unity raises sceneLoaded after the loaded scene's objects have run Awake and OnEnable, so a
    /// handler registered here is already in place when its own scene finishes loading. It stays
    /// registered while the component is enabled, so any further load event, additive loads
    /// included, also reaches OnSceneLoaded.
    /// </summary>
    void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// The scene name is only logged and the mode is ignored. The only gate is whether an active
    /// object named "Menu Main" exists, since GameObject.Find skips inactive objects; without it
    /// SceneReady does not run and Menu_Script stays null.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("OnSceneLoaded: " + scene.name);

        if (GameObject.Find("Menu Main"))
        {
            SceneReady();

        }
    }

    /// <summary>
    /// Unsubscribing here means a disabled or destroyed instance is not called on the next scene
    /// load.
    /// </summary>
    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// Copies the player's depth-of-field, saturation and fog-blur references and its camera into
    /// the menu's photo mode component, so photo mode acts on the newly spawned player. It needs
    /// Player_Controller from LoadPlayerPrefab, which is why SceneReady calls it after that step.
    /// GetComponent returns null when the camera transform carries no Camera.
    /// </summary>
    public void PhotomodeSet()
    {
       Menu_Script.PhotoMode_Comp.DOF = Menu_Script.Player_Controller.DOF;
       Menu_Script.PhotoMode_Comp.PhotomodeSaturate = Menu_Script.Player_Controller.PhotomodeSaturate;
       Menu_Script.PhotoMode_Comp.CameraPlayer = Menu_Script.Player_Controller.PlayerCamera_TR.gameObject.GetComponent<Camera>();
       Menu_Script.PhotoMode_Comp.FoggyBlurEffect =  Menu_Script.Player_Controller.FoggyBlurEffect;
    }   

    /// <summary>
    /// Waits one second and then ends the global black screen, passing 3 to BlackScreen_Global_End.
    /// </summary>
    IEnumerator MuseyBlackOffCorut()
    {
        yield return new WaitForSeconds(1f);

        Menu_Script.BlackScreen_Global_End(3);

        yield break;
    } 


    /// <summary>
    /// Works in a fixed order: find the menu, give it this scene's components, cover the screen,
    /// spawn the player, autosave, reset per-player state, run the chapter and level step, pick the
    /// shadow quality, then schedule the delayed save load. Most later steps read
    /// Menu_Script.Player_Controller, so LoadPlayerPrefab has to stay ahead of them.
    /// CutSceneController, Subtitles_InGame and PlayerPose are used without null checks, so they
    /// have to be assigned.
    /// </summary>
    public void SceneReady()
    {
        Debug.Log(" SceneReady  !!!!!!!!!!!!!!!!   ");

        Menu_GO = GameObject.Find("Menu Main");
        Menu_Script = Menu_GO.GetComponent<MenuScriptMain>();
        // Cleared here. Level steps below may set it again, and both the listener check at the end
        // of this method and the one in LoadGame_FromSave read it.
        Menu_Script.CutSceneOn = false;
        Menu_Script.Loader_Script.CutSceneController = CutSceneController;
        // The menu keeps a reference back to this component.
        Menu_Script.Scene_Loaded = gameObject.GetComponent<SceneLoaded>();
        Subtitles_InGame.Menu_Script = Menu_Script;

        //установка позы  
        Menu_Script.Loader_Script.PlayerPoseCash = PlayerPose[0].position;       

        // The screen is covered before the player is spawned and the level is rearranged. This
        // method never ends the black screen; other calls do that.
        Menu_Script.BlackScreen_Global_Start(30);
        Menu_Script.Ambient_Volume_Def();


        //смена глав, если запускается сцена через запуск глав
        if (!DLC_Mode)
        {
            // Only one of the two checks can hold, so Level_ID always comes from exactly one of
            // the menu's two level counters.
            Level_ID = Menu_Script.FactLevelNumber;
        }
        if (DLC_Mode)
        {
            Level_ID = Menu_Script.FactLevelNumber_DLC;
        }





        // Every line below that touches Player_Controller relies on this spawn having happened;
        // the menu is switched off right after it.
        Menu_Script.LoadPlayerPrefab();
        Menu_Script.Menu_On = false;
        Menu_Script.MenuOff_Automat();


        //Добавляем контроллер сохранения в триггера сохранений
        foreach (Save_Trigger ST in SaveTrigger)
        {
            // An empty SaveTrigger array skips this loop. Each trigger gets the same
            // SaveController and menu, so all save points in the scene write through one
            // controller.
            ST.SaveController = Menu_Script.SaveController;
            ST.Menu_Script = Menu_Script;
        }

        // подключение текста субтитров

        Menu_Script.Subtitles_InGame = Subtitles_InGame;
        // сохраняем в меню игру для автосэйва
        Menu_Script.SaveController.SaveGame();

       
        //Сбрасываем кровь на руках
        Menu_Script.Player_Controller.HandsMaterial.SetFloat("_Blood", 0);
        // Together with the _Blood reset just above, this zeroes both hand material properties on
        // every load, so blood or snow from a previous scene does not carry over.
        Menu_Script.Player_Controller.HandsMaterial.SetFloat("_Snow", 0);
        
        // подключаем контроллер сохранений к игроку
        Menu_Script.SaveController.Player_Controller = Menu_Script.Player_Controller;
        // Cached from the spawned player for other code to read; SceneReady itself does not use
        // these two fields again.
        Player_TR = Menu_Script.Player_Controller.gameObject.GetComponent<Transform>();
        PlayerCamera_TR = Menu_Script.Player_Controller.PlayerCamera_TR;
        // LoadGame_FromSave later calls Cassete_First_On through this link, so the player
        // controller has to point at this scene's controller before that coroutine resumes.
        Menu_Script.Player_Controller.CutSceneController = CutSceneController;


        //Подключаем Бураггирно и Паука для сцен где они есть
        if (CutSceneController.BuratinoController_Spider)
        {
            // Only ever switched on here. When BuratinoController_Spider is unassigned, the flag
            // keeps whatever value the player controller already had.
            Menu_Script.Player_Controller.SpiderOtvlekanie_Mode = true;
        }

        Menu_Script.Select_LayerCulling();  // активная настройка слоев, для текущего меню
        
        // установка таймера доктра
        CutSceneController.DifID = Menu_Script.DifID;
          

        PhotomodeSet();  //  Устанвка Параметров для фотомода


        Menu_Script.Player_Controller.KeyManager.SetGamepadInMenu();

        Menu_Script.Player_Controller.KeyManager.SetButtonsIcon();

        // The spawned player takes the field of view stored in the menu's FOVFloat.
        Menu_Script.Player_Controller.FOV_Ref = Menu_Script.FOVFloat;

        // Включаем мобильник
        Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;

        Menu_Script.Player_Controller.Vibro_Gamepad.Menu_Script = Menu_Script;
        


        // Режим постарта сцены
        RestartMode_STATE = 0;
        // PlayerPrefs.GetInt returns 0 when "RestartMode" is absent, so a missing key means the
        // standard path. Unlike "_Level_Metka", this key is not deleted here, so its value stays
        // stored until other code changes it.
        RestartMode_STATE = PlayerPrefs.GetInt("RestartMode");

        CutSceneController.EscapePauseOff();
        //сброс затрат с ростом сложности
        Menu_Script.Player_Controller.InventarController.RashodDifficult(Menu_Script.DifID);


        //Контроллер сложности - если не окончил игру
        if (Difficult_Controller)
        {
            // Optional at this point. Scenes whose level step calls
            // Difficult_Controller.SetDifficult directly still need it assigned.
            Difficult_Controller.CutScene_ContComp = CutSceneController;
        }


        // Main-campaign path. FactGlavaNumber picks one block and Level_ID picks a step inside it.
        // A Level_ID with no matching step still gets its block's shared calls; a FactGlavaNumber
        // with no block gets only the defaults below and the final SetDifficult.
        if (!DLC_Mode)
        {

            //  ДЕФОЛТЫ - для начала главы или загрузки сцены
            Subtitles_InGame.Load_PartnerUni_Voice();
            // Runs for every chapter except 13, whose levels 3 to 5 switch the player to Player_ID
            // 1 and the killer hand instead.
            if (FactGlavaNumber !=13)  Menu_Script.Player_Controller.ClearMesh_Killer();

            // ГЛАВА 1 _________________________________________________________
            if (FactGlavaNumber == 1)
            {
                // ТЕКСТ
                Menu_Script.LocalizationComp.Level_ID_ForText = 1;
                // Each main chapter block sets Level_ID_ForText to its chapter number before
                // calling LoadText_Level(0); the DLC path passes 1.
                Menu_Script.LocalizationComp.LoadText_Level(0);
                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(1, 25, 15, 30, "_1_");

                // Elements_Act[10] is hidden for every chapter 1 level. Levels 1 to 3 share the
                // same inventory reset and differ only in the MuseyStart argument, and level 4
                // only calls MuseyStart. MuseyStartEvent runs after whichever step applied, even
                // for a Level_ID outside 1 to 4.
                CutSceneController.Elements_Act[10].SetActive(false);

                if (Level_ID == 1)
                {
                    Menu_Script.Loader_Script.Player_Controller.InventarController.CondensatorPower = 0;   // Кондер - питание
                    CutSceneController.MuseyStart(1);    // ЗАполняем переменные дефолтные  музея
                    Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[0] = 1;
                }
                if (Level_ID == 2)
                {
                    Menu_Script.Loader_Script.Player_Controller.InventarController.CondensatorPower = 0;

                    CutSceneController.MuseyStart(2);

                    Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[0] = 1;
                }
                if (Level_ID == 3)
                {
                    Menu_Script.Loader_Script.Player_Controller.InventarController.CondensatorPower = 0;

                    CutSceneController.MuseyStart(3);

                    Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[0] = 1;
                }
                if (Level_ID == 4)
                {
                    CutSceneController.MuseyStart(4);
                }



                CutSceneController.MuseyStartEvent();

                
            }

            // ГЛАВА 2 _________________________________________________________
            if (FactGlavaNumber == 2)
            {

                // ТЕКСТ
                Menu_Script.LocalizationComp.Level_ID_ForText = 2;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(2, 45, 10, 5, "_2_");



                // Shared chapter 2 setup that runs before any level step: the car material is
                // refreshed, the door on Elements_Act[0] loses its interaction, and elements 21,
                // 22 and 52 are switched on or off. Elements_Act[0] needs a DoController
                // component.
                CutSceneController.Car_Component_2_2Var.CarMaterial_New_Func();
                CutSceneController.Elements_Act[0].GetComponent<DoController>().DeactiveInteract();  //дверь фиксим  , если там вошел
              
                CutSceneController.Elements_Act[21].SetActive(true);
                CutSceneController.Elements_Act[22].SetActive(false);
                CutSceneController.Elements_Act[52].SetActive(false);
                

                // A Level_ID can run more than one block below. Levels 2 and 3 run their own block
                // and then the shared block for 2 to 5; levels 4 and 5 run the shared block first
                // and their own after it. CarMaterial_New_Null therefore runs twice for these
                // levels, which repeats the same property write.
                if (Level_ID == 1)
                {
                    CarMaterial_New_Null();
                    CutSceneController.Baza_Start();
                    CutSceneController.Baza_Always_Set();

                    Menu_Script.Player_Controller.DamageController.RestartPose = PlayerPose[4];

                    CutSceneController.ElementsScript[0].GetComponent<TakeItem>().SubtitlesInterface = Menu_Script.SubtitlesInterface;
                    CutSceneController.ElementsScript[0].GetComponent<TakeItem>().Dorveno_EWM_SetLang();

                    // SendMessage calls SetLightPose_Shafts, with Elements_Act[53] as the
                    // argument, on every component of the camera's GameObject that has that
                    // method. With the default options Unity logs an error if none does.
                    Menu_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("SetLightPose_Shafts", CutSceneController.Elements_Act[53]);
                }
                if (Level_ID == 2)
                {
                    CarMaterial_New_Null();
                    CutSceneController.Flashback_1_Father(0);

                    CutSceneController.Elements_Act[27].SetActive(false);
                    CutSceneController.Basa_2Glava(2);

                    Menu_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("SetLightPose_Shafts", CutSceneController.Elements_Act[53]);
                }
                // Reset before the level 3 check, so it can only be true for Level_ID 3 with
                // RestartMode_STATE 1. Levels 2, 4 and 5 always take the NoCut(-1) path below.
                Tower_Save = false;
                if (Level_ID == 3)
                {
                    if (RestartMode_STATE == 1)
                    {
                        Tower_Save = true;
                    }
                    CutSceneController.DorvenoRoom_Change_Light();
                    CutSceneController.Budilnik_WakeUp_2();

                    CarMaterial_New_Null();
                    CutSceneController.Rassvet();
                    //Krit
                    CutSceneController.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[3] = 1;
                    CutSceneController.HermoDoor_Ready();

                    

                    Menu_Script.Player_Controller.DamageController.RestartPose = PlayerPose[4];
                    CutSceneController.Basa_2Glava(3);

                    // When resuming at the tower save, the wake-up music is not started and the
                    // BoxCollider on Elements_Act[67] keeps its current state.
                    if (!Tower_Save)
                    {
                        CutSceneController.Budilnik_WakeUp_Music();                       
                        CutSceneController.Elements_Act[67].GetComponent<BoxCollider>().enabled = true;
                    }

                    Menu_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("SetLightPose_Shafts", CutSceneController.Elements_Act[53]);

                }
                // Worked case, Level_ID 3 with RestartMode_STATE 1: the level 3 block sets
                // Tower_Save and skips the music. This block then starts NoCut(10), sets
                // RestartMode_Tower, applies ElementMode_Basa_1 and Dorveno_EWM_Done, sets the
                // restart pose, and runs ElementMode_Basa_Tower before Basa_TowerPoint. With
                // RestartMode_STATE 0 the same path starts NoCut(-1) and skips
                // ElementMode_Basa_Tower.
                if (Level_ID == 2 || Level_ID == 3 || Level_ID == 4 || Level_ID == 5)
                {
                    CarMaterial_New_Null();
                    if (!Tower_Save)
                    {
                        // NoCut waits 0.1 s before calling NoCut_Scene. The element changes below,
                        // and the rest of SceneReady, have therefore already run when the pose
                        // value (-1 or 10) arrives.
                        StartCoroutine(NoCut(-1));
                    }
                    if (Tower_Save)
                    {
                        StartCoroutine(NoCut(10));
                        // Reached through CutSceneController.Scene_Loaded rather than this
                        // component's own Menu_Script field, so that link has to point at a
                        // component that already holds the menu.
                        CutSceneController.Scene_Loaded.Menu_Script.RestartMode_Tower = true;
                    }
                   
                    CutSceneController.ElementMode_Basa_1();
                    CutSceneController.ElementsScript[0].GetComponent<TakeItem>().Dorveno_EWM_Done();

                    Menu_Script.Player_Controller.DamageController.RestartPose = PlayerPose[4];

                    if (Level_ID == 3)
                    {
                        if (Tower_Save)
                        {
                            CutSceneController.ElementMode_Basa_Tower();
                        }
                        CutSceneController.Basa_TowerPoint();
                    }

                }
                // ElementMode_Basa_Tower is applied after the shared block's ElementMode_Basa_1,
                // so the tower arrangement is the last one set for level 4.
                if (Level_ID == 4)
                {
                    //окон пробег
                    CarMaterial_New_Null();
                    CutSceneController.ElementMode_Basa_Tower();
                    CutSceneController.Basa_2Glava(4);

                    CutSceneController.Budilnik_Tower();

                    
                }
                // Level 5 sets up the garage without the tower element mode. Its
                // CarMaterial_New_Null call and restart pose come from the shared block above.
                if (Level_ID == 5)//Krit
                {

                  

                    CutSceneController.GarageScene();
                    CutSceneController.Basa_2Glava(5);
                    CutSceneController.Budilnik_Garage();

                }

            }

            // ГЛАВА 3 _________________________________________________________
            if (FactGlavaNumber == 3)
            {
                // In chapter 3 the level step runs first and the chapter's text and subtitles load
                // after it. Chapters 1 and 2 load them before the level steps.
                if (Level_ID == 1)
                {
                    Debug.Log("Load 3 Glava - Flashback ");
                    
                    Menu_Script.Player_Controller.Flashback = true;

                    CutSceneController.Flashback_Before_Translator();

                    
                }

                if (Level_ID == 2)
                {
                    Debug.Log("Load 3 Glava - Basa before Translator ");
                    CutSceneController.Baza_Before_Translator();
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 3 Glava -   Translator3    ");
                    
                    // Levels 3 and 4 call Translator_SpiderTimelineProgrev before
                    // Translator_FastOff; levels 5 and 6 go straight to Translator_FastOff.
                    CutSceneController.Translator_SpiderTimelineProgrev();
                    CutSceneController.Translator_FastOff();
                    CutSceneController.Translator_1();    //     Фоги + кондер + монтировка заперта    - Translator

                    CutSceneController.Cassete_First_On();

                    // SkyBox[5] gets FogColor[8] as its _ColorEmission on levels 3 to 5 but not on
                    // level 6, so both arrays must reach those indices in this scene.
                    CutSceneController.SkyBox[5].SetColor("_ColorEmission", CutSceneController.FogColor[8]);
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 3 Glava -   Translator4    ");
                    CutSceneController.Translator_SpiderTimelineProgrev();
                    CutSceneController.Translator_FastOff();
                    CutSceneController.Translator_2();    //     Дождь + кондер  -  Translator 2

                    CutSceneController.Cassete_First_On();

                    CutSceneController.SkyBox[5].SetColor("_ColorEmission", CutSceneController.FogColor[8]);
                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 3 Glava -   Translator5    ");
                    
                    CutSceneController.Translator_FastOff();
                    CutSceneController.Translator_3(3);   // Перед повтором  - Translator 5

                    CutSceneController.Cassete_First_On();

                    CutSceneController.SkyBox[5].SetColor("_ColorEmission", CutSceneController.FogColor[8]);
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 3 Glava -   Translator6    ");
                    
                    CutSceneController.Translator_FastOff();
                    CutSceneController.Translator_3(4);   // После повтора - Translator 6

                    CutSceneController.Cassete_First_On();
                }

                Menu_Script.LocalizationComp.Level_ID_ForText = 3;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(3, 40, 12, 10, "_3_");
            }

            // ГЛАВА 4 _________________________________________________________
            if (FactGlavaNumber == 4)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 4;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                    // Level 1 switches off the inventory and the health display before Baza_Night.
                    // No other chapter 4 step in this method turns them back on.
                    Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = false;
                    Menu_Script.Loader_Script.Player_Controller.Heal_Point_Show = false;


                    Debug.Log("Load 4 Glava - Night Baza ");

                    CutSceneController.Baza_Night();

                    CutSceneController.Elements_Act[41].SetActive(false);
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 4 Glava - Tunnel ");
                    CutSceneController.Baza_Night_Tunnel();

                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 4 Glava - Car_Drive ");

                    // The extended fog is switched on and its parameters copied to the player
                    // before Car_Drive runs. Fast_Fog_Blur_On follows the level call on levels 3
                    // to 7.
                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);
                    Scene_Effect_Comp.CopyParam_Fog(Menu_Script.Loader_Script.Player_Controller);

                    CutSceneController.Car_Drive();

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();

                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 4 Glava - Car_Drive Day ");
                    // Levels 4 to 7 pass Level_ID minus 4 to Car_Drive_Day; for example, Level_ID
                    // 6 gives Car_Drive_Day(2).
                    CutSceneController.Car_Drive_Day(0);

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 4 Glava - Car_Drive Day ");
                    CutSceneController.Car_Drive_Day(1);

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 4 Glava - Car_Drive Day ");
                    CutSceneController.Car_Drive_Day(2);

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 7)
                {
                    Debug.Log("Load 4 Glava - Car_Drive Day Tunnel ");
                    CutSceneController.Car_Drive_Day(3);

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }

                CutSceneController.Cassete_First_On();

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(4, 76, 25, 25, "_4_");
            }

            // ГЛАВА 5 _________________________________________________________
            if (FactGlavaNumber == 5)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 5;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                    // Levels 1 to 3 end with the same three calls (PhonarAutomat, SetDifficult
                    // with the menu's DifID, ConturMaterial_NoiseOff), so Difficult_Controller has
                    // to be assigned in those scenes.
                    Debug.Log("Load 5 Glava - Gram ");
                   
                    CutSceneController.Flashback_Gram();


                    // фонарь шумит
                    Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarAutomat = true;

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    Menu_Script.Loader_Script.Player_Controller.ConturMaterial_NoiseOff();
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 5 Glava - Gram2 ");
                    
                    // Only RestartMode_STATE 1 selects Flashback_Gram_2(1). A value of 0, 63 or
                    // anything else falls through to Flashback_Gram_2(0).
                    if (RestartMode_STATE == 1)
                    {
                        CutSceneController.Flashback_Gram_2(1);  // 1 -  ТОль
                    }
                    else
                    {
                        CutSceneController.Flashback_Gram_2(0);    //------normal
                    }


                    // фонарь шумит
                    Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarAutomat = true;

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    Menu_Script.Loader_Script.Player_Controller.ConturMaterial_NoiseOff();
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 5 Glava - Gram3 ");
                    CutSceneController.Flashback_Gram_3();


                    // фонарь шумит
                    Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarAutomat = true;

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    Menu_Script.Loader_Script.Player_Controller.ConturMaterial_NoiseOff();
                }
                if (Level_ID == 4)
                {

                    // The restart and standard station setups differ only in RailStation_Forest
                    // versus RailStation. Both write Global_Dens = 0.004 after the station call,
                    // so that density is the last fog value this method sets.
                    if (RestartMode_STATE == 1)
                    {
                        Debug.Log("Load 5 Glava - RailStation  - DopSaveForest ");

                        Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);
                        Scene_Effect_Comp.CopyParam_Fog(Menu_Script.Loader_Script.Player_Controller);
                        // Ставим кнопке  сложность
                        Difficult_Controller.SetDifficult(Menu_Script.DifID);
                        CutSceneController.RailStation_Forest();

                        Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Global_Dens = 0.004f;
                        Menu_Script.Player_Controller.Fast_Fog_Blur_On();

                    }
                    else
                    {
                        Debug.Log("Load 5 Glava - RailStation Standart ");

                        Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);
                        Scene_Effect_Comp.CopyParam_Fog(Menu_Script.Loader_Script.Player_Controller);
                        // Ставим кнопке  сложность
                        Difficult_Controller.SetDifficult(Menu_Script.DifID);
                        CutSceneController.RailStation();

                        Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Global_Dens = 0.004f;
                        Menu_Script.Player_Controller.Fast_Fog_Blur_On();

                    }
                    
                }
                // Levels 5 and 6 repeat the standard station sequence with RailStation2 and
                // RailStation3 and do not read RestartMode_STATE.
                if (Level_ID == 5)
                {
                    Debug.Log("Load 5 Glava - RailStation2 ");

                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);
                    Scene_Effect_Comp.CopyParam_Fog(Menu_Script.Loader_Script.Player_Controller);
                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RailStation2();

                    Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Global_Dens = 0.004f;
                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 5 Glava - RailStation3 ");

                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);
                    Scene_Effect_Comp.CopyParam_Fog(Menu_Script.Loader_Script.Player_Controller);
                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RailStation3();

                    Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Global_Dens = 0.004f;
                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }

                CutSceneController.Cassete_First_On();
                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(5, 40, 16, 15, "_5_");
                
            }

            // ГЛАВА 6 _________________________________________________________
            if (FactGlavaNumber == 6)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 6;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                // Every chapter 6 level switches the extended fog on before its Home call.
                // UnderObstacle_Big is set to 1 on levels 2, 3, 4 and 6 but not on 1 or 5.
                if (Level_ID == 1)
                {
                    Debug.Log("Load 6 Glava - Home 1 ");
                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);
                    CutSceneController.Home_1();


                    

                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 6 Glava - Home 2 ");

                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);


                    CutSceneController.Home_2(2);

                    // фикс под предметами
                    Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
                }
                if (Level_ID == 3)
                {

                    // Only the value 63 picks the alternate setup here; RestartMode_STATE 1, which
                    // other levels treat as a restart, runs Home_2(3). Because 63 is at least 1,
                    // LoadGame_FromSave then takes the restart-mode load for this level.
                    if (RestartMode_STATE == 63)
                    {
                        Debug.Log("Load 6 Glava - Home 3  DOP Save ");

                        Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);

                        CutSceneController.Home_AfterBabka();


                        // фикс под предметами
                        Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
                    }
                    else
                    {
                        Debug.Log("Load 6 Glava - Home 3 ");
                        Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);

                        CutSceneController.Home_2(3);

                        // фикс под предметами
                        Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
                    }
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 6 Glava - Home 4 ");
                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);

                    // Elements 62 and 63 are hidden before Home_Cut_Ded. LoadGame_FromSave forces
                    // RestartMode_STATE to 0 for this level and for level 5, so both always use
                    // the standard save load.
                    CutSceneController.Elements_Act[62].SetActive(false);
                    CutSceneController.Elements_Act[63].SetActive(false);
                    CutSceneController.Home_Cut_Ded(); 

                    
                    // фикс под предметами
                    Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 6 Glava - Home 5 ");

                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);

                    CutSceneController.Home_4();
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 6 Glava - Home 6 ");
                    Scene_Effect_Comp.Global_FogExtended_ON(Menu_Script.Loader_Script.Player_Controller);

                    CutSceneController.Home_5();

                    // фикс под предметами
                    Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;
                }

                CutSceneController.Cassete_First_On();
                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(6, 41, 5, 16, "_6_");
            }

            // ГЛАВА 7 _________________________________________________________
            if (FactGlavaNumber == 7)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 7;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                // Levels 1 and 2 are Dad_Work steps. Levels 3 to 10 all follow the same order:
                // lamp material, scene call, SetDifficult, then Cascade_ToolUp. The lamp material
                // is off for 3 to 6 and on for 7 to 10.
                if (Level_ID == 1)
                {
                    Debug.Log("Load 7 Glava - Dad_Work ");

                    CutSceneController.Dad_Work_1(); 
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 7 Glava - Dad_Work 2 ");

                    CutSceneController.Dad_Work_2();
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 7 Glava - Cascade 1 ");
                    CutSceneController.CascadeLampMat_Off();

                    CutSceneController.Cascade_1();

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 7 Glava - Cascade 2 ");
                    CutSceneController.CascadeLampMat_Off();

                    CutSceneController.Cascade_2();

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 7 Glava - Cascade 3 ");
                    CutSceneController.CascadeLampMat_Off();

                    CutSceneController.Cascade_3();

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 7 Glava - Cascade 4 ");
                    CutSceneController.CascadeLampMat_Off();

                    CutSceneController.Cascade_Power_On();
                    // Cascade_4_teacher takes Level_ID minus 6, so level 6 passes 0 and level 10
                    // passes 4. Only level 6 calls Cascade_Power_On first.
                    CutSceneController.Cascade_4_teacher(0);

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 7)
                {
                    Debug.Log("Load 7 Glava - Cascade 4_2 ");
                    CutSceneController.CascadeLampMat_On();

                    CutSceneController.Cascade_4_teacher(1);

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 8)
                {
                    Debug.Log("Load 7 Glava - Cascade 4_3 ");
                    CutSceneController.CascadeLampMat_On();

                    CutSceneController.Cascade_4_teacher(2);

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 9)
                {
                    Debug.Log("Load 7 Glava - Cascade 4_4 ");
                    CutSceneController.CascadeLampMat_On();

                    CutSceneController.Cascade_4_teacher(3);

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }
                if (Level_ID == 10)
                {
                    Debug.Log("Load 7 Glava - Cascade 4_5 ");
                    CutSceneController.CascadeLampMat_On();

                    CutSceneController.Cascade_4_teacher(4);

                    // Ставим кнопке  сложность
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    CutSceneController.Cascade_ToolUp();
                }

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(7, 50, 18, 60, "_7_");
            }

            // ГЛАВА 8 _________________________________________________________
            if (FactGlavaNumber == 8)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 8;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                // Levels 1 to 4 enable the BoxCollider on Elements_Act[19] before the road setup;
                // level 5 leaves it unchanged.
                if (Level_ID == 1)
                {
                    Debug.Log("Load 8 Glava - Road_8 ");
                    CutSceneController.Elements_Act[19].GetComponent<BoxCollider>().enabled = true;                    
                    CutSceneController.Road_8_1();
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 8 Glava - Road_8 2 ");
                    CutSceneController.Elements_Act[19].GetComponent<BoxCollider>().enabled = true;
                    // For levels 2 to 4, Road_8_2 takes Level_ID minus 2 as its first argument (2
                    // gives 0, 4 gives 2); level 5 passes 3.
                    CutSceneController.Road_8_2(0,false);
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 8 Glava - Road_8 2 ");
                    CutSceneController.Elements_Act[19].GetComponent<BoxCollider>().enabled = true;
                    CutSceneController.Road_8_2(1, false);
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 8 Glava - Road_8 3 ");
                    CutSceneController.Elements_Act[19].GetComponent<BoxCollider>().enabled = true;
                    CutSceneController.Road_8_2(2, false);
                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 8 Glava - Road_8 4 ");
                    // Level 5 checks RestartMode_STATE for exactly 0 or 1. Any other value makes
                    // neither Road_8_2 call.
                    if (RestartMode_STATE == 0)
                    {
                        CutSceneController.Road_8_2(3, false);
                    }
                    if (RestartMode_STATE == 1)
                    {
                        CutSceneController.Road_8_2(3, true); //пробег не включаем. ставим машину
                    }
                        
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 8 Glava - Road_2 1 ");
                    // Levels 6 to 9 call Road_2 with Level_ID minus 6, so level 9 passes 3.
                    CutSceneController.Road_2(0);
                }
                if (Level_ID == 7)
                {
                    Debug.Log("Load 8 Glava - Road_2 2 ");
                    CutSceneController.Road_2(1);
                }
                if (Level_ID == 8)
                {
                    Debug.Log("Load 8 Glava - Road_2 3 ");
                    CutSceneController.Road_2(2);
                }
                if (Level_ID == 9)
                {
                    Debug.Log("Load 8 Glava - Road_2 4 ");
                    CutSceneController.Road_2(3);
                }

                // Runs for every chapter 8 Level_ID, whether or not a level step matched.
                CutSceneController.On_Detector_Dron_Condens();

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(8, 50, 18, 60, "_8_");
            }

            // ГЛАВА 9 _________________________________________________________
            if (FactGlavaNumber == 9)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 9;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                    Debug.Log("Load 9 Glava - Forest_1 ");                                       
                    // Forest takes Level_ID as its first argument. Only levels 2 and 3 pass
                    // RestartMode_STATE as the second; the others pass 0. Levels 1 to 3 also
                    // enable VolumeLightEffect and the fog blur. Level 3 enables the effect before
                    // the Forest call, levels 1 and 2 after it.
                    CutSceneController.Forest(1,0);                                       
                    Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 9 Glava - Forest_2 ");
                    CutSceneController.Forest(2, RestartMode_STATE);                    
                    Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 9 Glava - Forest_3 ");
                    Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;

                    CutSceneController.Forest(3,RestartMode_STATE);

                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 9 Glava - Forest_4 ");
                    CutSceneController.Forest(4, 0);
                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 9 Glava - Forest_5 ");
                    CutSceneController.Forest(5,0);
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 9 Glava - Sphere ");                    
                    CutSceneController.Forest(6, 0);
                }
                if (Level_ID == 7)
                {
                    Debug.Log("Load 9 Glava - Sphere  2");                    
                    CutSceneController.Forest(7, 0);
                }
                if (Level_ID == 8)
                {
                    Debug.Log("Load 9 Glava - Backroom ");                    
                    CutSceneController.Forest(8, 0);
                }

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(9, 50, 27, 45, "_9_");
            }

            // ГЛАВА 10 _________________________________________________________
            if (FactGlavaNumber == 10)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 10;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                    Debug.Log("Load 10 Glava - Village 1 ");
                    // Difficulty is applied before each chapter 10 scene call. Village_1 takes
                    // Level_ID directly for levels 1 to 6, and only levels 1 to 3 add the fog
                    // blur.
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.Village_1(1);
                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 10 Glava - Village 2 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.Village_1(2);
                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 10 Glava - Village 3 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.Village_1(3);
                    Menu_Script.Player_Controller.Fast_Fog_Blur_On();
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 10 Glava - Village 4 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.Village_1(4);

                }
                if (Level_ID == 5)
                {
                    Debug.Log("Load 10 Glava - Village 5 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.Village_1(5);
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 10 Glava - Village 6 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.Village_1(6);
                }


                // Реку шорт
                if (Level_ID == 7)
                {
                    // BigRiver takes Level_ID minus 6, so level 7 passes 1 and level 11 passes 5.
                    // Only level 8 forwards RestartMode_STATE, and only level 7 adds
                    // ScatteringFog_On_River.
                    Debug.Log("Load 10 Glava - BigRiver 1 ");                    
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.BigRiver(1,0);
                    CutSceneController.ScatteringFog_On_River();
                }
                if (Level_ID == 8)
                {
                    Debug.Log("Load 10 Glava - BigRiver 2 ");                    
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.BigRiver(2, RestartMode_STATE);
                }
                if (Level_ID == 9)
                {
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    Debug.Log("Load 10 Glava - BigRiver 3 ");
                    CutSceneController.BigRiver(3,0);
                }
                if (Level_ID == 10)
                {
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    Debug.Log("Load 10 Glava - BigRiver 4 ");
                    CutSceneController.BigRiver(4,0);
                }
                if (Level_ID == 11)
                {
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    Debug.Log("Load 10 Glava - BigRiver 5 ");
                    CutSceneController.BigRiver(5,0);
                }

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(10, 52, 27, 45, "_10_");
            }

            // ГЛАВА 11 _________________________________________________________
            if (FactGlavaNumber == 11)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 11;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                    // RAN_1 takes Level_ID for levels 1 and 2. RAN_Podval takes Level_ID minus 2
                    // for levels 3 to 9 (level 5 gives 3), and RAN_Fabric takes Level_ID minus 9
                    // for levels 10 to 13. Levels 3 to 13 apply difficulty before the scene call.
                    Debug.Log("Load 11 Glava - RAN 1 ");

                   CutSceneController.RAN_1(1);
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load 11 Glava - RAN 2 ");
                    CutSceneController.RAN_1(2);
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load 11 Glava - RAN Podval 1 ");

                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Podval(1);
                }
                if (Level_ID == 4)
                {
                    Debug.Log("Load 11 Glava - RAN Podval 2 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Podval(2);
                }
                if (Level_ID == 5)
                {
                    //фикс 11 главы

                    Debug.Log("Load 11 Glava - RAN Podval 3 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);

                    // The multi-point player state is restored before RAN_Podval(3) runs.
                    // Load_MultyPoint_Player looks it up by the menu's chapter and level numbers.
                    Load_MultyPoint_Player(3);  // 3 RAN_Thakticka

                    CutSceneController.RAN_Podval(3);
                }
                if (Level_ID == 6)
                {
                    Debug.Log("Load 11 Glava - RAN Podval 4 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Podval(4);
                }
                if (Level_ID == 7)
                {
                    Debug.Log("Load 11 Glava - RAN Podval 5 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Podval(5);
                }
                if (Level_ID == 8)
                {
                    Debug.Log("Load 11 Glava - RAN Podval 6 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Podval(6);
                }
                if (Level_ID == 9)
                {
                    Debug.Log("Load 11 Glava - RAN Podval 7 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Podval(7);
                }

                if (Level_ID == 10)
                {
                    Debug.Log("Load 11 Glava - RAN_Fabric 1 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Fabric(1);
                }
                if (Level_ID == 11)
                {
                    Debug.Log("Load 11 Glava - RAN_Fabric 2 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);                    
                    CutSceneController.RAN_Fabric(2);
                }
                if (Level_ID == 12)
                {
                    Debug.Log("Load 11 Glava - RAN_Fabric 3 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Fabric(3);
                }
                if (Level_ID == 13)
                {
                    Debug.Log("Load 11 Glava - RAN_Fabric 4 ");
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    CutSceneController.RAN_Fabric(4);
                }

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(11, 70, 27, 70, "_11_");
            }

            // ГЛАВА 12 _________________________________________________________
            if (FactGlavaNumber == 12)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 12;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                   
                    // Levels 1 to 5 call RAN_Fin before SetDifficult, the reverse of chapter 11's
                    // order. Levels 6 and 7 call Scool_Start with Level_ID minus 5 and get
                    // difficulty only from the final SetDifficult after the chapter blocks.
                    CutSceneController.RAN_Fin(1);
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    
                }
                if (Level_ID == 2)
                {
                    
                    CutSceneController.RAN_Fin(2);
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                }
                if (Level_ID == 3)
                {
                  
                    CutSceneController.RAN_Fin(3);
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                }
                if (Level_ID == 4)
                {
                   
                    CutSceneController.RAN_Fin(4);
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    
                }
                if (Level_ID == 5)
                {
                   
                    CutSceneController.RAN_Fin(5);
                    Difficult_Controller.SetDifficult(Menu_Script.DifID);
                    
                }
                if (Level_ID == 6)
                {                  
                    CutSceneController.Scool_Start(1);
                    
                }
                if (Level_ID == 7)
                {
                    
                    CutSceneController.Scool_Start(2);
                }

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(12, 55, 27, 60, "_12_");
            }

            // ГЛАВА 13 _________________________________________________________
            if (FactGlavaNumber == 13)
            {
                Menu_Script.LocalizationComp.Level_ID_ForText = 13;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                if (Level_ID == 1)
                {
                   
                    CutSceneController.Final_Loca(1);//krit
                   
                }
                if (Level_ID == 2)
                {
                    
                    CutSceneController.Final_Loca(2);
                }
                if (Level_ID == 3)
                {

                    // Levels 3 to 5 switch the player to Player_ID 1 with the killer hand, clear
                    // the flashlight base and items, and set Heal to 100 before the scene call, so
                    // each of these steps starts from a reset inventory. BiperTarget is
                    // TargetForQuest[0] on level 3 and TargetForQuest[1] on levels 4 and 5.
                    Menu_Script.Loader_Script.Player_Controller.Player_ID = 1;
                    Menu_Script.Loader_Script.Player_Controller.Set_KillerHand();

                    Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
                    Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsNull();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.Heal = 100;


                    CutSceneController.Perehod_1_Start();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.BiperTarget = CutSceneController.TargetForQuest[0];
                    // GUI_RedColor acts half a second later, after SceneReady has returned.
                    StartCoroutine(GUI_RedColor());

                    // Both messages go through SendMessage, so every component on the camera
                    // object that has RainUpdate_On or KillerMode_On receives them. With the
                    // default options a missing receiver is logged as an error.
                    Menu_Script.Loader_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("RainUpdate_On");
                    Menu_Script.Loader_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("KillerMode_On");

                }
                if (Level_ID == 4)
                {

                    Menu_Script.Loader_Script.Player_Controller.Player_ID = 1;
                    Menu_Script.Loader_Script.Player_Controller.Set_KillerHand();

                    Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
                    Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsNull();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.Heal = 100;

                    CutSceneController.CityToilet();
                    CutSceneController.RainOn();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.BiperTarget = CutSceneController.TargetForQuest[1];

                    StartCoroutine(GUI_RedColor());

                    Menu_Script.Loader_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("RainUpdate_On");
                    Menu_Script.Loader_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("KillerMode_On");

                }
                if (Level_ID == 5)
                {

                    Menu_Script.Loader_Script.Player_Controller.Player_ID = 1;
                    Menu_Script.Loader_Script.Player_Controller.Set_KillerHand();

                    Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
                    Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsNull();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.Heal = 100;

                    CutSceneController.City_kvartalA();
                    CutSceneController.RainOn();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.BiperTarget = CutSceneController.TargetForQuest[1];

                    StartCoroutine(GUI_RedColor());

                    Menu_Script.Loader_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("RainUpdate_On");
                    Menu_Script.Loader_Script.Player_Controller.PlayerCamera.gameObject.SendMessage("KillerMode_On");

                }
                if (Level_ID == 6)
                {
                    CutSceneController.KillerScene();
                }
                if (Level_ID == 7)
                {                   
                    CutSceneController.FinalChoise();
                }

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(13, 57, 35, 65, "_13_");
            }

            // ГЛАВА 17_________________________________________________________
            if(FactGlavaNumber == 17)
            {
                // Chapter 17 sets Level_ID_ForText to 10 rather than its own number, and passes
                // fixed arguments to the subtitle loader. It sets Player_ID 1 for every level and
                // starts GUI_RedColor whatever the Level_ID.
                Menu_Script.LocalizationComp.Level_ID_ForText = 10;
                Menu_Script.LocalizationComp.LoadText_Level(0);

                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(10, 10, 1, 1, "_1_");

                Menu_Script.Loader_Script.Player_Controller.Player_ID = 1;

                if (Level_ID == 1)
                {
                    
                    // Level 1 starts cut scene 101 through CutScene_Perehod_1_Start after a 0.2 s
                    // delay; levels 2 to 4 turn rain on instead.
                    StartCoroutine(CutScene_Perehod_1_Start());
                    Menu_Script.Loader_Script.Player_Controller.InventarController.BiperTarget = CutSceneController.TargetForQuest[0];
                    
                }
                if (Level_ID == 2||Level_ID == 3 || Level_ID == 4)
                {
                   
                    CutSceneController.RainOn();
                    Menu_Script.Loader_Script.Player_Controller.InventarController.BiperTarget = CutSceneController.TargetForQuest[1];
                }

               
                StartCoroutine(GUI_RedColor());
            }

            // ГЛАВА 14_________________________________________________________
            if(FactGlavaNumber == 14)
            {
                // Chapter 14 has no per-level steps: every Level_ID gets Tower_FallSphere.
                Menu_Script.LocalizationComp.Level_ID_ForText = 14;
                Menu_Script.LocalizationComp.LoadText_Level(0);
                CutSceneController.Tower_FallSphere();
                //СУБТИТРЫ
                Subtitles_InGame.LoadVoiceSounds_1(14, 30, 20, 30, "_14_");
            }


            // Runs once after whichever chapter block matched. Chapters that already called
            // SetDifficult in their level step therefore apply the same DifID a second time.
            if (Difficult_Controller)
            {
                Difficult_Controller.SetDifficult(Menu_Script.DifID);
            }
        }
       

        // Shadow quality is set on both the main and DLC paths, but only when an NGSSDirectional
        // is assigned; otherwise only the message is logged.
        if (NGSSDirectional)
        {
            Light_Quality();
        }
        else
        {
            Debug.Log(" Нет Солнца !!!!!!!!!!!!!!  ");          
        }


        //Метод для новых глав - будут отдельные ветки подгрузки
        if (DLC_Mode)
        {
            // DLC path. Text loads with LoadText_Level(1) instead of 0, and DLC_1_Start or
            // DLC_2_Start takes Level_ID directly for levels 1 to 3. This path runs no subtitle
            // loading, no ClearMesh_Killer and no final SetDifficult.
            if (FactGlavaNumber == 1)
            {
                // ТЕКСТ
                Menu_Script.LocalizationComp.Level_ID_ForText = 1;
                Menu_Script.LocalizationComp.LoadText_Level(1);

                if (Level_ID == 1)
                {
                    Debug.Log("Load DLC 1 ");
                   
                    CutSceneController.DLC_1_Start(1);

                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load DLC 1 2 ");
                    
                    CutSceneController.DLC_1_Start(2);
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load DLC 1 3 ");
                    
                    CutSceneController.DLC_1_Start(3);
                }
            }





            if (FactGlavaNumber == 2)
            {

                // ТЕКСТ
                Menu_Script.LocalizationComp.Level_ID_ForText = 2;
                Menu_Script.LocalizationComp.LoadText_Level(1);

                if (Level_ID == 1)
                {
                    Debug.Log("Load DLC 2 ");

                    CutSceneController.DLC_2_Start(1);
                }
                if (Level_ID == 2)
                {
                    Debug.Log("Load DLC 2 2 ");

                    CutSceneController.DLC_2_Start(2);
                }
                if (Level_ID == 3)
                {
                    Debug.Log("Load DLC 2 3 ");

                    CutSceneController.DLC_2_Start(3);
                }
            }







        }







        // CutSceneOn was cleared at the top of SceneReady, so it is true here only if a setup call
        // above set it. The listener is moved away now; LoadGame_FromSave moves it back under the
        // same check, but makes that check again at the later time.
        if (!Menu_Script.CutSceneOn)
        {
            Menu_Script.Loader_Script.Player_Controller.Listener_GoAway();
        }

        // подгружаем сейв игры
        StartCoroutine(LoadGame_FromSave());


        // Button control is turned on once the save load has been scheduled but before it runs,
        // since the coroutine first waits 0.2 s.
        Menu_Script.ButtonControl = true;


       
        Menu_Script.Streaming_Textures.Set_NormBudget();
    }
    /// <summary>
    /// Sets _LightMain to 0 on the cut-scene controller's car material. The chapter 2 steps call it
    /// for every level they set up.
    /// </summary>
    public void CarMaterial_New_Null()
    {
        CutSceneController.CarMaterial_New.SetFloat("_LightMain", 0);
    }
    /// <summary>
    /// The half-second wait means the inventory's GUI_RedColor runs after SceneReady has returned.
    /// </summary>
    IEnumerator GUI_RedColor()
    {
        yield return new WaitForSeconds(.5f);

        Menu_Script.Loader_Script.Player_Controller.InventarController.GUI_RedColor();

        yield break;
    }
    /// <summary>
    /// The 0.1 s delay lets the rest of the calling block and of SceneReady run before NoCut_Scene
    /// receives the pose value.
    /// </summary>
    IEnumerator NoCut(int _PoseHard)
    {
        yield return new WaitForSeconds(.1f);
        CutSceneController.NoCut_Scene(_PoseHard);
        yield break;
    } 
    /// <summary>
    /// Restores saved state in two timed stages. After 0.2 s it loads either the restart-mode
    /// player state or the world and player for the menu's chapter and level. After another 0.3 s
    /// it brings the listener back, reapplies the first cassette and hides the save icon. The
    /// standard load uses the menu's FactGlavaNumber and FactLevelNumber, even in DLC mode.
    /// </summary>
    IEnumerator LoadGame_FromSave()
    {
        yield return new WaitForSeconds(.2f);
        // These four chapter and level pairs (6/4, 6/5, 7/3, 12/4) always take the standard load,
        // whatever RestartMode_STATE was. The level steps in SceneReady have already read the
        // original value. The test uses this component's FactGlavaNumber and Level_ID.
        if (FactGlavaNumber == 6 && Level_ID == 4) RestartMode_STATE = 0;
        if (FactGlavaNumber == 6 && Level_ID == 5) RestartMode_STATE = 0;
        if (FactGlavaNumber == 7 && Level_ID == 3) RestartMode_STATE = 0;
        if (FactGlavaNumber == 12 && Level_ID == 4) RestartMode_STATE = 0;


        // Any value of 1 or more, 63 included, takes the restart-mode player load, which gets no
        // chapter or level arguments. A value of 0 loads the world and then the player for the
        // menu's current chapter and level.
        if (RestartMode_STATE >= 1)
        {
            Menu_Script.SaveController.LoadGame_Player_RestartMode();

        }
        else
        {
            Debug.Log("LoadGame_FromSave - Standart   %%%%%%%%%%%%%%%%%% ");

            Menu_Script.SaveController.LoadWorld(Menu_Script.FactGlavaNumber, Menu_Script.FactLevelNumber);
            Menu_Script.SaveController.LoadGame_Player(Menu_Script.FactGlavaNumber, Menu_Script.FactLevelNumber);

        }
        yield return new WaitForSeconds(.3f);

        // Checked again rather than remembered, so a cut scene that starts or ends within the 0.5
        // s window changes whether Listener_GoHome is called.
        if (!Menu_Script.CutSceneOn)
        {
            Menu_Script.Loader_Script.Player_Controller.Listener_GoHome();
        }

        // иначе успеваем увидеть прошлую кассету перед новой главой
        Menu_Script.Loader_Script.Player_Controller.CutSceneController.Cassete_First_On();


        Menu_Script.SaveIconMenu_Off();
       

        yield break;
    }

    //пока один поинт
    public void Load_MultyPoint_Player(int _ID)//Krit
    {
        // The SaveController is given this component before MultyPoint_Load. The chapter and level
        // for the load come from the menu.
        Menu_Script.SaveController.Scene_Loaded = gameObject.GetComponent<SceneLoaded>();
        Menu_Script.SaveController.MultyPoint_Load(Menu_Script.FactGlavaNumber, Menu_Script.FactLevelNumber);
    }

    /// <summary>
    /// After 0.2 s it sets Cut_ID 1 and CutScene_ID 11 before calling CutScene(). After another 0.4
    /// s it ends the global black screen through the cut-scene controller's link to the menu.
    /// </summary>
    IEnumerator CutScene_1_Start()
    {
        yield return new WaitForSeconds(.2f);
        CutSceneController.Cut_ID = 1;
        CutSceneController.CutScene_ID = 11;
        CutSceneController.CutScene();
        yield return new WaitForSeconds(.4f);
        CutSceneController.Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);
        yield break;
    }
    /// <summary>
    /// Same pattern with CutScene_ID 21, and without the black-screen call.
    /// </summary>
    IEnumerator CutScene_Base_1_Start()
    {
        Debug.Log(" Basa Scene 1");
        yield return new WaitForSeconds(.2f);
        CutSceneController.Cut_ID = 1;
        CutSceneController.CutScene_ID = 21;
        CutSceneController.CutScene();
        yield break;

    }

    /// <summary>
    /// Started by chapter 17 level 1. The 0.2 s wait lets SceneReady finish before CutScene() runs
    /// with Cut_ID 1 and CutScene_ID 101.
    /// </summary>
    IEnumerator CutScene_Perehod_1_Start()
    {
        Debug.Log(" Perehod Scene 1");
        yield return new WaitForSeconds(.2f);
        CutSceneController.Cut_ID = 1;
        CutSceneController.CutScene_ID = 101;  
        CutSceneController.CutScene();
        yield break;

    }

    /// <summary>
    /// Maps the menu's QualID (0 to 4) through the row that ShadowQuality picks; in every row,
    /// QualID 0 gets that row's highest resolution. Example: ShadowQuality 2 with QualID 1 or 2
    /// sets MedRes, and ShadowQuality 4 with QualID 3 sets VeryLow2Res. A QualID outside 0 to 4
    /// sets nothing.
    /// </summary>
    public void Light_Quality()
    {
       

            //для низких и выше
            if (ShadowQuality == 1)
            {
                if (Menu_Script.QualID == 0) NGSSDirectional.UltraRes_Set();
                if (Menu_Script.QualID == 1) NGSSDirectional.HighRes_Set();
                if (Menu_Script.QualID == 2) NGSSDirectional.MedRes_Set();
                if (Menu_Script.QualID == 3) NGSSDirectional.LowRes_Set();
                if (Menu_Script.QualID == 4) NGSSDirectional.VeryLowRes_Set();
            }

            //для средний и выше
            if (ShadowQuality == 2)
            {
                if (Menu_Script.QualID == 0) NGSSDirectional.HighRes_Set();
                if (Menu_Script.QualID == 1 || Menu_Script.QualID == 2) NGSSDirectional.MedRes_Set();
                if (Menu_Script.QualID == 3) NGSSDirectional.LowRes_Set();
                if (Menu_Script.QualID == 4) NGSSDirectional.VeryLowRes_Set();
            }

            //для низкий и выше
            if (ShadowQuality == 3)
            {
                if (Menu_Script.QualID == 0) NGSSDirectional.MedRes_Set();
                if (Menu_Script.QualID == 1 || Menu_Script.QualID == 2) NGSSDirectional.LowRes_Set();
                if (Menu_Script.QualID == 3) NGSSDirectional.VeryLowRes_Set();
                if (Menu_Script.QualID == 4) NGSSDirectional.VeryLow2Res_Set();
            }
            //для средний - Только для ЛЮБЫХ
            //для Высокой, очень_Высокой, Ультра - Только для нижн иза
            if (ShadowQuality == 4)
            {

                if (Menu_Script.QualID == 0) NGSSDirectional.LowRes_Set();
                if (Menu_Script.QualID == 1 || Menu_Script.QualID == 2) NGSSDirectional.VeryLowRes_Set();

                if (Menu_Script.QualID == 3 || Menu_Script.QualID == 4) NGSSDirectional.VeryLow2Res_Set();
            }
        

    }
   
    /// <summary>
    /// Maps Light_QualityID directly, without a ShadowQuality row. Values 0 and 1 both give
    /// HighRes, and there is no Ultra or VeryLow2 choice here. Values outside 0 to 4 set nothing.
    /// </summary>
    public void Light_Quality_Debug()
    {
        if (Light_QualityID == 0) NGSSDirectional.HighRes_Set();
        if (Light_QualityID == 1) NGSSDirectional.HighRes_Set();
        if (Light_QualityID == 2) NGSSDirectional.MedRes_Set();
        if (Light_QualityID == 3) NGSSDirectional.LowRes_Set();
        if (Light_QualityID == 4) NGSSDirectional.VeryLowRes_Set();
    }

    //Есть методы для теста скрипта сохранения - не работают на построке - нужны ссылки на префабы
    //проверки и заполнения
    [ContextMenu("_Button___Find_Item_SubjectDinamic")]
    void Load_Item_Dinamic()
    {
        // ContextMenu adds this method to the component's inspector menu for use in the editor.
        // FindGameObjectsWithTag returns only active objects and throws if the tag is not defined
        // in the project. Both passes use the same test: the first counts the matching TakeItem
        // components so the array is sized exactly, the second fills it in the same order.
        GameObject[] TempList = GameObject.FindGameObjectsWithTag("Subject_No_Bullet");
       
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<TakeItem>() && TempList[i].GetComponent<TakeItem>().enabled && TempList[i].GetComponent<TakeItem>().CanSave) ListSpisSum++;
        }
        Item_Dinamic = new TakeItem[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<TakeItem>() && TempList[i].GetComponent<TakeItem>().enabled && TempList[i].GetComponent<TakeItem>().CanSave)
            {
                Item_Dinamic[ListSpis] = TempList[i].GetComponent<TakeItem>();
                ListSpis++;
            }
        }

    }

    /// <summary>
    /// Keeps every found trigger not already in ActionTrigger, enabled or not.
    /// </summary>
    [ContextMenu("_Button___Load_ActionTrigger_NotList_All")]
    void Load_ActionTrigger_NotList()
    {
        Load_ActionTrigger_Internal(false);
    }

    /// <summary>
    /// Like the button above, but a trigger is also kept only when it is enabled and has CanSave
    /// set.
    /// </summary>
    [ContextMenu("_Button___Load_ActionTrigger_NotList_CanSave")]
    void Load_ActionTrigger_NotList_CanSave()
    {
        Load_ActionTrigger_Internal(true);
    }

    /// <summary>
    /// Collects Action_Trigger components on active objects that are not already in ActionTrigger.
    /// Each candidate is compared by reference in a linear search, so the cost grows with both
    /// counts. Run Load_ActionTrigger first; if ActionTrigger is empty, every candidate is kept. A
    /// List replaces the count-then-fill pattern used by the other buttons.
    /// </summary>
    void Load_ActionTrigger_Internal(bool checkEnabledAndCanSave)
    {
        Action_Trigger[] TempList = FindObjectsOfType<Action_Trigger>();

        List<Action_Trigger> notListActions = new List<Action_Trigger>();

        for (int i = 0; i < TempList.Length; i++)
        {
            Action_Trigger action = TempList[i];

            if (!checkEnabledAndCanSave || (action.enabled && action.CanSave))
            {
                bool isInActionTrigger = false;

                for (int j = 0; j < ActionTrigger.Length; j++)
                {
                    if (ActionTrigger[j] == action)
                    {
                        isInActionTrigger = true;
                        break;
                    }
                }

                if (!isInActionTrigger)
                {
                    notListActions.Add(action);
                }
            }
        }

        ActionTrigger_NotList = notListActions.ToArray();
    }

    /// <summary>
    /// Takes every enabled Action_Trigger with CanSave set on an active object, whatever its tag,
    /// so its result contains everything that Load_ActionTrigger and Load_ActionTrigger_NoTag
    /// collect.
    /// </summary>
    [ContextMenu("_Button___Load_ActionTrigger_Hard")]
    void Load_ActionTrigger_Hard()
    {
        Action_Trigger[] TempList = FindObjectsOfType<Action_Trigger>();
        
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].enabled && TempList[i].CanSave) ListSpisSum++;
        }
        ActionTrigger_Hard = new Action_Trigger[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].enabled && TempList[i].CanSave)
            {
                ActionTrigger_Hard[ListSpis] = TempList[i];
                ListSpis++;
            }
        }
    }

    /// <summary>
    /// Keeps the enabled, CanSave triggers whose object is not tagged "Action_Triggers", the
    /// complement of what Load_ActionTrigger finds by that tag.
    /// </summary>
    [ContextMenu("_Button___Load_ActionTrigger_NoTag")]
    void Load_ActionTrigger_NoTag()
    {
        Action_Trigger[] TempList = FindObjectsOfType<Action_Trigger>();
        
        
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].enabled && TempList[i].CanSave && TempList[i].gameObject.tag != "Action_Triggers") ListSpisSum++;
        }
        ActionTrigger_NoTag = new Action_Trigger[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].enabled && TempList[i].CanSave && TempList[i].gameObject.tag != "Action_Triggers")
            {
                ActionTrigger_NoTag[ListSpis] = TempList[i];
                ListSpis++;
            }
        }
    }

    /// <summary>
    /// The door, item and tool buttons all scan objects tagged "Subject" with the same
    /// count-then-fill pattern and differ only in the component they test. An object that carries
    /// more than one of these components lands in each matching array.
    /// </summary>
    [ContextMenu("_Button___Load_Doors")]
    void Load_Doors()
    {
        GameObject[] TempList = GameObject.FindGameObjectsWithTag("Subject");
       
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<Base_Door_Script>() && TempList[i].GetComponent<Base_Door_Script>().enabled && TempList[i].GetComponent<Base_Door_Script>().CanSave) ListSpisSum++;
        }
        Doors = new Base_Door_Script[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<Base_Door_Script>() && TempList[i].GetComponent<Base_Door_Script>().enabled && TempList[i].GetComponent<Base_Door_Script>().CanSave)
            {
                Doors[ListSpis] = TempList[i].GetComponent<Base_Door_Script>();
                ListSpis++;
            }
        }

    }

    /// <summary>
    /// Unlike Load_Item_Dinamic, which reads the "Subject_No_Bullet" tag, this scans the "Subject"
    /// tag.
    /// </summary>
    [ContextMenu("_Button___Load_Item")]
    void Load_Item()
    {
        GameObject[] TempList = GameObject.FindGameObjectsWithTag("Subject");
       
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<TakeItem>() && TempList[i].GetComponent<TakeItem>().enabled && TempList[i].GetComponent<TakeItem>().CanSave) ListSpisSum++;
        }
        Item = new TakeItem[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<TakeItem>() && TempList[i].GetComponent<TakeItem>().enabled && TempList[i].GetComponent<TakeItem>().CanSave)
            {
                Item[ListSpis] = TempList[i].GetComponent<TakeItem>();
                ListSpis++;
            }
        }

    }

    /// <summary>
    /// Same enabled and CanSave filter as the door and item buttons, applied to ToolAction.
    /// </summary>
    [ContextMenu("_Button___ToolAct")]
    void Load_ToolAct()
    {
        GameObject[] TempList = GameObject.FindGameObjectsWithTag("Subject");
       
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<ToolAction>() && TempList[i].GetComponent<ToolAction>().enabled && TempList[i].GetComponent<ToolAction>().CanSave) ListSpisSum++;
        }
        ToolAct = new ToolAction[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<ToolAction>() && TempList[i].GetComponent<ToolAction>().enabled && TempList[i].GetComponent<ToolAction>().CanSave)
            {
                ToolAct[ListSpis] = TempList[i].GetComponent<ToolAction>();
                ListSpis++;
            }
        }

    }

    /// <summary>
    /// Takes the first Action_Trigger on each active object tagged "Action_Triggers", if it is
    /// enabled and has CanSave set. Run this before the NotList buttons, which read the array it
    /// fills.
    /// </summary>
    [ContextMenu("_Button___Load_ActionTrigger")]
    void Load_ActionTrigger()
    {
        GameObject[] TempList = GameObject.FindGameObjectsWithTag("Action_Triggers");
      
        int ListSpisSum = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<Action_Trigger>() && TempList[i].GetComponent<Action_Trigger>().enabled && TempList[i].GetComponent<Action_Trigger>().CanSave) ListSpisSum++;
        }
        ActionTrigger = new Action_Trigger[ListSpisSum];
        int ListSpis = 0;
        for (int i = 0; i < TempList.Length; i++)
        {
            if (TempList[i].GetComponent<Action_Trigger>() && TempList[i].GetComponent<Action_Trigger>().enabled && TempList[i].GetComponent<Action_Trigger>().CanSave)
            {
                ActionTrigger[ListSpis] = TempList[i].GetComponent<Action_Trigger>();
                ListSpis++;
            }
        }

    }

    /// <summary>
    /// Fills SaveTrigger with one slot per active object tagged "SaveTrigger", in the order Unity
    /// returns them, with no component or enabled check. SaveTriggerGO keeps the found objects.
    /// </summary>
    [ContextMenu("_Button___Load_SaveTrigger")]
    void Load_SaveTrigger()
    {
         SaveTriggerGO = GameObject.FindGameObjectsWithTag("SaveTrigger");
        SaveTrigger = new Save_Trigger[SaveTriggerGO.Length];
        for (int i = 0; i < SaveTrigger.Length; i++)
        {
            SaveTrigger[i] = SaveTriggerGO[i].GetComponent<Save_Trigger>();
        }

    }



}
