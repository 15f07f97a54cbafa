/*
 * Drives an in-game terminal screen: a row of main menus (MenuList) and a column of items
 * (ItemList), each with a glow marker, navigated from Update by keyboard, legacy gamepad axes or
 * the new input system. TerminalOn starts the chain BlockSet → MenuGlowSet → ItemSet →
 * ItemGlowSet/LanguageSet, which picks the visible menus and items, places the glows and fills in
 * localized text. Enter acts on the selected menu: menu 0 opens an exhibit panel with a photo,
 * menu 1 toggles a utility flag on Take_Item, menu 2 starts a mini-game. BackFunc and TerminalOff
 * undo these steps. MenuID, ItemID, GameMode and Control are shared by all of these methods.
 * Because every label is taken from subtitle arrays by index, LanguageSet has to run again
 * whenever MenuID or ItemID changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Контроллер терминала игры
/// </summary>
public class Terminal_Controller : MonoBehaviour
{
    // Кнопки
    private bool LeftBut;

    /// <summary>
    /// Latch flags for axis input. Each one stays true while its axis is past ±0.4, so one tilt
    /// moves the selection only once. DownBut guards calls to Up() and UpBut guards calls to
    /// Down().
    /// </summary>
    private bool RightBut;
    private bool UpBut;
    private bool DownBut;
    /// <summary>
    /// Latches for the new-input branch of Update. UseButtonState sets PressE on the press edge,
    /// UseButtonUpState lets a release fire Enter only once, and BackButtonState lets BackFunc fire
    /// once per press.
    /// </summary>
    public bool UseButtonUpState;
    public bool UseButtonState;
    public bool BackButtonState;
    /// <summary>
    /// Set when Enter is pressed and cleared once Enter() runs on release, so activation happens on
    /// release rather than on press.
    /// </summary>
    private bool PressE;
    /// <summary>
    /// LanguageSet first writes this text to every item, then overwrites it for the items that are
    /// enabled.
    /// </summary>
    public string NONE = "NONE";
    /// <summary>
    /// Index into the TerminalText_1..3 arrays. It selects this terminal's body text.
    /// </summary>
    public int TerminalID;

    // Это терминал с пресетами, заметками и т.д
    [Header(" Interface _____________________________________________________________")]
    public Text Zagolovok;

    public Text ExpoText;
    public Text Back;
    public Text ExpoObject;
    public Text UseButton;
    /// <summary>
    /// Index 0 is a Text key label used when GamepadID is 0. Index 1 is an Image that shows a
    /// gamepad button sprite.
    /// </summary>
    public GameObject[] BackButton;
    public GameObject[] UseButton_UI;

    // Основное
    [Header(" Menu _____________________________________________________________")]
    public bool[] MainMenu_State;

    [Header(" 0 - Итем всегда должен быть включен, иначе будет коллапс _____________________________________________________________")]
    public bool[] Expo_State;

    /// <summary>
    /// Expo_State, Util_State, Game_State and None_State line up with ItemList, one array for each
    /// MenuID from 0 to 3. Each must be at least as long as ItemList. MainMenu_State lines up with
    /// MenuList in the same way.
    /// </summary>
    public bool[] Util_State;
    public bool[] Game_State;
    public bool[] None_State;
    /// <summary>
    /// Indexed like ItemList. ExpoItem_Photo is indexed by ItemID in ExpoSet.
    /// </summary>
    public string[] ExpoItemName;
    /// <summary>
    /// MenuID is the selected column in MenuList and also the index into Blocks. ItemID is the
    /// selected row in ItemList.
    /// </summary>
    public int MenuID;
    public int ItemID;
    public RectTransform MenuGlow;
    public RectTransform ItemGlow;
    public Text[] MenuList;
    public Text[] ItemList;
    /// <summary>
    /// Scratch vector used so that only the y coordinate of ItemGlow changes.
    /// </summary>
    private Vector3 ItemGlowCash;
    /// <summary>
    /// Flag used by BlockSet so that only the first active menu is taken.
    /// </summary>
    private int Proverka;

    [Header("  _____________________________________________________________")]
    public GameObject MainMenu;

    /// <summary>
    /// Panels indexed by MenuID. While Blocks[0] is active, Left, Right, Up and Down do nothing.
    /// </summary>
    public GameObject[] Blocks;

    [Header("  _____________________________________________________________")]
    public Sprite[] ExpoItem_Photo;

    public Image ExpoPhoto;

    [Header(" Games  _____________________________________________________________")]
    public bool GameMode;

    public Transform Game_Center;
    /// <summary>
    /// GameMode is true while a mini-game is shown, and it blocks all menu navigation.
    /// </summary>
    public GameObject KrestikNolik_GO;
    public Transform KrestikNolik_Pose;
    public GameObject Game_Pepelac_GO;
    public Transform Game_Pepelac_Pose;
    public GameObject Game_Puzzle;

    // Функционал
    [Header(" CanSound_____________________________________________________________")]
    public bool CanSound;

    /// <summary>
    /// Update reads input only while this is true. TerminalOn sets it; TerminalOff and GlitchGameOn
    /// clear it.
    /// </summary>
    public bool Control;
    public Key_Manager KeyManager;
    public PlayerController Player_Controller;
    public TakeItem Take_Item;
    /// <summary>
    /// When set, TerminalOn shows the Glitch overlay, and game 0 is replaced by GlitchGameOn.
    /// </summary>
    public bool Terminal_Broken;
    public GameObject Glitch;
    public GameObject Blue_Screen;
    public GameObject GlitchGame;
    /// <summary>
    /// In LanguageSet, 0 selects one header and fixed utility labels, while 1 and 2 select other
    /// headers and on/off utility labels.
    /// </summary>
    public int Terminal_Category;
    public NPC_Animator_Event NPCAnimatorEvent;

    // New_Input_System
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;


    /// <summary>
    /// The waits are cached so the coroutines do not allocate a new object each time they run.
    /// </summary>
    private readonly WaitForSeconds wfs_1 = new(1);

    private readonly WaitForSeconds wfs_05 = new(0.5f);

    private void OnEnabled()
    {
        StartCoroutine(SoundOn());
    }

    private IEnumerator SoundOn()
    {
        // StartCoroutine runs this up to the yield right away, so CanSound is already false when
        // the following BlockSet calls the glow methods. This keeps select clicks silent for one
        // second after the terminal opens.
        CanSound = false;
        yield return wfs_1;
        CanSound = true;
    }

    private void Start()
    {
        // controlsNew stays null without an InputManager. The new-input checks in Update test
        // controlsNew != null, so they are then skipped.
        if (InputManager.Instance != null) controlsNew = InputManager.Instance.controlsNew;
    }

    public void TerminalOff()
    {
        // GamesOff hides the games and resets MenuID to 0. The panels are hidden and MainMenu_Back
        // restores the main menu, so the next TerminalOn starts from the main menu.
        GamesOff();

        Control = false;

        Back.gameObject.SetActive(false);

        for (var i = 0; i < Blocks.Length; i++) Blocks[i].SetActive(false);

        MainMenu_Back();

        Take_Item.SoundOfTechnic.SoundOff_Func();
        Player_Controller.Player_SoundController.Shteker_Sound_Off(-0.5f);
    }

    public void TerminalOn()
    {
        // Must come before BlockSet so that CanSound is false when the glow methods check it.
        StartCoroutine(SoundOn());

        Control = true;

        // Chooses the first active menu and then runs MenuGlowSet → ItemSet → LanguageSet.
        BlockSet();

        Back.gameObject.SetActive(false);

        LanguageSet();

        // The terminal's running sound starts half a second later, in SoundOn_Func_Corut.
        StartCoroutine(SoundOn_Func_Corut());

        if (Terminal_Broken)
        {
            Glitch.SetActive(true);
            // A broken terminal shows the Glitch overlay and hands the player's CutSceneController
            // to NPCAnimatorEvent.
            NPCAnimatorEvent.CutScene_ContComp = Player_Controller.CutSceneController;
        }
    }

    //----------------------
    /// <summary>
    /// SoundOn_Func
    /// </summary>
    private IEnumerator SoundOn_Func_Corut()
    {
        yield return wfs_05;
        Take_Item.SoundOfTechnic.SoundOn_Func();
    }

    //----------------------
    /// <summary>
    /// Настройка терминала на основе категории
    /// </summary>
    public void ItemSet()
    {
        // The visibility array is chosen by MenuID. A MenuID outside 0..3 leaves item visibility
        // as it was.
        if (MenuID == 0)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(Expo_State[i]);

        if (MenuID == 1)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(Util_State[i]);

        if (MenuID == 2)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(Game_State[i]);

        if (MenuID == 3)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(None_State[i]);

        // ItemID goes back to 0 without checking that item 0 is active. This is why the first
        // entry of each state array has to stay enabled.
        ItemID = 0;

        ItemGlowSet();

        LanguageSet();
    }

    /// <summary>
    /// Проверка, что меню и пауза не активны
    /// </summary>
    public bool Check_MenuPause()
    {
        // Unity's bool conversion makes this false when Player_Controller is missing or destroyed,
        // or when the menu or pause is open.
        return Player_Controller && !Player_Controller.Menu_Script.Menu_On &&
               !Player_Controller.Menu_Script.PauseAct;
    }

    public void Enter()
    {
        if (Check_MenuPause() && Player_Controller && !Player_Controller.InventarController.InventarOn)
        {
            // Shows Blocks[0] for the exhibit and hides the main menu. While that panel is open,
            // navigation is blocked, so ItemID stays fixed until BackFunc.
            if (MenuID == 0)
            {
                LanguageSet();
                Blocks[MenuID].SetActive(true);
                MainMenu_Hide();
                ExpoSet();
            }

            // Toggles the utility at ItemID and rewrites the on/off labels. MenuID 3 has no action
            // here.
            if (MenuID == 1) UtiliteName_Set(ItemID, 1);

            // GameSet sets GameMode, which freezes navigation until BackFunc or GamesOff.
            if (MenuID == 2)
            {
                GameSet(ItemID);
                MainMenu_Hide();
            }
        }
    }

    //----------------------
    /// <summary>
    /// Настройка меню экспонатов
    /// </summary>
    public void ExpoSet()
    {
        // ExpoItem_Photo needs an entry for every ItemID that can be reached.
        ExpoPhoto.sprite = ExpoItem_Photo[ItemID];

        Take_Item.SoundOfTechnic.SoundEnter_Func();
    }

    public void GlitchGameOn()
    {
        // Stops terminal input, disables Take_Item control and terminal control, and hides the
        // E-button prompt before showing GlitchGame.
        Control = false;
        GlitchGame.SetActive(true);
        Take_Item.Control = false;
        Take_Item.CanTerminalControl = false;
        Take_Item.Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
    }


    /// <summary>
    /// Перключение по ID
    /// </summary>
    /// <param name="GameID"></param>
    public void GameSet(int GameID)
    {
        if (GameID == 0)
        {
            if (!Terminal_Broken)
            {
                // Scores are copied from Take_Item and the label text is set only when the game
                // object is activated for the first time. Score_Set and SoundTransform run on
                // every call.
                if (!KrestikNolik_GO.activeSelf)
                {
                    KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScorePlayer = Take_Item.KrestNul_Score_Player;
                    KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScoreComputer =
                        Take_Item.KrestNul_Score_Computer;

                    KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().Nichya.GetComponent<TextMesh>().text =
                        Player_Controller.Menu_Script.SubtitlesInterface.Subtitles_EWM[76];
                    KrestikNolik_GO.SetActive(true);
                }

                KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().Score_Set();
                KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().SoundTransform(Player_Controller.gameObject.transform
                    .position);
            }

            // A broken terminal shows GlitchGame instead of the Krestik_Nolik_New game.
            if (Terminal_Broken) GlitchGameOn();
        }

        if (GameID == 1) Game_Pepelac_GO.SetActive(true);

        // Set for any GameID, including IDs that show no game, so navigation stays blocked until
        // Back.
        GameMode = true;
    }

    /// <summary>
    /// Выключение игр
    /// </summary>
    public void GamesOff()
    {
        // Unity null checks let this run even when the game objects are unassigned or destroyed.
        if (KrestikNolik_GO) KrestikNolik_GO.SetActive(false);

        if (Game_Pepelac_GO) Game_Pepelac_GO.SetActive(false);

        GameMode = false;
        MenuID = 0;
    }

    public void BackFunc()
    {
        if (Check_MenuPause() && Player_Controller && !Player_Controller.InventarController.InventarOn)
        {
            // For menus other than 2, the panel at MenuID is hidden. For menu 2, the game chosen
            // by ItemID is hidden; this matches the game Enter started, because GameMode kept
            // ItemID from changing.
            if (MenuID != 2) Blocks[MenuID].SetActive(false);

            if (MenuID == 2)
            {
                if (ItemID == 0) KrestikNolik_GO.SetActive(false);

                if (ItemID == 1) Game_Pepelac_GO.SetActive(false);

                GameMode = false;
            }

            MainMenu_Back();

            Take_Item.SoundOfTechnic.SoundBack_Func();
        }
    }

    public void MainMenu_Hide()
    {
        MainMenu.SetActive(false);
        Back.gameObject.SetActive(true);
    }

    public void MainMenu_Back()
    {
        MainMenu.SetActive(true);
        Back.gameObject.SetActive(false);
    }

    //----------------------
    /// <summary>
    /// Установка скрытых блоков терминала
    /// </summary>
    public void BlockSet()
    {
        // MainMenu_State must be at least as long as MenuList.
        for (var i = 0; i < MenuList.Length; i++) MenuList[i].gameObject.SetActive(MainMenu_State[i]);

        // Items are set for the MenuID from before it is recomputed below. MenuGlowSet → ItemSet
        // then sets them again for the menu that was chosen.
        if (MenuID == 0)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(Expo_State[i]);

        if (MenuID == 1)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(Util_State[i]);

        if (MenuID == 2)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(Game_State[i]);

        if (MenuID == 3)
            for (var i = 0; i < ItemList.Length; i++)
                ItemList[i].gameObject.SetActive(None_State[i]);


        // Takes the first active menu. For example, MainMenu_State {false, true, true} gives
        // MenuID 1. If no menu is active, MenuID keeps its previous value.
        Proverka = 1;

        for (var i = 0; i < MenuList.Length; i++)
            if (Proverka == 1 && MenuList[i].gameObject.activeSelf)
            {
                MenuID = i;
                Proverka = 0;
            }

        MenuGlowSet();
    }

    //----------------------
    /// <summary>
    /// Переключение основных менюшек
    /// </summary>
    public void MenuGlowSet()
    {
        // After the glow moves, ItemSet rebuilds the items, so changing menus always resets ItemID
        // to 0.
        MenuGlow.localPosition = MenuList[MenuID].gameObject.transform.localPosition;

        if (CanSound) Take_Item.SoundOfTechnic.SoundSelect_Func();

        ItemSet();
    }

    //----------------------
    /// <summary>
    /// Переключение итемов в меню
    /// </summary>
    public void ItemGlowSet()
    {
        // The copy keeps the glow's x and z. For example, a glow at (120, 40, 0) and an item at y
        // = -30 give (120, -30, 0).
        ItemGlowCash = ItemGlow.localPosition;

        ItemGlowCash.y = ItemList[ItemID].gameObject.transform.localPosition.y;

        ItemGlow.localPosition = ItemGlowCash;

        if (CanSound) Take_Item.SoundOfTechnic.SoundSelect_Func();
    }

    //----------------------
    /// <summary>
    /// Метод перемещения в интерфейсе Влево
    /// </summary>
    public void Left()
    {
        // Unlike Enter and BackFunc, this guard does not check menu or pause. It blocks only for
        // inventory, GameMode or an open exhibit panel.
        if (Player_Controller && !Player_Controller.InventarController.InventarOn && !GameMode && !Blocks[0].activeSelf)
        {
            // Steps left and wraps, skipping hidden menus. For example, with Length 3, MenuID 0
            // and menu 2 hidden: 0 → 2 → 1. The loop ends only if at least one menu is active.
            MenuID--;

            if (MenuID <= -1) MenuID = MenuList.Length - 1;

            while (!MenuList[MenuID].gameObject.activeSelf)
            {
                MenuID--;
                if (MenuID <= -1) MenuID = MenuList.Length - 1;
            }

            MenuGlowSet();
        }
    }

    //----------------------
    /// <summary>
    /// Метод перемещения в интерфейсе Вправо
    /// </summary>
    public void Right()
    {
        if (Player_Controller && !Player_Controller.InventarController.InventarOn && !GameMode && !Blocks[0].activeSelf)
        {
            // Steps right, wraps to 0 and skips hidden menus. At least one menu must be active for
            // the loop to end.
            MenuID++;
            if (MenuID >= MenuList.Length) MenuID = 0;

            while (!MenuList[MenuID].gameObject.activeSelf)
            {
                MenuID++;
                if (MenuID >= MenuList.Length) MenuID = 0;
            }

            MenuGlowSet();
        }
    }

    //----------------------
    /// <summary>
    /// Метод перемещения в интерфейсе Вверх
    /// </summary>
    public void Up()
    {
        if (Player_Controller && !Player_Controller.InventarController.InventarOn && !GameMode && !Blocks[0].activeSelf)
        {
            // Moves to the next index, wrapping to 0 and skipping hidden items. At least one item
            // must be active.
            ItemID++;
            if (ItemID >= ItemList.Length) ItemID = 0;

            while (!ItemList[ItemID].gameObject.activeSelf)
            {
                ItemID++;
                if (ItemID >= ItemList.Length) ItemID = 0;
            }

            ItemGlowSet();
        }
    }

    //----------------------
    /// <summary>
    /// Метод перемещения в интерфейсе Вниз
    /// </summary>
    public void Down()
    {
        if (Player_Controller && !Player_Controller.InventarController.InventarOn && !GameMode && !Blocks[0].activeSelf)
        {
            // Moves to the previous index, wrapping to the last item and skipping hidden items.
            ItemID--;
            if (ItemID <= -1) ItemID = ItemList.Length - 1;

            while (!ItemList[ItemID].gameObject.activeSelf)
            {
                ItemID--;
                if (ItemID <= -1) ItemID = ItemList.Length - 1;
            }

            ItemGlowSet();
        }
    }

    //----------------------
    /// <summary>
    /// Основной метод контроллера
    /// </summary>
    private void Update()
    {
        // Input is read only while the terminal has control and its screen is shown.
        if (Control && Take_Item.TerminalScreen.activeSelf)
        {
            if (Input.GetKeyDown(KeyManager.RightMovKey)) Right();

            if (Input.GetKeyDown(KeyManager.LeftMovKey)) Left();

            // Both branches read these keys. ForwMovKey moves to a lower index (Down) and
            // BackMovKey to a higher one (Up).
            if (Input.GetKeyDown(KeyManager.ForwMovKey)) Down();

            if (Input.GetKeyDown(KeyManager.BackMovKey)) Up();

            if (!KeyManager.NewGamepadInput)
            {
                // Legacy path: a press of either the Enter button or EnterKey records PressE, and
                // the release of either one fires Enter once.
                if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey)) PressE = true;

                if (PressE)
                    if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey))
                    {
                        Enter();
                        PressE = false;
                    }


                if (Input.GetKeyDown(KeyManager.JumpKey) || Input.GetButtonDown(KeyManager.Back)) BackFunc();


                // Threshold of ±0.4 with a latch. For example, a stick held at -0.8 for ten frames
                // calls Left once; it has to come back above -0.4 before it can move again.
                if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f)
                {
                    if (!LeftBut) Left();
                    LeftBut = true;
                }
                else
                {
                    LeftBut = false;
                }


                if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f)
                {
                    if (!RightBut) Right();
                    RightBut = true;
                }
                else
                {
                    RightBut = false;
                }


                // A negative UpDown calls Up (higher index) and a positive one calls Down, the
                // same as the keyboard mapping.
                if (Input.GetAxis(KeyManager.UpDown) <= -0.4f)
                {
                    if (!DownBut) Up();
                    DownBut = true;
                }
                else
                {
                    DownBut = false;
                }


                if (Input.GetAxis(KeyManager.UpDown) >= 0.4f)
                {
                    if (!UpBut) Down();
                    UpBut = true;
                }
                else
                {
                    UpBut = false;
                }
            }
            else // New_Input_System
            {
                if (Input.GetKeyDown(KeyManager.EnterKey)) PressE = true;

                // Source of the use button: GamePad_Manager when New_Input_Mode is false,
                // otherwise PlayerUse. && binds tighter than ||, so each side is one mode.
                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton) ||
                    KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed())
                {
                    if (!UseButtonState) PressE = true;

                    UseButtonState = true;
                }
                else
                {
                    UseButtonState = false;
                }

                if (PressE)
                {
                    if (Input.GetKeyUp(KeyManager.EnterKey))
                    {
                        Enter();
                        PressE = false;
                    }

                    // UseButtonUpState changes only while PressE is set. It is cleared while the
                    // button is held, so the next frame with the button released fires Enter once
                    // and latches.
                    if ((!KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(KeyManager.GP_UseButton)) ||
                        (KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))
                    {
                        if (!UseButtonUpState)
                        {
                            Enter();
                            PressE = false;
                        }

                        UseButtonUpState = true;
                    }
                    else
                    {
                        UseButtonUpState = false;
                    }
                }

                if (Input.GetKeyDown(KeyManager.JumpKey)) BackFunc();

                // Gamepad back fires once per press: CButton.B on the legacy path, the BackButton
                // action in new input mode.
                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B) ||
                    KeyManager.New_Input_Mode && controlsNew != null && controlsNew.Menu_System.BackButton.IsPressed())
                {
                    if (!BackButtonState) BackFunc();

                    BackButtonState = true;
                }
                else
                {
                    BackButtonState = false;
                }

                // Stays zero outside new input mode, so in that mode only the GamePad_Manager
                // DX/DY axes count.
                var MenuSelect = Vector2.zero;

                if (KeyManager.New_Input_Mode && controlsNew != null)
                    MenuSelect = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();

                // Same ±0.4 latch as the legacy branch. A negative DY calls Up and a positive DY
                // calls Down.
                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DX) <= -0.4f ||
                    KeyManager.New_Input_Mode && MenuSelect.x <= -0.4f)
                {
                    if (!LeftBut) Left();
                    LeftBut = true;
                }
                else
                {
                    LeftBut = false;
                }

                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DX) >= 0.4f ||
                    KeyManager.New_Input_Mode && MenuSelect.x >= 0.4f)
                {
                    if (!RightBut) Right();
                    RightBut = true;
                }
                else
                {
                    RightBut = false;
                }

                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DY) <= -0.4f ||
                    KeyManager.New_Input_Mode && MenuSelect.y <= -0.4f)
                {
                    if (!DownBut) Up();
                    DownBut = true;
                }
                else
                {
                    DownBut = false;
                }

                if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DY) >= 0.4f ||
                    KeyManager.New_Input_Mode && MenuSelect.y >= 0.4f)
                {
                    if (!UpBut) Down();
                    UpBut = true;
                }
                else
                {
                    UpBut = false;
                }
            }
        }
    }

    //----------------------
    /// <summary>
    /// Метод установки языка
    /// </summary>
    public void LanguageSet()
    {
        // Every label is read from the SubtitlesInterface arrays by a fixed index, so those arrays
        // must be long enough for the indices used.
        Back.text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[13];
        UseButton.text = Player_Controller.Menu_Script.SubtitlesInterface.InGame_Inteface[3];

        if (Terminal_Category == 0)
        {
            Zagolovok.text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[7];
            // Uses the current ItemID whatever the menu, so ExpoItemName must cover every ItemID
            // that can be reached.
            ExpoObject.text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[12] + " " + ExpoItemName[ItemID];


            // Every item is reset to NONE first, so items that are not enabled show that text.
            for (var i = 0; i < ItemList.Length; i++) ItemList[i].text = NONE;

            if (MenuID == 0)
                for (var i = 0; i < ItemList.Length; i++)
                    if (Expo_State[i])
                        ItemList[i].text =
                            Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[12] + " " + ExpoItemName[i];

            if (MenuID == 1)
                for (var i = 0; i < ItemList.Length; i++)
                    if (Util_State[i])
                    {
                        // If any Util_State entry is true, the three fixed utility labels are
                        // written to items 0–2. Repeating this for several true entries gives the
                        // same result. ItemList needs at least three entries.
                        ItemList[0].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[14];
                        ItemList[1].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[15];
                        ItemList[2].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[16];
                    }
        }

        // Командная оболочка
        if (Terminal_Category == 1 || Terminal_Category == 2)
        {
            if (Terminal_Category == 1)
                Zagolovok.text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[20];

            if (Terminal_Category == 2)
                Zagolovok.text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[21];

            ExpoObject.text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[12] + " " + ExpoItemName[ItemID];

            for (var i = 0; i < ItemList.Length; i++) ItemList[i].text = NONE;

            if (MenuID == 0)
                for (var i = 0; i < ItemList.Length; i++)
                    if (Expo_State[i])
                        ItemList[i].text =
                            Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[12] + " " + ExpoItemName[i];

            if (MenuID == 1)
                for (var i = 0; i < ItemList.Length; i++)
                    if (Util_State[i])
                        UtiliteName_Set(0, 0);
        }


        // Game labels do not depend on Terminal_Category and replace the NONE text on items 0–2.
        if (MenuID == 2)
        {
            ItemList[0].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[17];
            ItemList[1].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[18];
            ItemList[2].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[19];
        }

        // The body text is chosen by ItemID 0–2 and TerminalID. Any other ItemID leaves the
        // previous text.
        if (ItemID == 0) ExpoText.text = Player_Controller.Menu_Script.Subtitles_InGame.TerminalText_1[TerminalID];

        if (ItemID == 1) ExpoText.text = Player_Controller.Menu_Script.Subtitles_InGame.TerminalText_2[TerminalID];

        if (ItemID == 2) ExpoText.text = Player_Controller.Menu_Script.Subtitles_InGame.TerminalText_3[TerminalID];


        MenuList[0].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[8];
        MenuList[1].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[9];
        MenuList[2].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[10];

        // Reads GamepadID through Player_Controller.KeyManager but takes key names from this
        // class's KeyManager field. 0 shows text key labels; any other value shows button sprites.
        if (Player_Controller.KeyManager.GamepadID == 0)
        {
            // Кнопока назад
            BackButton[0].SetActive(true);
            BackButton[1].SetActive(false);
            BackButton[0].GetComponent<Text>().text = KeyManager.GetKeyName(KeyManager.JumpKey.ToString());

            // Кнопка использования
            UseButton_UI[0].SetActive(true);
            UseButton_UI[1].SetActive(false);
            UseButton_UI[0].GetComponent<Text>().text = KeyManager.GetKeyName(KeyManager.EnterKey.ToString());
        }

        if (Player_Controller.KeyManager.GamepadID != 0)
        {
            BackButton[0].SetActive(false);
            BackButton[1].SetActive(true);
            BackButton[1].GetComponent<Image>().sprite = Player_Controller.Buttons_Controller.ButtonImageFin[8];

            UseButton_UI[0].SetActive(false);
            UseButton_UI[1].SetActive(true);
            UseButton_UI[1].GetComponent<Image>().sprite = Player_Controller.Buttons_Controller.ButtonImageFin[0];
        }
    }


    public void KrestikNolik_Set()
    {
        // Assigning transform.parent keeps the world pose, so the local values are reset right
        // after to put the game exactly on its anchor.
        KrestikNolik_GO.transform.parent = KrestikNolik_Pose;

        KrestikNolik_GO.transform.localPosition = new Vector3(0, 0, 0);

        KrestikNolik_GO.transform.localEulerAngles = new Vector3(0, 0, 0);

        KrestikNolik_GO.transform.localScale = new Vector3(1, 1, 1);
    }

    public void Pepelac_Set()
    {
        // Puts Game_Pepelac_GO on its anchor in the same way as KrestikNolik_Set.
        Game_Pepelac_GO.transform.parent = Game_Pepelac_Pose;

        Game_Pepelac_GO.transform.localPosition = new Vector3(0, 0, 0);

        Game_Pepelac_GO.transform.localEulerAngles = new Vector3(0, 0, 0);

        Game_Pepelac_GO.transform.localScale = new Vector3(1, 1, 1);
    }


    public void SetUtiliteFunc()
    {
        // Only utility 1 has an effect here: an emission colour three times Book_GUI_Color and
        // ActionGO[3] active, or black and inactive.
        if (Take_Item.Util_1_On)
        {
            Take_Item.Book_GUI_Mat.SetColor("_EmissionColor", Take_Item.Book_GUI_Color * 3f);
            Take_Item.ActionGO[3].SetActive(true);
        }
        else
        {
            Take_Item.Book_GUI_Mat.SetColor("_EmissionColor", Color.black);
            Take_Item.ActionGO[3].SetActive(false);
        }
    }

    public void UtiliteName_Set(int _Util_ID, int _Mode_ID)
    {
        // Mode 1 toggles the chosen utility and plays a sound. Mode 0 only rewrites labels. A
        // utility ID above 2 toggles nothing but still plays the sound.
        if (_Mode_ID == 1)
        {
            if (_Util_ID == 0) Take_Item.Util_1_On = !Take_Item.Util_1_On;

            if (_Util_ID == 1) Take_Item.Util_2_On = !Take_Item.Util_2_On;

            if (_Util_ID == 2) Take_Item.Util_3_On = !Take_Item.Util_3_On;

            Take_Item.SoundOfTechnic.SoundUtiliteOn_Play();
        }

        var _OnOff1 = "";
        var _OnOff2 = "";
        var _OnOff3 = "";

        // Each flag picks one of two strings, UI_Comment[22] when on and [23] when off.
        if (Take_Item.Util_1_On)
            _OnOff1 = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[22];
        else
            _OnOff1 = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[23];

        if (Take_Item.Util_2_On)
            _OnOff2 = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[22];
        else
            _OnOff2 = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[23];

        if (Take_Item.Util_3_On)
            _OnOff3 = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[22];
        else
            _OnOff3 = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[23];


        // For example, with Util_1_On true, item 0 shows UI_Comment[14] + " - " + UI_Comment[22].
        ItemList[0].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[14] + " - " + _OnOff1;
        ItemList[1].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[15] + " - " + _OnOff2;
        ItemList[2].text = Player_Controller.Menu_Script.SubtitlesInterface.UI_Comment[16] + " - " + _OnOff3;

        // The scene effect runs only on a real toggle and only when
        // Take_Item.Terminal_FabricLocators is set.
        if (_Mode_ID == 1 && Take_Item.Terminal_FabricLocators) SetUtiliteFunc();
    }
}
