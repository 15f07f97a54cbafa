/*
 * Builds five input action maps in code, one per group of controls, and binds each action to a
 * gamepad control by its Input System path; only the two car actions also get a keyboard key. The
 * constructor creates every map and action, Enable switches all five maps on together, and the
 * nested structs give callers typed access to the actions, grouped by map. Each accessor struct
 * holds only a reference back to this object, so every path to an action reaches the same
 * InputAction instance made in the constructor.
 */
using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the Input System generates them from the actions asset. The actions read the
/// gamepad: the keyboard and mouse go through Key_Manager's keys and the legacy Input, so a key rebound in the
/// menu is not left working here, and a toggle such as the flashlight is not fired twice by one key. Only the car
/// actions also hold keys, which MenuScriptMain's trigger choice overrides along with the triggers.
/// </summary>
public class New_Input
{
    // PlayerActions
    private readonly InputActionMap m_PlayerActions;
    /// <summary>
    /// Each action is assigned once, in the constructor, and read through the accessor structs
    /// below. The map fields are what Enable switches on.
    /// </summary>
    private readonly InputAction m_PlayerActions_PlayerUse;
    private readonly InputAction m_PlayerActions_PlayerInventar;
    private readonly InputAction m_PlayerActions_PlayerAttack;
    private readonly InputAction m_PlayerActions_PlayerBlock;
    private readonly InputAction m_PlayerActions_PlayerRun;
    private readonly InputAction m_PlayerActions_PlayerLight;
    private readonly InputAction m_PlayerActions_PlayerHeal;
    private readonly InputAction m_PlayerActions_PlayerSit;
    private readonly InputAction m_PlayerActions_PlayerReload;
    private readonly InputAction m_PlayerActions_PlayerJump;
    // Menu_System
    private readonly InputActionMap m_Menu_System;
    private readonly InputAction m_Menu_System_MenuSelect;
    private readonly InputAction m_Menu_System_BackButton;
    private readonly InputAction m_Menu_System_StartButton;
    private readonly InputAction m_Menu_System_RightButton;
    private readonly InputAction m_Menu_System_LeftButton;
    private readonly InputAction m_Menu_System_EnterAct;
    private readonly InputAction m_Menu_System_PhotoButton;
    // LeftStick
    private readonly InputActionMap m_LeftStick;
    private readonly InputAction m_LeftStick_LeftStick_Mov;
    // RightStick
    private readonly InputActionMap m_RightStick;
    private readonly InputAction m_RightStick_RightStick_Mov;
    // CarInput
    private readonly InputActionMap m_CarInput;
    private readonly InputAction m_CarInput_CarGaz;
    private readonly InputAction m_CarInput_CarReverse;

