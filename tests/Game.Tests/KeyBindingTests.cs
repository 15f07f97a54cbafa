using UnityEngine;
using Xunit;
using static Game.Tests.Scene;
using static UnityEngine.KeyCode;

namespace Game.Tests
{
    // The key page of the settings (page 4): row 0 is its header, row 12 the menu's Down key, the last row "default keys".
    public class KeyBindingTests : MenuTest
    {
        MenuScriptMain menu;

        // On the key page, chooses a row and waits for the menu to take the next key.
        void ChooseKeyRow(int row)
        {
            menu = StartMenu();
            OpenSettings(3);
            Choose(DownArrow, row, 0.3f);
        }

        [Fact]
        public void AKeyPressedOnARowIsStoredAndUsedUntilDefaultKeys()
        {
            ChooseKeyRow(12);
            Keys(K, Escape);
            EngineHost.StepSeconds(0.5f);
            Assert.Equal((int)K, PlayerPrefs.GetInt("Key_DownKey"));

            Keys(DownArrow);
            Assert.Equal(3, menu.MenuMain_ID);
            Keys(K);
            Assert.Equal(5, menu.MenuMain_ID);

            Keys(UpArrow, E, RightArrow, RightArrow, RightArrow, UpArrow, E);
            EngineHost.StepSeconds(0.5f);
            Assert.Equal(DownArrow, menu.KeyManager.DownKey);
            Assert.Equal((int)DownArrow, PlayerPrefs.GetInt("Key_DownKey"));
            NoExceptions();
        }

        [Fact]
        public void EscapeWhileWaitingForAKeyKeepsTheOldKey()
        {
            ChooseKeyRow(12);
            Keys(Escape);

            Assert.Equal(DownArrow, menu.KeyManager.DownKey);
            Assert.Equal("D Arrow", Text(menu.Settings_3_List[12].GetChild(0)));
            Assert.Equal(3, menu.Menu_ID);
        }

        [Fact]
        public void AReboundReloadKeyIsKeptOnTheNextStart()
        {
            ChooseKeyRow(2);
            Keys(T);
            EngineHost.StepSeconds(0.5f);

            Assert.Equal(T, Restart().KeyManager.ReloadKey);
        }
    }
}
