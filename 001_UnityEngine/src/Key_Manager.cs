/*
 * Keeps the game's input bindings: keyboard KeyCodes, input axis and button names, and which
 * gamepad button does which action. Awake first copies the inspector keys into the default arrays,
 * then applies any alternate gamepad layout and moves the menu's button icons to match. Update
 * polls CheckGamepad on a timer; when the menu reports a different gamepad type than the player's
 * ButtonsController holds, SetButtonsIcon re-applies the layout and swaps the icon set.
 * DefaultKeysSet, DefaultKeysSave and FactKeyCodeSet share one fixed slot order, so the key fields
 * and the two arrays must be changed together.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class Key_Manager : MonoBehaviour
{
    public bool New_Input_Mode;
    public bool Raskladka_NewClassic;
    public bool Raskladka_A_Use_X_Jump_Y_Rel;

    public MenuScriptMain Menu_Script;

    public ButtonsController Buttons_Controller_Menu;

    public CButton GP_UseButton;

    /// <summary>
    /// Gamepad roles used when no alternate layout is on: Y jumps, X reloads, B brakes, the right
    /// trigger accelerates and the left trigger reverses. Awake or the Change_Raskladka methods
    /// overwrite them.
    /// </summary>
    public CButton GP_JumpButton = CButton.Y;
    public CButton GP_ReloadButton = CButton.X;
    public CButton GP_BrakeButton = CButton.B;
    public CButton GP_UseButton_Syst;
    public CAxis GP_CarGaz = CAxis.RT;
    public CAxis GP_CarGazReverse = CAxis.LT;

    public bool NewGamepadInput =true;

    /// <summary>
    /// Countdown in unscaled seconds until the next CheckGamepad. The first poll comes after 0.2 s
    /// and later ones every 0.7 s.
    /// </summary>
    float NewGamepadInput_Update = 0.2f;
    public string GamepadName;

    [Header("Param_______________________________________________________")]
    public bool GamepadCanUse=true;

    public int TestVersion=120691;

    [Header("В Стрингах - ключи геймпада ___ В Кеях - ключи клавы ")]
    public string NULL = "";

    public bool DefKeySave = true;

    [Header("Keys  - Фактические кнопки ________________________________________________________")]
    public string UpDown = "Up";
    public string LeftRight = "Up";
    public string ForwardBack_Mov = "ForwardBack_Mov";
    public string LeftRight_Mov = "LeftRight_Mov";
	public string Enter = "E";
	public string Back = "Back";
    public string Mouse_X = "Mouse X";
    public string Mouse_Y = "Mouse Y";
    public string Mouse_X_Gamepad = "Mouse X_Gamepad";
    public string Mouse_Y_Gamepad = "Mouse Y_Gamepad";
    public string Jump_Gamepad = "Jump_Gamepad";
    public string Run_Gamepad = "Run_Gamepad";
    public string Sit_Gamepad = "Sit_Gamepad";
    public string Flashlight_Gamepad = "Flashlight_Gamepad";
    public string Invent_Gamepad = "Invent_Gamepad";
    public string Attack_Gamepad = "Attack_Gamepad";
    public string Reload_Gamepad = "Reload";
    public string Menu_Gamepad = "MenuGamepad";
    public string Medic_Act_Gamepad ="Medic_Act";
    public string Photomode_Gamepad ="Photomode";
    public string Car_Transmis = "Car_Transmis";
    public string Autotarget = "Autotarget_Xbox";
    public string Inventar_List ="Inventar_List";

    [Space(20)]

    public KeyCode EscapeKey = KeyCode.Escape;
    public KeyCode Photomode_Key = KeyCode.P;
	public KeyCode Reverse_Key = KeyCode.S;
	public KeyCode Trans_Plus_Key = KeyCode.Alpha2;
	public KeyCode Trans_Minus_Key = KeyCode.Alpha1;
	public KeyCode Probel = KeyCode.Space;
	public KeyCode ItemOff = KeyCode.Alpha1;

    public string Car_Forw_Back = "Car_Forw_Back";
    public string Car_Left_Right = "Car_Left_Right";
    public string MouseScrollWheel = "MouseScrollWheel";

    [Header("GamepadMap_______________________________________________________")]

    public bool Raskladka_NewClassic_Map;
    public bool Raskladka_A_Use_X_Jump_Y_Rel_Map;

    Vector3 CashPose;

    /// <summary>
    /// Button icon transforms that Awake moves when a map layout flag is set. Slots 0 to 5 are
    /// used, so at least six entries are needed when either map flag is on.
    /// </summary>
    public Transform[] ButtonFuncTr;
   
    public int GamepadID;

    public bool Attack_GamepadState;
    public bool Attack_GamepadState_UP;

    int minIndex = 1;


    public KeyCode EnterKey;
    public KeyCode ReloadKey;

    public KeyCode Medic_Act_Key;

	public KeyCode ForwMovKey;
	public KeyCode BackMovKey;
	public KeyCode LeftMovKey;
	public KeyCode RightMovKey;
	public KeyCode JumpKey;
    public KeyCode RunKey;

	public KeyCode BackKey;

	public KeyCode FlashlightKey;

	public KeyCode UpKey;
	public KeyCode DownKey;
	public KeyCode LeftKey;
	public KeyCode RightKey;

    public KeyCode InventarKey;

    public KeyCode SitKey;

	public KeyCode LeftMouse;
	public KeyCode RightMouse;

	public int UpKeyID;

    [Header("______________________________________________")]

    public KeyCode ActualKeyID;


    public KeyCode Mouse0;
    public KeyCode Mouse1;

    /// <summary>
    /// Slot order shared by the set, save and fact methods. Slots 0 to 16 hold Enter, Reload, the
    /// four move keys, Jump, Run, Back, Flashlight, the four Up/Down/Left/Right keys, Inventory,
    /// Sit and Medic.
    /// </summary>
    public KeyCode[] DefaultKeyCode;
    /// <summary>
    /// Second array in the same scheme: 0 Photomode, 1 Reverse, 2 gear up, 3 gear down, 4 right
    /// mouse.
    /// </summary>
    public KeyCode[] DefaultKeyCode2;
    public KeyCode[] FactKeyCode;
    public KeyCode[] FactKeyCode2;
	
    [Header(" Win Fast______________________________________________")]
	public KeyCode Win_Fast;
	
	
	/// <summary>
	/// Turns a KeyCode name into a shorter label for display; names with no match come back
	/// unchanged. Short picks the form: 0 gives the long label, 1 gives a word, and 2 gives an
	/// arrow glyph for the arrow keys. For example "UpArrow" gives "U Arrow", "Up" or "↑ ", and
	/// "Alpha3" gives "KEY 3". The checks run one after another, but no replacement text matches a
	/// later check, so at most one rule applies.
	/// </summary>
	public string GetKeyName(string _Name, int Short = 0)
	{
		string CashKey = "KEY ";
		
		if (_Name == "Alpha0"){_Name=CashKey+ "0";}
		if (_Name == "Alpha1"){_Name=CashKey+ "1";}
		if (_Name == "Alpha2"){_Name=CashKey+ "2";}
		if (_Name == "Alpha3"){_Name=CashKey+ "3";}
		if (_Name == "Alpha4"){_Name=CashKey+ "4";}
		if (_Name == "Alpha5"){_Name=CashKey+ "5";}
		if (_Name == "Alpha6"){_Name=CashKey+ "6";}
		if (_Name == "Alpha7"){_Name=CashKey+ "7";}
		if (_Name == "Alpha8"){_Name=CashKey+ "8";}
		if (_Name == "Alpha9"){_Name=CashKey+ "9";}		
		
		if (_Name == "Mouse0") {_Name="LMB";}
		if (_Name == "Mouse1") {_Name="RMB";}
		if (_Name == "Escape") {_Name="Esc";}
		if (_Name == "Return") {_Name="Enter";if (Short == 1){_Name="Ent";}}
		if (_Name == "Keypad0") {_Name="Num0";}
		if (_Name == "Keypad1") {_Name="Num1";}
		if (_Name == "Keypad2") {_Name="Num2";}
		if (_Name == "Keypad3") {_Name="Num3";}
		if (_Name == "Keypad4") {_Name="Num4";}
		if (_Name == "Keypad5") {_Name="Num5";}
		if (_Name == "Keypad6") {_Name="Num6";}
		if (_Name == "Keypad7") {_Name="Num7";}
		if (_Name == "Keypad8") {_Name="Num8";}
		if (_Name == "Keypad9") {_Name="Num9";}
		
		if (_Name == "RightShift")   {_Name="R Shift";}
		if (_Name == "LeftShift")	 {_Name="L Shift";}
		if (_Name == "RightControl") {_Name="R Ctrl";}
		if (_Name == "LeftControl")  {_Name="L Ctrl";}
		if (_Name == "LeftAlt") 	 {_Name="L Alt";}
		if (_Name == "RightAlt") 	 {_Name="R Alt";}
		
		if (_Name == "RightArrow") 	 {_Name="R Arrow"; if (Short == 1){_Name="Right";} if (Short == 2){_Name="→ ";}}
		if (_Name == "LeftArrow") 	 {_Name="L Arrow"; if (Short == 1){_Name="Left";}  if (Short == 2){_Name="← ";}}
		if (_Name == "UpArrow") 	 {_Name="U Arrow"; if (Short == 1){_Name="Up";}    if (Short == 2){_Name="↑ ";}}
		if (_Name == "DownArrow")	 {_Name="D Arrow"; if (Short == 1){_Name="Down";}  if (Short == 2){_Name="↓ ";}}
		
		if (_Name == "CapsLock")  {_Name="Caps L";}
		if (_Name == "PageUp") {_Name="Page U";}
		if (_Name == "PageDown") {_Name="Page D";}
		
		
	return _Name;
	}
	
	
	/// <summary>
	/// Copies the stored defaults back into the live key fields. DefaultKeyCode needs at least 17
	/// entries and DefaultKeyCode2 at least 5.
	/// </summary>
	public void DefaultKeysSet() //Установка дефолтных кнопок
	{
		
		EnterKey 		= DefaultKeyCode[0];
		ReloadKey	 	= DefaultKeyCode[1];
		ForwMovKey 		= DefaultKeyCode[2];
		BackMovKey 		= DefaultKeyCode[3];
		LeftMovKey		= DefaultKeyCode[4];
		RightMovKey		= DefaultKeyCode[5];
		JumpKey 		= DefaultKeyCode[6];
		RunKey 			= DefaultKeyCode[7];
		BackKey 		= DefaultKeyCode[8];
		FlashlightKey 	= DefaultKeyCode[9];
		UpKey 			= DefaultKeyCode[10];
		DownKey 		= DefaultKeyCode[11];
		LeftKey 		= DefaultKeyCode[12];
		RightKey 		= DefaultKeyCode[13];
		InventarKey 	= DefaultKeyCode[14];
		SitKey 			= DefaultKeyCode[15];    
  		Medic_Act_Key   = DefaultKeyCode[16];    
		
        Photomode_Key   = DefaultKeyCode2[0];
    	Reverse_Key		= DefaultKeyCode2[1];
	    Trans_Plus_Key	= DefaultKeyCode2[2];
	    Trans_Minus_Key	= DefaultKeyCode2[3];
    	RightMouse		= DefaultKeyCode2[4];

	}
	
	/// <summary>
	/// Writes the current key fields into the default arrays, using the same slot order as
	/// DefaultKeysSet. Awake calls it when DefKeySave is on, so the inspector values become the
	/// defaults that a later reset restores.
	/// </summary>
	public void DefaultKeysSave() //Сохранить дефолтные кнопки
	{

		if (DefaultKeyCode.Length >= 5)
		{
		DefaultKeyCode[0] = EnterKey;
		DefaultKeyCode[1] = ReloadKey;
		DefaultKeyCode[2] = ForwMovKey;
		DefaultKeyCode[3] = BackMovKey;
		DefaultKeyCode[4] = LeftMovKey;
		DefaultKeyCode[5] = RightMovKey;
		DefaultKeyCode[6] = JumpKey;
		DefaultKeyCode[7] = RunKey;
		DefaultKeyCode[8] = BackKey;
		DefaultKeyCode[9] = FlashlightKey;
		DefaultKeyCode[10]= UpKey;
		DefaultKeyCode[11]= DownKey;
		DefaultKeyCode[12]= LeftKey;
		DefaultKeyCode[13]= RightKey;
		DefaultKeyCode[14]= InventarKey;
		DefaultKeyCode[15]= SitKey;
		DefaultKeyCode[16]= Medic_Act_Key;
        DefaultKeyCode2[0]= Photomode_Key;
    	DefaultKeyCode2[1]= Reverse_Key;
    	DefaultKeyCode2[2]= Trans_Plus_Key;
    	DefaultKeyCode2[3]= Trans_Minus_Key;
    	DefaultKeyCode2[4]= RightMouse;

		}
    }

	
	
	/// <summary>
	/// Builds new fact arrays the same length as the default arrays and fills them from the current
	/// key fields, in the shared slot order. Because the arrays are new, any old FactKeyCode
	/// reference keeps its old contents.
	/// </summary>
	public void FactKeyCodeSet() //Установка фактических кнопок из дефолтных после проверки
	{
		FactKeyCode = new KeyCode[DefaultKeyCode.Length];
		FactKeyCode2 = new KeyCode[DefaultKeyCode2.Length];

		FactKeyCode[0] = EnterKey;
		FactKeyCode[1] = ReloadKey;
		FactKeyCode[2] = ForwMovKey;
		FactKeyCode[3] = BackMovKey;
		FactKeyCode[4] = LeftMovKey;
		FactKeyCode[5] = RightMovKey;
		FactKeyCode[6] = JumpKey;
		FactKeyCode[7] = RunKey;
		FactKeyCode[8] = BackKey;
		FactKeyCode[9] = FlashlightKey;
		FactKeyCode[10]= UpKey;
		FactKeyCode[11]= DownKey;
		FactKeyCode[12]= LeftKey;
		FactKeyCode[13]= RightKey;
		FactKeyCode[14]= InventarKey;
		FactKeyCode[15]= SitKey;
		FactKeyCode[16]= Medic_Act_Key;
        FactKeyCode2[0]= Photomode_Key;
    	FactKeyCode2[1]= Reverse_Key;
    	FactKeyCode2[2]= Trans_Plus_Key;
    	FactKeyCode2[3]= Trans_Minus_Key;
    	FactKeyCode2[4]= RightMouse;
    }

	
	/// <summary>
	/// The countdown only runs while NewGamepadInput is true. It uses unscaled time, so detection
	/// keeps working while the game is paused with timeScale 0.
	/// </summary>
	void Update()
	{
		if (NewGamepadInput == true)
		{ 
			         
             NewGamepadInput_Update -= Time.unscaledDeltaTime;

		if (NewGamepadInput_Update <= 0f)
		{
			CheckGamepad();
			NewGamepadInput_Update = 0.7f;
		}


		}
	}

	int count;
	
	/// <summary>
	/// Takes the gamepad type from the menu. The icons are only refreshed when the player's
	/// ButtonsController holds a different ID. SetButtonsIcon then stores the new ID on that
	/// controller, so each change triggers one refresh rather than one per poll.
	/// </summary>
	public void CheckGamepad() // Проверка на подключенный геймпад
	{
		if (Menu_Script)
		{

				GamepadID = Menu_Script.GamepadID;
		
			if (Menu_Script &&   Menu_Script.Player_Controller && Menu_Script.Player_Controller.Buttons_Controller && Menu_Script.Player_Controller.Buttons_Controller.GamepadID != GamepadID)
			{
					SetButtonsIcon();
			}
		}



	}


    /// <summary>
    /// Does the opposite of CheckGamepad: it pushes this manager's GamepadID into the menu, and if
    /// the menu is open it lets the menu pick its gamepad selection again.
    /// </summary>
    public void SetGamepadInMenu()
    {
        Menu_Script.GamepadID = GamepadID;
        if (Menu_Script.Menu_On)
        {
            Menu_Script.SelectGamepad_Automat();
        }

    }
	
	
    /// <summary>
    /// Applies the active layout to the player before swapping icons, so the icons show the
    /// remapped buttons. Values 1 and 3 both use the Xbox icons. Any other value leaves the icons
    /// unchanged but is still stored as the controller's ID.
    /// </summary>
    public void SetButtonsIcon()
    {
        if (Raskladka_NewClassic)
        {
            Change_Raskladka_Player();
        }

        if (Raskladka_A_Use_X_Jump_Y_Rel)
        {
            Change_Raskladka_Player2();
        }

        if (GamepadID == 0) // PC
        {
            Menu_Script.Player_Controller.Buttons_Controller.Set_PC_Button();
        }
        if (GamepadID == 1) // XBOX ONE
        {
            Menu_Script.Player_Controller.Buttons_Controller.Set_XBOX_Button();
        }
        if (GamepadID == 2) // PS4
        {
            Menu_Script.Player_Controller.Buttons_Controller.Set_PS_Button();
        }
        if (GamepadID == 3) // Ретро xinput
        {
            Menu_Script.Player_Controller.Buttons_Controller.Set_XBOX_Button();
        }

        Menu_Script.Player_Controller.Buttons_Controller.GamepadID = GamepadID;
        
    }

    /// <summary>
    /// Works like SetButtonsIcon, but for the menu's ButtonsController. It does nothing when none
    /// is assigned, and it does not change the layout.
    /// </summary>
    public void SetButtonsIcon_Menu() // Установка иконок геймпада и клавиатуры для кнопок
    {

        if (Buttons_Controller_Menu)
        {
            if (GamepadID == 0) // PC
            {
                Buttons_Controller_Menu.Set_PC_Button();
            }
            if (GamepadID == 1) // XBOX ONE
            {
                Buttons_Controller_Menu.Set_XBOX_Button();
            }
            if (GamepadID == 2) // PS4
            {
                Buttons_Controller_Menu.Set_PS_Button();
            }
            if (GamepadID == 3) // Ретро xinput
            {
                Buttons_Controller_Menu.Set_XBOX_Button();
            }

            Buttons_Controller_Menu.GamepadID = GamepadID;
        }
    }


	
	// Use this for initialization
	void Start () 
	{
		// Stores the Up key's numeric KeyCode value. It runs in Start, after Awake has possibly
		// changed the keys.
		UpKeyID = (int)UpKey;
		
	}
	
	
	void Awake () 
	{
;
		// The snapshot has to come before anything else in Awake, so the defaults hold the
		// inspector's keys.
		if (DefKeySave == true)
		{
			DefaultKeysSave();
		}


      // Use moves to X, Jump to A and Reload to Y, and the menu's button controller gets the same
      // remap. If both layout flags are on, the block below runs later and its assignments win.
      if (Raskladka_NewClassic == true) // Если вы в игре - Изменить раскладку кнопок В ЭТОМ СКРИПТЕ И В МЕНЮ КНОПОК.
        {
            GP_UseButton = CButton.X;
             GP_JumpButton = CButton.A;
             GP_ReloadButton = CButton.Y;
            
            Buttons_Controller_Menu.Change_Button_Raskladka();

			SetButtonsIcon_Menu();

        }

        // Use moves to A, Reload to Y, and both Jump and Brake move to X.
        if (Raskladka_A_Use_X_Jump_Y_Rel == true) // Если вы в игре - Изменить раскладку кнопок В ЭТОМ СКРИПТЕ И В МЕНЮ КНОПОК.
        {
            GP_UseButton = CButton.A;
            GP_JumpButton = CButton.X;
            GP_ReloadButton = CButton.Y;
            GP_BrakeButton = CButton.X;

            Buttons_Controller_Menu.Change_Button_Raskladka2();

            SetButtonsIcon_Menu();
        }


    

        if (Raskladka_NewClassic_Map == true)  // Если вы в меню  В ЭТОМ СКРИПТЕ И В МЕНЮ КНОПОК
        {
            // Moves icons 5, 3 and 4 onto the positions of icons 2, 0 and 1.
            ButtonFuncTr[5].position = ButtonFuncTr[2].position;
            ButtonFuncTr[3].position = ButtonFuncTr[0].position;
            ButtonFuncTr[4].position = ButtonFuncTr[1].position;

           
        }

        if (Raskladka_A_Use_X_Jump_Y_Rel_Map == true) // Если вы в игре - Изменить раскладку кнопок В ЭТОМ СКРИПТЕ И В МЕНЮ КНОПОК. 
        {
            // Swaps icons 3 and 4, with CashPose holding one position during the swap.
            CashPose = ButtonFuncTr[3].position;
            ButtonFuncTr[3].position  = ButtonFuncTr[4].position;
            ButtonFuncTr[4].position = CashPose;
        }

	}


	//Переставить иконки кнопок
    public void Change_Raskladka_Player() 
    {
        GP_UseButton = CButton.X;
        GP_JumpButton = CButton.A;
        GP_ReloadButton = CButton.Y;

       
        Menu_Script.Player_Controller.Buttons_Controller.Change_Button_Raskladka();
    }


    /// <summary>
    /// Player-side copy of the second Awake layout. Like there, Jump and Brake both end up on X.
    /// </summary>
    public void Change_Raskladka_Player2()
    {
        GP_UseButton = CButton.A;
        GP_JumpButton = CButton.X;
        GP_ReloadButton = CButton.Y;
        GP_BrakeButton = CButton.X;

        Menu_Script.Player_Controller.Buttons_Controller.Change_Button_Raskladka2();



    }

}
