/*
 * Tests two terminals that the player takes up through a TakeItem in a MechanismRig: the handheld
 * EWM, whose controller is instantiated from a prefab, and a wall terminal that draws on the
 * player's condenser power and puts up the inventory's terminal prefab as its screen. Helpers
 * build each prefab with Prefab<T>, fill the item's fields through rig.Item and step one frame so
 * it starts; a test then uses the item and waits for its controller or screen. Menus are driven by
 * keys: S moves down a list, D moves across menus, E picks and Space goes back. The tests check
 * menu ids, the texts shown, the objects switched on, and what happens as power runs short.
 */
using Steamworks;
using UnityEngine;
using Xunit;
using static Game.Tests.MechanismRig;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class TerminalTests : GameTest
    {
        /// <summary>
        /// Built per test instance, so each test has its own player, inventory and menu.
        /// </summary>
        readonly MechanismRig rig;

        public TerminalTests()
        {
            rig = new MechanismRig();
        }

        // The minigames' prefabs that the handheld and the wall terminals instantiate.
        static GameObject TicTacToePrefab()
        {
            return Prefab<Krestik_Nolik_New>("Krestik Nolik", 9, k => k.Nichya.AddComponent<TextMesh>()).gameObject;
        }

        static GameObject PepelacPrefab()
        {
            return Prefab<Game_Pepelac>("Pepelac", 3, p => p.Pepelac_TR.gameObject.AddComponent<BoxCollider>()).gameObject;
        }

        // The handheld EWM, taken up through its TakeItem: the controller comes from its prefab, three camera views
        // look from the item's ActionGO poses.
        TakeItem Handheld()
        {
            EWM_Controller prefab = Prefab<EWM_Controller>("EWM", 3, e =>
            {
                // Five rows for the main menu; the camera test picks the row four down and lands
                // in menu 5.
                e.Menu1_List = Points(5);
                foreach (Transform song in e.Audio_List)
                {
                    // Each song entry's text is its own name; the playing line joins it with
                    // SongName, as in "Audio_List 0 - Song 0".
                    song.gameObject.AddComponent<TextMesh>().text = song.name;
                }
                // Text() parents each text under the controller, so the texts belong to the
                // prefab's hierarchy when it is instantiated.
                e.WordsList = new[] { Text(e), Text(e), Text(e), Text(e), Text(e) };
                e.WordsList2 = new TextMesh[17];
                for (int i = 0; i < e.WordsList2.Length; i++)
                {
                    e.WordsList2[i] = Text(e);
                }
                e.SpritePlay = new Sprite[2];
                // Closed before the prefab is used, so a fresh controller shows only its main
                // menu.
                foreach (GameObject closed in new[] { e.Audio_Block, e.Games_Block, e.Cameras_Block, e.Cameras_Screen })
                {
                    closed.SetActive(false);
                }
                e.ScreenMat = new Material(Shader.Find("Standard"));
            });
            TakeItem item = rig.Item("EWM Item", t =>
            {
                t.Books_And_Computers = true;
                t.Dorveno_EWM = true;
                t.EWM_BaseState = true;
                t.EWM_ContrPrefab = prefab.gameObject;
                t.KrestikNolik_Prefab = TicTacToePrefab();
                t.Game_Pepelac_Prefab = PepelacPrefab();
                t.Dorveno_EWM_Music = new[] { Clip(), Clip(), Clip() };
                t.SongName = new[] { "Song 0", "Song 1", "Song 2" };
                t.Dorveno_EWM_GO = Blanks(7);
                t.EWM_click = Sound();
                t.EWM_Music = Sound();
                t.Cameras_Component = Make<Camera>("EWM Camera");
                // Three view poses; the camera test's six views are numbered 1, 2, 3, 1, 2, 3
                // (view % 3 + 1), cycling through them.
                t.ActionGO = Blanks(3);
                t.Sound = Sounds(3);
                t.SoundTake = Sound();
            });
            rig.Inventory.BlurScreen = Hidden("Blur");
            // One frame so the item starts before it is used; 0.8 s later the instantiated
            // controller must be active.
            EngineHost.Step();
            Use(item);
            EngineHost.StepSeconds(0.8f);
            Assert.True(item.EWM_Contr.gameObject.activeSelf);
            return item;
        }

        static TextMesh Text(Component owner)
        {
            TextMesh text = Blank("Text").AddComponent<TextMesh>();
            // Unity's Instantiate copies children and repoints references inside the copied
            // hierarchy at the copies, so each clone gets its own texts.
            text.transform.parent = owner.transform;
            return text;
        }

        static void Back()
        {
            // Space is the back key; 0.2 s passes before the next key.
            EngineHost.Tap(KeyCode.Space);
            EngineHost.StepSeconds(0.2f);
        }

        [Fact]
        public void HandheldShowsAMessageAndPlaysASong()
        {
            EWM_Controller ewm = Handheld().EWM_Contr;
            Choose(KeyCode.S, 1);
            Assert.Equal(1, ewm.MenuAll_ID);
            Choose(KeyCode.S, 0);
            Assert.Equal(2, ewm.MenuAll_ID);
            // From menu 1 the first row leads to menu 2, which shows a message text.
            Assert.Equal("Subtitles_EWM 34", ewm.TextMessage.text);

            // Two steps back reach the main menu, 0.
            Back();
            Back();
            Assert.Equal(0, ewm.MenuAll_ID);
            Choose(KeyCode.S, 1);
            Assert.Equal(3, ewm.MenuAll_ID);
            Choose(KeyCode.S, 0);
            Assert.True(ewm.EWM_Music.isPlaying);
            Assert.Equal("Audio_List 0 - Song 0", ewm.AudioPlay_Text.text);
            // Picking the playing song again stops it.
            Choose(KeyCode.S, 0);
            Assert.False(ewm.EWM_Music.isPlaying);
            NoExceptions();
        }

        [Fact]
        public void HandheldSixCameraViewsGiveAchievement44()
        {
            // Achievement objects are set up before the handheld so its camera score can award
            // ACH_44.
            rig.Achievements();
            EWM_Controller ewm = Handheld().EWM_Contr;
            Choose(KeyCode.S, 4);
            Assert.Equal(5, ewm.MenuAll_ID);
            for (int view = 0; view < 6; view++)
            {
                // The first view is the top row, each next one a row further down; after each view
                // Back returns to the list.
                Choose(KeyCode.S, view == 0 ? 0 : 1);
                EngineHost.StepSeconds(0.6f);
                Assert.True(ewm.Cameras_Screen.activeSelf);
                Assert.Equal("" + (view % 3 + 1), ewm.CameraNumber.text);
                Back();
            }
            // 1 s for the score of 6 to be counted and the achievement set.
            EngineHost.StepSeconds(1f);

            Assert.Equal(6, ewm.EWM_CameraScore);
            Assert.True(SteamStandIn.IsAchieved("ACH_44"));
            NoExceptions();
        }

        [Fact]
        public void HandheldStartsTicTacToeFromItsGamesList()
        {
            TakeItem item = Handheld();
            EWM_Controller ewm = item.EWM_Contr;
            Choose(KeyCode.S, 3);
            Assert.Equal(4, ewm.MenuAll_ID);
            Choose(KeyCode.S, 0);
            Assert.Equal(0, ewm.Games_ID);
            Assert.True(ewm.KrestikNolik_GO.activeSelf);

            // Back closes the game and Games_ID returns to -1, no game running.
            Back();
            Assert.False(ewm.KrestikNolik_GO.activeSelf);
            Assert.Equal(-1, ewm.Games_ID);
            NoExceptions();
        }

        [Fact]
        public void HandheldIgnoresTheUseKeyWhileTheMenuIsOpen()
        {
            EWM_Controller ewm = Handheld().EWM_Contr;
            // With the pause menu flagged open the use key is ignored and the handheld stays on
            // the main menu.
            rig.Menu.Menu_On = true;
            Choose(KeyCode.S, 1);

            Assert.Equal(0, ewm.MenuAll_ID);
            NoExceptions();
        }

        // A wall terminal powered from the player's condenser: its screen is the player's terminal prefab, its menu
        // holds exhibits, utilities (the first drives the fabric locators) and the two minigames.
        TakeItem WallTerminal()
        {
            // The screen is set on the inventory, not on the item; its blocks, glitch and blue
            // screen start closed so only the main menu shows.
            rig.Inventory.TerminalPrefab = Prefab<Terminal_Controller>("Terminal", 3, t =>
            {
                t.BackButton[0].AddComponent<UnityEngine.UI.Text>();
                t.BackButton[1].AddComponent<UnityEngine.UI.Image>();
                t.UseButton_UI[0].AddComponent<UnityEngine.UI.Text>();
                t.UseButton_UI[1].AddComponent<UnityEngine.UI.Image>();
                foreach (GameObject closed in new[] { t.Blocks[0], t.Blocks[1], t.Blocks[2], t.Glitch, t.Blue_Screen, t.GlitchGame })
                {
                    closed.SetActive(false);
                }
            }).gameObject;
            rig.Inventory.TerminalScreen = new Material(Shader.Find("Standard"));
            rig.Inventory.Condens_PowerGO = Hidden("Power");
            rig.Inventory.Condens_Power_Text = Make<UnityEngine.UI.Text>("Power Text");
            rig.Inventory.Energy_Anim = Make<Animator>("Energy");
            rig.Inventory.BlurScreen = Hidden("Blur");
            rig.Inventory.ItemsAll[7] = true;
            rig.Player.PostProcessControllerAnim = Off<UnityEngine.PostProcessing.PostpocessController_Animation>("Post Process", p =>
                p.PostProcessGame = new UnityEngine.PostProcessing.PostProcessingProfile()).gameObject;
            rig.Player.Vibro_Gamepad = Off<Vibro_Gamepad_Manager>("Vibration", v => v.Menu_Script = rig.Menu);
            TakeItem terminal = rig.Item("Wall Terminal", t =>
            {
                t.Books_And_Computers = true;
                t.Terminal = true;
                t.Terminal_FabricLocators = true;
                // Three flags per list, matching the three exhibit names and photos.
                t.MainMenu_State = new[] { true, true, true };
                t.Expo_State = new[] { true, true, false };
                t.Util_State = new[] { true, true, true };
                t.Game_State = new[] { true, true, false };
                t.None_State = new[] { true, false, false };
                t.ExpoItemName = new[] { "Lamp", "Radio", "Clock" };
                t.ExpoItem_Photo = new[] { new Sprite(), new Sprite(), new Sprite() };
                t.TerminalScreen = Blank("Screen");
                // ActionGO[3] holds the locators that the first utility shows and hides.
                t.ActionGO = new[] { Hidden("Hands"), Blank("Power Light"), Blank("Power Light 2"), Hidden("Locators") };
                t.Local_HandsAnimator = Make<Animator>("Local Hands");
                t.SoundOfTechnic = Off<Sound_Of_Technic>("Technic Sounds", Wire);
                t.Book_GUI_Mat = new Material(Shader.Find("Standard"));
                t.KrestikNolik_Prefab = TicTacToePrefab();
                t.Game_Pepelac_Prefab = PepelacPrefab();
                t.SoundTake = Sound();
            });
            // One frame so the terminal starts before a test uses it.
            EngineHost.Step();
            return terminal;
        }

        // Uses the terminal and waits for its screen to come up.
        Terminal_Controller SwitchOn(TakeItem terminal)
        {
            Use(terminal);
            // 1.2 s for the screen to come on; the controller returned is the one the inventory
            // holds for it.
            EngineHost.StepSeconds(1.2f);
            Assert.True(terminal.TerminalScreen.activeSelf);
            return rig.Inventory.TerminalController;
        }

        [Fact]
        public void WallTerminalShowsTheChosenExhibit()
        {
            Terminal_Controller screen = SwitchOn(WallTerminal());
            Assert.True(screen.Control);
            // A row reads a label text followed by the exhibit name; S moves down to row 1 and E
            // opens it.
            Assert.Equal("UI_Comment 12 Lamp", screen.ItemList[0].text);
            EngineHost.Tap(KeyCode.S);
            Assert.Equal(1, screen.ItemID);
            EngineHost.Tap(KeyCode.E);

            Assert.True(screen.Blocks[0].activeSelf);
            Assert.False(screen.MainMenu.activeSelf);
            Assert.Same(screen.ExpoItem_Photo[1], screen.ExpoPhoto.sprite);
            EngineHost.Tap(KeyCode.Space);
            Assert.False(screen.Blocks[0].activeSelf);
            Assert.True(screen.MainMenu.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void WallTerminalTogglesTheLocatorUtility()
        {
            TakeItem terminal = WallTerminal();
            Terminal_Controller screen = SwitchOn(terminal);
            EngineHost.Tap(KeyCode.D);
            Assert.Equal(1, screen.MenuID);
            EngineHost.Tap(KeyCode.E);

            Assert.True(terminal.Util_1_On);
            // With the utility on, its row reads two label texts joined by " - ".
            Assert.Equal("UI_Comment 14 - UI_Comment 22", screen.ItemList[0].text);
            Assert.True(terminal.ActionGO[3].activeSelf);
            EngineHost.Tap(KeyCode.E);
            Assert.False(terminal.Util_1_On);
            Assert.False(terminal.ActionGO[3].activeSelf);
            NoExceptions();
        }

        [Fact]
        public void WallTerminalLaunchesTicTacToeAndHoldsTheMenuWhileItRuns()
        {
            Terminal_Controller screen = SwitchOn(WallTerminal());
            EngineHost.Tap(KeyCode.D);
            // Two steps across with D reach the games menu, 2.
            EngineHost.Tap(KeyCode.D);
            Assert.Equal(2, screen.MenuID);
            EngineHost.Tap(KeyCode.E);

            Assert.True(screen.GameMode);
            Assert.True(screen.KrestikNolik_GO.activeSelf);
            // D while the game runs leaves MenuID at 2: the menu is held until the game is closed.
            EngineHost.Tap(KeyCode.D);
            Assert.Equal(2, screen.MenuID);
            EngineHost.Tap(KeyCode.Space);
            Assert.False(screen.KrestikNolik_GO.activeSelf);
            Assert.False(screen.GameMode);
            NoExceptions();
        }

        [Fact]
        public void WallTerminalSwitchesOffWhenThePowerRunsOut()
        {
            TakeItem terminal = WallTerminal();
            // 1 is enough to switch on (0.5 is not, in the next test) and drains to PREDEL_To_Off
            // within the 4 s, which switches the screen off and plays Power_Fail.
            rig.Inventory.CondensatorPower = 1f;
            SwitchOn(terminal);
            EngineHost.StepSeconds(4f);

            Assert.True(rig.Inventory.CondensatorPower <= rig.Inventory.PREDEL_To_Off);
            Assert.False(terminal.TerminalScreen.activeSelf);
            Assert.True(rig.Player.Player_SoundController.Power_Fail.isPlaying);
            NoExceptions();
        }

        [Fact]
        public void WallTerminalStaysOffWithoutEnoughPower()
        {
            TakeItem terminal = WallTerminal();
            // Too little to start: no controller is made, and Shteker_Sound plays the NoPower
            // clip.
            rig.Inventory.CondensatorPower = 0.5f;
            Use(terminal);
            EngineHost.StepSeconds(1.5f);

            Assert.False(terminal.TerminalScreen.activeSelf);
            Assert.Null(rig.Inventory.TerminalController);
            Player_Sound_Controller sounds = rig.Player.Player_SoundController;
            Assert.Same(sounds.NoPower, sounds.Shteker_Sound.clip);
            Assert.True(sounds.Shteker_Sound.isPlaying);
            NoExceptions();
        }
    }
}
