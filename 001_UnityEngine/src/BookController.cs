/*
 * Drives a book screen that a dedicated camera renders into a texture. LanguageSet fills the
 * header, three menu entries, the body text and the message for one book ID, then calls
 * OnEnableFunc to reset the view. Each frame, Update reads left/right input from keyboard keys,
 * legacy gamepad axes or the new input system to change MenuID, and GlowTransform shows only the
 * matching BookElements page. While one of the first three pages is visible, held up/down input or
 * the mouse wheel moves the TextScroll rect through ScrollAct, clamped to a fixed range.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BookController : MonoBehaviour
{
    /// <summary>
    /// Edge-detection flags stay true while the stick is held past the threshold, so one tilt moves
    /// the menu one step. The stick must come back inside ±0.4 before it can step again.
    /// </summary>
    bool LeftBut;
    bool RightBut;
    public Key_Manager KeyManager;
    public PlayerController Player_Controller;
    public RenderTexture rt;
    public Camera BookCamera;
    public Material BookScreenMat;
    public float T_height;
    public float T_width;
    [Header(" Interface _____________________________________________________________")]
    public Text Zagolovok;
    public Text TextComponent;
    public Text Message_Component;
    public RectTransform TextScroll;
    /// <summary>
    /// Scratch copy of TextScroll's position that ScrollAct edits and clamps before writing it
    /// back.
    /// </summary>
    Vector3 TextScrollCash;
    public float ScrollSpeed = 1;
    public float ScrollPower;
    public float MouseScroll;
    public GameObject[] BookElements;
    public Image[] Photos;
    public GameObject ZaglushkaOFF;
    public Image LR_Button_Image;
    public Image UD_Button_Image;
    public Text LR_Button_Text;
    public Text UD_Button_Text;
    [Header(" Menu _____________________________________________________________")]
    public bool Book_Autoload;
    /// <summary>
    /// Sets the menu layout. A value of 1 hides entries 1 and 2 and keeps MenuID at 0, while 2 or
    /// more lets MenuID cycle over 0–2.
    /// </summary>
    public int Socyal_Work = 3;
    public int MenuID;
    public RectTransform[] MenuList;
    public RectTransform GlowTR;
    public bool CanSound;
    public GameObject Battery_On;
    public GameObject Battery_Off;
    [Header("New_Input  ________________________________________________________")]
    New_Input controlsNew;
    /// <summary>
    /// Caches the new-input action set only when an InputManager instance exists. Otherwise
    /// controlsNew stays null and Update skips the new-input left/right menu read.
    /// </summary>
    void Start()
    {
        if (InputManager.Instance != null)
            controlsNew = InputManager.Instance.controlsNew;
        KeyManager = Player_Controller.KeyManager;
    }
    float Timer = 1;
    /// <summary>
    /// Resets the view each time the book opens: it rebuilds the render texture for the current
    /// screen height, returns to the first entry, and shows keyboard key names or gamepad sprites
    /// as hints depending on GamepadID. CanSound is cleared first so the GlowTransform call here
    /// makes no sound, and SoundOn turns select sounds back on one second later.
    /// </summary>
    public void OnEnableFunc()
    {
        CanSound = false;
        transform.position = new Vector3(-100f, 100f, 100f);
        BookCamera.enabled = true;
        TextureSizeSet();
        MenuID = 0;
        GlowTransform();

        if (KeyManager.GamepadID == 0)
        {
            LR_Button_Text.text = Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.LeftMovKey.ToString(), 1) + "/" + Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.RightMovKey.ToString(), 1);
            UD_Button_Text.text = Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.ForwMovKey.ToString(), 1) + "/" + Player_Controller.KeyManager.GetKeyName(Player_Controller.KeyManager.BackMovKey.ToString(), 1);
            LR_Button_Text.gameObject.SetActive(true);
            UD_Button_Text.gameObject.SetActive(true);
            LR_Button_Image.gameObject.SetActive(false);
            UD_Button_Image.gameObject.SetActive(false);
        }

        if (KeyManager.GamepadID != 0)
        {
            // Sprite 2 of ButtonImageFin goes to the left/right hint and sprite 3 to the up/down
            // hint.
            LR_Button_Image.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[2];
            UD_Button_Image.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[3];
            LR_Button_Text.gameObject.SetActive(false);
            UD_Button_Text.gameObject.SetActive(false);
            LR_Button_Image.gameObject.SetActive(true);
            UD_Button_Image.gameObject.SetActive(true);
        }

        StartCoroutine(SoundOn());
    }
    readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    IEnumerator SoundOn()
    {
        yield return wfs_1;
        CanSound = true;
    }
    /// <summary>
    /// Fills all localised text for book BookTextID and ends by calling OnEnableFunc. BookTextID
    /// indexes both BookText and BookMessage, so it must be valid in both arrays.
    /// </summary>
    public void LanguageSet(int BookTextID)
    {
        // Value 1 hides menu entries 1 and 2. Values 3 and 2 re-activate MenuList[2] only and
        // differ in the header string: UI_Comment[6] for 2 and UI_Comment[2] otherwise.
        if (Socyal_Work == 1)
        {
            Zagolovok.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.UI_Comment[2];
            MenuList[2].gameObject.SetActive(false);
            MenuList[1].gameObject.SetActive(false);
        }
        if (Socyal_Work == 3)
        {
            Zagolovok.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.UI_Comment[2];
            MenuList[2].gameObject.SetActive(true);
        }
        if (Socyal_Work == 2)
        {
            Zagolovok.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.UI_Comment[6];
            MenuList[2].gameObject.SetActive(true);
        }
        MenuList[0].gameObject.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.UI_Comment[3];
        MenuList[1].gameObject.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.UI_Comment[4];
        MenuList[2].gameObject.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.UI_Comment[5];

        MenuList[0].gameObject.GetComponent<Text>().font = Player_Controller.InventarController.MainFont;
        MenuList[1].gameObject.GetComponent<Text>().font = Player_Controller.InventarController.MainFont;
        MenuList[2].gameObject.GetComponent<Text>().font = Player_Controller.InventarController.MainFont;
        TextComponent.font = Player_Controller.InventarController.MainFont;
        Message_Component.font = Player_Controller.InventarController.MainFont;
        Zagolovok.font = Player_Controller.InventarController.MainFont;

        TextComponent.text = Player_Controller.Menu_Script.Subtitles_InGame.BookText[BookTextID];
        Message_Component.text = Player_Controller.Menu_Script.Subtitles_InGame.BookMessage[BookTextID];
        // Font size depends on language: LangID 4 gives 29, LangID 3 gives 30, and any other ID
        // gives 31.
        if (Player_Controller.Menu_Script.LangID == 4 || Player_Controller.Menu_Script.LangID == 3)
        {
            if (Player_Controller.Menu_Script.LangID == 4)
                TextComponent.fontSize = 29;
            if (Player_Controller.Menu_Script.LangID == 3)
                TextComponent.fontSize = 30;
        }
        else
            TextComponent.fontSize = 31;

        // Photo slots with no sprite are disabled, because a Unity Image without a sprite still
        // draws a plain coloured rectangle.
        for (int b = 0; b < Photos.Length; b++)
        {
            if (Photos[b].sprite)
                Photos[b].enabled = true;
            else
                Photos[b].enabled = false;
        }

        // KeyManager is re-read from the player before OnEnableFunc, which reads GamepadID from
        // it.
        KeyManager = Player_Controller.KeyManager;
        OnEnableFunc();
    }
    /// <summary>
    /// Advances the selection with wrap-around. With Socyal_Work 1 the limit is 1, so MenuID always
    /// returns to 0. With 2 or more it cycles 0→1→2→0.
    /// </summary>
    public void Right()
    {
        MenuID++;
        if (Socyal_Work == 1)
        {
            if (MenuID >= Socyal_Work)
                MenuID = 0;
        }
        if (Socyal_Work >= 2)
        {
            if (MenuID >= 3)
                MenuID = 0;
        }

        GlowTransform();
    }
    /// <summary>
    /// Mirrors Right. Stepping below 0 wraps to the last allowed entry: 0 when Socyal_Work is 1,
    /// and 2 otherwise.
    /// </summary>
    public void Left()
    {
        MenuID--;
        if (MenuID <= -1)
        {
            if (Socyal_Work == 1)
                MenuID = Socyal_Work - 1;
            if (Socyal_Work >= 2)
                MenuID = 2;
        }
        GlowTransform();
    }
    /// <summary>
    /// Moves the highlight to the selected entry and turns off every page except
    /// BookElements[MenuID], so MenuID must be a valid index into both MenuList and BookElements.
    /// The text scroll goes back to the top on every page change.
    /// </summary>
    public void GlowTransform()
    {
        GlowTR.localPosition = MenuList[MenuID].localPosition;
        foreach (GameObject Ele in BookElements)
        {
            Ele.SetActive(false);
        }
        BookElements[MenuID].SetActive(true);
        TextScroll.localPosition = new Vector3(0, 0, 0);

        if (CanSound)
            Player_Controller.Player_SoundController.Book_Select_Play();
    }
    /// <summary>
    /// Rebuilds the render texture at a 2:3 width-to-height ratio with a 16-bit depth buffer; for
    /// example, Screen.height 1080 gives 720×1080. The old texture is destroyed first because each
    /// call allocates a new one. Both the camera target and the material's _MainTex are then
    /// pointed at the new texture.
    /// </summary>
    public void TextureSizeSet()
    {
        if (rt)
            Destroy(rt);
        T_width = Mathf.RoundToInt(Screen.height) / 1.5f;
        T_height = Mathf.RoundToInt(Screen.height);
        rt = new RenderTexture(Mathf.RoundToInt(T_width), Mathf.RoundToInt(T_height), 16, RenderTextureFormat.ARGB32);
        BookCamera.targetTexture = rt;
        BookScreenMat.SetTexture("_MainTex", rt);
    }

    void Update()
    {
        // Input is handled only while KeyManager is set, the player is alive and ZaglushkaOFF is
        // inactive. The next test also requires the inventory to be closed and the book to be
        // reachable through item 7, Player_ID 1 or Book_Autoload.
        if (KeyManager && !Player_Controller.DamageController.Dead && !ZaglushkaOFF.activeSelf)
        {
            if ((Player_Controller.InventarController.ItemsAll[7] && !Player_Controller.InventarController.InventarOn) || (Player_Controller.Player_ID == 1 && !Player_Controller.InventarController.InventarOn) || (Book_Autoload && !Player_Controller.InventarController.InventarOn))
            {
                Vector2 controlsNewMenu = Vector2.zero;
                // New_Input_Mode chooses between the legacy gamepad axis and the new input system,
                // and both use the same ±0.4 dead zone.
                if (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null)
                    controlsNewMenu = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();

                if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DX) <= -0.4F) || (Player_Controller.KeyManager.New_Input_Mode && controlsNewMenu.x <= -0.4F))
                {
                    if (!LeftBut)
                        Left();
                    LeftBut = true;
                }
                else
                    LeftBut = false;

                if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.DX) >= 0.4F) || (Player_Controller.KeyManager.New_Input_Mode && controlsNewMenu.x >= 0.4F))
                {
                    if (!RightBut)
                        Right();
                    RightBut = true;
                }
                else
                    RightBut = false;

                // Keyboard keys act on key-down, separately from the stick flags, so each press
                // moves exactly one entry.
                if (Input.GetKeyDown(Player_Controller.KeyManager.RightMovKey))
                    Right();

                if (Input.GetKeyDown(Player_Controller.KeyManager.LeftMovKey))
                    Left();

                if (BookElements[0].activeSelf || BookElements[1].activeSelf || BookElements[2].activeSelf)
                {
                    // The wheel adds to MouseScroll, and a Lerp by deltaTime·3 eases it back
                    // toward zero, which gives the scroll momentum. Once the value is outside
                    // ±0.08, ScrollPower is zeroed so ScrollAct moves by wheel momentum alone.
                    MouseScroll += Input.GetAxis(KeyManager.MouseScrollWheel);
                    MouseScroll = Mathf.Lerp(MouseScroll, 0, Time.deltaTime * 3f);

                    if (MouseScroll >= 0.08f || MouseScroll <= -0.08f)
                    {
                        ScrollPower = 0f;
                        ScrollAct();
                    }

                    //New Input System _____________
                    Vector2 controlsNewLeftStick = Vector2.zero;
                    if (Player_Controller.KeyManager.New_Input_Mode)
                    {
                        controlsNewLeftStick = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
                        // The stick's y is inverted so that the same ≤ -0.4 test that means
                        // forward on the legacy LY axis also means forward here.
                        controlsNewLeftStick.y *= -1.0f;
                    }
                    //_____________

                    if (Input.GetKey(KeyManager.ForwMovKey) || (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY) <= -0.4F) || controlsNewLeftStick.y <= -0.4F)
                    {
                        Up();
                        ScrollAct();
                    }

                    if (Input.GetKey(KeyManager.BackMovKey) || (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY) >= 0.4F) || controlsNewLeftStick.y >= 0.4F)
                    {
                        Down();
                        ScrollAct();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Shows the battery-on or battery-off indicator to match Book_Autoload.
    /// </summary>
    public void OnAct()
    {
        if (Book_Autoload)
        {
            Battery_On.SetActive(true);
            Battery_Off.SetActive(false);
        }
        if (!Book_Autoload)
        {
            Battery_On.SetActive(false);
            Battery_Off.SetActive(true);
        }
    }
    /// <summary>
    /// Moves the text by ScrollPower·deltaTime·50 plus MouseScroll·800·deltaTime and clamps y to
    /// 0–2280. For example, at deltaTime 0.02, ScrollPower 1 subtracts 1 unit per frame and
    /// MouseScroll 0.1 subtracts 1.6. Positive ScrollPower lowers y toward 0, and negative
    /// ScrollPower raises it toward 2280.
    /// </summary>
    public void ScrollAct()
    {
        TextScrollCash = TextScroll.localPosition;
        TextScrollCash.y -= ScrollPower * Time.deltaTime * 50f + MouseScroll * 800f * Time.deltaTime;
        if (TextScrollCash.y <= 0)
            TextScrollCash.y = 0f;
        if (TextScrollCash.y >= 2280)
            TextScrollCash.y = 2280f;

        TextScroll.localPosition = TextScrollCash;
    }
    /// <summary>
    /// Up and Down only set the sign of ScrollPower, and Update calls ScrollAct right after. The
    /// value stays until something changes it.
    /// </summary>
    public void Up()
    {
        ScrollPower = ScrollSpeed;
    }
    public void Down()
    {
        ScrollPower = -ScrollSpeed;
    }
}
