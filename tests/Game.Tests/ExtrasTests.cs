/*
 * Exercises the menu's extras pages: the model museum, the picture gallery, the cassette player,
 * and the player's own tracks loaded from the data folder. StartMenu builds the menu. When it is
 * given progress, it writes that progress to PlayerPrefs, quits, resets the engine and builds the
 * menu again, so the menu sees the progress at startup as a returning player's would. The page
 * helpers then walk the menu with key taps and return it for asserts on Menu_ID, active objects
 * and the assets shown.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class ExtrasTests : GameTest
    {
        /// <summary>
        /// These page numbers are used as down-arrow counts within the extras list.
        /// </summary>
        const int Models = 0, Gallery = 1, Cassettes = 2;

        // The menu as the Player starts it; with progress given, the start of a returning player: the first start
        // saved the settings, the game saved the progress, and the game starts again.
        MenuScriptMain StartMenu(params (string Key, int Value)[] progress)
        {
            ShipConfig(DataPath);
            MenuScriptMain menu = MenuScene.Build();
            // 1.4 seconds lets the menu finish starting before keys are sent.
            EngineHost.StepSeconds(1.4f);
            if (progress.Length > 0)
            {
                foreach ((string key, int value) in progress)
                {
                    PlayerPrefs.SetInt(key, value);
                }
                Application.Quit();
                EngineHost.Reset();
                // The call without progress ends the recursion and returns the fresh menu.
                return StartMenu();
            }
            return menu;
        }

        // From the main menu down to the extras, in, down to the page and in.
        static void OpenExtras(int page)
        {
            // Five downs reach the extras item, and then the page number of downs picks the page.
            Choose(KeyCode.DownArrow, 5);
            Choose(KeyCode.DownArrow, page);
        }

        // Chapter 4, level 1 unlocks the first model only.
        MenuScriptMain OpenMuseum()
        {
            MenuScriptMain menu = StartMenu(("Glava_ID", 4), ("Level_ID", 1));
            // Both models are registered, but only model 0 is unlocked at chapter 4, level 1.
            EngineHost.AddResource("Models_For_MenuMusey/Model_PrefabList 0", new GameObject("Robot"));
            EngineHost.AddResource("Models_For_MenuMusey/Model_PrefabList 1", new GameObject("Spider"));
            OpenExtras(Models);
            return menu;
        }

        [Fact]
        public void MuseumLoadsTheChosenModel()
        {
            MenuScriptMain menu = OpenMuseum();

            GameObject model = menu.Rotation_Models.ModelList[0];
            Assert.Equal(60, menu.Menu_ID);
            Assert.True(menu.ModelsScene.activeSelf);
            Assert.True(model.activeSelf);
            Assert.StartsWith("Robot", model.name);
            // The loaded model hangs under ModelRoot.
            Assert.Same(menu.Rotation_Models.ModelRoot, model.transform.parent);
            NoExceptions();
        }

        [Fact]
        public void LockedModelIsNotLoadedAndLeavingTheMuseumDestroysTheLoadedOne()
        {
            MenuScriptMain menu = OpenMuseum();
            GameObject[] loaded = menu.Rotation_Models.ModelList;

            EngineHost.Tap(KeyCode.DownArrow);
            Assert.Equal(1, menu.Rotation_Models._ID);
            // Moving to model 1 hides model 0. Slot 1 stays null because a locked model is never
            // instantiated.
            Assert.False(loaded[0].activeSelf);
            Assert.Null(loaded[1]);

            EngineHost.Tap(KeyCode.Escape);
            Assert.Equal(6, menu.Menu_ID);
            Assert.False(menu.ModelsScene.activeSelf);
            // Unity's == on objects is true for destroyed objects, so this checks that leaving the
            // museum destroyed model 0.
            Assert.True(loaded[0] == null);
            NoExceptions();
        }

        // Picture 1 is in Resources; picture 1 is unlocked when asked.
        MenuScriptMain OpenGallery(bool unlocked, Sprite picture)
        {
            // The _Gallery_State_1 key is written only when the picture is unlocked.
            MenuScriptMain menu = unlocked ? StartMenu(("_Gallery_State_1", 1)) : StartMenu();
            EngineHost.AddResource("Gallery_Pics/Gallery_Image_Name 1", picture);
            OpenExtras(Gallery);
            // One down selects picture 1.
            EngineHost.Tap(KeyCode.DownArrow);
            return menu;
        }

        static float OverlayAlpha(MenuScriptMain menu, int picture)
        {
            // The overlay is the picture's first child. Alpha 0 uncovers the picture and alpha 1
            // covers it.
            return menu.Gallery_List[picture].GetChild(0).GetComponent<SpriteRenderer>().color.a;
        }

        [Fact]
        public void GalleryShowsAnUnlockedPicture()
        {
            Sprite picture = new Sprite();
            MenuScriptMain menu = OpenGallery(true, picture);

            Assert.Equal(61, menu.Menu_ID);
            Assert.Same(picture, menu.Gallery_Image_Main.sprite);
            Assert.Equal(0f, OverlayAlpha(menu, 1));
            // Only picture 1 is uncovered; picture 2 keeps its cover.
            Assert.Equal(1f, OverlayAlpha(menu, 2));
            NoExceptions();
        }

        [Fact]
        public void LockedPictureStaysHidden()
        {
            MenuScriptMain menu = OpenGallery(false, new Sprite());

            // A locked picture shows the Gallery_None sprite instead of its own.
            Assert.Same(menu.Gallery_None, menu.Gallery_Image_Main.sprite);
            Assert.Equal(1f, OverlayAlpha(menu, 1));
        }

        // Track 0 is collected; the page opens on it and E plays it.
        MenuScriptMain PlayFirstCassette()
        {
            MenuScriptMain menu = StartMenu(("_Audio_State_0", 1));
            OpenExtras(Cassettes);
            EngineHost.Tap(KeyCode.E);
            return menu;
        }

        [Fact]
        public void CassettePlayerPlaysACollectedTrack()
        {
            MenuScriptMain menu = PlayFirstCassette();

            Assert.Equal(62, menu.Menu_ID);
            Assert.True(menu.Audio_Source_Music_Cassete.isPlaying);
            Assert.Same(menu.Audio_Clip_Music[0], menu.Audio_Source_Music_Cassete.clip);
            // The playing track's label turns white.
            Assert.Equal(Color.white, menu.Audio_List[0].GetComponent<TextMesh>().color);
            NoExceptions();
        }

        [Fact]
        public void UncollectedTrackStopsThePlayingOne()
        {
            MenuScriptMain menu = PlayFirstCassette();

            // One down moves to track 1, which is not collected; E then stops playback but leaves
            // the clip loaded.
            EngineHost.Tap(KeyCode.DownArrow);
            EngineHost.Tap(KeyCode.E);

            Assert.False(menu.Audio_Source_Music_Cassete.isPlaying);
            Assert.Same(menu.Audio_Clip_Music[0], menu.Audio_Source_Music_Cassete.clip);
        }

        [Fact]
        public void PlayersOwnTracksLoadFromTheDataFolder()
        {
            File.WriteAllBytes(Path.Combine(DataPath, "Track_0.mp3"), SilentMp3(39));
            // Files for tracks 0 and 2 are expected to set TrackState 0 and 2 among the eight.
            File.WriteAllBytes(Path.Combine(DataPath, "Track_2.mp3"), SilentMp3(39));

            PlayersCarTrack tracks = StartMenu().PlayersCarTrack_Comp;

            Assert.True(tracks.Menu_Script.User_Tracks_Mode);
            Assert.Equal(new[] { true, false, true, false, false, false, false, false }, tracks.TrackState);
            // Worked: 39 × 1152 / 44100 ≈ 1.019 seconds, compared to 3 decimals.
            Assert.Equal(39 * 1152 / 44100f, tracks.PlayerTrack[2].length, 3);
            Assert.Null(tracks.PlayerTrack[1]);
            NoExceptions();
        }

        [Fact]
        public void WithoutTracksTheRadioKeepsTheGameMusic()
        {
            PlayersCarTrack tracks = StartMenu().PlayersCarTrack_Comp;

            Assert.False(tracks.PlayersTrack);
            Assert.False(tracks.Menu_Script.User_Tracks_Mode);
            // With no files, every track state is false.
            Assert.All(tracks.TrackState, Assert.False);
            NoExceptions();
        }
    }
}
