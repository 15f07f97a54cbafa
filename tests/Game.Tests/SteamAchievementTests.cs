using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class SteamAchievementTests : GameTest
    {
        // The menu's Steam objects: SteamWorksGO with the SteamManager, its child with SteamStatsAndAchievements
        // (internal: added by its name, as a scene names it), and the menu's Ach_Activator pointing at both.
        // Update asks for the stats on the first frame; they arrive on the next.
        static Ach_Activator BuildMenu(bool playGame = false)
        {
            GameObject steamWorks = new GameObject("SteamWorks");
            steamWorks.AddComponent<SteamManager>();
            GameObject achParent = new GameObject("Stats_Ach");
            achParent.transform.parent = steamWorks.transform;
            achParent.AddComponent(typeof(Ach_Activator).Assembly.GetType("SteamStatsAndAchievements"));
            Ach_Activator activator = new GameObject("Achievment_Controller").AddComponent<Ach_Activator>();
            activator.SteamWorksGO = steamWorks;
            activator.SteamWorks_AchParent = achParent;
            activator.Stats_PlayGame = playGame;
            EngineHost.Step(2);
            return activator;
        }

        // A mail object carries an Ach_Activator with Stats_Mail; it is switched on when the mail is read.
        static GameObject ReadMail()
        {
            GameObject mail = new GameObject("Mail");
            mail.SetActive(false);
            mail.AddComponent<Ach_Activator>().Stats_Mail = true;
            mail.SetActive(true);
            EngineHost.StepSeconds(3f);
            return mail;
        }

        [Fact]
        public void AchievementAwarded_IsSetAndStoredOnce()
        {
            Ach_Activator activator = BuildMenu();

            activator.Ach_Activation(32);
            EngineHost.Step(5);
            activator.Ach_Activation(32);
            EngineHost.Step(5);

            Assert.Equal(new[] { "ACH_32" }, SteamStandIn.Achieved.ToArray());
            Assert.True(SteamStandIn.IsAchievementStored("ACH_32"));
            Assert.Equal(1, SteamStandIn.StoredStat("ACH_32"));
            Assert.Equal(1, SteamStandIn.StoreStatsCalls);
            NoExceptions();
        }

        [Fact]
        public void MailRead_AddsOneToTheStoredMails()
        {
            BuildMenu();

            GameObject mail = ReadMail();

            Assert.Equal(1, SteamStandIn.StoredStat("Mails"));
            Assert.Equal(1, SteamStandIn.StoreStatsCalls);
            Assert.False(mail.activeSelf);
            NoExceptions();
        }

        // Steam holds the totals: a new run loads them and counts on from there (mails, and games played).
        [Fact]
        public void NewRun_CountsOnFromTheStoredStats()
        {
            for (int run = 0; run < 2; run++)
            {
                Ach_Activator activator = BuildMenu(playGame: true);
                Object.Destroy(ReadMail());
                Object.Destroy(activator.SteamWorksGO);
                Object.Destroy(activator.gameObject);
                EngineHost.Step(1);
            }

            Assert.Equal(2, SteamStandIn.StoredStat("Mails"));
            Assert.Equal(2, SteamStandIn.StoredStat("NumGames"));
            NoExceptions();
        }
    }
}
