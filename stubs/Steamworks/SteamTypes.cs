// Stand-in for Steamworks.NET's handle and id types and EResult: plain values, as the game passes them around.
namespace Steamworks
{
    public enum EResult
    {
        k_EResultOK = 1,
        k_EResultInvalidParam = 8
    }

    // The handle of a request whose answer comes later through a CallResult; zero is no request.
    public struct SteamAPICall_t
    {
        internal readonly ulong value;

        internal SteamAPICall_t(ulong value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct AppId_t
    {
        internal readonly uint value;

        internal AppId_t(uint value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    // A game id as Steam packs it: for a plain app the low 24 bits are the app id and the rest is zero.
    public struct CGameID
    {
        readonly ulong m_GameID;

        public CGameID(AppId_t nAppID)
        {
            m_GameID = nAppID.value & 0xFFFFFFUL;
        }

        public static explicit operator ulong(CGameID that)
        {
            return that.m_GameID;
        }

        public override string ToString()
        {
            return m_GameID.ToString();
        }
    }
}
