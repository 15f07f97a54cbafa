using UnityEngine;
using UnityEngine.Playables;
using Xunit;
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

        static T Part<T>(string name, bool active = true) where T : Component
        {
            GameObject go = new GameObject(name);
            go.SetActive(active);
            return go.AddComponent<T>();
        }

        public SubtitlesTests()
        {
            menu = Part<MenuScriptMain>("Menu Main", false);
            menu.SubID = 1;
            menu.LoadScreen = new GameObject("LoadScreen");
            menu.LoadScreen.SetActive(false);
            menu.BlackScreen_Global = Part<Animator>("BlackScreen_Global");
            menu.SubtitlesInterface = Part<Subtitles_Interface>("Subtitles_Interface");
            menu.SubtitlesInterface.SubtitlesName_Text = new[] { "Dorveno", "Dorveno: " };
            menu.Subtitles_InGame = Part<Subtitles_Interface>("Subtitles_InGame");
            menu.Subtitles_InGame.Partner_Text = new string[80];
            menu.Subtitles_InGame.Dorveno_Text = new[] { "Answer 0", "Answer 1", "Answer 2" };
            menu.Subtitles_InGame.Partner_Audio = new AudioClip[80];
            menu.Subtitles_InGame.Partner_Text[12] = "Partner line 12";

            PlayerController player = Part<PlayerController>("Player", false);
            player.Menu_Script = menu;
            player.Restart_Game_Menu = new GameObject("Restart_Game_Menu");
            player.Restart_Game_Menu.SetActive(false);
            player.Player_SoundController = Part<Player_Sound_Controller>("Player_Sound", false);
            player.Player_SoundController.RadioBip = Part<AudioSource>("RadioBip");
            player.Buttons_Controller = Part<ButtonsController>("Buttons", false);
            player.Buttons_Controller.ButtonImageFin = new Sprite[2];
            inventar = Part<Inventar_Controller>("Inventar", false);
            inventar.Dialog = new int[4];
            player.InventarController = inventar;
            menu.Loader_Script = Part<LoaderScript>("Loader", false);
            menu.Loader_Script.Player_Controller = player;

            sub = Part<SubText_Controller>("SubText", false);
            sub.Partner_Pos = new RectTransform[2];
            sub.Dorveno_Text = new UnityEngine.UI.Text[3];
            sub.DorvenoVariants = new RectTransform[3];
            sub.SubtitlesBlock_Pos = new Vector3[2];
            MenuScene.Fill(sub, sub.transform);
            sub.AnswerSelectImage.enabled = false;
            sub.Player_Controller = player;
            player.SubTextController = sub;
            sub.gameObject.SetActive(true);

            keys = Part<Key_Manager>("1_Key_Manager_0", false);
            keys.DefaultKeyCode = new KeyCode[17];
            keys.DefaultKeyCode2 = new KeyCode[5];
            keys.UpKey = UpArrow;
            keys.DownKey = DownArrow;
            keys.gameObject.SetActive(true);
            menu.KeyManager = keys;
            Action_Script arrows = Part<Action_Script>("Subtitles_Arrows", false);
            arrows.ComponentScript = new MonoBehaviour[] { sub };
            arrows.gameObject.SetActive(true);

            SceneLoaded scene = Part<SceneLoaded>("SceneLoaded", false);
            scene.Menu_Script = menu;
            scene.Subtitles_InGame = menu.Subtitles_InGame;
            cut = Part<CutScene_Controller>("CutSceneController");
            cut.Scene_Loaded = scene;
            EngineHost.Step();
        }

        [Fact]
        public void APartnerLineIsTypedShownForItsTimeAndCleared()
        {
            // A timeline signal plays line 12: 15 characters stay 15 * 0.08 + 2.5 = 3.7 s.
            cut.Partner_Sound_Play(12);
            EngineHost.StepSeconds(3.5f);
            Assert.Equal("Partner line 12", sub.Partner_Text.text);

            EngineHost.StepSeconds(0.3f);
            Assert.Equal("", sub.Partner_Text.text);
            Assert.DoesNotContain(EngineHost.Log, e => e.Type == LogType.Exception);
        }

        // Dialog_Family asks dialogue 1, whose winning answer is the second (one row down).
        [Theory]
        [InlineData(1, 1)]
        [InlineData(0, 0)]
        public void ADialogueChoiceRecordsOnlyTheWinningAnswer(int rowsDown, int recorded)
        {
            cut.Dialog_Family();
            EngineHost.StepSeconds(1.1f);
            Assert.Equal("Answer 1", sub.Dorveno_Text[1].text);
            for (int i = 0; i < rowsDown; i++)
            {
                EngineHost.Tap(DownArrow);
            }
            EngineHost.StepSeconds(9f);

            Assert.Equal("Dorveno: Answer " + rowsDown, sub.Dorveno_Text[0].text);
            Assert.Equal(recorded, inventar.Dialog[1]);
            Assert.DoesNotContain(EngineHost.Log, e => e.Type == LogType.Exception);
        }

        [Fact]
        public void TheFinalChoiceTakesTheSidePushedToWhenTheGaugeRunsOut()
        {
            cut.director = new PlayableDirector[5];
            cut.Elements_Act = new GameObject[15];
            cut.Music = new AudioSource[2];
            MenuScene.Fill(cut, cut.transform);
            cut.Elements_Act[13].AddComponent<Animator>();
            cut.Elements_Act[14].AddComponent<Animator>();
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
            EngineHost.SetAxis(keys.Mouse_X, -1f);
            EngineHost.StepSeconds(13f);

            Assert.True(choice.Win);
            Assert.True(choice.Dorveno_TakeBattery_Or_Not);
            Assert.Equal(PlayState.Playing, cut.director[4].state);
            Assert.DoesNotContain(EngineHost.Log, e => e.Type == LogType.Exception);
        }
    }
}
