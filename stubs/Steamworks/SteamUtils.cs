// Stand-in for Steamworks.NET's SteamUtils: the running app's id, and this machine is no Steam Deck.
namespace Steamworks
{
    public static class SteamUtils
    {
        public static AppId_t GetAppID()
        {
            SteamStandIn.RequireInitialized();
            return new AppId_t(SteamStandIn.AppId);
        }

        public static bool IsSteamRunningOnSteamDeck()
        {
            SteamStandIn.RequireInitialized();
            return false;
        }
    }
}
