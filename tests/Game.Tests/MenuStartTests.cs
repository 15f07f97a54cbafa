using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuStartTests : GameTest
    {
        // The menu as the Player starts it, with the config file that ships in the data folder.
        MenuScriptMain StartMenu()
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "Config_HTTR.json"), Path.Combine(DataPath, "Config_HTTR.json"));
            MenuScriptMain menu = MenuScene.Build();
            EngineHost.Step();
            return menu;
        }

        [Fact]
        public void MenuTakesKeysAfterItsPauseWithEveryDlcLocked()
        {
            MenuScriptMain menu = StartMenu();
            Assert.False(menu.CanAct);

            EngineHost.StepSeconds(1.4f);
            EngineHost.Tap(KeyCode.DownArrow);

            Assert.True(menu.CanAct);
            Assert.Equal(1, menu.MenuMain_ID);
            Assert.Equal(new[] { 0, 0, 0, 0 }, menu.Glava_ID_DLC);
            Assert.False(menu.MenuMain_List[7].gameObject.activeSelf);
            Assert.Contains(EngineHost.Log, e => e.Message == "============== Config READ ==============");
            Assert.DoesNotContain(EngineHost.Log, e => e.Type == LogType.Exception);
        }

        [Fact]
        public void QuitItemPastTheHiddenDemoItemQuitsTheGame()
        {
            MenuScriptMain menu = StartMenu();
            EngineHost.StepSeconds(1.4f);
            for (int i = 0; i < 4; i++)
            {
                EngineHost.Tap(KeyCode.DownArrow);
            }
            Assert.Equal(5, menu.MenuMain_ID);

            EngineHost.Tap(KeyCode.E);

            Assert.True(EngineHost.QuitRequested);
        }
    }
}
