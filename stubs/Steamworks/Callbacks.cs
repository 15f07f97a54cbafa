// Stand-in for Steamworks.NET's Callback<T> and CallResult<T>: registrations that the stand-in answers on a later frame.
namespace Steamworks
{
    internal interface ISteamAnswerTarget
    {
        // Takes the answer if it is meant for this registration; says whether it did.
        bool Deliver(object answer, SteamAPICall_t call);
    }

    // Receives every answer of type T that is sent to all (stats received, stored ...), for as long as it lives.
    public sealed class Callback<T> : ISteamAnswerTarget where T : struct
    {
        public delegate void DispatchDelegate(T param);

        readonly DispatchDelegate func;

        Callback(DispatchDelegate func)
        {
            this.func = func;
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            Callback<T> callback = new Callback<T>(func);
            SteamStandIn.Register(callback);
            return callback;
        }

        bool ISteamAnswerTarget.Deliver(object answer, SteamAPICall_t call)
        {
            if (call.value != 0 || !(answer is T))
            {
                return false;
            }
            if (func != null)
            {
                func((T)answer);
            }
            return true;
        }
    }

    // Receives the one answer of the request whose handle it was last Set to.
    public sealed class CallResult<T> : ISteamAnswerTarget where T : struct
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        readonly APIDispatchDelegate func;
        SteamAPICall_t handle;

        CallResult(APIDispatchDelegate func)
        {
            this.func = func;
        }

        public static CallResult<T> Create(APIDispatchDelegate func)
        {
            return new CallResult<T>(func);
        }

        // Waits for the answer of this request instead of any earlier one.
        public void Set(SteamAPICall_t hAPICall)
        {
            handle = hAPICall;
            SteamStandIn.Register(this);
        }

        bool ISteamAnswerTarget.Deliver(object answer, SteamAPICall_t call)
        {
            if (call.value == 0 || call.value != handle.value || !(answer is T))
            {
                return false;
            }
            handle = new SteamAPICall_t(0);
            SteamStandIn.Unregister(this);
            if (func != null)
            {
                func((T)answer, false);
            }
            return true;
        }
    }
}
