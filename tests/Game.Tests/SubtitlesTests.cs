/*
 * Builds a small cut-scene scene in the constructor and lets each test fire the
 * CutScene_Controller entry points that timeline signals call. Objects are made inactive, given
 * their references, then switched on, so whatever they read on waking is already set; one
 * EngineHost.Step at the end lets them all start. The controller reaches the menu and its subtitle
 * tables through SceneLoaded, the player and SubText_Controller point at each other, and one
 * Key_Manager serves both the arrows relay and the final choice. xUnit makes a new instance per
 * test, so every test gets these objects built afresh, then steps engine time and checks the text
 * shown, the answer recorded or the side chosen.
 */
using UnityEngine;
using UnityEngine.Playables;
using Xunit;
using static Game.Tests.Scene;
using static UnityEngine.KeyCode;

namespace Game.Tests
{
    // A level's cut-scene controller with the subtitles it shows through the player's SubText_Controller, and the
    // scene's Action_Script that passes the arrow keys to it. The level's texts are as the localization splits them.
    public class SubtitlesTests : GameTest
    {
        readonly MenuScriptMain menu;
        readonly CutScene_Controller cut;
        readonly SubText_Controller sub;
        readonly Inventar_Controller inventar;
        readonly Key_Manager keys;

        public SubtitlesTests()
        {
            menu = Inactive<MenuScriptMain>("Menu Main");
            // SubID 1 is the subtitles-on setting (the settings test turns subtitles off and reads
            // 0), so lines reach the screen.
            menu.SubID = 1;
            menu.LoadScreen = Hidden("LoadScreen");
            menu.BlackScreen_Global = Part<Animator>("BlackScreen_Global");
            menu.SubtitlesInterface = Part<Subtitles_Interface>("Subtitles_Interface");
            // The second entry is the prefix put before the player's chosen answer, which the
            // dialogue test reads back.
            menu.SubtitlesInterface.SubtitlesName_Text = new[] { "Dorveno", "Dorveno: " };
            menu.Subtitles_InGame = Part<Subtitles_Interface>("Subtitles_InGame");
            menu.Subtitles_InGame.Partner_Text = new string[80];
            menu.Subtitles_InGame.Dorveno_Text = new[] { "Answer 0", "Answer 1", "Answer 2" };
            menu.Subtitles_InGame.Partner_Audio = new AudioClip[80];
            menu.Subtitles_InGame.Partner_Text[12] = "Partner line 12";

            PlayerController player = Inactive<PlayerController>("Player");
            player.Menu_Script = menu;
            player.Restart_Game_Menu = Hidden("Restart_Game_Menu");
            player.Player_SoundController = Inactive<Player_Sound_Controller>("Player_Sound");
            player.Player_SoundController.RadioBip = Part<AudioSource>("RadioBip");
            player.Buttons_Controller = Inactive<ButtonsController>("Buttons");
            player.Buttons_Controller.ButtonImageFin = new Sprite[2];
            inventar = Inactive<Inventar_Controller>("Inventar");
            // One entry per dialogue number; the family dialogue's outcome is read from index 1.
            inventar.Dialog = new int[4];
            player.InventarController = inventar;
            menu.Loader_Script = Inactive<LoaderScript>("Loader");
            menu.Loader_Script.Player_Controller = player;

            sub = Inactive<SubText_Controller>("SubText");
            sub.Partner_Pos = new RectTransform[2];
            sub.Dorveno_Text = new UnityEngine.UI.Text[3];
            sub.DorvenoVariants = new RectTransform[3];
            sub.SubtitlesBlock_Pos = new Vector3[2];
            MenuScene.Fill(sub, sub.transform);
            // Hidden before the object is switched on, so the controller wakes with no answer
            // marked.
            sub.AnswerSelectImage.enabled = false;
            sub.Player_Controller = player;
            player.SubTextController = sub;
            sub.gameObject.SetActive(true);

            // Named as Action_Script finds it.
            keys = DefaultKeys("1_Key_Manager_0");
            // The same Key_Manager is handed to the final choice, whose gauge reads its Mouse_X
            // axis.
            menu.KeyManager = keys;
            Action_Script arrows = Inactive<Action_Script>("Subtitles_Arrows");
            arrows.ComponentScript = new MonoBehaviour[] { sub };
            arrows.gameObject.SetActive(true);

            SceneLoaded scene = Inactive<SceneLoaded>("SceneLoaded");
            scene.Menu_Script = menu;
            // The cut-scene controller finds the menu and the in-game subtitle tables only through
            // SceneLoaded, so both are set before the controller is linked to it.
            scene.Subtitles_InGame = menu.Subtitles_InGame;
            cut = Part<CutScene_Controller>("CutSceneController");
            cut.Scene_Loaded = scene;
            // One frame so every object switched on above runs its start before a test fires a
            // signal.
            EngineHost.Step();
        }

        [Fact]
        public void APartnerLineIsTypedShownForItsTimeAndCleared()
        {
            // A timeline signal plays line 12: 15 characters stay 15 * 0.08 + 2.5 = 3.7 s.
            cut.Partner_Sound_Play(12);
            // 3.5 s is short of the 3.7 s the line stays; the next 0.3 s brings the total to 3.8
            // s, past it.
            EngineHost.StepSeconds(3.5f);
            Assert.Equal("Partner line 12", sub.Partner_Text.text);

            EngineHost.StepSeconds(0.3f);
            Assert.Equal("", sub.Partner_Text.text);
            NoExceptions();
        }

