// Stand-in for Steamworks.NET's answer structs: the fields the game reads.
namespace Steamworks
{
    // Answer to SteamUserStats.RequestCurrentStats.
    public struct UserStatsReceived_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    // Answer to SteamUserStats.StoreStats.
    public struct UserStatsStored_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    // Sent by SteamUserStats.StoreStats for each achievement it uploads; a max progress of 0 means unlocked.
    public struct UserAchievementStored_t
    {
        public ulong m_nGameID;
        public string m_rgchAchievementName;
        public uint m_nCurProgress;
        public uint m_nMaxProgress;
    }

    // Answer (call result) to SteamUserStats.RequestGlobalStats.
    public struct GlobalStatsReceived_t
    {
        // The SDK's number for this answer: the user stats block (1100) plus 12.
        public const int k_iCallback = 1112;

        public ulong m_nGameID;
        public EResult m_eResult;
    }

    // Answer (call result) to SteamUserStats.GetNumberOfCurrentPlayers; m_bSuccess is 1 on success.
    public struct NumberOfCurrentPlayers_t
    {
        public byte m_bSuccess;
        public int m_cPlayers;
    }

    // Answer (call result) to SteamUserStats.RequestGlobalAchievementPercentages.
    public struct GlobalAchievementPercentagesReady_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }
}