    /// <summary>
    /// Actions made with AddAction start disabled, so none of them reports input until Enable runs.
    /// </summary>
    public New_Input()
    {
        // The buttons follow Key_Manager's default layout: A use, Y jump, X reload, B back, and the legacy
        // gamepad branches' pairings (Back inventory and photo, RT attack and light, LT block, LS run, B heal
        // and sit, bumpers for the menu pages).
        m_PlayerActions = new InputActionMap("PlayerActions");
        m_PlayerActions_PlayerUse = m_PlayerActions.AddAction("PlayerUse", InputActionType.Button, "<Gamepad>/buttonSouth");
        m_PlayerActions_PlayerInventar = m_PlayerActions.AddAction("PlayerInventar", InputActionType.Button, "<Gamepad>/select");
        // Attack and block are Value actions on the analog triggers. A reader gets a float from 0
        // when released to 1 when fully pulled, not just a press.
        m_PlayerActions_PlayerAttack = m_PlayerActions.AddAction("PlayerAttack", InputActionType.Value, "<Gamepad>/rightTrigger");
        m_PlayerActions_PlayerBlock = m_PlayerActions.AddAction("PlayerBlock", InputActionType.Value, "<Gamepad>/leftTrigger");
        m_PlayerActions_PlayerRun = m_PlayerActions.AddAction("PlayerRun", InputActionType.Button, "<Gamepad>/leftStickPress");
        // Light is bound to the same right trigger as Attack, and both are in one map that Enable
        // turns on together, so one pull triggers both actions. Which one counts is left to the
        // code that reads them.
        m_PlayerActions_PlayerLight = m_PlayerActions.AddAction("PlayerLight", InputActionType.Button, "<Gamepad>/rightTrigger");
        m_PlayerActions_PlayerHeal = m_PlayerActions.AddAction("PlayerHeal", InputActionType.Button, "<Gamepad>/buttonEast");
        // Sit shares buttonEast with Heal here and with BackButton in Menu_System, so one press of
        // that button is seen by all three actions once the maps are enabled.
        m_PlayerActions_PlayerSit = m_PlayerActions.AddAction("PlayerSit", InputActionType.Button, "<Gamepad>/buttonEast");
        m_PlayerActions_PlayerReload = m_PlayerActions.AddAction("PlayerReload", InputActionType.Button, "<Gamepad>/buttonWest");
        m_PlayerActions_PlayerJump = m_PlayerActions.AddAction("PlayerJump", InputActionType.Button, "<Gamepad>/buttonNorth");

        // MenuSelect is the directional pad; the stick has its own action.
        m_Menu_System = new InputActionMap("Menu_System");
        // The pad and the sticks below are Value actions on two-axis controls, read as a Vector2
        // with each axis from -1 to 1.
        m_Menu_System_MenuSelect = m_Menu_System.AddAction("MenuSelect", InputActionType.Value, "<Gamepad>/dpad");
        m_Menu_System_BackButton = m_Menu_System.AddAction("BackButton", InputActionType.Button, "<Gamepad>/buttonEast");
        m_Menu_System_StartButton = m_Menu_System.AddAction("StartButton", InputActionType.Button, "<Gamepad>/start");
        m_Menu_System_RightButton = m_Menu_System.AddAction("RightButton", InputActionType.Button, "<Gamepad>/rightShoulder");
        m_Menu_System_LeftButton = m_Menu_System.AddAction("LeftButton", InputActionType.Button, "<Gamepad>/leftShoulder");
        m_Menu_System_EnterAct = m_Menu_System.AddAction("EnterAct", InputActionType.Button, "<Gamepad>/buttonSouth");
        // Photo is on the same select button as PlayerInventar, so one press reaches both actions.
        m_Menu_System_PhotoButton = m_Menu_System.AddAction("PhotoButton", InputActionType.Button, "<Gamepad>/select");

        m_LeftStick = new InputActionMap("LeftStick");
        m_LeftStick_LeftStick_Mov = m_LeftStick.AddAction("LeftStick_Mov", InputActionType.Value, "<Gamepad>/leftStick");

        m_RightStick = new InputActionMap("RightStick");
        m_RightStick_RightStick_Mov = m_RightStick.AddAction("RightStick_Mov", InputActionType.Value, "<Gamepad>/rightStick");

        // Gas on RT and reverse on LT, as Key_Manager's GP_CarGaz and GP_CarGazReverse, with the move keys.
        m_CarInput = new InputActionMap("CarInput");
        m_CarInput_CarGaz = m_CarInput.AddAction("CarGaz", InputActionType.Value, "<Gamepad>/rightTrigger");
        // AddBinding gives the action a second control. For a Value action the Input System
        // follows whichever bound control is actuated most, so holding W reads as 1 even with the
        // trigger released.
        m_CarInput_CarGaz.AddBinding("<Keyboard>/w");
        m_CarInput_CarReverse = m_CarInput.AddAction("CarReverse", InputActionType.Value, "<Gamepad>/leftTrigger");
        m_CarInput_CarReverse.AddBinding("<Keyboard>/s");
    }

    /// <summary>
    /// Every map goes live at once, so a control bound in two maps fires in both while both are on.
    /// </summary>
    public void Enable()
    {
        m_PlayerActions.Enable();
        m_Menu_System.Enable();
        m_LeftStick.Enable();
        m_RightStick.Enable();
        m_CarInput.Enable();
    }

    // PlayerActions
    public PlayerActionsActions PlayerActions { get { return new PlayerActionsActions(this); } }

