/*
 * Drives a keyboard-navigated main menu with a level list and a two-page settings screen, moving
 * highlight graphics over UI Text rows and writing chosen values into the UI, Unity quality and
 * audio settings, and a shared Key_Manager. Menu_ID selects which screen Up, Down, Left, Right,
 * Enter and Back act on: 0 is the main list, 4 is settings and 5 is levels. In settings,
 * Settings_CategoryID picks the page and Settings_ID the row, with row 0 being the page header.
 * Key rebinding is a small state machine across KeySet, Update/AnyKeyFunc, KeySetDone and
 * KeySetReset, gated by KeySet_0 and a 0.3 s cooldown on KeySetCan. Most changes are persisted
 * through Save_Controller, usually after a 0.3 s delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections;

public class MenuScript: MonoBehaviour
{

public Key_Manager KeyManager;
public Localization LocalizationComp;
public Save_Controller SaveController;

[Header(" ________________________________________________________")]

public int Menu_ID = 0;

/// <summary>
/// Index into MenuMain_GO of the highlighted main-menu entry; Up and Down wrap it at both ends.
/// </summary>
public int MenuMain_ID = 0;
public RectTransform MenuMain_Glow;
/// <summary>
/// Main-menu Text entries in display order; EnterFin treats index 1 as the level list and index 3
/// as settings.
/// </summary>
public RectTransform[] MenuMain_GO;

[Header("Design ________________________________________________________")]

public Color ColorText_On;
public Color ColorText_Off;
public Color ColorGlow_On;
public Color ColorGlow_Off;

[Header("Levels ________________________________________________________")]

public int Levels_ID = 0;

public GameObject LevelsBlock;
public RectTransform LevelsGlow;
/// <summary>
/// Level entries the glow jumps between; Levels_ID wraps over this array in Left and Right.
/// </summary>
public RectTransform[] Levels;
public GameObject LoadScreen;

[Header("Settings ________________________________________________________")]

public int Settings_CategoryID = 0;

/// <summary>
/// Row on the current settings page; row 0 is the page header, where Left and Right switch pages
/// instead of changing a value.
/// </summary>
public int Settings_ID = 0;

public GameObject SettingsBlock;
public GameObject SettingsBlock2;
public GameObject BackButton;

/// <summary>
/// Row anchors for the settings highlight on page 0; its length sets how many rows Up and Down
/// cycle through.
/// </summary>
public RectTransform[] Settings_Glow_GO;
/// <summary>
/// Row anchors for page 1; the last index is the reset-all-keys row, and rows from FirstKeyID up to
/// Length - 2 are key bindings.
/// </summary>
public RectTransform[] Settings_Glow_GO2;
public RectTransform Menu_2_Glow;

public RectTransform SettingsSelect;

    [Header("Таргеты для иконки выбора ________________________________________________________")]
public RectTransform[] Setting;
/// <summary>
/// Value Text of each page-1 row; entries FirstKeyID to FirstKeyID + 13 show the 14 bindings, so
/// the array needs at least FirstKeyID + 14 elements.
/// </summary>
public RectTransform[] Setting2;

public RectTransform KeyChangeGlow;

/// <summary>
/// While true, Update stops polling for a new key binding.
/// </summary>
public bool BackButtonState = false;
/// <summary>
/// Must be true for Enter to act when the key that triggered it is one of the two mouse buttons.
/// </summary>
public bool AnyButtonState = false;


[Header("Res ________________________________________________________")]
public int[] Res_Fact;
public string Res_String;

/// <summary>
/// Index into the parallel Res_X_List and Res_Y_List; wrapping uses Res_X_List.Length, so both
/// lists must be the same length.
/// </summary>
public int ResID = 0;
/// <summary>
/// ResID saved when settings open, restored by Settings_Off if a previewed resolution was never
/// confirmed.
/// </summary>
public int ResID_Cash = 0;
public int[] Res_X_List;
public int[] Res_Y_List;


   [Header("Qual ________________________________________________________")]
   public int QualID = 0;
public string[] Qual_Name;

[Header("Lang ________________________________________________________")]
public int LangID = 0;
public string[] Lang_Name;

[Header("Vsinc ________________________________________________________")]
public int VsincID = 0;
public string[] Vsinc_Name;


[Header("Brightness ________________________________________________________")]
public int BrighID = 0;
/// <summary>
/// Brightness factor set by SelectBrigh, from 0.4 at BrighID -2 to 1.8 at BrighID 5.
/// </summary>
public float BrighFloat = 0;

[Header("Vol ________________________________________________________")]
public int VolID = 0;
public float VolFloat = 0;

[Header("SSAO ________________________________________________________")]
public int SSAOID = 0;

/// <summary>
/// Labels for two-state options; the mouse-soft, Y-invert and head-bob rows wrap at a fixed 2, so
/// this needs at least two entries.
/// </summary>
public string[] On_Off;

[Header("Antial ________________________________________________________")]
public int AntialID = 0;

[Header("Sub ________________________________________________________")]
public int SubID = 0;

[Header("Mouse Sens ________________________________________________________")]
public int MSensID = 0;
/// <summary>
/// Sensitivity as 1 + MSensID / 10, e.g. MSensID -9 gives 0.1 and 10 gives 2.0.
/// </summary>
public float MSensFloat = 0;

[Header("Mouse soft ________________________________________________________")]
public int MSoftID = 0;

[Header("Y Invert ________________________________________________________")]
public int YInvertID = 0;

[Header("Head bob ________________________________________________________")]
public int HeadBobID = 0;


[Header("Key Set ________________________________________________________")]
public int FirstKeyID = 5;
/// <summary>
/// True while waiting for the player to press a new key; it blocks Up, Down, Back and starting
/// another rebind.
/// </summary>
public bool KeySet_0 = false;
/// <summary>
/// Cooldown gate cleared at the start and end of a rebind and set again by KeySetTimer 0.3 s later,
/// so a key pressed in that window is ignored.
/// </summary>
public bool KeySetCan = false;
public string KeyCash;
public string KeyNew;
/// <summary>
/// Key captured by AnyKeyFunc and written by KeySetDone.
/// </summary>
public KeyCode KeyCodeCash;
/// <summary>
/// Binding held before a rebind started, written back by KeySetReset when Escape cancels.
/// </summary>
public KeyCode KeyCodeCashReset;



    void Start ()
    {
     // Fills the key-binding texts from Key_Manager before localized text is loaded, then every
     // secondary panel and highlight starts hidden so only the main menu shows.
     LoadKeysText();

       KeyChangeGlow.gameObject.SetActive(false);
       SettingsBlock.SetActive(false);
       SettingsBlock2.SetActive(false);
       SettingsSelect.gameObject.SetActive(false);
       Menu_2_Glow.gameObject.SetActive(false);
       BackButton.SetActive(false);
       LevelsBlock.SetActive(false);

       LocalizationComp.LoadText();

       MenuMain_Glow.gameObject.GetComponent<Image>().color = ColorGlow_On;
    }


   public void LoadKeysText()
   {
    // The order here must match KeySet, KeySetDone, KeySetReset and the DefaultKeyCode indices in
    // ResetKeys, or labels would show the wrong key.
    Setting2[FirstKeyID].GetComponent<Text>().text = KeyManager.EnterKey.ToString();
    Setting2[FirstKeyID + 1].GetComponent<Text>().text = KeyManager.ForwMovKey.ToString();
    Setting2[FirstKeyID + 2].GetComponent<Text>().text = KeyManager.BackMovKey.ToString();
    Setting2[FirstKeyID + 3].GetComponent<Text>().text = KeyManager.LeftMovKey.ToString();
    Setting2[FirstKeyID + 4].GetComponent<Text>().text = KeyManager.RightMovKey.ToString();
    Setting2[FirstKeyID + 5].GetComponent<Text>().text = KeyManager.JumpKey.ToString();
    Setting2[FirstKeyID + 6].GetComponent<Text>().text = KeyManager.RunKey.ToString();
    Setting2[FirstKeyID + 7].GetComponent<Text>().text = KeyManager.BackKey.ToString();
    Setting2[FirstKeyID + 8].GetComponent<Text>().text = KeyManager.FlashlightKey.ToString();
    Setting2[FirstKeyID + 9].GetComponent<Text>().text = KeyManager.UpKey.ToString();
    Setting2[FirstKeyID + 10].GetComponent<Text>().text = KeyManager.DownKey.ToString();
    Setting2[FirstKeyID + 11].GetComponent<Text>().text = KeyManager.LeftKey.ToString();
    Setting2[FirstKeyID + 12].GetComponent<Text>().text = KeyManager.RightKey.ToString();
    Setting2[FirstKeyID + 13].GetComponent<Text>().text = KeyManager.InventarKey.ToString();
   }

    void Update()
    {
     // Key capture is polled only on the key page of settings, so a rebind left pending elsewhere
     // stays idle.
     if (Menu_ID == 4 && Settings_CategoryID == 1 && BackButtonState == false)
     {
      AnyKeyFunc();
     }
    }


 public void AnyKeyFunc()
 {
// Input.anyKeyDown avoids scanning every KeyCode on frames with no new press.
if (KeySet_0 && KeySetCan == true && Input.anyKeyDown)
 {
  // Enum scan finds which key went down this frame; each matching value is handled in enum order.
  foreach (KeyCode kcode in System.Enum.GetValues(typeof(KeyCode)))
  {
   if (Input.GetKeyDown(kcode))
   {
    
    // Any key but Escape becomes the new binding; Escape cancels and restores the previous one.
    if (kcode != KeyCode.Escape)
    {
    KeyCodeCash = kcode;
    KeySetDone();
    }

    if(kcode == KeyCode.Escape)
    {
     StartCoroutine(KeySetReset());
    }
   }
  }
 }
}

    public void KeySetResetCorut()
    {
        StartCoroutine(KeySetReset());
    }

    public void Levels_Glow_Func()
    {
     LevelsGlow.position = Levels[Levels_ID].position;
    }

    public void MenuMain_Glow_Func()
    {

     // Only y follows the selected entry, so the glow stays in its own column.
     MenuMain_Glow.position = new Vector3(MenuMain_Glow.position.x, MenuMain_GO[MenuMain_ID].position.y, MenuMain_Glow.position.z);

     Vector3 Scaler = MenuMain_Glow.localScale;
     // Glow width tracks the label's character count, e.g. a 10-character label gives x scale 0.6;
     // this is why language changes call this again.
     Scaler.x = MenuMain_GO[MenuMain_ID].gameObject.GetComponent<Text>().text.Length * 0.06f;
     MenuMain_Glow.localScale = Scaler;
    }


    /// <summary>
    /// Moves the settings highlight to the current row's height using the anchor list of the active
    /// page.
    /// </summary>
    public void Settings_Glow_Func()
    {
     if (Settings_CategoryID == 0)
     {
     Menu_2_Glow.position = new Vector3(Menu_2_Glow.position.x, Settings_Glow_GO[Settings_ID].position.y, Menu_2_Glow.position.z);
     }

     if (Settings_CategoryID == 1)
     {
     Menu_2_Glow.position = new Vector3(Menu_2_Glow.position.x, Settings_Glow_GO2[Settings_ID].position.y, Menu_2_Glow.position.z);
     }
    }



    /// <summary>
    /// Shows the value selector beside rows that have a value to change and hides it on header rows
    /// and on key-binding rows.
    /// </summary>
    public void Selector_Transf()
   {

     if (Settings_CategoryID == 0)
     {
      if(Settings_ID != 0)
      {
      SettingsSelect.gameObject.SetActive(true);
      SettingsSelect.position = new Vector3(Setting[Settings_ID].position.x, Setting[Settings_ID].position.y, SettingsSelect.position.z);
      }

      if (Settings_ID == 0)
      {
       SettingsSelect.gameObject.SetActive(false);
      }
     }

     if (Settings_CategoryID == 1)
     {
      // On page 1 only rows 1 to FirstKeyID - 1 (1 to 4 with the default 5) are value rows; later
      // rows are keys.
      if(Settings_ID != 0 && Settings_ID <= (FirstKeyID - 1))
      {
       SettingsSelect.gameObject.SetActive(true);
       SettingsSelect.position = new Vector3(Setting2[Settings_ID].position.x, Setting2[Settings_ID].position.y, SettingsSelect.position.z);
      }

      if (Settings_ID >= FirstKeyID || Settings_ID == 0)
      {
       SettingsSelect.gameObject.SetActive(false);
      }
     }

   }


    /// <summary>
    /// Entry point for the confirm key; a mouse-button confirm only proceeds when AnyButtonState
    /// allows it, any other key always does.
    /// </summary>
    public void Enter()
    {
     if(KeyManager.ActualKeyID == KeyManager.Mouse0 || KeyManager.ActualKeyID == KeyManager.Mouse1)
     {
      if (AnyButtonState == true)
      {
       EnterFin();
      }
     }

    if(KeyManager.ActualKeyID != KeyManager.Mouse0 && KeyManager.ActualKeyID != KeyManager.Mouse1)
    {
     EnterFin();
    }
    }



    public void EnterFin()
    {

      if (Menu_ID == 4)
     {

       // Confirms a previewed resolution; a label already in ColorText_On is already committed, so
       // nothing happens.
       if (Settings_ID == 1 && Settings_CategoryID == 0 && Setting[Settings_ID].GetComponent<Text>().color != ColorText_On)
         {
          ResolSet();
         }

       // Key rows stop at Length - 2 because the last row of page 1 is the reset-all row.
       if (Settings_ID >= FirstKeyID && Settings_CategoryID == 1 && Settings_ID <= (Settings_Glow_GO2.Length - 2))
       {
        print("KeySet - Меняем клавишу");
        KeySet();
       }

        if (Settings_ID == Settings_Glow_GO2.Length - 1)
        {
         ResetKeys();
         print("ResetKeys");
        }

     }

    if (Menu_ID == 0)
     {
      if(MenuMain_ID == 3)
      {
       Settings_On();
      }
      if(MenuMain_ID == 1)
      {
       Levels_On();
      }
     }


    // Every confirm, including main-menu ones, schedules a settings save.
    StartCoroutine(SaveGameSettingsCorute());
    }

    /// <summary>
    /// Saves after a 0.3 s wait; each Enter, Left or Right starts its own coroutine, so quick
    /// repeated presses produce repeated saves.
    /// </summary>
    IEnumerator SaveGameSettingsCorute()
    {
    yield return new WaitForSeconds(0.3f);
    SaveController.SaveGameSettings();
    }

    /// <summary>
    /// Blocked during a rebind and its cooldown; on page 1 it steps back to page 0, on page 0 it
    /// leaves settings, and on the level list it returns to the main menu.
    /// </summary>
    public void Back()
    {
     if (KeySet_0 == false && KeySetCan == true)
     {
     if (Menu_ID == 4)
     {
      if (Settings_CategoryID == 0)
      {
      Settings_Off();
      }

      if (Settings_CategoryID == 1)
      {
       Settings_CategoryID = 0;
       ChooseSettingsCategory();
      }
     }

     if(Menu_ID == 5)
     {
       Levels_Off();
     }

     }
    }


    /// <summary>
    /// Changes the value on the current row, or switches page when on the header row, then
    /// schedules a save.
    /// </summary>
    public void Right()
    {
     if (Menu_ID == 4)
     {
      if (Settings_ID == 0)
      {
       // Page index is capped at 1 so Right on the header never goes past the key page.
       if (Settings_CategoryID <= 0)
       {
        Settings_CategoryID = Settings_CategoryID + 1;
       }
       // ChooseSettingsCategory sets Settings_ID back to 0, so none of the row blocks below act on
       // the same press.
       ChooseSettingsCategory();
      }


      if (Settings_CategoryID == 0)
      {
       if (Settings_ID == 1)
       {
        ResID = ResID + 1;
        if (ResID >= Res_X_List.Length)
        {
         ResID = 0;
        }
        SelectResol();
       }

       if (Settings_ID == 2)
       {
        // Quality runs opposite to the other rows: Right lowers QualID and Left raises it, both
        // wrapping.
        QualID--;
        if (QualID <= -1)
        {
         QualID = Qual_Name.Length - 1;
        }
        SelectQual();
       }

       if (Settings_ID == 3)
       {
        LangID++;
        if (LangID >= Lang_Name.Length)
        {
         LangID = 0;
        }
        SelectLang();
       }

       if (Settings_ID == 4)
       {
        VsincID++;
        if (VsincID >= Vsinc_Name.Length)
        {
         VsincID = 0;
        }
        SelectVsinc();
       }


       if (Settings_ID == 5)
       {
        // Allows BrighID up to 5, the highest value SelectBrigh maps.
        if(BrighID <= 4)
        {
         BrighID = BrighID + 1;
        }
        SelectBrigh();
       }

       if (Settings_ID == 6)
       {
        // Caps VolID at 10, giving full volume 1.0 in SelectVol.
        if(VolID <= 9)
        {
         VolID = VolID + 1;
        }
        SelectVol();
       }

       if (Settings_ID == 7)
       {
        SSAOID++;
        if (SSAOID >= On_Off.Length)
        {
         SSAOID = 0;
        }
        SelectSSAO();
       }

       if (Settings_ID == 8)
       {
        AntialID++;
        if (AntialID >= On_Off.Length)
        {
         AntialID = 0;
        }
        SelectAntial();
       }

       if (Settings_ID == 9)
       {
        SubID++;
        if (SubID >= On_Off.Length)
        {
         SubID = 0;
        }
        SelectSub();
       }


      }


      if (Settings_CategoryID == 1)
      {
       if (Settings_ID == 1)
       {
        // Caps MSensID at 10, i.e. sensitivity 2.0.
        if(MSensID <= 9)
        {
         MSensID = MSensID + 1;
        }
        SelectMSens();
       }

       if (Settings_ID == 2)
       {
        MSoftID++;
        if (MSoftID >= 2)
        {
         MSoftID = 0;
        }
        SelectMSoft();
       }

       if (Settings_ID == 3)
       {
        YInvertID++;
        if (YInvertID >= 2)
        {
         YInvertID = 0;
        }
        SelectYInvert();
       }

       if (Settings_ID == 4)
       {
        HeadBobID++;
        if (HeadBobID >= 2)
        {
         HeadBobID = 0;
        }
        SelectHeadBob();
       }

      }
     }



     if(Menu_ID == 5)
     {
      Levels_ID++;
      if (Levels_ID >= Levels.Length)
      {
       Levels_ID = 0;
      }
      Levels_Glow_Func();
     }

    StartCoroutine(SaveGameSettingsCorute());

    }






    /// <summary>
    /// Mirror of Right: steps values the other way with the same wraps, except quality, which rises
    /// here.
    /// </summary>
    public void Left()
    {
     if (Menu_ID == 4)
     {
      if (Settings_ID == 0)
      {
       if (Settings_CategoryID >= 1)
       {
        Settings_CategoryID = Settings_CategoryID - 1;
       }
       ChooseSettingsCategory();
      }


      if (Settings_CategoryID == 0)
      {
       if (Settings_ID == 1)
       {
        ResID--;
        if (ResID <= -1)
        {
         ResID = Res_X_List.Length - 1;
        }
        SelectResol();
       }

       if (Settings_ID == 2)
       {
        QualID++;
        if (QualID >= Qual_Name.Length)
        {
         QualID = 0;
        }
        SelectQual();
       }

       if (Settings_ID == 3)
       {
        LangID--;
        if (LangID <= -1)
        {
         LangID = Lang_Name.Length - 1;
        }
        SelectLang();
       }

       if (Settings_ID == 4)
       {
        VsincID--;
        if (VsincID <= -1)
        {
         VsincID = Vsinc_Name.Length - 1;
        }
        SelectVsinc();
       }

       if (Settings_ID == 5)
       {
        // Lets BrighID fall to -2, the lowest value SelectBrigh maps (0.4).
        if(BrighID >= -1)
        {
         BrighID = BrighID - 1;
        }
        SelectBrigh();
       }

       if (Settings_ID == 6)
       {
        // Stops VolID at 0, i.e. silence.
        if(VolID >= 1)
        {
         VolID = VolID - 1;
        }
        SelectVol();
       }

       if (Settings_ID == 7)
       {
        SSAOID--;
        if (SSAOID <= -1)
        {
         SSAOID = On_Off.Length - 1;
        }
        SelectSSAO();
       }

       if (Settings_ID == 8)
       {
        AntialID--;
        if (AntialID <= -1)
        {
         AntialID = On_Off.Length - 1;
        }
        SelectAntial();
       }

       if (Settings_ID == 9)
       {
        SubID--;
        if (SubID <= -1)
        {
         SubID = On_Off.Length - 1;
        }
        SelectSub();
       }

       
      }


      if (Settings_CategoryID == 1)
      {
       if (Settings_ID == 1)
       {
        // Lets MSensID fall to -9, i.e. sensitivity 0.1.
        if(MSensID >= -8)
        {
         MSensID = MSensID - 1;
        }
        SelectMSens();
       }

       if (Settings_ID == 2)
       {
        MSoftID--;
        if (MSoftID <= -1)
        {
         MSoftID = 1;
        }
        SelectMSoft();
       }

       if (Settings_ID == 3)
       {
        YInvertID--;
        if (YInvertID <= -1)
        {
         YInvertID = 1;
        }
        SelectYInvert();
       }

       if (Settings_ID == 4)
       {
        HeadBobID--;
        if (HeadBobID <= -1)
        {
         HeadBobID = 1;
        }
        SelectHeadBob();
       }

      }

     }


     if(Menu_ID == 5)
     {
      Levels_ID--;
      if (Levels_ID <= -1)
      {
       Levels_ID = Levels.Length - 1;
      }
      Levels_Glow_Func();
     }

     StartCoroutine(SaveGameSettingsCorute());

    }




    /// <summary>
    /// The settings part is gated by the rebind flags; the main-menu part below is not.
    /// </summary>
    public void Up()
    {
    if (KeySet_0 == false && KeySetCan == true)
    {

     if (Menu_ID == 4)
     {
      Settings_ID--;
      // Wrapping above row 0 lands on the last row of the current page.
      if (Settings_ID <= -1)
      {
       if (Settings_CategoryID == 0)
       {
        Settings_ID = Settings_Glow_GO.Length - 1;
       }

       if (Settings_CategoryID == 1)
       {
        Settings_ID = Settings_Glow_GO2.Length - 1;
       }
      }

     Settings_Glow_Func();

     Selector_Transf();
     }
    }

    // Runs whenever Menu_ID is 0, whatever the rebind flags are.
    if (Menu_ID == 0)
     {
      MenuMain_ID--;
      if(MenuMain_ID <= -1)
      {
       MenuMain_ID = MenuMain_GO.Length - 1;
      }

      MenuMain_Glow_Func();
     }

    }

    public void Down()
    {
    if (KeySet_0 == false && KeySetCan == true)
    {

     if (Menu_ID == 4)
     {
      Settings_ID++;
      // Past the last row of the active page wraps back to the header row.
      if (Settings_CategoryID == 0 && Settings_ID >= Settings_Glow_GO.Length)
      {
       Settings_ID = 0;
      }

      if (Settings_CategoryID == 1 && Settings_ID >= Settings_Glow_GO2.Length)
      {
       Settings_ID = 0;
      }

     Settings_Glow_Func();

     Selector_Transf();
     }
    }

     if (Menu_ID == 0)
     {
      MenuMain_ID++;
      if(MenuMain_ID >= MenuMain_GO.Length)
      {
       MenuMain_ID = 0;
      }

      MenuMain_Glow_Func();
     }

    }

    /// <summary>
    /// Shows only the active page's block and puts the cursor on its header row.
    /// </summary>
    public void ChooseSettingsCategory()
    {
     if (Settings_CategoryID == 0)
     {
      SettingsBlock.SetActive(true);
      SettingsBlock2.SetActive(false);
      Settings_ID = 0;
      Settings_Glow_Func();
     }

     if (Settings_CategoryID == 1)
     {
      SettingsBlock2.SetActive(true);
      SettingsBlock.SetActive(false);
      Settings_ID = 0;
      Settings_Glow_Func();
     }
    }


    /// <summary>
    /// Opens settings from the main menu with the cursor on the header row and the main glow
    /// dimmed; ResID is cached so an unconfirmed resolution preview can be undone on exit.
    /// </summary>
    public void Settings_On()
    {
    SettingsSelect.gameObject.SetActive(false);
    MenuMain_Glow.gameObject.GetComponent<Image>().color = ColorGlow_Off;
    Settings_ID = 0;
    Menu_ID = 4;
    ChooseSettingsCategory();
    Menu_2_Glow.gameObject.SetActive(true);
    Settings_Glow_Func();
    Selector_Transf();
    // Settings_ID was just set to 0, so this colours the header row of page 0.
    Setting[Settings_ID].GetComponent<Text>().color = ColorText_On;
    ResID_Cash = ResID;
    BackButton.SetActive(true);
    }

    /// <summary>
    /// Closes settings back to page 0 of the main menu, discarding a resolution preview that was
    /// shown but never confirmed.
    /// </summary>
    public void Settings_Off()
    {
    MenuMain_Glow.gameObject.GetComponent<Image>().color = ColorGlow_On;
    Settings_ID = 0;
    Menu_ID = 0;
    Settings_CategoryID = 0;
    SettingsBlock.SetActive(false);
    SettingsBlock2.SetActive(false);
    Menu_2_Glow.gameObject.SetActive(false);
    SettingsSelect.gameObject.SetActive(false);
     Res_String = Res_Fact[0] + " X " + Res_Fact[1];
    // A label that differs from the committed size and is still in ColorText_Off marks an
    // unconfirmed preview, so the label, colour and ResID are reverted.
    if (Res_String != Setting[1].GetComponent<Text>().text && Setting[1].GetComponent<Text>().color == ColorText_Off)
    {
     Setting[1].GetComponent<Text>().text = Res_Fact[0] + " X " + Res_Fact[1];
     Setting[1].GetComponent<Text>().color = ColorText_On;
     ResID = ResID_Cash;
    }
    BackButton.SetActive(false);
    }


    /// <summary>
    /// Opens the level list with the first level highlighted and the main glow dimmed.
    /// </summary>
    public void Levels_On()
    {
     MenuMain_Glow.gameObject.GetComponent<Image>().color = ColorGlow_Off;
     Menu_ID = 5;
     Levels_ID = 0;
     Levels_Glow_Func();
     LevelsBlock.SetActive(true);
     BackButton.SetActive(true);
    }

    public void Levels_Off()
    {
    MenuMain_Glow.gameObject.GetComponent<Image>().color = ColorGlow_On;
    Menu_ID = 0;
    LevelsBlock.SetActive(false);
    BackButton.SetActive(false);
    }





    /// <summary>
    /// Shows the resolution at ResID as a preview; the Off colour marks it unconfirmed until Enter
    /// calls ResolSet.
    /// </summary>
    public void SelectResol()
    {
    Setting[Settings_ID].GetComponent<Text>().text = Res_X_List[ResID] + " X " + Res_Y_List[ResID];
    Setting[Settings_ID].GetComponent<Text>().color = ColorText_Off;
    }

    /// <summary>
    /// Commits the previewed resolution by copying width and height into Res_Fact and marking the
    /// label confirmed.
    /// </summary>
    public void ResolSet()
    {
    Setting[Settings_ID].GetComponent<Text>().color = ColorText_On;

    Res_Fact[0] = Res_X_List[ResID];
    Res_Fact[1] = Res_Y_List[ResID];
    Debug.Log("Resolution Set - " + Res_X_List[ResID] + " X " + Res_Y_List[ResID]);
    }

    public void SelectQual()
    {
    Setting[Settings_ID].GetComponent<Text>().text = Qual_Name[QualID];
    // QualID is used both as a Qual_Name index and as the Unity quality level, so Qual_Name must
    // follow the project's quality level order.
    QualitySettings.SetQualityLevel(QualID);
    }

    public void SelectLang()
    {
    Setting[Settings_ID].GetComponent<Text>().text = Lang_Name[LangID];
    Lang_Choose();
    }


    /// <summary>
    /// Reloads localized text, then resizes the main glow because label lengths change with the
    /// language.
    /// </summary>
    public void Lang_Choose()
    {
     LocalizationComp.LoadText();
     MenuMain_Glow_Func();
    }

    public void SelectVsinc()
    {
    Setting[Settings_ID].GetComponent<Text>().text = Vsinc_Name[VsincID];
    // VsincID is used directly as Unity's vSyncCount, so Vsinc_Name entries line up with 0, 1, 2
    // and so on.
    QualitySettings.vSyncCount = VsincID;
    }

    /// <summary>
    /// Maps BrighID steps to a factor 0.2 apart: -2→0.4, -1→0.6, 0→0.8, 1→1.0, up to 5→1.8; any
    /// other value leaves BrighFloat unchanged.
    /// </summary>
    public void SelectBrigh()
    {
    if(BrighID == 1)
    {
     BrighFloat = 1f;
    }

    if(BrighID == 2)
    {
     BrighFloat = 1.2f;
    }

    if(BrighID == 3)
    {
     BrighFloat = 1.4f;
    }

    if(BrighID == 4)
    {
     BrighFloat = 1.6f;
    }

    if(BrighID == 5)
    {
     BrighFloat = 1.8f;
    }

    if(BrighID == 0)
    {
     BrighFloat = 0.8f;
    }

    if(BrighID == -1)
    {
     BrighFloat = 0.6f;
    }

    if(BrighID == -2)
    {
     BrighFloat = 0.4f;
    }

    Setting[Settings_ID].GetComponent<Text>().text = ("" + BrighFloat);
    }



    /// <summary>
    /// Cancels a pending rebind by writing back the binding stored in KeyCodeCashReset and showing
    /// it again.
    /// </summary>
    IEnumerator KeySetReset()
    {

     if (Settings_ID == FirstKeyID)
     {
      KeyManager.EnterKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 1)
     {
      KeyManager.ForwMovKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 2)
     {
      KeyManager.BackMovKey = KeyCodeCashReset;
     }
     if (Settings_ID == FirstKeyID + 3)
     {
      KeyManager.LeftMovKey = KeyCodeCashReset;
     }
     if (Settings_ID == FirstKeyID + 4)
     {
      KeyManager.RightMovKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 5)
     {
      KeyManager.JumpKey = KeyCodeCashReset;
     }


     if (Settings_ID == FirstKeyID + 6)
     {
      KeyManager.RunKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 7)
     {
      KeyManager.BackKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 8)
     {
      KeyManager.FlashlightKey = KeyCodeCashReset;
     }


     if (Settings_ID == FirstKeyID + 9)
     {
      KeyManager.UpKey = KeyCodeCashReset;
     }


     if (Settings_ID == FirstKeyID + 10)
     {
      KeyManager.DownKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 11)
     {
      KeyManager.LeftKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 12)
     {
      KeyManager.RightKey = KeyCodeCashReset;
     }

     if (Settings_ID == FirstKeyID + 13)
     {
      KeyManager.InventarKey = KeyCodeCashReset;
     }



    KeyChangeGlow.gameObject.SetActive(false);



    Setting2[Settings_ID].GetComponent<Text>().text = (KeyCodeCashReset.ToString());

    // KeySet_0 stays true for 0.3 s after the restore, so Up, Down and Back stay blocked for that
    // time.
    yield return new WaitForSeconds(0.3f);

    KeySet_0 = false;
    }


  /// <summary>
  /// Ends the cooldown started by KeySet or KeySetDone.
  /// </summary>
  IEnumerator KeySetTimer()
  {
   yield return new WaitForSeconds(0.3f);
   KeySetCan = true;
  }


 /// <summary>
 /// Writes the captured key into the Key_Manager field for the current row, shows it, closes
 /// capture mode and saves at once instead of after the usual delay.
 /// </summary>
 public void KeySetDone()
 {

  if (Settings_ID == FirstKeyID)
  {
   KeyManager.EnterKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 1)
  {
   KeyManager.ForwMovKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 2)
  {
   KeyManager.BackMovKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 3)
  {
   KeyManager.LeftMovKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 4)
  {
   KeyManager.RightMovKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 5)
  {
   KeyManager.JumpKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 6)
  {
   KeyManager.RunKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 7)
  {
   KeyManager.BackKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 8)
  {
   KeyManager.FlashlightKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 9)
  {
   KeyManager.UpKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 10)
  {
   KeyManager.DownKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 11)
  {
   KeyManager.LeftKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 12)
  {
   KeyManager.RightKey = KeyCodeCash;
  }

  if (Settings_ID == FirstKeyID + 13)
  {
   KeyManager.InventarKey = KeyCodeCash;
  }

  KeyChangeGlow.gameObject.SetActive(false);

  KeySet_Text();
  KeySet_0 = false;
  // KeySetCan stays false for 0.3 s, blocking navigation and a new rebind right after a key is
  // set.
  KeySetCan = false;
  StartCoroutine(KeySetTimer());
  SaveController.SaveGameSettings();
 }


 /// <summary>
 /// Restores all 14 bindings from Key_Manager.DefaultKeyCode, indices 0 to 13 in the same order as
 /// the key rows, then refreshes every label.
 /// </summary>
 public void ResetKeys()
 {
  KeyManager.EnterKey = KeyManager.DefaultKeyCode[0];
  KeyManager.ForwMovKey = KeyManager.DefaultKeyCode[1];
  KeyManager.BackMovKey = KeyManager.DefaultKeyCode[2];
  KeyManager.LeftMovKey = KeyManager.DefaultKeyCode[3];
  KeyManager.RightMovKey = KeyManager.DefaultKeyCode[4];
  KeyManager.JumpKey = KeyManager.DefaultKeyCode[5];
  KeyManager.RunKey = KeyManager.DefaultKeyCode[6];
  KeyManager.BackKey = KeyManager.DefaultKeyCode[7];
  KeyManager.FlashlightKey = KeyManager.DefaultKeyCode[8];
  KeyManager.UpKey = KeyManager.DefaultKeyCode[9];
  KeyManager.DownKey = KeyManager.DefaultKeyCode[10];
  KeyManager.LeftKey = KeyManager.DefaultKeyCode[11];
  KeyManager.RightKey = KeyManager.DefaultKeyCode[12];
  KeyManager.InventarKey = KeyManager.DefaultKeyCode[13];

  LoadKeysText();
 }


 public void KeySet_Text()
 {
  Setting2[Settings_ID].GetComponent<Text>().text = (KeyCodeCash.ToString());
 }




 /// <summary>
 /// Starts a rebind on the current key row: remembers the current binding for a possible cancel,
 /// moves the capture glow to the row and shows NONE until a key is pressed.
 /// </summary>
 public void KeySet()
 {
  if (KeySet_0 == false && KeySetCan == true)
  {
   if (Settings_ID == FirstKeyID)
   {
    KeyCodeCashReset = KeyManager.EnterKey;
   }

   if (Settings_ID == FirstKeyID + 1)
   {
    KeyCodeCashReset = KeyManager.ForwMovKey;
   }

   if (Settings_ID == FirstKeyID + 2)
   {
    KeyCodeCashReset = KeyManager.BackMovKey;
   }

   if (Settings_ID == FirstKeyID + 3)
   {
    KeyCodeCashReset = KeyManager.LeftMovKey;
   }

   if (Settings_ID == FirstKeyID + 4)
   {
    KeyCodeCashReset = KeyManager.RightMovKey;
   }

   if (Settings_ID == FirstKeyID + 5)
   {
    KeyCodeCashReset = KeyManager.JumpKey;
   }

   if (Settings_ID == FirstKeyID + 6)
   {
    KeyCodeCashReset = KeyManager.RunKey;
   }

   if (Settings_ID == FirstKeyID + 7)
   {
    KeyCodeCashReset = KeyManager.BackKey;
   }

   if (Settings_ID == FirstKeyID + 8)
   {
    KeyCodeCashReset = KeyManager.FlashlightKey;
   }

   if (Settings_ID == FirstKeyID + 9)
   {
    KeyCodeCashReset = KeyManager.UpKey;
   }

   if (Settings_ID == FirstKeyID + 10)
   {
    KeyCodeCashReset = KeyManager.DownKey;
   }

   if (Settings_ID == FirstKeyID + 11)
   {
    KeyCodeCashReset = KeyManager.LeftKey;
   }

   if (Settings_ID == FirstKeyID + 12)
   {
    KeyCodeCashReset = KeyManager.RightKey;
   }

   if (Settings_ID == FirstKeyID + 13)
   {
    KeyCodeCashReset = KeyManager.InventarKey;
   }


   KeyChangeGlow.gameObject.SetActive(true);

   KeyChangeGlow.position = new Vector3(KeyChangeGlow.position.x, Settings_Glow_GO2[Settings_ID].position.y , KeyChangeGlow.position.z);

   Setting2[Settings_ID].GetComponent<Text>().text = ("NONE");

   KeySet_0 = true;
   // Clearing KeySetCan for 0.3 s means AnyKeyFunc ignores keys pressed in that window, such as
   // the one that started the capture.
   KeySetCan = false;
   StartCoroutine(KeySetTimer());
  }

 }

    public void SelectVol()
    {
    // VolID 0 to 10 maps to global listener volume 0.0 to 1.0, e.g. 7 gives 0.7.
    VolFloat = VolID / 10f;
    Setting[Settings_ID].GetComponent<Text>().text = ("" + VolFloat);

    AudioListener.volume = VolFloat;
    }

    public void SelectSSAO()
    {
    Setting[Settings_ID].GetComponent<Text>().text = On_Off[SSAOID];
    }

    public void SelectAntial()
    {
    Setting[Settings_ID].GetComponent<Text>().text = On_Off[AntialID];
    }

    public void SelectSub()
    {
    Setting[Settings_ID].GetComponent<Text>().text = On_Off[SubID];
    }

    public void SelectMSoft()
    {
    Setting2[Settings_ID].GetComponent<Text>().text = On_Off[MSoftID];
    }

    public void SelectYInvert()
    {
    Setting2[Settings_ID].GetComponent<Text>().text = On_Off[YInvertID];
    }

    public void SelectHeadBob()
    {
    Setting2[Settings_ID].GetComponent<Text>().text = On_Off[HeadBobID];
    }


    public void SelectMSens()
    {
    // Dividing by 10f keeps the fraction; integer division would drop steps such as 0.3.
    MSensFloat = 1 + MSensID / 10f;
    Setting2[Settings_ID].GetComponent<Text>().text = ("" + MSensFloat);
    }


}
