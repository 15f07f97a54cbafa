// Stand-in for Steamworks.NET's SteamUserStats: the player's stats and achievements kept in memory for the run;
// requests are answered through the registered callbacks on a later frame, as the real service does.
namespace Steamworks
{
    public static class SteamUserStats
    {
        // Asks for the player's stats; UserStatsReceived_t follows on a later frame, and only then can they be read or set.
        public static bool RequestCurrentStats()
        {
            SteamStandIn.RequireInitialized();
            SteamStandIn.Send(new UserStatsReceived_t { m_nGameID = SteamStandIn.GameId, m_eResult = EResult.k_EResultOK },
                () => SteamStandIn.currentStatsReceived = true);
            return true;
        }

        // A stat never set reads 0: the stand-in has no list of the app's stats, so every name is one.
        public static bool GetStat(string pchName, out int pData)
        {
            SteamStandIn.RequireInitialized();
            pData = 0;
            if (!SteamStandIn.currentStatsReceived)
            {
                return false;
            }
            pData = SteamStandIn.Stat(pchName);
            return true;
        }

        public static bool SetStat(string pchName, int nData)
        {
            SteamStandIn.RequireInitialized();
            if (!SteamStandIn.currentStatsReceived)
            {
                return false;
            }
            SteamStandIn.SetStat(pchName, nData);
            return true;
        }

        // Sends the stats and achievements set; UserAchievementStored_t for each new achievement and UserStatsStored_t follow.
        public static bool StoreStats()
        {
            SteamStandIn.RequireInitialized();
            if (!SteamStandIn.currentStatsReceived)
            {
                return false;
            }
            SteamStandIn.Store();
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            SteamStandIn.RequireInitialized();
            pbAchieved = false;
            if (!SteamStandIn.currentStatsReceived)
            {
                return false;
            }
            pbAchieved = SteamStandIn.IsAchieved(pchName);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            SteamStandIn.RequireInitialized();
            if (!SteamStandIn.currentStatsReceived)
            {
                return false;
            }
            SteamStandIn.SetAchievement(pchName);
            return true;
        }

        // No real texts: "name" is the API name, "desc" a placeholder made from it, "hidden" is "0"; other keys are empty.
        public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
        {
            SteamStandIn.RequireInitialized();
            switch (pchKey)
            {
                case "name":
                    return pchName;
                case "desc":
                    return "Description of " + pchName;
                case "hidden":
                    return "0";
                default:
                    return "";
            }
        }

        // Clears the stats, and the achievements too if asked, here and on the "server" alike.
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            SteamStandIn.RequireInitialized();
            SteamStandIn.ResetStats(bAchievementsToo);
            return true;
        }

        // GlobalStatsReceived_t follows on a later frame, for the CallResult Set to the returned handle.
        public static SteamAPICall_t RequestGlobalStats(int nHistoryDays)
        {
            SteamStandIn.RequireInitialized();
            SteamAPICall_t call = SteamStandIn.NewCall();
            SteamStandIn.Send(new GlobalStatsReceived_t { m_nGameID = SteamStandIn.GameId, m_eResult = EResult.k_EResultOK }, call,
                () => SteamStandIn.globalStatsReceived = true);
            return call;
        }

        // The total over all players, once global stats have arrived: this machine's one player, as last stored.
        public static bool GetGlobalStat(string pchStatName, out double pData)
        {
            SteamStandIn.RequireInitialized();
            pData = 0d;
            if (!SteamStandIn.globalStatsReceived)
            {
                return false;
            }
            pData = SteamStandIn.StoredStat(pchStatName);
            return true;
        }

        // NumberOfCurrentPlayers_t follows on a later frame: one player, this one.
        public static SteamAPICall_t GetNumberOfCurrentPlayers()
        {
            SteamStandIn.RequireInitialized();
            SteamAPICall_t call = SteamStandIn.NewCall();
            SteamStandIn.Send(new NumberOfCurrentPlayers_t { m_bSuccess = 1, m_cPlayers = 1 }, call, null);
            return call;
        }

        // GlobalAchievementPercentagesReady_t follows on a later frame, for the CallResult Set to the returned handle.
        public static SteamAPICall_t RequestGlobalAchievementPercentages()
        {
            SteamStandIn.RequireInitialized();
            SteamAPICall_t call = SteamStandIn.NewCall();
            SteamStandIn.Send(new GlobalAchievementPercentagesReady_t { m_nGameID = SteamStandIn.GameId, m_eResult = EResult.k_EResultOK }, call,
                () => SteamStandIn.achievementPercentagesReceived = true);
            return call;
        }

        // Once the percentages have arrived: the share of this machine's one player, 100 if the achievement is stored, else 0.
        public static bool GetAchievementAchievedPercent(string pchName, out float pflPercent)
        {
            SteamStandIn.RequireInitialized();
            pflPercent = 0f;
            if (!SteamStandIn.achievementPercentagesReceived)
            {
                return false;
            }
            pflPercent = SteamStandIn.IsAchievementStored(pchName) ? 100f : 0f;
            return true;
        }
    }
}