    /// <summary>
    /// Each accessor struct only wraps the New_Input it came from. The PlayerActions property
    /// builds a fresh one on every get, which as a struct costs no heap allocation, and its
    /// properties return the actions the constructor stored.
    /// </summary>
    public struct PlayerActionsActions
    {
        private readonly New_Input m_Wrapper;
        public PlayerActionsActions(New_Input wrapper) { m_Wrapper = wrapper; }
        public InputAction PlayerUse { get { return m_Wrapper.m_PlayerActions_PlayerUse; } }
        public InputAction PlayerInventar { get { return m_Wrapper.m_PlayerActions_PlayerInventar; } }
        public InputAction PlayerAttack { get { return m_Wrapper.m_PlayerActions_PlayerAttack; } }
        public InputAction PlayerBlock { get { return m_Wrapper.m_PlayerActions_PlayerBlock; } }
        public InputAction PlayerRun { get { return m_Wrapper.m_PlayerActions_PlayerRun; } }
        public InputAction PlayerLight { get { return m_Wrapper.m_PlayerActions_PlayerLight; } }
        public InputAction PlayerHeal { get { return m_Wrapper.m_PlayerActions_PlayerHeal; } }
        public InputAction PlayerSit { get { return m_Wrapper.m_PlayerActions_PlayerSit; } }
        public InputAction PlayerReload { get { return m_Wrapper.m_PlayerActions_PlayerReload; } }
        public InputAction PlayerJump { get { return m_Wrapper.m_PlayerActions_PlayerJump; } }
    }

    // Menu_System
    public Menu_SystemActions Menu_System { get { return new Menu_SystemActions(this); } }

    public struct Menu_SystemActions
    {
        private readonly New_Input m_Wrapper;
        public Menu_SystemActions(New_Input wrapper) { m_Wrapper = wrapper; }
        public InputAction MenuSelect { get { return m_Wrapper.m_Menu_System_MenuSelect; } }
        public InputAction BackButton { get { return m_Wrapper.m_Menu_System_BackButton; } }
        public InputAction StartButton { get { return m_Wrapper.m_Menu_System_StartButton; } }
        public InputAction RightButton { get { return m_Wrapper.m_Menu_System_RightButton; } }
        public InputAction LeftButton { get { return m_Wrapper.m_Menu_System_LeftButton; } }
        public InputAction EnterAct { get { return m_Wrapper.m_Menu_System_EnterAct; } }
        public InputAction PhotoButton { get { return m_Wrapper.m_Menu_System_PhotoButton; } }
    }

    // LeftStick
    public LeftStickActions LeftStick { get { return new LeftStickActions(this); } }

    /// <summary>
    /// LeftStick and RightStick each hold a single Vector2 action, so their structs expose only
    /// that one action.
    /// </summary>
    public struct LeftStickActions
    {
        private readonly New_Input m_Wrapper;
        public LeftStickActions(New_Input wrapper) { m_Wrapper = wrapper; }
        public InputAction LeftStick_Mov { get { return m_Wrapper.m_LeftStick_LeftStick_Mov; } }
    }

    // RightStick
    public RightStickActions RightStick { get { return new RightStickActions(this); } }

    public struct RightStickActions
    {
        private readonly New_Input m_Wrapper;
        public RightStickActions(New_Input wrapper) { m_Wrapper = wrapper; }
        public InputAction RightStick_Mov { get { return m_Wrapper.m_RightStick_RightStick_Mov; } }
    }

    // CarInput
    public CarInputActions CarInput { get { return new CarInputActions(this); } }

    /// <summary>
    /// Both car actions read as floats. Through the keyboard binding the value jumps between 0 and
    /// 1 rather than ramping as the trigger does.
    /// </summary>
    public struct CarInputActions
    {
        private readonly New_Input m_Wrapper;
        public CarInputActions(New_Input wrapper) { m_Wrapper = wrapper; }
        public InputAction CarGaz { get { return m_Wrapper.m_CarInput_CarGaz; } }
        public InputAction CarReverse { get { return m_Wrapper.m_CarInput_CarReverse; } }
    }
}
