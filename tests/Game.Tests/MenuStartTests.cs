/*
 * Runs the menu scene and the intro scene that comes before it, and checks what the menu shows
 * once it has started. StartMenu writes the shipped config into the data folder, builds the menu
 * and steps one frame. StartIntro also stores a chapter in PlayerPrefs and another in a cloud save
 * file, and hooks EngineHost.SceneContent so that loading "Menu" builds the menu into the menu
 * field. The tests then step time, tap keys or click buttons, and read the menu's state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class MenuStartTests : GameTest
    {
        // The menu as the Player starts it, with the config file that ships in the data folder.
        MenuScriptMain StartMenu()
        {
            // Written before the menu is built; the first test looks for the config-read message
            // in the log.
            ShipConfig(DataPath);
            MenuScriptMain menu = MenuScene.Build();
            // One frame runs the menu's start-up; CanAct is still false after it.
            EngineHost.Step();
            return menu;
        }

        [Fact]
        public void MenuTakesKeysAfterItsPauseWithEveryDlcLocked()
        {
            MenuScriptMain menu = StartMenu();
            Assert.False(menu.CanAct);

            // The 1.4 s outlasts the menu's start pause, so the down arrow is taken and moves
            // MenuMain_ID to 1.
            EngineHost.StepSeconds(1.4f);
            EngineHost.Tap(KeyCode.DownArrow);

            Assert.True(menu.CanAct);
            Assert.Equal(1, menu.MenuMain_ID);
            Assert.Equal(new[] { 0, 0, 0, 0 }, menu.Glava_ID_DLC);
            Assert.False(menu.MenuMain_List[7].gameObject.activeSelf);
            Assert.Contains(EngineHost.Log, e => e.Message == "============== Config READ ==============");
            NoExceptions();
        }

        // The Player's start: the intro scene, which loads the menu scene.
        MenuScriptMain menu;

        Intro_LoadSaveCloud StartIntro(int glava, int cloudGlava)
        {
            ShipConfig(DataPath);
            PlayerPrefs.SetInt("Glava_ID", glava);
            PlayerPrefs.SetInt("Level_ID", 2);
            // The intro compares the PlayerPrefs chapter with the cloud chapter. When the cloud is
            // ahead it asks which to keep; when it is behind it goes straight on to the menu.
            File.WriteAllText(Path.Combine(PersistentPath, "HTTR_SavesCloud.txt"), "=== Chapter & Level ===\nGlava_ID = " + cloudGlava + "\nLevel_ID = 2\n");
            // The field changes only when the "Menu" scene loads and keeps its value for any other
            // scene, so null means the intro has not gone on yet.
            EngineHost.SceneContent += name => menu = name == "Menu" ? MenuScene.Build() : menu;
            Intro_LoadSaveCloud intro = IntroScene.Build();
            EngineHost.Step(2);
            return intro;
        }

        [Theory]
        [InlineData("Yes", 3)]
        [InlineData("No", 1)]
        public void CloudFileAheadAsksAndTheMenuShowsTheAnsweredProgress(string answer, int glava)
        {
            Intro_LoadSaveCloud intro = StartIntro(1, 3);
            Assert.True(intro.Save_GUI.activeSelf);
            Assert.Null(menu);

            // The button is found by its name. "Yes" takes cloud chapter 3 and "No" keeps local
            // chapter 1; 1.5 s later the menu is loaded with that chapter.
            Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => b.name == answer).onClick.Invoke();
            EngineHost.StepSeconds(1.5f);

            Assert.Equal(glava, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(glava, menu.Glava_ID);
            NoExceptions();
        }

        [Fact]
        public void CloudFileBehindGoesStraightToTheMenu()
        {
            Intro_LoadSaveCloud intro = StartIntro(3, 1);

            // Unity's == reports a destroyed object as null, so this holds once the intro has been
            // left.
            Assert.True(intro == null);
            Assert.Equal(3, menu.Glava_ID);
            NoExceptions();
        }

        [Fact]
        public void DeleteSavesWithNoSavesIsRefused()
        {
            MenuScriptMain menu = StartMenu();
            EngineHost.StepSeconds(1.4f);

            // Two down arrows reach entry 2 and E selects it; with no saves the menu stays on
            // Menu_ID 0 and does not show the delete block.
            Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.E);

            Assert.Equal(2, menu.MenuMain_ID);
            Assert.Equal(0, menu.Menu_ID);
            Assert.False(menu.DeleteBlock.gameObject.activeSelf);
        }
    }
}
