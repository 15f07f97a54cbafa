using System;
using System.IO;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;
using static Game.Tests.Scene;
using static UnityEngine.KeyCode;

namespace Game.Tests
{
    // The menu scene as the Player starts it, with the data folder it ships (config and texts), driven by keys.
    public abstract class MenuTest : GameTest
    {
        protected MenuScriptMain StartMenu()
        {
            string shipped = Path.Combine(AppContext.BaseDirectory, "Data");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(DataPath, Path.GetRelativePath(shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy, true);
            }
            MenuScriptMain menu = MenuScene.Build();
            // The menu takes keys after its pause; the texts are read by then.
            EngineHost.StepSeconds(1.5f);
            return menu;
        }

        // The player leaves the settings, quits from the main menu (Quit is two rows below Settings) and starts again.
        protected MenuScriptMain Restart()
        {
            Keys(Escape, DownArrow, E);
            Assert.True(EngineHost.QuitRequested);
            EngineHost.Reset();
            return StartMenu();
        }

        // From the main menu's first row into the settings, on page 1 + pages.
        protected static void OpenSettings(int pages)
        {
            Keys(DownArrow, DownArrow, DownArrow, E);
            Press(RightArrow, pages);
        }

        protected static string Text(Transform item)
        {
            return item.GetComponent<TextMesh>().text;
        }
    }

    public class SettingsMenuTests : MenuTest
    {
        [Fact]
        public void SettingsChangedInTheMenuAreSavedAndAppliedOnTheNextStart()
        {
            MenuScriptMain menu = StartMenu();
            OpenSettings(0);
            // Page 1: quality (row 2) to level 2, brightness (row 5) up, SSAO (row 6) off.
            Keys(DownArrow, DownArrow, LeftArrow, DownArrow, DownArrow, DownArrow, RightArrow, DownArrow, LeftArrow, Escape);
            // Page 2: language (row 1) to Russian, subtitles (row 4; row 3 is skipped) off.
            Keys(E, RightArrow, DownArrow, LeftArrow, DownArrow, DownArrow, LeftArrow, Escape);
            // Page 3: mouse sensitivity (row 1) up. Page 5: volume (row 1) down.
            Keys(E, RightArrow, RightArrow, DownArrow, RightArrow, Escape);
            Keys(E, RightArrow, RightArrow, RightArrow, RightArrow, DownArrow, LeftArrow, Escape);
            EngineHost.StepSeconds(0.5f);

            Assert.Equal(1, PlayerPrefs.GetInt("SaveSettings"));
            Assert.Equal(new[] { 2, 2, 0, 0, 0, 1, 9 }, new[] { PlayerPrefs.GetInt("QualID"), PlayerPrefs.GetInt("BrighID"),
                PlayerPrefs.GetInt("SSAOID"), PlayerPrefs.GetInt("LangID"), PlayerPrefs.GetInt("SubID"), PlayerPrefs.GetInt("MSensID"), PlayerPrefs.GetInt("VolID") });

            menu = Restart();
            PostprocessController post = menu.PostProcessController.GetComponent<PostprocessController>();
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.Equal(1.2f, post.PostProcessGame.chromaticAberration.settings.Brightness);
            Assert.False(post.PostProcessGame.ambientOcclusion.enabled);
            Assert.Equal(0, menu.LangID);
            Assert.Equal(0, menu.SubID);
            Assert.Equal(1.1f, menu.MSensFloat);
            Assert.Equal(0.88f, AudioListener.volume);
            NoExceptions();
        }

        [Fact]
        public void WithoutSavedSettingsTheStartTakesTheDefaults()
        {
            // Delete_Settings drops only the flag: the values stay and are not read.
            PlayerPrefs.SetInt("QualID", 3);
            PlayerPrefs.SetInt("LangID", 0);
            PlayerPrefs.Save();
            EngineHost.Reset();

            MenuScriptMain menu = StartMenu();

            Assert.Equal(1, menu.QualID);
            Assert.Equal(1, menu.LangID);
        }
    }
}
