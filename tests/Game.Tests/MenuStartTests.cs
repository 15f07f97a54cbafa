using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class MenuStartTests : GameTest
    {
        // The menu as the Player starts it, with the config file that ships in the data folder.
        MenuScriptMain StartMenu()
        {
            ShipConfig(DataPath);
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
            NoExceptions();
        }
    }
}
