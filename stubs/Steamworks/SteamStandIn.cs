// The Steam stand-in's host side: the stats and achievements it keeps for the run, and the answers it owes.
// Nothing in the game calls it. SteamManager runs the answers each frame; tests read what the game stored.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamStandIn
    {
        sealed class Answer
        {
            internal object payload;
            internal SteamAPICall_t call;
            internal int frame;
            internal Action arrive;
        }

        // The app the stand-in reports as running: Valve's public test app.
        public const uint AppId = 480;

        // The player's stats and achievements as the game has set them this run, and as last sent by StoreStats.
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        static readonly Dictionary<string, int> storedStats = new Dictionary<string, int>();
        static readonly HashSet<string> achievements = new HashSet<string>();
        static readonly HashSet<string> storedAchievements = new HashSet<string>();

        static readonly List<Answer> answers = new List<Answer>();
        static readonly List<ISteamAnswerTarget> targets = new List<ISteamAnswerTarget>();
        static ulong lastCall;

        // Set once the answer to RequestCurrentStats (or RequestGlobalStats, RequestGlobalAchievementPercentages) has arrived, as the real service requires.
        internal static bool currentStatsReceived;
        internal static bool globalStatsReceived;
        internal static bool achievementPercentagesReceived;

        // How many times the game has called SteamUserStats.StoreStats successfully.
        public static int StoreStatsCalls { get; private set; }

        // The achievements set this run (SetAchievement), by API name.
        public static IReadOnlyCollection<string> Achieved
        {
            get { return achievements; }
        }

        public static bool IsAchieved(string apiName)
        {
            return achievements.Contains(apiName);
        }

        // Set and then sent by StoreStats.
        public static bool IsAchievementStored(string apiName)
        {
            return storedAchievements.Contains(apiName);
        }

        // A stat as the game last set it; 0 when never set.
        public static int Stat(string name)
        {
            int value;
            return stats.TryGetValue(name, out value) ? value : 0;
        }

        // A stat as the game last sent it with StoreStats; 0 when never sent.
        public static int StoredStat(string name)
        {
            int value;
            return storedStats.TryGetValue(name, out value) ? value : 0;
        }

        internal static ulong GameId
        {
            get { return (ulong)new CGameID(new AppId_t(AppId)); }
        }

        // Every Steam call needs a started SteamManager, as the SDK needs SteamAPI.Init.
        internal static void RequireInitialized()
        {
            if (!SteamManager.Running)
            {
                throw new InvalidOperationException("Steamworks is not initialized.");
            }
        }

        internal static void SetStat(string name, int value)
        {
            stats[name] = value;
        }

        internal static void SetAchievement(string apiName)
        {
            achievements.Add(apiName);
        }

        // Sends what the game has set: the stats and achievements become the stored ones.
        internal static void Store()
        {
            StoreStatsCalls++;
            foreach (string apiName in achievements)
            {
                if (storedAchievements.Add(apiName))
                {
                    Send(new UserAchievementStored_t { m_nGameID = GameId, m_rgchAchievementName = apiName }, null);
                }
            }
            storedStats.Clear();
            foreach (KeyValuePair<string, int> pair in stats)
            {
                storedStats[pair.Key] = pair.Value;
            }
            Send(new UserStatsStored_t { m_nGameID = GameId, m_eResult = EResult.k_EResultOK }, null);
        }

        internal static void ResetStats(bool achievementsToo)
        {
            stats.Clear();
            storedStats.Clear();
            if (achievementsToo)
            {
                achievements.Clear();
                storedAchievements.Clear();
            }
        }

        internal static SteamAPICall_t NewCall()
        {
            lastCall++;
            return new SteamAPICall_t(lastCall);
        }

        // Queues an answer for every Callback of its type; arrive runs as it is delivered.
        internal static void Send(object payload, Action arrive)
        {
            Send(payload, new SteamAPICall_t(0), arrive);
        }

        // Queues the answer of one request, for the CallResult Set to its handle.
        internal static void Send(object payload, SteamAPICall_t call, Action arrive)
        {
            answers.Add(new Answer { payload = payload, call = call, frame = Time.frameCount, arrive = arrive });
        }

        internal static void Register(ISteamAnswerTarget target)
        {
            if (!targets.Contains(target))
            {
                targets.Add(target);
            }
        }

        internal static void Unregister(ISteamAnswerTarget target)
        {
            targets.Remove(target);
        }

        // What SteamAPI.RunCallbacks does for SteamManager: delivers the answers queued before this frame.
        internal static void RunCallbacks()
        {
            foreach (Answer answer in answers.ToArray())
            {
                if (answer.frame >= Time.frameCount)
                {
                    continue;
                }
                answers.Remove(answer);
                if (answer.arrive != null)
                {
                    answer.arrive();
                }
                foreach (ISteamAnswerTarget target in targets.ToArray())
                {
                    // As the SDK's dispatcher does, an exception in one handler is logged and the others still run.
                    try
                    {
                        target.Deliver(answer.payload, answer.call);
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                }
            }
        }

        internal static void Reset()
        {
            stats.Clear();
            storedStats.Clear();
            achievements.Clear();
            storedAchievements.Clear();
            answers.Clear();
            targets.Clear();
            lastCall = 0;
            currentStatsReceived = false;
            globalStatsReceived = false;
            achievementPercentagesReceived = false;
            StoreStatsCalls = 0;
        }
    }
}
