/*
 * Tests that language texts reach the menu and the in-game subtitles through the menu's
 * localization component. Each test starts the menu, then changes the language or level through
 * the settings page or the component's fields. It steps the engine so the load can run, then
 * checks placeholder texts that name their language, field and index. A missing language file must
 * log an error mentioning Resources and leave the earlier texts in place.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;
using static UnityEngine.KeyCode;

namespace Game.Tests
{
    // The texts ship as placeholders named by language, field and index ("Eng MenuInterfaceLeft 0"); row 1 of
    // settings page 2 is the language. The system language is English, so a first start shows English.
    public class LocalizationTests : MenuTest
    {
        [Fact]
        public void SwitchingTheLanguageLoadsItsTextsIntoTheMenuAndTheSubtitles()
        {
            MenuScriptMain menu = StartMenu();
            Assert.Equal("Eng MenuInterfaceLeft 0", Text(menu.MenuMain_List[0]));

            OpenSettings(1);
            // Down reaches the language row and Left steps the language down by one: from the
            // English start it lands on LangID 0 with Russian texts, while Right in the next test
            // lands on 2.
            Keys(DownArrow, LeftArrow);
            EngineHost.StepSeconds(2.5f);

            Assert.Equal(0, menu.LangID);
            Assert.Equal("Rus MenuInterfaceLeft 0", Text(menu.MenuMain_List[0]));
            // Row 1 of settings page 2 is the language row itself, so its own label switches along
            // with the menu.
            Assert.Equal("Rus MenuAnyKeys 20", Text(menu.Settings_1_2_List[1].GetChild(0)));
            // Both the subtitle interface and the in-game partner lines must switch, not only the
            // menu.
            Assert.Equal("Rus UI_Comment 25", menu.SubtitlesInterface.SubtitlesName_Text[1]);
            Assert.Equal("Rus Partner1 0", menu.Subtitles_InGame.Partner_Text[0]);
            NoExceptions();
        }

        [Fact]
        public void ALanguageWithoutItsFileLogsAnErrorAndKeepsTheTexts()
        {
            MenuScriptMain menu = StartMenu();
            // The German file is removed before Right selects LangID 2, so that language's load
            // finds no file.
            File.Delete(Path.Combine(DataPath, "Resources", "Local_Ger.xml"));
            OpenSettings(1);
            Keys(DownArrow, RightArrow);
            EngineHost.StepSeconds(0.5f);

            Assert.Equal(2, menu.LangID);
            Assert.Contains(EngineHost.Log, e => e.Type == LogType.Error && e.Message.Contains("Resources"));
            // LangID still changes to 2, but the menu keeps the English texts it had.
            Assert.Equal("Eng MenuInterfaceLeft 0", Text(menu.MenuMain_List[0]));
        }

        [Fact]
        public void LooseFilesInTheDataFolderAreReadTooWithTheDlcTexts()
        {
            // Built without stepping, so MetodRead_Root is set before the first text load runs.
            MenuScriptMain menu = MenuScene.Build();
            menu.LocalizationComp.MetodRead_Root = true;
            foreach (string name in new[] { "Local_Eng.xml", "Local_Eng_DLC.xml" })
            {
                // Copies the shipped English and English DLC files from the test output's
                // Data/Resources into the root of DataPath.
                File.WriteAllText(Path.Combine(DataPath, name), File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", "Resources", name)));
            }
            EngineHost.StepSeconds(0.5f);
            Assert.Equal("Eng MenuInterfaceLeft 0", Text(menu.MenuMain_List[0]));

            // A DLC level's scene asks for the DLC texts as it loads.
            menu.LocalizationComp.LoadText_Level(1);
            // After this step the DLC partner line replaces the base game's line at index 0.
            EngineHost.StepSeconds(0.5f);

            Assert.Equal("Eng DLC1_Partner 0", menu.Subtitles_InGame.Partner_Text[0]);
            NoExceptions();
        }

        [Fact]
        public void ChapterTenGetsItsOwnUniversalSubtitles()
        {
            MenuScriptMain menu = StartMenu();
            // As chapter 10's SceneLoaded asks for its texts.
            menu.LocalizationComp.Level_ID_ForText = 10;
            // With Level_ID_ForText at 10 and argument 0, the universal subtitles come from the
            // Subtitles_uni_10 field.
            menu.LocalizationComp.LoadText_Level(0);
            EngineHost.StepSeconds(0.5f);

            Assert.Equal("Eng Subtitles_uni_10 0", menu.Subtitles_InGame.Subtitles_uni_Text[0]);
            NoExceptions();
        }
    }
}
