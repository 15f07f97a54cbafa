/*
 * Sets up the main menu when the scene loads, and places the highlight on the settings screen.
 * Awake sets global shader values, loads the config, reads resolutions and checks DLC. Start hides
 * the menu sub-blocks and blocks input for 1.4 real seconds through CanAct. It also keeps
 * AllSystem across scene loads, removes an older copy reached through "MenuForDestroy", applies
 * the menu font and rearranges the main entries when the demo object is inactive.
 * GlowTransformSettings reads the current tab (Settings_ID 1 to 6) and row index to move and size
 * the glow and switch the arrow objects. LeftSettings and RightSettings change the tab, reset the
 * row indices and then refresh the group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MenuScriptMain : MonoBehaviour
{
    #region //Settings коды геометрии и пунктов

    /// <summary>
    /// Recomputes all highlight state from Settings_ID, KeyCategory and the row index of the
    /// current tab, so call it after any of these change. Tab to list mapping: 1 uses
    /// Settings_1_List, 2 uses Settings_1_2_List, 3 uses Settings_2_List, 4 uses Settings_3_List or
    /// Settings_3_2_List by KeyCategory, 5 uses Settings_4_List and 6 uses Settings_5_List. Each
    /// row index must be inside its list.
    /// </summary>
    public void GlowTransformSettings()
    {
        SettingsDescript_Off();
        // Starts from the glow's current position, so only z changes (and x on tab 4); y and the
        // other x values carry over from the last call.
        Settings_GlowCash = Settings_Glow.position;
        SettingsSelect_Glow.gameObject.SetActive(false);

        if (Settings_ID == 1) { Settings_GlowCash.z = Settings_1_List[Settings_1_ID].position.z; }
        if (Settings_ID == 2) { Settings_GlowCash.z = Settings_1_2_List[Settings_1_2_ID].position.z; }
        if (Settings_ID == 3) { Settings_GlowCash.z = Settings_2_List[Settings_2_ID].position.z; }
        if (Settings_ID == 4) {
            // Tab 4 has two key columns, so the glow also jumps in x to the column picked by
            // KeyCategory through KeyCategoryTarget.
            if (KeyCategory == 0) { Settings_GlowCash.z = Settings_3_List[Settings_3_ID].position.z; Settings_GlowCash.x = KeyCategoryTarget[0].position.x; }
            if (KeyCategory == 1) { Settings_GlowCash.z = Settings_3_2_List[Settings_3_2_ID].position.z; Settings_GlowCash.x = KeyCategoryTarget[1].position.x; }

        }
        if (Settings_ID == 5) {
            Settings_GlowCash.z = Settings_4_List[Settings_4_ID].position.z;
        }
        if (Settings_ID == 6)
        {
            Settings_GlowCash.z = Settings_5_List[Settings_5_ID].position.z;
        }

        Settings_Glow.position = Settings_GlowCash;


        // Glow width is 0.4 plus the row text length times a per-character step. Example: a
        // 10-character label gives 0.4 + 10 * 0.04 = 0.8, or 0.4 + 10 * 0.075 = 1.15 when LangID
        // is 3 or 8.
        ScaleLanguageLevel = 0.04f;
        if (LangID == 3) { ScaleLanguageLevel = 0.075f; } //Французский
        if (LangID == 8) { ScaleLanguageLevel = 0.075f; }

        if (Settings_ID == 1) { Settings_GlowCashScale.x = 0.4f + Settings_1_List[Settings_1_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel; }
        if (Settings_ID == 2) { Settings_GlowCashScale.x = 0.4f + Settings_1_2_List[Settings_1_2_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel; }
        if (Settings_ID == 3) { Settings_GlowCashScale.x = 0.4f + Settings_2_List[Settings_2_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel; }
        if (Settings_ID == 4) {
            if (KeyCategory == 0) { Settings_GlowCashScale.x = 0.4f + Settings_3_List[Settings_3_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel; }
            if (KeyCategory == 1) { Settings_GlowCashScale.x = 0.4f + Settings_3_2_List[Settings_3_2_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel; } 
        }
        if (Settings_ID == 5) {
            Settings_GlowCashScale.x = 0.4f + Settings_4_List[Settings_4_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel;
        }
        if (Settings_ID == 6)
        {
            Settings_GlowCashScale.x = 0.4f + Settings_5_List[Settings_5_ID].GetComponent<TextMesh>().text.Length * ScaleLanguageLevel;
        }


        // Only x follows the text; y and z are pinned to 1 so the glow keeps its height whatever
        // the label length.
        Settings_GlowCashScale.y = 1f;
        Settings_GlowCashScale.z = 1f;
        Settings_Glow.localScale = Settings_GlowCashScale;


        // The second arrow pair starts on for every tab; only the tab 4 branch below can turn it
        // off again.
        SelectStrelka2[0].SetActive(true);
        SelectStrelka2[1].SetActive(true);

        if (Settings_ID == 1)
        {
            // Tab 1 is the lowest tab, so on row 0 only the right arrow is shown. On row 1,
            // Resol_Accept appears when ResolutionText is not in ColorText_On and is otherwise
            // left as it was. Any other row hides it.
            if(Settings_1_ID == 0){ SelectStrelka[0].SetActive(false); SelectStrelka[1].SetActive(true); SettingsSelect_Glow.gameObject.SetActive(false); }
            else
            {
                if (Settings_1_ID == 1) { if (ResolutionText.color != ColorText_On) { Resol_Accept.gameObject.SetActive(true); } } else { Resol_Accept.gameObject.SetActive(false); }

                SettingsSelect_Glow.gameObject.SetActive(true);
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
            }               
        }
        // Tabs 2, 3 and 5 share one pattern. Row 0 is the tab header, so both arrows show and the
        // select glow is hidden. Any deeper row shows the select glow and hides the arrows.
        if (Settings_ID == 2)
        {
            Resol_Accept.gameObject.SetActive(false);

            if (Settings_1_2_ID == 0)
            {
                SelectStrelka[0].SetActive(true);
                SelectStrelka[1].SetActive(true);
                SettingsSelect_Glow.gameObject.SetActive(false);
            }
            else
            {
                SettingsSelect_Glow.gameObject.SetActive(true);
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
            }
        }
        if (Settings_ID == 3)
        {
            Resol_Accept.gameObject.SetActive(false);

            if (Settings_2_ID == 0)
            {
                SelectStrelka[0].SetActive(true);
                SelectStrelka[1].SetActive(true);
                SettingsSelect_Glow.gameObject.SetActive(false);
            }
            else
            {
                SettingsSelect_Glow.gameObject.SetActive(true);
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
            }
        }
        if (Settings_ID == 4)
        {
            Resol_Accept.gameObject.SetActive(false);

            if (Settings_3_ID == 0)
            {
                SelectStrelka[0].SetActive(true);
                SelectStrelka[1].SetActive(true);
                SettingsSelect_Glow.gameObject.SetActive(false);
            }
            // On tab 4 the last row of Settings_3_List hides both arrows and the select glow.
            if (Settings_3_ID == Settings_3_List.Length - 1)
            {
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
                SettingsSelect_Glow.gameObject.SetActive(false);
            }

            // && binds tighter than ||, so this reads as (middle row and KeyCategory 0) or
            // KeyCategory 1. With KeyCategory 1 it runs for any Settings_3_ID, including 0 and the
            // last row, and overrides the two blocks above. It also turns off the second arrow
            // pair.
            if (Settings_3_ID != 0 && Settings_3_ID != Settings_3_List.Length - 1 && KeyCategory == 0 || KeyCategory == 1)
            {
                SettingsSelect_Glow.gameObject.SetActive(true);
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
                SelectStrelka2[0].SetActive(false);
                SelectStrelka2[1].SetActive(false);
            }
        }
        if (Settings_ID == 5)
        {
            Resol_Accept.gameObject.SetActive(false);

            if (Settings_4_ID == 0)
            {
                SelectStrelka[0].SetActive(true);
                SelectStrelka[1].SetActive(true);
                SettingsSelect_Glow.gameObject.SetActive(false);
            }
            else
            {
                SettingsSelect_Glow.gameObject.SetActive(true);
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
            }
        }
        if (Settings_ID == 6)
        {
            Resol_Accept.gameObject.SetActive(false);

            // Tab 6 is the highest tab RightSettings can reach, so row 0 shows only the left
            // arrow, mirroring tab 1.
            if (Settings_5_ID == 0)
            {
                SelectStrelka[0].SetActive(true);
                SelectStrelka[1].SetActive(false);
                SettingsSelect_Glow.gameObject.SetActive(false);
            }
            else
            {
                SettingsSelect_Glow.gameObject.SetActive(true);
                SelectStrelka[0].SetActive(false);
                SelectStrelka[1].SetActive(false);
            }
        }


        // The select glow takes the main glow's y and z, but its x comes from the first child of
        // row 1 in a list. That list is Settings_3_List or Settings_3_2_List on tab 4 and
        // Settings_2_List on every other tab. Row 1 of the list used needs a child.
        SettingsSelect_GlowCash = Settings_Glow.position;
        if (Settings_ID == 4)
        {
            SettingsSelect_GlowCash.x = Settings_3_List[1].GetChild(0).GetComponent<Transform>().position.x;
            if(KeyCategory == 1) //Второй раздел
            {
                SettingsSelect_GlowCash.x = Settings_3_2_List[1].GetChild(0).GetComponent<Transform>().position.x;
            }
        }
        else
            SettingsSelect_GlowCash.x = Settings_2_List[1].GetChild(0).GetComponent<Transform>().position.x;
        SettingsSelect_Glow.position = SettingsSelect_GlowCash;




        // The descriptions were cleared at the top of the method, so each call shows at most the
        // ones matching the current row. On tab 1, row 7 shows description 34.
        if (Settings_ID == 1 && Settings_1_ID == 7) { SettingsDescript_On(34); }

        if (Settings_ID == 2)
        {
            // On tab 2, rows 1 and 2 (description 35) and row 8 (description 38) only get a
            // description when FactGlavaNumber or FactLevelNumber is non-zero.
            if (Settings_1_2_ID == 1 || Settings_1_2_ID == 2) { if (FactGlavaNumber != 0 || FactLevelNumber != 0) { SettingsDescript_On(35); } }
            if (Settings_1_2_ID == 8) { if (FactGlavaNumber != 0 || FactLevelNumber != 0) { SettingsDescript_On(38); } }//Задержка перед камерой
        }

        // Checked on every tab, not only tab 2: Settings_1_2_ID equal to 4 passes 1 and anything
        // else passes 0. Left and RightSettings zero that index, so after a tab change this passes
        // 0.
        if (Settings_1_2_ID == 4) { SubtitleReference_OnOff(1); } else { SubtitleReference_OnOff(0); }

        SettingsIcon_Set();
    }
    #endregion //Settings коды геометрии и пунктов


    private void OnApplicationQuit()
    {
        Vibro_Gamepad.DualSenseReset(); //Сброс DualSense
        Vibro_Gamepad.Vibro_Null(); //Сброс джойстика
    }


    /// <summary>
    /// Runs before Start. It sets the global shader values and turns SSR off both by keyword and by
    /// the _Global_SSR float. The config loads first, then the music volume and pitch calls follow
    /// in this order.
    /// </summary>
    void Awake()
    {
        Shader.SetGlobalFloat("_TesselationDist_Global", 1.2f);
        Shader.SetGlobalFloat("_Grab_Drone_Glob", 0f);

        ConfigComponentNew.LoadConfig();
        Music_Back_VolumeSave();
        Music_Back_PitchSave();

        Shader.DisableKeyword("SSR_ON");
        Shader.SetGlobalFloat("_Global_SSR", 0f);


        ReadResolutions();

        Check_DLC();

        PostProcessController.SendMessage("Menu_Dof_Dist_8");
        Back_BlackCamera_Off();
    }

    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the 1.4 s lockout ends even while time is
    /// paused.
    /// </summary>
    IEnumerator CanAct_Corut()
    {
        yield return new WaitForSecondsRealtime(1.4f);
        CanAct = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Input stays blocked until the coroutine flips CanAct after 1.4 real seconds.
        CanAct = false;
        StartCoroutine(CanAct_Corut());

        Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0f);

        Ambient_Volume_Def();

        PauseTime();
        // Each sub-block is parked at a fixed local offset and then hidden, so it is already in
        // place whenever it is activated later.
        LoadGameBlock.localPosition = new Vector3(0f, 0f, 10f);
        LoadGameBlock.gameObject.SetActive(false);

        LoadDLCBlock.localPosition = new Vector3(0f, 0f, - 25f);
        LoadDLCBlock.gameObject.SetActive(false);

        BackButton.gameObject.SetActive(false);

        DeleteBlock.localPosition = new Vector3(0f, 0f, 10f);
        DeleteBlock.gameObject.SetActive(false);


        SettingsBlock.localPosition = new Vector3(0f, 0f, 10f);
        SettingsBlock.gameObject.SetActive(false);

        CreatorsBlock.localPosition = new Vector3(0f, 0f, 20f);
        CreatorsBlock.gameObject.SetActive(false);


        Addition_Block.localPosition = new Vector3(0f, 0f, 0f);
        Addition_Block.gameObject.SetActive(false);

        Baze_Add_Block.gameObject.SetActive(true);
        Models_Block.gameObject.SetActive(false);
        Gallery_Block.gameObject.SetActive(false);
        Gallery_Block.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        Audio_Block.gameObject.SetActive(false);
        Audio_Block.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);

        // Records the starting x of Addition_Glow before any other code moves it.
        glow_X = Addition_Glow.localPosition.x;


           

        ModelsScene.SetActive(false);

        SettingsGroup_1.gameObject.SetActive(false);
        SettingsGroup_2.gameObject.SetActive(false);
        SettingsGroup_3.gameObject.SetActive(false);
        SettingsGroup_4.gameObject.SetActive(false);
        SettingsGroup_5.gameObject.SetActive(false);


        SpriteKeysGlow.sharedMaterial = SpriteBase;
        SpriteKeysGlow.color = SpriteKeysGlow_Color[0];

        // AllSystem survives scene loads. If an object named MenuForDestroy exists, the AllSystem
        // held by its MenuScriptMain is destroyed, so the older copy does not stay next to the new
        // one.
        DontDestroyOnLoad(AllSystem);
        if (GameObject.Find("MenuForDestroy"))
        {
            MenuForDestroy = GameObject.Find("MenuForDestroy");
            Destroy(MenuForDestroy.GetComponent<MenuScriptMain>().AllSystem);
        }

        FontSet();

        AddLevelsCollider();
        AddLevelsCollider_DLC();

        Addition_Glow_Mouse.gameObject.SetActive(false);

        PostProcessController.SendMessage("Menu_Dof_On");

        Rotation_Models.CopyName();

        // With the demo object active, entry 4, the demo icon and the wishlist button are shown.
        // Otherwise entry 4 is hidden and entries 5 to 7 each shift by +10 on local y to take up
        // its slot.
        if (DemoMenuGO.gameObject.activeSelf)
        {
            MenuMain_List[4].gameObject.SetActive(true);
            DemoIcon.SetActive(true);
            WishlistButton.SetActive(true);
        }
        else
        {
            DemoIcon.SetActive(false);
            MenuMain_List[4].gameObject.SetActive(false);

            MenuMain_GlowCash = MenuMain_List[5].localPosition;
            MenuMain_GlowCash.y += 10f;
            MenuMain_List[5].localPosition = MenuMain_GlowCash;

            MenuMain_GlowCash = MenuMain_List[6].localPosition;
            MenuMain_GlowCash.y += 10f;
            MenuMain_List[6].localPosition = MenuMain_GlowCash;

            MenuMain_GlowCash = MenuMain_List[7].localPosition;
            MenuMain_GlowCash.y += 10f;
            MenuMain_List[7].localPosition = MenuMain_GlowCash;
        }


        KeysSet();

        StartCoroutine(Photomode_Show_Start());

        Check_ModelsZnak();
    }


    /// <summary>
    /// Applies FontMenu and FontMenuMaterial to every TextMesh in the menu lists. For the settings
    /// rows it also covers the first child, which holds the value text. These rows and children
    /// must have a TextMesh and MeshRenderer, or GetComponent returns null and the assignment
    /// throws. The exception is Settings_5_List's children, where TryGetComponent skips missing
    /// components.
    /// </summary>
    public void FontSet()
    {
        LoadText.font = FontMenu;
        LoadText.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;

        foreach (Transform item in MenuMain_List)
        {
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }

        BackButton.gameObject.GetComponent<TextMesh>().font = FontMenu;
        BackButton.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;

        foreach (Transform item in Settings_1_List)
        {
            if (item.gameObject.transform.childCount >= 1)
            {
                ListChildFont = item.gameObject.transform.GetChild(0);
                ListChildFont.gameObject.GetComponent<TextMesh>().font = FontMenu;
                ListChildFont.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
            }
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }
        foreach (Transform item in Settings_2_List)
        {
            if (item.gameObject.transform.childCount >= 1)
            {
                ListChildFont = item.gameObject.transform.GetChild(0);
                ListChildFont.gameObject.GetComponent<TextMesh>().font = FontMenu;
                ListChildFont.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
            }
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }
        foreach (Transform item in Settings_3_List)
        {
            if (item.gameObject.transform.childCount >= 1)
            {
                ListChildFont = item.gameObject.transform.GetChild(0);
                ListChildFont.gameObject.GetComponent<TextMesh>().font = FontMenu;
                ListChildFont.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
            }
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }
        foreach (Transform item in Settings_4_List)
        {
            if (item.gameObject.transform.childCount >= 1)
            {
                ListChildFont = item.gameObject.transform.GetChild(0);
                ListChildFont.gameObject.GetComponent<TextMesh>().font = FontMenu;
                ListChildFont.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
            }
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }
        foreach (Transform item in Settings_5_List)
        {
            if (item.gameObject.transform.childCount >= 1)
            {
                ListChildFont = item.gameObject.transform.GetChild(0);
                if (ListChildFont.gameObject.TryGetComponent<TextMesh>(out var component))
                    component.font = FontMenu;
                if (ListChildFont.gameObject.TryGetComponent<MeshRenderer>(out var component2))
                    component2.sharedMaterial = FontMenuMaterial;
            }
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }

        foreach (Transform item in MenuAnyWords)
        {
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }

        foreach (Transform item in GamepadMap)
        {
            item.gameObject.GetComponent<TextMesh>().font = FontMenu;
            item.gameObject.GetComponent<MeshRenderer>().sharedMaterial = FontMenuMaterial;
        }
    }


    /// <summary>
    /// Starts the simplified control mapping, which is applied half a second after this call.
    /// </summary>
    public void SimpleControl()
    {
        StartCoroutine(SimpleControl_Corut());
    }

    IEnumerator SimpleControl_Corut()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        SimpleControl_Mode = true;


        // Remaps the KeyManager keys. Both mouse actions go to Space, escape and back go to F5,
        // and ItemOff goes to RightAlt.
        KeyManager.LeftMouse = KeyCode.Space;
        KeyManager.EscapeKey = KeyCode.F5;
        KeyManager.BackKey = KeyCode.F5;
        KeyManager.ItemOff = KeyCode.RightAlt;
        KeyManager.Mouse0 = KeyCode.Space;
    }

    /// <summary>
    /// Used while capturing a key binding. On a frame with any key down it scans every KeyCode
    /// value. Each pressed key other than KeyManager.EscapeKey is stored in KeyCodeCash, and
    /// KeySetDone is called for it. If two keys go down in the same frame, KeySetDone runs once per
    /// key. Nothing happens when KeyManager is missing.
    /// </summary>
    public void AnyKeyFunc()
    {
        if (Input.anyKeyDown)
        {
            foreach (KeyCode kcode in System.Enum.GetValues(typeof(KeyCode)))
                if (Input.GetKeyDown(kcode))
                {
                    if (KeyManager)
                    {
                        if (kcode != KeyManager.EscapeKey)
                        {
                            KeyCodeCash = kcode;
                            KeySetDone();
                        }
                    }

                }
        }
    }
    

    #region //Настройки
    /// <summary>
    /// Forwards MB_ID to the player when one exists. Without a player the setting is only kept in
    /// this script.
    /// </summary>
    public void MotionBlur_Set()
    {
        if (Player_Controller)
            Player_Controller.MotionBlur_Set(MB_ID);
    }

    /// <summary>
    /// Sends VHSID to the player and, if the player has one, to its cut-scene controller, so both
    /// use the same setting.
    /// </summary>
    public void VHS_Set()
    {
        if (Player_Controller)
        {
            Player_Controller.VHS_Set(VHSID);
            if (Player_Controller.CutSceneController)
                Player_Controller.CutSceneController.VHS_Set(VHSID);
        }
    }

    #endregion //Настройки

    #region //Game Over и финальный Game Over
    /// <summary>
    /// Flags game over and greys out entry 0 with ColorText_Off. GameOverReset restores
    /// ColorText_On.
    /// </summary>
    public void GameOverFunc()
    {
        GameOver = true;
        MenuMain_List[0].gameObject.GetComponent<TextMesh>().color = ColorText_Off;
    }
    public void GameOverReset()
    {
        GameOver = false;
        MenuMain_List[0].gameObject.GetComponent<TextMesh>().color = ColorText_On;
    }
    /// <summary>
    /// Final game over: the menu is marked open and the cut-scene flag is cleared.
    /// </summary>
    public void GameOverFunc_Fin()
    {
        Menu_On = true;
        CutSceneOn = false;
    }
    #endregion //Game Over и финальный Game Over


    #region //Photomode

    /// <summary>
    /// Only acts while photo mode is active. It closes photo mode when a cut-scene runs, when the
    /// character controller is disabled outside a boat, or when the book or drone is open. Noclip
    /// blocks all of these.
    /// </summary>
    public void Photomode_Abort()
    {
        if(Photomode_GO.activeSelf)
        {
            if (CutSceneOn || (Player_Controller.controller.enabled == false && !Player_Controller.InBoat) || Player_Controller.InventarController.BookState || Player_Controller.InventarController.DronState) { if (!Noclip) { Photomode_OFF(0); } }
        }
    }


    /// <summary>
    /// Toggles photo mode only when the menu, inventory and cut-scene are all off and
    /// CheckBlack_Proverka passes. The player must also have the controller enabled or be in a
    /// boat, with the book and drone closed.
    /// </summary>
    void Photomode_On_OFF()
    {
        if (Menu_On == false && Player_Controller.InventarController.InventarOn == false && CutSceneOn == false && Player_Controller.CheckBlack_Proverka())
        {
            if (Player_Controller.controller.enabled || Player_Controller.InBoat)
            {
                if (Player_Controller.InventarController.BookState == false && Player_Controller.InventarController.DronState == false)
                {
                    Photomode_GO.SetActive(!Photomode_GO.activeSelf);
                    if (Photomode_GO.activeSelf) { Photomode_ON(0); }
                    if (!Photomode_GO.activeSelf) { Photomode_OFF(0); }
                }

            }
            // These warning checks run apart from the toggle above. An open book or drone shows UI
            // comment 36, and being in a car shows comment 37.
            if (Player_Controller.InventarController.BookState || Player_Controller.InventarController.DronState)
            {
                Player_Controller.PhotomodeWarning.text = SubtitlesInterface.UI_Comment[36];
                Player_Controller.PhotomodeWarning_On();
            }
            if (Player_Controller.InCar)
            {
                Player_Controller.PhotomodeWarning.text = SubtitlesInterface.UI_Comment[37];
                Player_Controller.PhotomodeWarning_On();
            }
        }
    }

    #endregion //Photomode



    /// <summary>
    /// Tab index never goes below 1. Every row index except Settings_3_2_ID, plus KeyCategory, is
    /// zeroed so the new tab starts on its header row, then a sound plays and SettingsGroupSet
    /// refreshes the groups.
    /// </summary>
    private void LeftSettings()
    {
        if (Settings_ID >= 2)
        {
            Settings_ID -= 1;


            Settings_3_ID = 0;
            KeyCategory = 0;
            Settings_2_ID = 0;
            Settings_1_2_ID = 0;
            Settings_1_ID = 0;
            Settings_4_ID = 0;
            Settings_5_ID = 0;

            MenuShaderUpdate.Select_Sound();
            SettingsGroupSet();
        }
    }

    /// <summary>
    /// Same as LeftSettings, in the other direction: it only advances from tab 5 or lower, so the
    /// highest tab is 6.
    /// </summary>
    private void RightSettings()
    {
        if (Settings_ID <= 5)
        {
            Settings_ID += 1;


            Settings_3_ID = 0;
            KeyCategory = 0;
            Settings_2_ID = 0;
            Settings_1_2_ID = 0;
            Settings_1_ID = 0;
            Settings_4_ID = 0;
            Settings_5_ID = 0;

            MenuShaderUpdate.Select_Sound();
            SettingsGroupSet();
        }
    }

    /// <summary>
    /// True only when no load screen is shown, the menu save icon is hidden and PauseEscape is
    /// false. The player's save icon must also be hidden, a check skipped when there is no
    /// Player_Controller.
    /// </summary>
    private bool CanMenuOnOff()
    { 
        return !LoadScreen.activeSelf && !SaveIconMenu.activeSelf && !PauseEscape && (Player_Controller == null || !Player_Controller.SaveIcon.gameObject.activeSelf);
    }
}
