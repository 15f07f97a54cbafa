// Stand-in for Steamworks.NET's SteamFriends: the signed-in player's name, a placeholder.
namespace Steamworks
{
    public static class SteamFriends
    {
        public static string GetPersonaName()
        {
            SteamStandIn.RequireInitialized();
            return "Player";
        }
    }
}
