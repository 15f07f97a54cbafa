/*
 * Writes a playerprefs backup of key=value lines and checks when it replaces PlayerPrefs. A backup
 * whose Glava_ID (3) is above the saved one (1) is applied on the menu's first frame. One below
 * the saved one (4) is applied only after Y is tapped to SavePrefs_Load.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SaveBackupTests : GameTest
    {
        void WriteBackup(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(PersistentPath, "playerprefs_backup.txt"), lines);
        }

        // The menu scene holds the restore: the menu that starts shows the restored chapter.
        [Fact]
        public void NewerBackupIsRestoredAsTheMenuStarts()
        {
            PlayerPrefs.SetInt("Glava_ID", 1);
            // Text after the number is accepted: "Key_Use=101 (E)" reads back as 101.
            WriteBackup("Glava_ID=3", "Level_ID=2", "Key_Use=101 (E)");
            MenuScriptMain menu = MenuScene.Build();

            EngineHost.Step();

            Assert.Equal(3, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(101, PlayerPrefs.GetInt("Key_Use"));
            Assert.Equal(3, menu.Glava_ID);
        }

        [Fact]
        public void OlderBackupWaitsForTheRestoreKey()
        {
            PlayerPrefs.SetInt("Glava_ID", 4);
            WriteBackup("Glava_ID=3", "Level_ID=2");
            new GameObject("Backup").AddComponent<SavePrefs_Load>();

            EngineHost.Step();
            Assert.Equal(4, PlayerPrefs.GetInt("Glava_ID"));

            EngineHost.Tap(KeyCode.Y);
            Assert.Equal(3, PlayerPrefs.GetInt("Glava_ID"));
        }
    }
}
