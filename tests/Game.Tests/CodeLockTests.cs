/*
 * Exercises the game's code-entry puzzles with simulated key presses: a keypad lock, a four-digit
 * safe dial, a timed key hacker, a translator with a code screen and a decode minigame, and a
 * terminal that runs the decode game and then takes two codes. Each section builds its puzzle's
 * objects by hand, wires them to the shared PuzzleRig, aims the player at the item, presses E, and
 * steps engine time until the puzzle shows. Helpers turn the wanted digits or symbols into the
 * presses each puzzle's navigation needs. The tests then check which objects end up active, which
 * sounds play and which state flags hold after a right or a wrong entry. Random.InitState seeds
 * make generated codes and symbol rounds repeat from run to run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    /// <summary>
    /// A new instance, and so a new rig, is made for each test. The fields for puzzles that a test
    /// does not open stay unset.
    /// </summary>
    public class CodeLockTests : GameTest
    {
        readonly PuzzleRig rig;
        /// <summary>
        /// These hold the keypad highlight's cell. They are reset to 0,0 when the keypad opens, and
        /// Walk updates them by ref, so each digit is walked to from where the previous one ended.
        /// </summary>
        int row, col;

        public CodeLockTests()
        {
            rig = new PuzzleRig();
        }

        // Moves a 3x3 keypad's highlight to each digit (row-major, 0 top left) and confirms it with Enter.
        void Keypad(params int[] digits)
        {
            foreach (int digit in digits)
            {
                // In the row-major 3x3 grid, digit 5 is row 1, column 2, so from 0,0 the walk goes
                // one row down and two columns across.
                PuzzleRig.Walk(ref row, ref col, digit);
                Press(KeyCode.E);
            }
        }

        // --- Code_Puzzle: the keypad a ToolAction (Code_Locker) opens; the collector code comes from the story.

        ToolAction locker;
        Code_Puzzle keypad;
        Base_Door_Script door;

        void OpenKeypad()
        {
            // The locker needs a collider to be aimed at. The tests also check that it is switched
            // off on success and still on after a failure.
            locker = Part<ToolAction>("Locker");
            locker.gameObject.AddComponent<BoxCollider>();
            locker.Code_Locker = true;
            door = Hidden("Door").AddComponent<Base_Door_Script>();
            // CloseID 1 is the locked state. The tests expect it to drop to 0 on the right code
            // and to stay at 1 on a wrong one.
            door.CloseID = 1;
            locker.Door = door;
            // There are four action objects. The keypad sits on index 1, and index 2 is the one
            // the wrong-code test expects to see for about a second.
            locker.ActionGO = Blanks(4, "LockerGO", false, locker.transform);
            keypad = locker.ActionGO[1].AddComponent<Code_Puzzle>();
            Transform t = keypad.transform;
            keypad.ToolAction_Comp = locker;
            keypad.Glow = Blank("Glow", parent: t).transform;
            // Nine keys form the 3x3 grid, and there are three slots, with texts, for the entered
            // digits.
            keypad.CodeList = Row<Transform>(9, "Key", t);
            keypad.CodeList_Sprite = Sprites(9);
            keypad.Code = Row<SpriteRenderer>(3, "Slot", t);
            keypad.CodeText = Row<TextMesh>(3, "SlotText", t);
            keypad.CodeRef = new int[3];
            keypad.CodeFact = new int[3];
            keypad.Sound_Select = Sound("Select", t);
            keypad.Sound_Enter = Sound("Enter", t);
            keypad.Sound_Done = Sound("Done", t);
            keypad.Sound_Fail = Sound("Fail", t);

            // The story controller owns the collector code. Seeding Unity's random generator with
            // 5 before GenerateCollectorCode makes the code the same on every run, and the tests
            // read it back from CollectorCode rather than hard-coding it.
            rig.CutScene.CodePuzzle = keypad;
            rig.CutScene.CollectorCode = new int[3];
            rig.CutScene.CodeText = Row<TextMesh>(3, "CollectorDigit");
            Random.InitState(5);
            rig.CutScene.GenerateCollectorCode();

            rig.Aim(locker.gameObject);
            Press(KeyCode.E);
            // The 1.1 s wait lets the keypad appear after E. The walk from 0,0 assumes the
            // highlight starts on key 0.
            EngineHost.StepSeconds(1.1f);
            Assert.True(keypad.gameObject.activeInHierarchy);
            row = col = 0;
        }

        [Fact]
        public void KeypadOpensTheLockWithTheCollectorCode()
        {
            OpenKeypad();
            // The right code, plus 1.1 s, should switch off the locker's collider, unlock the
            // door, clear the locker state, close the keypad and free the player.
            Keypad(rig.CutScene.CollectorCode);
            EngineHost.StepSeconds(1.1f);

            Assert.False(locker.GetComponent<BoxCollider>().enabled);
            Assert.Equal(0, door.CloseID);
            Assert.False(locker.Code_Locker_State);
            Assert.False(keypad.gameObject.activeSelf);
            Assert.False(rig.Inventar.PlayerBusy);
            NoExceptions();
        }

        [Fact]
        public void KeypadRefusesAWrongCodeAndBlocksInputForASecond()
        {
            OpenKeypad();
            // This third digit never matches the code's, and % 9 keeps it on keys 0 to 8: a code
            // digit of 8 gives 0, and 3 gives 4.
            int wrong = (rig.CutScene.CollectorCode[2] + 1) % 9;
            Keypad(rig.CutScene.CollectorCode[0], rig.CutScene.CollectorCode[1], wrong);
            // Right after the wrong digit, W must leave the highlight where it is, because input
            // is blocked.
            int glow = keypad.GlowID;
            Press(KeyCode.W);
            Assert.Equal(glow, keypad.GlowID);

            // Halfway through the block, the error object (ActionGO[2]) is showing and entry is
            // back at the first slot. After the full second it is gone and control returns, with
            // the lock still shut.
            EngineHost.StepSeconds(0.5f);
            Assert.True(locker.ActionGO[2].activeSelf);
            Assert.Equal(0, keypad.Code_ID);
            EngineHost.StepSeconds(0.5f);
            Assert.False(locker.ActionGO[2].activeSelf);
            Assert.True(keypad.Control);
            Assert.True(locker.GetComponent<BoxCollider>().enabled);
            Assert.Equal(1, door.CloseID);
            NoExceptions();
        }

        // --- Safe_Component: the dial a TakeItem (Safe) opens.

        TakeItem safe;
        Safe_Component dial;

        void OpenSafe()
        {
            safe = Part<TakeItem>("Safe");
            safe.gameObject.AddComponent<BoxCollider>();
            safe.Safe = true;
            // The safe door is a single action object with an Animator, whose Open parameter the
            // tests read.
            safe.ActionGO = new[] { Blank("SafeDoor", parent: safe.transform) };
            safe.ActionGO[0].AddComponent<Animator>();
            dial = Hidden("Dial", safe.transform).AddComponent<Safe_Component>();
            safe.SafeComponent = dial;
            dial.Take_Item = safe;
            dial.Rotat = Blank("Rotat", parent: dial.transform).transform;
            dial.Sound_Rotate = Sound("Rotate", dial.transform);
            dial.Sound_Act = Sound("Act", dial.transform);
            dial.Sound_Open = Sound("Open", dial.transform);
            dial.Sound_Act_Clip = new[] { Clip(), Clip(), Clip(), Clip() };
            // Code receives the entered digits, and CodeRef holds the four that open the safe.
            dial.Code = new int[4];
            dial.CodeRef = new[] { 3, 1, 4, 1 };

            rig.Aim(safe.gameObject);
            Press(KeyCode.E);
            // The 1.2 s wait lets the dial appear after E.
            EngineHost.StepSeconds(1.2f);
            Assert.True(dial.gameObject.activeSelf);
        }

        // Turns the dial right to each digit and confirms it, giving each confirm its 0.3 s.
        void Dial(params int[] digits)
        {
            foreach (int digit in digits)
            {
                // D is pressed as many times as there are steps from the dial's current digit
                // (CodeFact) up to the wanted one, wrapping at 10. Going from 8 to 1 gives (1 - 8
                // + 10) % 10 = 3 presses.
                Press(KeyCode.D, (digit - dial.CodeFact + 10) % 10);
                Press(KeyCode.E);
                EngineHost.StepSeconds(0.35f);
            }
        }

        [Fact]
        public void SafeOpensOnItsFourDigits()
        {
            OpenSafe();
            Dial(3, 1, 4, 1);

            // Right after the fourth digit the door animator is opening and On_State is 8. A
            // further 0.3 s should close the dial, switch off the safe's collider and hide the
            // player's SafeBlock.
            Assert.True(safe.ActionGO[0].GetComponent<Animator>().GetBool("Open"));
            Assert.Equal(8, safe.On_State);
            EngineHost.StepSeconds(0.3f);
            Assert.False(dial.gameObject.activeSelf);
            Assert.False(safe.GetComponent<BoxCollider>().enabled);
            Assert.False(rig.Player.SafeBlock.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void SafeResetsAWrongSet()
        {
            OpenSafe();
            Dial(1, 2, 3, 4);

            Assert.False(safe.ActionGO[0].GetComponent<Animator>().GetBool("Open"));
            // A wrong set puts all four entered digits back to -1 and returns to the first slot.
            // After 0.3 s every SafeBlock point is off but the dial stays open, so a second try on
            // the same dial must still succeed.
            Assert.Equal(new[] { -1, -1, -1, -1 }, dial.Code);
            Assert.Equal(0, dial.CodeID);
            EngineHost.StepSeconds(0.3f);
            Assert.All(rig.Player.SafeBlock_Points, p => Assert.False(p.activeSelf));
            Assert.True(dial.gameObject.activeSelf);

            Dial(3, 1, 4, 1);
            Assert.Equal(8, safe.On_State);
            NoExceptions();
        }

        // --- Key_Hacker_Screen: the screen a door lock (ToolAction, DoorLocker) opens two seconds after E when the
        // player has the key and the hacker.

        ToolAction doorLock;
        Key_Hacker_Screen hacker;

        void OpenHacker()
        {
            doorLock = Part<ToolAction>("DoorLock");
            doorLock.gameObject.AddComponent<BoxCollider>();
            doorLock.DoorLocker = true;
            // This is the same door setup as the keypad: CloseID 1 means locked and 0 means open.
            door = Hidden("Door").AddComponent<Base_Door_Script>();
            door.CloseID = 1;
            doorLock.Door = door;
            doorLock.LockerLamp = Part<SpriteRenderer>("Lamp", doorLock.transform);
            doorLock.SoundDone = Sound("Done", doorLock.transform);
            doorLock.SoundDone2 = Sound("Done2", doorLock.transform);
            doorLock.SoundDone_Clip = new[] { Clip(), Clip() };

            GameObject screen = Hidden("KeyScreen");
            Key_Hacker_Screen prefab = screen.AddComponent<Key_Hacker_Screen>();
            prefab.PointsText = Part<TextMesh>("PointsText", screen.transform);
            prefab.ScreenCam = Part<Camera>("ScreenCam", screen.transform);
            prefab.PointsTR = Blank("Points", parent: screen.transform).transform;
            // The four points sit 2 units apart along x, at 1, 3, 5 and 7. Hit waits for each in
            // turn to come within 0.05 of the circle's x.
            prefab.Points_List = Parts<Transform>(4, "Point", prefab.PointsTR).Select((p, i) => { p.localPosition = new Vector3(1 + 2 * i, 0f, 0f); return p; }).ToArray();
            prefab.Circle_TR = Blank("Circle", parent: screen.transform).transform;
            prefab.GlowLight = Hidden("GlowLight", screen.transform);
            prefab.WinGlow = Hidden("WinGlow", screen.transform);
            // The inventory makes the screen from this prefab. Both inventory flags are set so
            // that the open two seconds after E goes ahead.
            rig.Inventar.KeyScreen_Prefab = screen;
            rig.Inventar.KeyUpgrade1_Screen = Hidden("KeyUpgrade1_Screen");
            rig.Inventar.ItemsAll[6] = true;
            rig.Inventar.KeyHacker = true;

            rig.Aim(doorLock.gameObject);
            Press(KeyCode.E);
            EngineHost.StepSeconds(2.1f);
            // The screen under test is the inventory's instance, not the prefab.
            hacker = rig.Inventar.KeyScreen_GO.GetComponent<Key_Hacker_Screen>();
            Assert.True(hacker.gameObject.activeSelf);
        }

        // Waits for the point to reach the circle and presses E as it crosses.
        void Hit(int point)
        {
            // This steps one frame at a time while the point is more than 0.05 to the right of the
            // circle. It relies on the point approaching from larger x.
            while (hacker.Points_List[point].position.x - hacker.Circle_TR.position.x > 0.05f)
            {
                EngineHost.Step();
            }
            Press(KeyCode.E);
        }

        [Fact]
        public void FourTimedHitsOpenTheDoor()
        {
            OpenHacker();
            Hit(0);
            Hit(1);
            Hit(2);
            Hit(3);

            // Four timed hits show WinGlow at once. Within 0.1 s the key-done sound plays and the
            // lock's collider is off, and the door opens about two seconds after the last hit.
            Assert.True(hacker.WinGlow.activeSelf);
            EngineHost.StepSeconds(0.1f);
            Assert.True(rig.PlayerSound.Key_Done.isPlaying);
            Assert.False(doorLock.GetComponent<BoxCollider>().enabled);
            EngineHost.StepSeconds(1.85f);
            Assert.Equal(0, door.CloseID);
            NoExceptions();
        }

        [Fact]
        public void AMissDoesNotCountAndStartsOver()
        {
            OpenHacker();
            Hit(0);
            // One hit moves ID to 1. An E pressed 0.4 s later is expected to miss, which resets ID
            // and the points text and plays the error sound.
            Assert.Equal(1, hacker.ID);
            EngineHost.StepSeconds(0.4f);
            Press(KeyCode.E);

            Assert.Equal(0, hacker.ID);
            Assert.Equal("", hacker.PointsText.text);
            Assert.True(rig.PlayerSound.Key_Error.isPlaying);
            Assert.True(doorLock.GetComponent<BoxCollider>().enabled);
            NoExceptions();
        }

        // --- Alian_Isolation: the decode game that Translator_EWM and RAN_Terminal make from their prefab.

        static GameObject DecodePrefab()
        {
            // This prefab is shared by the translator and the terminal. It has 15 symbol sprites,
            // 4 reference slots and an 8-slot board in two rows of four.
            GameObject go = Hidden("Alian_Isolation");
            Alian_Isolation game = go.AddComponent<Alian_Isolation>();
            Transform t = go.transform;
            game.KeyImage = Sprites(15);
            game.Key_Ref_Root = Row<SpriteRenderer>(4, "Ref", t);
            game.RefBlock = Blank("RefBlock", parent: t);
            game.RefBordBlock = Blank("RefBordBlock", parent: t);
            game.Key_Ref_Bord = Row<SpriteRenderer>(8, "Bord", game.RefBordBlock.transform);
            game.GlowSelect = Blank("GlowSelect", parent: t).transform;
            game.WhiteScreen = Hidden("WhiteScreen", t).transform;
            game.ShkalaBlock = Blank("ShkalaBlock", parent: t).transform;
            game.Shkala = Blank("Shkala", parent: game.ShkalaBlock).transform;
            game.Texts = new[] { "Cluster" };
            game.TextClaster = Part<TextMesh>("Claster", t);
            game.TextProcent = Part<TextMesh>("Procent", t);
            game.ProgressSound = Sound("Progress", t);
            game.Podskazka = Blank("Podskazka", parent: t);
            return go;
        }

        static bool Ready(Alian_Isolation game)
        {
            // Decode treats a round as ready for input only when the white screen is hidden and
            // both the reference block and the progress scale are showing.
            return !game.WhiteScreen.gameObject.activeSelf && game.RefBlock.activeSelf && game.ShkalaBlock.gameObject.activeSelf;
        }

        // Picks each round's four symbols on the board (two rows of four) as they are shown, round after round.
        static void Decode(Alian_Isolation game)
        {
            // Play runs from the current round (FactGame) through NumberOf_Game inclusive.
            for (int round = game.FactGame; round <= game.NumberOf_Game; round++)
            {
                while (!Ready(game)) EngineHost.Step();
                // The loop runs over a copy of Key_Code, so it is unaffected if the game changes
                // the list while picks are made.
                foreach (int slot in game.Key_Code.ToArray())
                {
                    // Slots 0 to 3 form the top row and 4 to 7 the bottom. When the highlight is
                    // on the other row, W switches rows, and then D is pressed until GlowID
                    // reaches the slot.
                    if (game.GlowID / 4 != slot / 4) Press(KeyCode.W);
                    while (game.GlowID != slot) Press(KeyCode.D);
                    Press(KeyCode.E);
                }
            }
        }

        // --- Translator_EWM: the translator a TakeItem (EWM_Translator) opens; code entry, then the decode game.

        TakeItem translatorItem;
        Translator_EWM translator;

        void OpenTranslator()
        {
            translatorItem = Part<TakeItem>("Translator_Item");
            // There are three action objects, with the translator on index 1, and seven item
            // sounds.
            translatorItem.EWM_Translator = true;
            translatorItem.ActionGO = Blanks(3, "TranslatorGO", false, translatorItem.transform);
            translatorItem.Sound = Sounds(7, "TranslatorSound", translatorItem.transform);
            translator = translatorItem.ActionGO[1].AddComponent<Translator_EWM>();
            Transform t = translator.transform;
            translator.CanControl = true;
            translator.Glow1 = Blank("Glow1", parent: t).transform;
            translator.Menu1_List = Row<Transform>(2, "Main", t);
            translator.Menu2_List = Row<Transform>(2, "Call", t);
            translator.Menu3_List = Row<Transform>(4, "CallDetail", t);
            // There are seven menu pages, and only the main page (0) is active at the start.
            translator.Menu_Block = Blanks(7, "MenuBlock", false, t);
            translator.Menu_Block[0].SetActive(true);
            translator.errorText = Part<TextMesh>("Error", t);
            translator.CodeBlock = Hidden("CodeBlock", t);
            translator.GlowCode = Blank("GlowCode", parent: t).transform;
            translator.CodeID_List = Row<Transform>(4, "Digit", t);
            translator.Code = new int[4];
            translator.CodeText = Part<TextMesh>("CodeText", t);
            translator.ButtonEnter = Hidden("ButtonEnter", t);
            // These are the four digits the translator accepts.
            translator.CodeRef = new[] { 3, 1, 4, 1 };
            translator.DecodeBlock = Hidden("DecodeBlock", t);
            translator.ButtonEnter2 = Hidden("ButtonEnter2", t);
            translator.PuzzlePrefab = DecodePrefab();
            translator.PuzzleCenter = Blank("PuzzleCenter", parent: t).transform;
            translator.Text_Localization = new string[23];
            translator.Text_TextMesh = Row<TextMesh>(3, "Text", t);
            translator.Text_TextMesh_Messages = Row<TextMesh>(2, "Message", t);
            translator.Col = new[] { Color.red };
            translator.BackButton = new[] { Blank("BackKey", parent: t), Hidden("BackPad", t) };
            translator.BackButton[0].AddComponent<TextMesh>();
            translator.BackButton[1].AddComponent<SpriteRenderer>();
            translator.SoundCodeError = Sound("CodeError", t);

            // The story controller gets these sized arrays and components on the listed elements
            // so that the translator's steps can run through it without exceptions.
            CutScene_Controller story = rig.CutScene;
            story.Music = Sounds(10, "Music");
            story.Sound = Sounds(5, "StorySound");
            story.SkyBox = Enumerable.Range(0, 6).Select(i => new Material(Shader.Find("Skybox"))).ToArray();
            story.FogColor = new Color[11];
            story.Elements_Act = Enumerable.Range(0, 42).Select(i => Hidden("Element" + i)).ToArray();
            story.Elements_Act[16].AddComponent<Light>();
            story.Elements_Act[17].AddComponent<Light>();
            story.Elements_Act[37].AddComponent<LensFlare>();
            for (int i = 38; i <= 41; i++) story.Elements_Act[i].AddComponent<SpriteRenderer>();

            rig.Aim(translatorItem.gameObject);
            Press(KeyCode.E);
            // The 1.4 s wait lets the translator appear after E.
            EngineHost.StepSeconds(1.4f);
            Assert.True(translator.gameObject.activeSelf);
        }

        // Main page: down to the call list, Enter, Enter on the first call: the code screen.
        void TranslatorCode(params int[] digits)
        {
            Press(KeyCode.S);
            Press(KeyCode.E);
            Press(KeyCode.E);
            Digits(digits);
        }

        // Each digit goes up from 0 with W, D moves to the next one, Enter checks the code.
        static void Digits(params int[] digits)
        {
            foreach (int digit in digits)
            {
                // Each digit is raised from 0 by that many W presses, so 4 is four presses, and D
                // then moves on. After the last digit the cursor has moved past it.
                Press(KeyCode.W, digit);
                Press(KeyCode.D);
            }
            // One Enter checks the whole code, and the 0.2 s wait gives the result time to show.
            Press(KeyCode.E);
            EngineHost.StepSeconds(0.2f);
        }

        [Fact]
        public void TranslatorCodeOpensTheCallDetails()
        {
            OpenTranslator();
            TranslatorCode(3, 1, 4, 1);
            // Done is set as soon as the code is checked. A second later the call details page
            // (menu 4) has replaced the code block.
            Assert.True(translator.Done);
            EngineHost.StepSeconds(1f);

            Assert.Equal(4, translator.Menu_ID);
            Assert.True(translator.Menu_Block[4].activeSelf);
            Assert.False(translator.CodeBlock.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void TranslatorRefusesAWrongCode()
        {
            OpenTranslator();
            // Only the last digit is wrong. Done stays false and the error sound plays, and 0.5 s
            // later the code page (menu 3) is still up.
            TranslatorCode(3, 1, 4, 2);

            Assert.False(translator.Done);
            Assert.True(translator.SoundCodeError.isPlaying);
            EngineHost.StepSeconds(0.5f);
            Assert.Equal(3, translator.Menu_ID);
            Assert.True(translator.CodeBlock.activeSelf);
        }

        // After the code, the first call's details ask for the decode game (Enter, Enter).
        Alian_Isolation StartTranslatorDecode()
        {
            OpenTranslator();
            TranslatorCode(3, 1, 4, 1);
            EngineHost.StepSeconds(1f);
            // Two Enters on the call details start the decode game. The 1.3 s wait lets it appear,
            // and Puzzle is the instance the translator made from its prefab.
            Press(KeyCode.E);
            Press(KeyCode.E);
            EngineHost.StepSeconds(1.3f);
            return translator.Puzzle.GetComponent<Alian_Isolation>();
        }

        [Fact]
        public void DecodeGameShowsTheCallDetail()
        {
            // Seed 3 fixes each round's symbols, so the run repeats.
            Random.InitState(3);
            Alian_Isolation game = StartTranslatorDecode();
            Assert.True(game.gameObject.activeSelf);
            Decode(game);

            // Finishing every round sets DecodeDone and menu 7. After 2.1 s the game is closed and
            // page 6 is showing.
            Assert.True(translator.DecodeDone);
            Assert.Equal(7, translator.Menu_ID);
            EngineHost.StepSeconds(2.1f);
            Assert.False(game.gameObject.activeSelf);
            Assert.True(translator.Menu_Block[6].activeSelf);
            NoExceptions();
        }

        [Fact]
        public void DecodeGameStartsTheRoundOverOnAWrongSymbol()
        {
            Random.InitState(3);
            Alian_Isolation game = StartTranslatorDecode();
            while (!Ready(game)) EngineHost.Step();
            // The highlight is assumed to start on slot 0. If that slot is the first wanted
            // symbol, D moves off it, so the first pick never matches.
            if (game.Key_Code[0] == 0) Press(KeyCode.D);
            Press(KeyCode.E);

            // A wrong pick shows the white screen, resets progress to 0% and Code_ID to 0, keeps
            // round 1 and leaves the decode unfinished.
            Assert.True(game.WhiteScreen.gameObject.activeSelf);
            Assert.Equal("0%", game.TextProcent.text);
            Assert.Equal(0, game.Code_ID);
            Assert.Equal(1, game.FactGame);
            Assert.False(translator.DecodeDone);
        }

        // --- RAN_Terminal: the terminal a TakeItem (RAN_Terminal) shows; its intro runs the decode game, the crack
        // opens the nine-digit access code, then the record database asks for a five-digit record code.

        RAN_Terminal terminal;

        void ReachAccessCode()
        {
            TakeItem item = Part<TakeItem>("RAN_Item");
            item.RAN_Terminal = true;
            item.Sound = Sounds(1, "RAN_ItemSound", item.transform);
            // There are two action objects: the terminal on index 0 and its screen on index 1.
            item.ActionGO = new[] { Hidden("RAN_Terminal", item.transform), Hidden("RAN_Screen", item.transform) };
            terminal = item.ActionGO[0].AddComponent<RAN_Terminal>();
            Transform t = terminal.transform;
            foreach (string page in new[] { "NamePage", "LogoPage", "ProverkaPage", "AnalizePage", "EnterCodePage", "CodeField", "Baza_Page",
                "Baza_Logo", "Baza_Menu", "Baza_Comands", "ComandFin", "CodeExemp", "ExempInfo", "LoadingPoints", "Exemplar_NotFound",
                "ButtonEnter", "ButtonEnter_Exemp" })
            {
                // Each page is a public field set by name through reflection to a hidden child. A
                // name with no public field of that name makes GetField return null and SetValue
                // throw.
                typeof(RAN_Terminal).GetField(page).SetValue(terminal, Hidden(page, t));
            }
            terminal.Text_Localization = new string[27];
            terminal.Text_List = Row<TextMesh>(26, "Text", t);
            terminal.PuzzlePrefab = DecodePrefab();
            terminal.PuzzleCenter = Blank("PuzzleCenter", parent: t).transform;
            terminal.GlowCode = Blank("GlowCode", parent: t).transform;
            // Nine digit slots hold the access code, and CodeRef holds the digits it accepts.
            terminal.CodeID_List = Row<Transform>(9, "Digit", t);
            terminal.Code = new int[9];
            terminal.CodeRef = new[] { 2, 7, 1, 8, 2, 8, 1, 8, 2 };
            terminal.CodeText = Part<TextMesh>("CodeText", t);
            terminal.Exemp_Glow = Blank("Exemp_Glow", parent: t).transform;
            terminal.Exemp_List = Row<Transform>(4, "Command", t);
            terminal.Glow_ExempCode = Blank("Glow_ExempCode", parent: t).transform;
            // Five digit slots hold the record code, and Code_ExempRef holds the one it accepts.
            terminal.CodeID_Exemp_List = Row<Transform>(5, "RecordDigit", t);
            terminal.Code_Exemp = new int[5];
            terminal.Code_ExempRef = new[] { 3, 1, 4, 1, 5 };
            terminal.Code_ExempText = Part<TextMesh>("Code_ExempText", t);
            foreach (string sound in new[] { "Sound_On", "Sound_Off", "Sound_Privetstvie", "Sound_Privetstvie2", "Sound_Proverka", "Sound_Error",
                "WomanVoice", "Sound_Select", "Sound_Enter", "Sound_EnterError", "CodeError_Sound" })
            {
                typeof(RAN_Terminal).GetField(sound).SetValue(terminal, Sound(sound, t));
            }
            terminal.Sound = Sounds(10, "Sound", t);
            // The terminal object is active before the player uses the item.
            item.ActionGO[0].SetActive(true);

            // The terminal's story steps need more of the scene: the music's filter and fade
            // components, the hologram code puzzle on element 6 whose Win the success test checks,
            // a loader and a subtitle controller on the menu's object, and task arrays.
            CutScene_Controller story = rig.CutScene;
            story.Music = Sounds(10, "Music");
            story.Music[0].gameObject.AddComponent<AudioHighPassFilter>();
            story.Music[5].gameObject.AddComponent<Sound_FadeLevel>().enabled = false;
            story.Elements_Act = Blanks(35, "Element", false);
            story.Elements_Act[6].AddComponent<Puzzle_Holograma_Code>();
            GameObject held = rig.Menu.gameObject;
            story.Scene_Loaded = held.AddComponent<SceneLoaded>();
            story.Scene_Loaded.Menu_Script = rig.Menu;
            rig.Menu.Loader_Script = held.AddComponent<LoaderScript>();
            rig.Menu.Loader_Script.Player_Controller = rig.Player;
            rig.Player.SubTextController = held.AddComponent<SubText_Controller>();
            rig.Player.SubTextController.Dorveno_Mind_Button = Part<UnityEngine.UI.Image>("Dorveno_Mind_Button");
            rig.Player.SubTextController.Dorveno_Mind_Button_Text = Part<UnityEngine.UI.Text>("Dorveno_Mind_Button_Text");
            rig.Inventar.Tasks_Main_State = new int[40];
            rig.Inventar.Tasks_Add_State = new int[40];

            rig.Aim(item.gameObject);
            Press(KeyCode.E);
            // The intro takes 13.6 s until the decode game is up. After the game, 23.5 s more pass
            // before the code field shows.
            EngineHost.StepSeconds(13.6f);
            Decode(terminal.Puzzle.GetComponent<Alian_Isolation>());
            EngineHost.StepSeconds(23.5f);
            Assert.True(terminal.CodeField.activeSelf);
        }

        // An accepted access code opens the database menu eight seconds later; Enter shows the commands, the
        // third one (down twice) asks for the record code.
        void OpenRecordCode()
        {
            // The database menu shows eight seconds after an accepted access code. After Enter, S
            // twice reaches the third command.
            EngineHost.StepSeconds(8.1f);
            Assert.True(terminal.Baza_Menu.activeSelf);
            Press(KeyCode.E);
            EngineHost.StepSeconds(0.2f);
            Press(KeyCode.S, 2);
            Press(KeyCode.E);
            EngineHost.StepSeconds(1.2f);
            Assert.True(terminal.CodeExemp.activeSelf);
        }

        [Fact]
        public void TerminalTakesTheAccessCodeThenTheRecordCode()
        {
            Random.InitState(3);
            ReachAccessCode();
            Digits(2, 7, 1, 8, 2, 8, 1, 8, 2);
            OpenRecordCode();
            // The accepted access code also sets CodeKeygenDone and the hologram puzzle's Win.
            Assert.True(terminal.CodeKeygenDone);
            Assert.True(rig.CutScene.Elements_Act[6].GetComponent<Puzzle_Holograma_Code>().Win);

            Digits(3, 1, 4, 1, 5);
            // The right record code sets CodeExempDone, and the record info shows after 3.3 s.
            EngineHost.StepSeconds(3.3f);
            Assert.True(terminal.CodeExempDone);
            Assert.True(terminal.ExempInfo.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void TerminalRefusesWrongCodes()
        {
            Random.InitState(3);
            ReachAccessCode();
            // The last digit is off by one. CodeDone stays false, and after 8.1 s there is no
            // database menu and the code field is still there.
            Digits(2, 7, 1, 8, 2, 8, 1, 8, 3);
            Assert.False(terminal.CodeDone);
            Assert.True(terminal.Sound_EnterError.isPlaying);
            EngineHost.StepSeconds(8.1f);
            Assert.False(terminal.Baza_Menu.activeSelf);
            Assert.True(terminal.CodeField.activeSelf);

            // The entry is then corrected: A goes back onto the ninth digit, S lowers it from 3 to
            // 2, and E resubmits, so the database menu follows.
            Press(KeyCode.A);
            Press(KeyCode.S);
            Press(KeyCode.E);
            OpenRecordCode();
            Digits(3, 1, 4, 1, 6);
            // A wrong record code shows the not-found page, and no record info appears afterwards.
            Assert.True(terminal.Exemplar_NotFound.activeSelf);
            EngineHost.StepSeconds(3.3f);
            Assert.False(terminal.ExempInfo.activeSelf);
            NoExceptions();
        }
    }
}
