/*
 * Runs the save and load cycle through the real menu and level scenes. ProgressRig.Start opens the
 * menu with a chosen chapter (Glava) and level reached, and an optional hook can change the menu
 * before it starts. rig.Play loads a named scene, and rig.Current exposes that level's
 * SceneLoaded, cut scene, save zones, and the door, item, tool and action trigger whose states get
 * saved. Results are read from PlayerPrefs keys, such as _Coins__13 for chapter 1, level 3, and
 * from files in PersistentPath. QuitWithProgress and NewMachine stand for a quit, and for a start
 * where only the files are left.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // New game, continue and level select; a chapter's start; checkpoints; loading; backups and the cloud
    // file; deleting saves; the demo and DLC locks. The menu is driven with its keys (E, arrows, Escape).
    public class GameProgressTests : GameTest
    {
        /// <summary>
        /// This stays null until a test calls Start, and OnLevel hooks set on it apply to the
        /// levels loaded afterwards.
        /// </summary>
        ProgressRig rig;

        void Start(int glava = 0, int level = 0, Action<MenuScriptMain> beforeStart = null)
        {
            rig = ProgressRig.Start(DataPath, glava, level, beforeStart);
        }

        [Fact]
        public void NewGameLoadsChapterOneLevelOneAndKeepsTheMenu()
        {
            Start();
            rig.Play("Glava_1_1");

            // The menu object survives the level load.
            Assert.NotNull(GameObject.Find("Menu Main"));
            Assert.Equal(1, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(1, PlayerPrefs.GetInt("Level_ID"));
            NoExceptions();
        }

        [Fact]
        public void NewGameItemContinuesTheSavedLevelAndInGameOnlyClosesTheMenu()
        {
            Start(1, 3);
            rig.Play("Glava_1_3");
            SceneLoaded level = rig.Current.Scene;

            Keys(KeyCode.Escape);
            Assert.True(rig.Menu.Menu_On);
            // In game, E on the menu's first item only closes the menu; the same SceneLoaded
            // instance is expected afterwards.
            Keys(KeyCode.E);
            EngineHost.StepSeconds(4f);

            Assert.False(rig.Menu.Menu_On);
            Assert.Same(level, rig.Current.Scene);
            NoExceptions();
        }

        [Fact]
        public void LevelListOffersTheReachedLevelsAndLoadsTheChosenOne()
        {
            Start(1, 3);
            Keys(KeyCode.DownArrow, KeyCode.E);
            // Levels 1 to 3 of chapter 1 are shown, level 4 is hidden, and chapter 2 offers
            // nothing.
            Assert.True(rig.Menu.Levels_List[1].LevelButton[3].gameObject.activeSelf);
            Assert.False(rig.Menu.Levels_List[1].LevelButton[4].gameObject.activeSelf);
            Assert.False(rig.Menu.Levels_List[2].LevelButton[1].gameObject.activeSelf);

            // Past the last reached level the cursor wraps to the first, and there is no next chapter.
            Keys(KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.RightArrow);
            Assert.Equal(1, rig.Menu.Levels_Vertical_ID);
            Assert.Equal(2, rig.Menu.Levels_Horizontal_ID);

            Keys(KeyCode.E);
            LoadedScene("Glava_1_2");
            NoExceptions();
        }

        [Fact]
        public void LevelsEndZoneSavesAndOpensTheNextLevel()
        {
            Start(1, 2);
            rig.Play("Glava_1_2");
            Save_Trigger end = rig.Current.Triggers[3];
            // With Open_Level 1, entering this zone loads Glava_1_3 and raises Level_ID to 3.
            end.Open_Level = 1;

            rig.Enter(end);
            LoadedScene("Glava_1_3");

            Assert.Equal(3, PlayerPrefs.GetInt("Level_ID"));
            NoExceptions();
        }

        [Fact]
        public void LevelStartSpawnsThePlayerLinksTheZonesSavesAndSetsUpItsChapter()
        {
            Start(1, 2);
            Keys(KeyCode.E);
            LoadedScene("Glava_1_2");
            ProgressRig.Level level = rig.Current;

            Assert.Equal("PlayerPrefab", rig.Player.name);
            // Flat compares positions, so the player is expected at the level's first spawn pose.
            Assert.Equal(Flat(level.Scene.PlayerPose[0]), Flat(rig.Player));
            // Save zone 5 is linked to the menu's own SaveController and menu script.
            Assert.Same(rig.Menu.SaveController, level.Triggers[5].SaveController);
            Assert.Same(rig.Menu, level.Triggers[5].Menu_Script);
            Assert.True(File.Exists(Path.Combine(PersistentPath, "Save_Game.save")));
            // Chapter 1, level 2: the museum after the batteries.
            EngineHost.StepSeconds(1f);
            Assert.Equal(2, level.Scene.Level_ID);
            Assert.Equal(1, rig.Player.InventarController.Tasks_Main_State[0]);
            Assert.True(rig.Player.InventarController.PhonarMusey);
            // After a second, the chapter's level-2 setup moves the player to PlayerPose[2].
            Assert.Equal(Flat(level.Scene.PlayerPose[2]), Flat(rig.Player));
            NoExceptions();
        }

        [Fact]
        public void LevelMarkTakesTheChapterOfASharedSceneOnceAndIsDeleted()
        {
            Start(3, 2);
            // Chapter 3 level 2 plays in chapter 2's base: its scene says chapter 2.
            rig.OnLevel = level =>
            {
                level.Scene.FactGlavaNumber = 2;
                level.Cut.Elements_Act[14].AddComponent<BoxCollider>();
                level.Cut.Elements_Act[24].AddComponent<BoxCollider>();
            };
            rig.Play("Glava_3_2");

            Assert.Equal(3, rig.Current.Scene.FactGlavaNumber);
            // The mark is used once and its key is then deleted.
            Assert.False(PlayerPrefs.HasKey("_Level_Metka"));
            NoExceptions();
        }

        // What the player changed in the level: a door opened, the item taken, the tool used; and the pack: coins,
        // health and one of the items.
        void PlayTheLevel(int coins)
        {
            ProgressRig.Level level = rig.Current;
            // Door open 1, item 0 (taken) and tool 1 are the values the save keys are expected to
            // hold.
            level.Door.Open = 1;
            level.Item.On_State = 0;
            level.Tool.On_State = 1;
            rig.Player.InventarController.Coins = coins;
            rig.Player.InventarController.Heal = 55.5f;
            rig.Player.InventarController.ItemsAll[2] = true;
        }

        [Fact]
        public void CheckpointAheadSavesTheProgressThePlayerAndTheLevel()
        {
            Start(1, 2);
            rig.Play("Glava_1_2");
            PlayTheLevel(7);
            // Switching off the action trigger's collider is expected to save as 0 under
            // _ActionTrigger.
            rig.Current.Action.GetComponent<BoxCollider>().enabled = false;

            rig.Enter(rig.Current.Triggers[3]);

            Assert.Equal(3, PlayerPrefs.GetInt("Level_ID"));
            // Zone 3 saves level 3 of chapter 1, so every key carries the 13 suffix.
            Assert.Equal(7, PlayerPrefs.GetInt("_Coins__13"));
            Assert.Equal(55.5f, PlayerPrefs.GetFloat("_Heal__13"));
            Assert.Equal(1, PlayerPrefs.GetInt("_Item__13_2"));
            Assert.Equal(1, PlayerPrefs.GetInt("_Door_0_13"));
            // The default of −1 tells a saved 0 apart from a missing key.
            Assert.Equal(0, PlayerPrefs.GetInt("_ItemLevel_0_13", -1));
            Assert.Equal(1, PlayerPrefs.GetInt("_ToolAction_0_13"));
            Assert.Equal(0, PlayerPrefs.GetInt("_ActionTrigger_0_13", -1));
            // The save file is JSON carrying the reached level.
            Assert.Contains("\"Game_Level\":3", File.ReadAllText(Path.Combine(PersistentPath, "Save_Game.save")));
            NoExceptions();
        }

        [Fact]
        public void CheckpointsBehindTheSavedProgressDoNotSaveAndNoneLowersIt()
        {
            Start(1, 5);
            Keys(KeyCode.DownArrow, KeyCode.E, KeyCode.RightArrow, KeyCode.E);
            LoadedScene("Glava_1_2");
            EngineHost.StepSeconds(1f);

            rig.Enter(rig.Current.Triggers[1]);
            rig.Enter(rig.Current.Triggers[2]);
            // Zones 1 and 2 lie behind the saved 1/5, so they write no keys.
            Assert.False(PlayerPrefs.HasKey("_Coins__11"));
            Assert.False(PlayerPrefs.HasKey("_Coins__12"));

            // The next level's zone saves that level, but the furthest level stays 1/5.
            rig.Enter(rig.Current.Triggers[3]);
            Assert.True(PlayerPrefs.HasKey("_Coins__13"));
            // Level_ID stays at 5; replaying an earlier level never lowers it.
            Assert.Equal(5, PlayerPrefs.GetInt("Level_ID"));
            NoExceptions();
        }

        [Fact]
        public void ReloadingALevelRestoresWhatItsCheckpointSaved()
        {
            Start(1, 2);
            rig.Play("Glava_1_2");
            PlayTheLevel(7);
            rig.Current.Action.GetComponent<BoxCollider>().enabled = false;
            rig.Enter(rig.Current.Triggers[3]);
            // Four seconds let the save icon go before the pause menu is opened.
            EngineHost.StepSeconds(4f);

            // Once the save icon is gone, the pause menu's load item, level 1/3.
            Keys(KeyCode.Escape, KeyCode.DownArrow, KeyCode.E, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.E);
            LoadedScene("Glava_1_3");
            EngineHost.StepSeconds(1f);

            ProgressRig.Level level = rig.Current;
            // Each state saved at zone 3 comes back: the door open, the item's collider off, the
            // tool used, the action trigger off, and the pack.
            Assert.True(level.Door.OpenBool);
            Assert.False(level.Item.GetComponent<BoxCollider>().enabled);
            Assert.Equal(1, level.Tool.On_State);
            Assert.False(level.Action.GetComponent<BoxCollider>().enabled);
            Assert.Equal(7, rig.Player.InventarController.Coins);
            Assert.Equal(55.5f, rig.Player.InventarController.Heal);
            Assert.True(rig.Player.InventarController.ItemsAll[2]);
            NoExceptions();
        }

        [Fact]
        public void RestartAfterDeathReloadsTheRestartCheckpoint()
        {
            // Chapter 8 level 5, the road before the dam: what its start reaches of the scene.
            Start(8, 5);
            rig.OnLevel = level =>
            {
                level.Cut.Elements_Act[1].AddComponent<Light>();
                level.Cut.Elements_Act[3].AddComponent<Animator>();
                // These components are added to the elements that the chapter 8, level 5 start
                // reaches.
                level.Cut.Elements_Act[19].AddComponent<BoxCollider>();
            };
            rig.Play("Glava_8_5");
            ProgressRig.Level first = rig.Current;
            PlayTheLevel(9);

            // The restart point before the dam (action trigger 261) saves under the "_Rest" keys.
            first.Action.ID = 261;
            rig.Enter(first.Action);
            // The restart point saves under keys with the _Rest suffix and leaves the plain keys
            // unwritten.
            Assert.Equal(9, PlayerPrefs.GetInt("_Coins__85_Rest"));
            Assert.Equal(1, PlayerPrefs.GetInt("_Door_0_85_Rest"));
            Assert.False(PlayerPrefs.HasKey("_Coins__85"));

            // Dead with fewer coins: the restart window's button.
            rig.Player.InventarController.Coins = 2;
            rig.Player.DamageController.Restart();
            // The loop waits for a new level to load, at most 500 frames, so a reload that never
            // happens fails the test instead of hanging it.
            for (int i = 0; i < 500 && rig.Current == first; i++)
            {
                EngineHost.Step();
            }
            EngineHost.StepSeconds(1.5f);

            // Coins come back as the saved 9, not the 2 the player held at death.
            Assert.Equal(9, rig.Player.InventarController.Coins);
            Assert.True(rig.Current.Door.OpenBool);
            Assert.False(rig.Current.Action.GetComponent<BoxCollider>().enabled);
            NoExceptions();
        }

        string Saved(string file)
        {
            return File.ReadAllText(Path.Combine(PersistentPath, file));
        }

        // Progress at chapter 3 level 2, with full health there and 55.5 at level 1, quit from the menu's last item.
        void QuitWithProgress()
        {
            PlayerPrefs.SetFloat("_Heal__32", 100f);
            PlayerPrefs.SetFloat("_Heal__31", 55.5f);
            PlayerPrefs.SetInt("_Coins__32", 7);
            PlayerPrefs.SetInt("_Item__32_1", 1);
            Start(3, 2);
            // Four downs reach the menu's last item, and E on it requests the quit.
            Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.E);
            Assert.True(EngineHost.QuitRequested);
        }

        // Another machine: only the files are there.
        void NewMachine()
        {
            // Only the PlayerPrefs store is deleted, so the backup and cloud text files remain for
            // the restore tests.
            File.Delete(Path.Combine(PersistentPath, "PlayerPrefs.json"));
            EngineHost.Reset();
        }

        [Fact]
        public void QuittingWritesTheBackupAndTheCloudFile()
        {
            QuitWithProgress();

            string backup = Saved("playerprefs_backup.txt");
            Assert.Contains("Glava_ID = 3", backup);
            // The backup holds "key = value" lines.
            Assert.Contains("_Heal__31 = 55.5", backup);
            Assert.Contains("_Item__32_1 = 1", backup);
            string cloud = Saved("HTTR_SavesCloud.txt");
            Assert.Contains("Level_ID = 2", cloud);
            Assert.Contains("_Coins__32 = 7", cloud);
            // In the cloud file, 100 is written as 100.0, which keeps it a float.
            Assert.Contains("_Heal__32 = 100.0", cloud);
            NoExceptions();
        }

        // A float must come back as a float: the game reads health with GetFloat, which gives 0 for an int.
        [Fact]
        public void BackupRestoresFloatsAsFloats()
        {
            QuitWithProgress();
            NewMachine();
            new GameObject("Backup").AddComponent<SavePrefs_Load>();
            // SavePrefs_Load restores from the backup within one frame of being added.
            EngineHost.Step();

            Assert.Equal(3, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(55.5f, PlayerPrefs.GetFloat("_Heal__31"));
            // Both 55.5 and the whole-number 100 have to come back readable by GetFloat.
            Assert.Equal(100f, PlayerPrefs.GetFloat("_Heal__32"));
        }

        [Fact]
        public void CloudFileRestoresTheProgressAndThePack()
        {
            QuitWithProgress();
            NewMachine();

            new GameObject("Cloud").AddComponent<LoadPrefsFromFile>().RestoreAllPrefsFromFile();

            Assert.Equal(3, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(2, PlayerPrefs.GetInt("Level_ID"));
            Assert.Equal(7, PlayerPrefs.GetInt("_Coins__32"));
            Assert.Equal(100f, PlayerPrefs.GetFloat("_Heal__32"));
        }

        [Fact]
        public void CloudPromptShowsOnlyWhenTheCloudFileIsAhead()
        {
            GameObject prompt = new GameObject("Save_GUI");
            prompt.SetActive(false);
            Intro_LoadSaveCloud intro = new GameObject("Intro").AddComponent<Intro_LoadSaveCloud>();
            intro.Save_GUI = prompt;
            intro.Save_GUI_Text1 = prompt.AddComponent<UnityEngine.UI.Text>();
            intro.Save_GUI_Text2 = new GameObject("Text2").AddComponent<UnityEngine.UI.Text>();
            string cloud = Path.Combine(PersistentPath, "HTTR_SavesCloud.txt");

            // Without a cloud file, the prompt stays hidden.
            intro.Save_GUI_On();
            Assert.False(prompt.activeSelf);
            // What a quit without progress writes (no chapter line), on a start without progress.
            File.WriteAllText(cloud, "=== Chapter & Level ===\n");
            intro.Save_GUI_On();
            Assert.False(prompt.activeSelf);
            PlayerPrefs.SetInt("Glava_ID", 3);
            PlayerPrefs.SetInt("Level_ID", 2);
            File.WriteAllText(cloud, "Glava_ID = 3\nLevel_ID = 2\n");
            // A cloud file equal to local progress (3/2) keeps the prompt hidden.
            intro.Save_GUI_On();
            Assert.False(prompt.activeSelf);

            File.WriteAllText(cloud, "Glava_ID = 3\nLevel_ID = 3\n");
            intro.Save_GUI_On();
            // Cloud level 3 is ahead of the local level 2, so the prompt shows.
            Assert.True(prompt.activeSelf);
        }

        [Fact]
        public void DeleteItemWipesProgressKeepsTheSettingsAndZeroesTheStats()
        {
            PlayerPrefs.SetInt("_Coins__32", 7);
            PlayerPrefs.SetInt("ST_BookStats", 4);
            Start(3, 2);
            MenuScriptMain old = rig.Menu;
            int volume = old.VolID;

            // Delete, then Yes.
            Keys(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.E, KeyCode.RightArrow, KeyCode.E);
            // Two frames let the delete run and the menu start again.
            EngineHost.Step(2);

            Assert.False(PlayerPrefs.HasKey("Glava_ID"));
            Assert.False(PlayerPrefs.HasKey("_Coins__32"));
            // The stats key is zeroed, not deleted, while the settings keys and the E key binding
            // stay as they were.
            Assert.Equal(0, PlayerPrefs.GetInt("ST_BookStats"));
            Assert.Equal(1, PlayerPrefs.GetInt("SaveSettings"));
            Assert.Equal(volume, PlayerPrefs.GetInt("VolID"));
            Assert.Equal((int)KeyCode.E, PlayerPrefs.GetInt("Key_EnterKey"));
            Assert.False(File.Exists(Path.Combine(PersistentPath, "Save_Game.save")));
            // The menu starts again, without progress.
            Assert.True(old == null);
            Assert.Equal(0, rig.Menu.Glava_ID);
            NoExceptions();
        }

        [Fact]
        public void DemoStartsAtChapterFourLevelFourAndLocksTheOtherLevels()
        {
            Start(beforeStart: menu =>
            {
                menu.DemoMenuGO.Levels_Off = true;
                menu.DemoMenuGO.gameObject.SetActive(true);
            });
            // With the demo on before start, progress is written as chapter 4, level 4.
            Assert.Equal(4, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(4, PlayerPrefs.GetInt("Level_ID"));

            Keys(KeyCode.DownArrow, KeyCode.E);
            Assert.Equal(4, rig.Menu.Levels_Vertical_ID);
            Assert.Equal(4, rig.Menu.Levels_Horizontal_ID);
            Keys(KeyCode.UpArrow, KeyCode.LeftArrow);
            // Up and left leave the cursor at 4/4.
            Assert.Equal(4, rig.Menu.Levels_Vertical_ID);
            Assert.Equal(4, rig.Menu.Levels_Horizontal_ID);
            // The mouse on a shown but locked level: it takes no click.
            EngineHost.SetAxis(rig.Menu.KeyManager.Mouse_X, 1f);
            EngineHost.Step();
            EngineHost.SetAxis(rig.Menu.KeyManager.Mouse_X, 0f);
            // Chapter 2, level 3 is shown but locked, so the click leaves the cursor where it was.
            EngineHost.Click(rig.Menu.Levels_List[2].LevelButton[3].GetComponent<Collider>());
            Assert.Equal(4, rig.Menu.Levels_Vertical_ID);

            Keys(KeyCode.E);
            Assert.Equal(4, rig.Menu.FactGlavaNumber);
            // E starts the demo's own level, 4/4.
            Assert.Equal(4, rig.Menu.FactLevelNumber);
            NoExceptions();
        }

        [Fact]
        public void WithoutTheDemoNothingIsLocked()
        {
            Start();

            Assert.False(PlayerPrefs.HasKey("Glava_ID"));
            // Both loops start at 1, so row 0 and button 0 are not checked.
            for (int chapter = 1; chapter < rig.Menu.Levels_List.Length; chapter++)
            {
                for (int level = 1; level < rig.Menu.Levels_List[chapter].LevelButton.Length; level++)
                {
                    Assert.True(rig.Menu.Levels_List[chapter].LevelButton[level].GetComponent<Collider>().enabled);
                }
            }
        }

        // The first add-on's level bundle is missing: choosing its level gives the menu back, and the level can be chosen
        // again. The test begins behind the add-on check: the add-on counts as owned and its menu item shows.
        [Fact]
        public void DlcLevelWithoutItsBundleGivesTheMenuBack()
        {
            // The add-on list: three add-ons after row 0, two levels each.
            Start(beforeStart: menu => menu.DLC_List = Array.ConvertAll(new int[4], i => new MenuScriptMain.DLCList
            {
                DLCButton = Array.ConvertAll(Blanks(3, "DLC Level"), b => b.transform),
                DLC_Image = new Sprite[3],
                Levels_Name_List_DLC = new[] { "", "DLC_1", "DLC_2" }
            }));
            // This entry counts add-on 1 as owned, and menu item 7 is its entry.
            rig.Menu.Glava_ID_DLC[1] = 1;
            rig.Menu.MenuMain_List[7].gameObject.SetActive(true);

            // The add-on item, the main menu's last, then its first level.
            Press(KeyCode.DownArrow, 6);
            Keys(KeyCode.E, KeyCode.E);
            EngineHost.StepSeconds(4f);
            // After the failed load, the menu is back on item 7, the load screen is off and the
            // cursor is visible.
            Assert.Equal(7, rig.Menu.Menu_ID);
            Assert.False(rig.Menu.LoadScreen.activeSelf);
            Assert.True(Cursor.visible);

            Keys(KeyCode.E);
            EngineHost.StepSeconds(0.5f);
            // A second E shows the load screen again, so the level can be chosen again.
            Assert.True(rig.Menu.LoadScreen.activeSelf);
            NoExceptions();
        }

        // A level of the third add-on finished at level 2: the next start reads it back into that add-on's list.
        [Fact]
        public void ThirdDlcProgressIsSavedAndReadAtTheNextStart()
        {
            Start();
            // The third add-on chosen in the menu, and its level-2 save zone reached: the zone saves.
            rig.Menu.FactGlavaNumber_DLC = 3;
            rig.Menu.FactLevelNumber_DLC = 2;
            // The DLC save is called directly with add-on 3, level 2 as the current choice.
            rig.Menu.SaveController.SaveGame_DLC();
            NoExceptions();

            // The engine writes PlayerPrefs out as the game quits.
            PlayerPrefs.Save();
            EngineHost.Reset();
            Start();

            // The next start reads level 2 back into slot 3 of Level_ID_DLC.
            Assert.Equal(2, rig.Menu.Level_ID_DLC[3]);
            NoExceptions();
        }

        [Fact]
        public void DlcTexturesStayAsTheyWereWithoutTheirBundle()
        {
            GameObject screen = new GameObject("Screen");
            MeshRenderer renderer = screen.AddComponent<MeshRenderer>();
            // The material has no shader; only its reference is compared later.
            Material material = new Material((Shader)null);
            renderer.sharedMaterial = material;
            DLC_ResourceManager dlc = screen.AddComponent<DLC_ResourceManager>();
            dlc.textureTargets = new[] { new DLC_ResourceManager.TextureTarget { targetRenderer = renderer, textureName = "Poster" } };

            EngineHost.Step(2);

            // Without the bundle, one error naming the bundle path is logged, and the renderer
            // keeps its original material.
            Assert.Contains(EngineHost.Log, e => e.Type == LogType.Error && e.Message == "Failed to load AssetBundle: DLC/dlc_1_bundle");
            Assert.Same(material, renderer.sharedMaterial);
            NoExceptions();
        }
    }
}
