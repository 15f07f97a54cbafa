/*
 * Tests wire an inactive menu, player and Key_Manager together, then add an InputManager, a keypad
 * puzzle or a Vibro_Gamepad_Manager on top. Each test connects a virtual pad through EngineHost,
 * drives its sticks, buttons or keys, and steps frames or seconds. It then checks the puzzle's
 * highlight and entries, the motor speeds, the light bar colour or the chosen button icons.
 * BuildMenuAndKeys fills the shared fields, so it must run before BuildCodePuzzle or BuildVibro,
 * which read them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The input layer: New_Input through InputManager, the gamepad layer, Key_Manager's gamepad poll and the rumble
    // and light bar of Vibro_Gamepad_Manager.
    public class InputTests : GameTest
    {
        /// <summary>
        /// BuildMenuAndKeys sets these three fields, and BuildCodePuzzle and BuildVibro read them
        /// afterwards.
        /// </summary>
        MenuScriptMain menu;
        PlayerController player;
        Key_Manager keys;

        // The menu and the player stay inactive: these jobs only read their fields, and their own messages belong
        // to other jobs. The game is on (menu closed), with the default keys (Enter on E).
        void BuildMenuAndKeys(bool newInputMode, int gamepadID)
        {
            menu = Inactive<MenuScriptMain>("Menu");
            player = Inactive<PlayerController>("Player");
            ButtonsController buttons = Part<ButtonsController>("Buttons");
            // These are three separate arrays, so a test can tell by reference which pad family
            // ButtonImageFin was pointed at.
            buttons.PC_ButtonImageFin = new Sprite[7];
            buttons.XBOX_ButtonImageFin = new Sprite[7];
            buttons.PS_ButtonImageFin = new Sprite[7];
            player.Buttons_Controller = buttons;
            // In these tests, ID 1 goes with the plain pad and XInput, and ID 2 goes with a
            // DualSense and the PS icons.
            menu.GamepadID = gamepadID;
            // New_Input_Mode decides whether pad input reaches the puzzle through New_Input or
            // through the legacy pad layer, as the two puzzle tests show.
            keys = DefaultKeys(set: k => k.New_Input_Mode = newInputMode);
            Connect(menu, player, keys);
        }

        // A scene's InputManager, whose actions MenuScriptMain.InputSystem_Set enables once the config is read.
        static New_Input BuildInputManager()
        {
            Part<InputManager>("InputManager");
            // The menu is inactive, so its InputSystem_Set never runs; enabling the actions here
            // does its part.
            InputManager.Instance.controlsNew.Enable();
            return InputManager.Instance.controlsNew;
        }

        // A keypad lock whose code is 1-2-3; the highlight starts on cell 0.
        Code_Puzzle BuildCodePuzzle()
        {
            return Make<Code_Puzzle>("Code_Puzzle", puzzle =>
            {
                puzzle.KeyManager = keys;
                puzzle.Glow = Blank("Glow").transform;
                // The puzzle has nine cells for the highlight to move over, and three digit slots
                // in Code, CodeText and CodeFact to match the three entries of CodeRef.
                puzzle.CodeList = Points(9);
                puzzle.CodeList_Sprite = new Sprite[9];
                puzzle.Code = Parts<SpriteRenderer>(3, "Code");
                puzzle.CodeText = Parts<TextMesh>(3, "CodeText");
                puzzle.CodeRef = new[] { 1, 2, 3 };
                puzzle.CodeFact = new int[3];
                puzzle.Sound_Select = Part<AudioSource>("Sound_Select");
                puzzle.Sound_Enter = Part<AudioSource>("Sound_Enter");
                puzzle.Sound_Done = Part<AudioSource>("Sound_Done");
                puzzle.Sound_Fail = Part<AudioSource>("Sound_Fail");
            });
        }

        Vibro_Gamepad_Manager BuildVibro(bool newInputMode, int gamepadID, int vibrID)
        {
            BuildMenuAndKeys(newInputMode, gamepadID);
            // A value of 1 lets rumble through; VibrationSwitchedOffInTheSettingsSendsNothing
            // passes 0 and expects both motors to stay at zero.
            menu.VibrID = vibrID;
            Vibro_Gamepad_Manager vibro = Part<Vibro_Gamepad_Manager>("Vibro_Gamepad");
            // The links run both ways: vibro reads the menu and player, and each of them holds
            // vibro.
            vibro.Menu_Script = menu;
            vibro.Player_Controller = player;
            menu.Vibro_Gamepad = vibro;
            player.Vibro_Gamepad = vibro;
            return vibro;
        }

        /// <summary>
        /// The extra step after the release lets the frame that sees the button up run, so callers
        /// check the state after a full press and release.
        /// </summary>
        static void HoldButton(string button, int frames)
        {
            EngineHost.SetGamepadButton(button, true);
            EngineHost.Step(frames);
            EngineHost.SetGamepadButton(button, false);
            EngineHost.Step();
        }

        static void AssertMotors(float low, float high, Vector2 motors)
        {
            // The precision is three decimals, so float motor values such as 0.36 compare without
            // rounding noise.
            Assert.Equal(low, motors.x, 3);
            Assert.Equal(high, motors.y, 3);
        }

        [Fact]
        public void CodePuzzleReadsThePadThroughNewInputAndTheKeyboardBesideIt()
        {
            BuildMenuAndKeys(true, 1);
            BuildInputManager();
            Code_Puzzle puzzle = BuildCodePuzzle();
            EngineHost.ConnectGamepad();

            // Holding the d-pad right for three frames still moves the highlight only one cell,
            // from 0 to 1. The South press then enters one symbol and the E tap enters a second
            // one, giving Code_ID 2.
            EngineHost.SetGamepadStick("dpad", Vector2.right);
            EngineHost.Step(3);
            EngineHost.SetGamepadStick("dpad", Vector2.zero);
            HoldButton("buttonSouth", 3);
            // Enter through Key_Manager's key: New_Input holds no key, so one tap enters one symbol.
            EngineHost.Tap(KeyCode.E);

            Assert.Equal(1, puzzle.GlowID);
            Assert.Equal(2, puzzle.Code_ID);
            Assert.Equal("1", puzzle.CodeText[0].text);
            Assert.Equal("1", puzzle.CodeText[1].text);
            NoExceptions();
        }

        [Fact]
        public void CodePuzzleReadsThePadThroughGamePadManagerInLegacyMode()
        {
            BuildMenuAndKeys(false, 1);
            BuildInputManager();
            Code_Puzzle puzzle = BuildCodePuzzle();
            EngineHost.ConnectGamepad();

            // In legacy mode the right stick moves the highlight from 0 to 1, and the single South
            // press gives Code_ID 1.
            EngineHost.SetGamepadStick("rightStick", Vector2.right);
            EngineHost.Step(3);
            EngineHost.SetGamepadStick("rightStick", Vector2.zero);
            // The d-pad is New_Input's MenuSelect: it moves nothing in this mode.
            EngineHost.SetGamepadStick("dpad", Vector2.right);
            HoldButton("buttonSouth", 3);

            Assert.Equal(1, puzzle.GlowID);
            Assert.Equal(1, puzzle.Code_ID);
            Assert.Equal("1", puzzle.CodeText[0].text);
            NoExceptions();
        }

        [Fact]
        public void GunShotRumblesTheXInputPadForItsTime()
        {
            // Legacy mode, pad 1, vibration on: the shot sets XInput motors to 0.36 and 0.72 at
            // once, and they are back to zero after 0.25 s.
            Vibro_Gamepad_Manager vibro = BuildVibro(false, 1, 1);
            EngineHost.ConnectGamepad();

            vibro.Gun_Vibro_1();
            AssertMotors(0.36f, 0.72f, EngineHost.XInputVibration(PlayerIndex.One));

            EngineHost.StepSeconds(0.25f);
            AssertMotors(0f, 0f, EngineHost.XInputVibration(PlayerIndex.One));
            NoExceptions();
        }

        [Fact]
        public void CarHitRumblesTheDualSenseAndItsRedLightFadesOut()
        {
            // In New_Input mode with a DualSense, the motors are read from GamepadMotorSpeeds
            // instead of XInput.
            Vibro_Gamepad_Manager vibro = BuildVibro(true, 2, 1);
            EngineHost.ConnectGamepad(true);

            vibro.Vibro_Car_Big();
            vibro.Dual_ColorRed();
            AssertMotors(0.42f, 0.42f, EngineHost.GamepadMotorSpeeds);
            Assert.Equal(Color.red, EngineHost.DualSenseLightBarColor);

            // The motors stop within 0.25 s, while the red light needs up to a further second to
            // fade to black.
            EngineHost.StepSeconds(0.25f);
            AssertMotors(0f, 0f, EngineHost.GamepadMotorSpeeds);
            EngineHost.StepSeconds(1f);
            Assert.Equal(Color.black, EngineHost.DualSenseLightBarColor);
            NoExceptions();
        }

        // The cue the inventory gives each time a device draws on the charge.
        [Fact]
        public void EnergyCueTurnsTheDualSenseLightYellowAndFadesIt()
        {
            Vibro_Gamepad_Manager vibro = BuildVibro(true, 2, 1);
            EngineHost.ConnectGamepad(true);

            vibro.Dual_ColorYellow_Energy();
            Assert.Equal(Color.yellow, EngineHost.DualSenseLightBarColor);

            EngineHost.StepSeconds(1f);
            Assert.Equal(Color.black, EngineHost.DualSenseLightBarColor);
            NoExceptions();
        }

        [Fact]
        public void VibrationSwitchedOffInTheSettingsSendsNothing()
        {
            Vibro_Gamepad_Manager vibro = BuildVibro(false, 1, 0);
            EngineHost.ConnectGamepad();

            vibro.Gun_Vibro_1();

            AssertMotors(0f, 0f, EngineHost.XInputVibration(PlayerIndex.One));
        }

        [Fact]
        public void InputManagerKeepsOneNewInputAcrossSceneLoads()
        {
            // This InputManager exists before the load, and the scene content adds a second one.
            // The asserts require that this first one is the only one left and is still Instance.
            InputManager first = Part<InputManager>("InputManager");
            first.controlsNew.Enable();
            Code_Puzzle puzzle = null;
            // The handler runs when "Level" is loaded, so puzzle stays null until LoadScene.
            EngineHost.SceneContent += scene =>
            {
                Part<InputManager>("InputManager");
                BuildMenuAndKeys(true, 1);
                puzzle = BuildCodePuzzle();
            };
            EngineHost.ConnectGamepad();

            SceneManager.LoadScene("Level");
            EngineHost.Step();
            // A two-frame South press reaching the puzzle through the kept InputManager gives
            // Code_ID 1.
            HoldButton("buttonSouth", 2);

            Assert.Same(first, Assert.Single(Object.FindObjectsOfType<InputManager>()));
            Assert.Same(first, InputManager.Instance);
            Assert.Equal(1, puzzle.Code_ID);
            NoExceptions();
        }

        [Fact]
        public void KeyManagerNoticesAGamepadChangeAndSetsThePlayersIcons()
        {
            // With gamepad ID 0, no icon set is chosen within a second, so ButtonImageFin stays
            // null.
            BuildMenuAndKeys(false, 0);
            EngineHost.StepSeconds(1f);
            ButtonsController buttons = player.Buttons_Controller;
            Assert.Null(buttons.ButtonImageFin);

            // Key_Manager picks up the change within a second and passes ID 2 on to the buttons
            // controller, which then points ButtonImageFin at the PS array.
            menu.GamepadID = 2;
            EngineHost.StepSeconds(1f);

            Assert.Equal(2, keys.GamepadID);
            Assert.Equal(2, buttons.GamepadID);
            Assert.Same(buttons.PS_ButtonImageFin, buttons.ButtonImageFin);
            NoExceptions();
        }
    }
}
