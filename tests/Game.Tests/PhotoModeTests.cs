/*
 * Drives photo mode in a level built by LevelRig, whose menu is set up by RunningMenu as the menu
 * scene holds it. The constructor gives the player the pieces photo mode reaches: the camera, the
 * limited free look, the saturate effect and the warning. It then makes Photo_Mode and PhotoShoot
 * under the menu's photo-mode object, steps one frame and puts the game into play. The tests press
 * P and other keys through EngineHost. They then read the menu's object, the player's flags,
 * Time.timeScale, the camera root and the photos folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class PhotoModeTests : GameTest
    {
        readonly LevelRig level;
        readonly Photo_Mode photo;

        public PhotoModeTests()
        {
            Make<InputManager>("InputManager");
            level = new LevelRig(RunningMenu);
            PlayerController player = level.Player;
            // The camera goes on the object of PlayerCamera_TR, so PlayerCamera and
            // PlayerCamera_TR are one object.
            player.PlayerCamera = player.PlayerCamera_TR.gameObject.AddComponent<Camera>();
            Blank(player, "AnimatorCamera", "PhotomodeSaturate", "MouselookLimited", "ParentHands_0", "PlayerCamera_Root", "FXAA_Effect",
                "PhotomodeWarning");
            Mouse_look_Limited freeLook = player.MouselookLimited;
            // The limited look gets the player's own mouse look, body and camera transforms. The
            // first test reads a mouse turn off the player's transform.
            freeLook.Player_Controller = player;
            freeLook.MouseLookNew = player.MouseLook;
            freeLook.PlayerTR = player.transform;
            freeLook.CameraTR = player.PlayerCamera_TR;
            MenuScriptMain menu = level.Menu;
            photo = Make<Photo_Mode>("Photo_Mode", p =>
            {
                p.Menu_Script = menu;
                p.KeyManager = level.Keys;
                p.PhotomodeSaturate = player.PhotomodeSaturate;
                p.CameraPlayer = player.PlayerCamera;
                Blank(p, "DOF", "Canvas_MenuOff", "Canvas_GUI_Off", "SoundButton", "Settings:10", "SettingsImage:10", "SettingsGlow");
            }, menu.Photomode_GO.transform);
            menu.PhotoMode_Comp = photo;
            Make<PhotoShoot>("PhotoShoot", s =>
            {
                s.Menu_Script = menu;
                Blank(s, "Button_Text", "Button_Image", "Path", "GlowImage", "MainControl", "MainControlImage", "Shoot_GO", "Folder_GO",
                    "Folder_Shkala", "Folder_Button_Text", "Folder_Button_Image", "SoundShoot");
            }, menu.Photomode_GO.transform);
            // The play state below is set after this frame, so each test starts from it rather
            // than from what start-up left.
            EngineHost.Step();

            // The chapter is loaded and played: the menu is closed, time runs and the start fade is over.
            menu.Menu_On = false;
            menu.FactGlavaNumber = 1;
            // The first test expects exactly this timeScale back after it leaves photo mode.
            Time.timeScale = 1f;
            Shader.SetGlobalFloat("_BlackStartScreen_Glob", 1f);
            menu.BlackScreen_Image.color = Color.clear;
        }

        // The menu object as the menu scene holds it, with the parts its Awake, Start and Update reach.
        static void RunningMenu(MenuScriptMain m)
        {
            Blank(m, "ConfigComponentNew", "PostProcessController", "Back_BlackCamera", "DLCLoader", "LoadGameBlock", "LoadDLCBlock",
                "DeleteBlock", "SettingsBlock", "CreatorsBlock", "Addition_Block", "Baze_Add_Block", "Models_Block", "Gallery_Block",
                "Audio_Block", "Addition_Glow", "Addition_Glow_Mouse", "ModelsScene", "SettingsGroup_1", "SettingsGroup_2",
                "SettingsGroup_3", "SettingsGroup_4", "SettingsGroup_5", "SpriteKeysGlow", "SpriteBase", "AllSystem", "LoadText",
                "BackButton", "MenuMain_List:8", "Settings_1_List:0", "Settings_2_List:0", "Settings_3_List:0", "Settings_3_2_List:0",
                "Settings_4_List:0", "Settings_5_List:0", "MenuAnyWords:0", "GamepadMap:0", "Levels_List:0", "DLC_List:0",
                "Rotation_Models", "DemoMenuGO", "DemoIcon", "WishlistButton", "ModelsZnak", "TimeControl", "Photomode_GO",
                "BlackScreen_Image", "Achievment_Controller", "LoadScreen", "SaveIconMenu", "Audio_Source_Music_Cassete",
                "Photomode_Text", "Photomode_Gamepad", "Photomode_MainIcon", "Photomode_Icon", "SubtitlesInterface", "MixerVoice",
                "Music_HorrorAstral_1", "Music_Stranger_Long", "Music_Stranger_Small", "Music_HomeCold", "Music_HomeCold_Car",
                "Music_Glava", "Music_ToTranslator", "Music_TrevogaAfterCrush", "SoundCarFinishDoor", "MusicToHospital", "MusicPoligon",
                "MusicToPepelac", "MusicAfterNightBaza", "Ultrasound", "UltrasoundSmall", "GitarToRiver", "MusicTransferToRan",
                "Music_GitalAfterRAN", "Music_ScoolRadio", "Music_ToSCP");
            // Each main-menu entry, the load text and the back button get a TextMesh and a
            // MeshRenderer, as the menu handles them as text meshes.
            foreach (Component label in m.MenuMain_List.Append<Component>(m.LoadText).Append(m.BackButton))
            {
                label.gameObject.AddComponent<TextMesh>();
                label.gameObject.AddComponent<MeshRenderer>();
            }
            m.Photomode_Text.gameObject.AddComponent<TextMesh_Color>();
            // The menu reads these arrays at fixed sizes: one glow colour, four DLC chapters, and
            // twenty music transition volumes and pitches.
            m.SpriteKeysGlow_Color = new Color[1];
            m.Glava_ID_DLC = new int[4];
            Blank(m.Rotation_Models, "Model_PrefabList:0");
            m.Music_Perehod_Volume = new float[20];
            m.Music_Perehod_Pitch = new float[20];
            m.TimeControl.SetActive(false);
            // No Steam in this run: the achievements object is off, so photo mode sends no stats.
            m.Achievment_Controller.gameObject.SetActive(false);
            // Photo mode starts closed; the first test checks that P switches this object on and a
            // second P switches it off.
            m.Photomode_GO.SetActive(false);
        }

        [Fact]
        public void PhotoKeyFreezesPlayMovesTheCameraTakesAPictureAndLeavingRestoresPlay()
        {
            // A single tap opens photo mode at once and freezes time to below 0.001 of its normal
            // speed.
            EngineHost.Tap(KeyCode.P);
            Assert.True(level.Menu.Photomode_GO.activeSelf);
            Assert.True(level.Player.Photomode_Mode);
            Assert.True(Time.timeScale < 0.001f);

            // Seven presses of D bring photo.ID to 7, the row the next steps use.
            Press(KeyCode.D, 7);
            Assert.Equal(7, photo.ID);
            // The camera row: the forward key raises the camera, the mouse turns it.
            EngineHost.KeyDown(KeyCode.W);
            EngineHost.StepSeconds(0.5f);
            EngineHost.KeyUp(KeyCode.W);
            // The camera root moves up while timeScale is near zero, so the photo-mode camera does
            // not follow the frozen game time.
            Assert.True(level.Player.PlayerCamera_Root.localPosition.y > 0.04f);
            EngineHost.SetAxis("Mouse X", 1f);
            EngineHost.StepSeconds(1f);
            EngineHost.SetAxis("Mouse X", 0f);
            // A yaw between 2 and 90 degrees shows that one second of mouse movement turned the
            // player's body, not only the camera.
            Assert.InRange(level.Player.transform.eulerAngles.y, 2f, 90f);

            // F9 takes the picture. Within 0.3 s exactly one non-empty photo_*.jpg is in the
            // Photos folder under the persistent path.
            EngineHost.Tap(KeyCode.F9);
            EngineHost.StepSeconds(0.3f);
            string[] photos = Directory.GetFiles(Path.Combine(PersistentPath, "Photos"), "photo_*.jpg");
            Assert.Single(photos);
            Assert.True(new FileInfo(photos[0]).Length > 0);

            // A second P leaves photo mode, restores timeScale 1 and puts the camera root back at
            // zero.
            EngineHost.Tap(KeyCode.P);
            Assert.False(level.Menu.Photomode_GO.activeSelf);
            Assert.False(level.Player.Photomode_Mode);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(Vector3.zero, level.Player.PlayerCamera_Root.localPosition);
            NoExceptions();
        }

        [Fact]
        public void PhotoKeyIsRefusedWithTheInventoryOpenAndOnlyWarnsInTheCar()
        {
            // With the inventory open, P is ignored.
            level.Inventory.InventarOn = true;
            EngineHost.Tap(KeyCode.P);
            Assert.False(level.Menu.Photomode_GO.activeSelf);

            level.Inventory.InventarOn = false;
            // Driving is set up as the car sets it, with the body's controller off. P then keeps
            // photo mode closed and shows a subtitle comment on the player's warning instead.
            level.Player.InCar = true;
            level.Player.controller.enabled = false;
            // The warning reads entry 37, so the array needs 38 entries.
            level.Menu.SubtitlesInterface.UI_Comment = new string[38];
            level.Menu.SubtitlesInterface.UI_Comment[37] = "Not while driving";
            EngineHost.Tap(KeyCode.P);
            Assert.False(level.Menu.Photomode_GO.activeSelf);
            Assert.Equal("Not while driving", level.Player.PhotomodeWarning.text);
            Assert.True(level.Player.PhotomodeWarning.gameObject.activeSelf);
            NoExceptions();
        }
    }
}