        // A universal line asked for while the restart menu is up plays nothing; the next plain line still reads
        // its own table.
        [Fact]
        public void AUniversalLineBlockedByTheMenuLeavesTheNextLinePlain()
        {
            // 50 universal texts and 50 clips, so index 24 is in range for both.
            menu.SubtitlesInterface.Subtitles_DorvenoMind_uni = Strings("Universal line ", 50);
            menu.Subtitles_InGame.Partner_Audio_Uni = new AudioClip[50];
            GameObject restart = menu.Loader_Script.Player_Controller.Restart_Game_Menu;
            // The menu is up only around the call itself, so the blocking is decided at the moment
            // the line is asked for.
            restart.SetActive(true);
            cut.Partner_UinversalVoice(24);
            restart.SetActive(false);

            // Played with the menu closed; its text must come from Partner_Text, not from the
            // universal table.
            cut.Partner_Sound_Play(12);
            EngineHost.StepSeconds(3.5f);

            Assert.Equal("Partner line 12", sub.Partner_Text.text);
            NoExceptions();
        }

        // The player stood by a talking character until the talk ended, then walks into its trigger: the talk is
        // started over from its first phrase and the trigger switches off.
        [Fact]
        public void ATalkTriggerEnteredAfterTheTalkEndedSwitchesOff()
        {
            menu.LoadScreen.SetActive(true); // subtitles held back: only the trigger's own count runs
            BoxCollider walker = Part<BoxCollider>("PlayerPrefab");
            Personage_Talk_Trigger talk = Make<Personage_Talk_Trigger>("Talk", t =>
            {
                t.CutScene_ContComp = cut;
                t.Player_TR = walker.transform;
                t.CenterTarget = Blank("Center").transform;
                t.Fact_Phrase = 20;
                t.TimerToTalk = new float[4];
                t.Animation_Set = Strings("Talk", 4);
                t.PersonageAnim = Part<Animator>("Personage");
                t.Trigger_ID = 1;
                t.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            });
            // With every TimerToTalk at zero, the trigger's own count moves Fact_Phrase from 20 to
            // 23 within 2.2 s, where the talk is over.
            EngineHost.StepSeconds(2.2f);
            Assert.Equal(23, talk.Fact_Phrase);

            EngineHost.Enter(walker, talk.GetComponent<BoxCollider>());
            EngineHost.StepSeconds(2.1f);

            Assert.False(talk.GetComponent<BoxCollider>().enabled);
            NoExceptions();
        }

        // Dialog_Family asks dialogue 1, whose winning answer is the second (one row down).
        [Theory]
        [InlineData(1, 1)]
        [InlineData(0, 0)]
        public void ADialogueChoiceRecordsOnlyTheWinningAnswer(int rowsDown, int recorded)
        {
            cut.Dialog_Family();
            // 1.1 s for the answers to be laid out; row 1 holds the second answer.
            EngineHost.StepSeconds(1.1f);
            Assert.Equal("Answer 1", sub.Dorveno_Text[1].text);
            // With rowsDown 1 the marker lands on answer 1 and Dialog[1] becomes 1; with 0 it
            // stays on answer 0 and Dialog[1] stays 0.
            Press(DownArrow, rowsDown);
            // 9 s for the choice to close; row 0 then shows the name prefix followed by the chosen
            // answer.
            EngineHost.StepSeconds(9f);

            Assert.Equal("Dorveno: Answer " + rowsDown, sub.Dorveno_Text[0].text);
            Assert.Equal(recorded, inventar.Dialog[1]);
            NoExceptions();
        }

        [Fact]
        public void TheFinalChoiceTakesTheSidePushedToWhenTheGaugeRunsOut()
        {
            // Arrays are sized to the highest slots the final choice uses (director 4,
            // Elements_Act 13 and 14, Music 1) before MenuScene.Fill puts objects in them.
            cut.director = new PlayableDirector[5];
            cut.Elements_Act = new GameObject[15];
            cut.Music = new AudioSource[2];
            MenuScene.Fill(cut, cut.transform);
            cut.Elements_Act[13].AddComponent<Animator>();
            cut.Elements_Act[14].AddComponent<Animator>();
            // The fader on Music[1] is pointed at that same source.
            cut.Music[1].gameObject.AddComponent<Sound_FadeLevel>().Sound = cut.Music[1];
            Choise_Script choice = cut.gameObject.AddComponent<Choise_Script>();
            choice.CutScene_ContComp = cut;
            choice.KeyManager = keys;
            choice.SubTextController = sub;
            choice.CameraAnim = Part<Animator>("CameraAnim");
            choice.DorvenoAnim = Part<Animator>("DorvenoAnim");
            choice.FinalChoise = true;

            cut.Start_FinalChoise_QTE();
            EngineHost.StepSeconds(2.2f);
            Assert.True(sub.Shkala_Choise_GO.activeSelf);
            // Mouse_X held at -1 for the whole 13 s pushes the gauge to one side; when it runs out
            // that side wins, Dorveno_TakeBattery_Or_Not is set and director[4] starts.
            EngineHost.SetAxis(keys.Mouse_X, -1f);
            EngineHost.StepSeconds(13f);

            Assert.True(choice.Win);
            Assert.True(choice.Dorveno_TakeBattery_Or_Not);
            Assert.Equal(PlayState.Playing, cut.director[4].state);
            NoExceptions();
        }
    }
}
