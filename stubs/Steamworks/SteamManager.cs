// Stand-in for the Steamworks.NET SteamManager component: starts the Steam stand-in in Awake and runs its answers
// each frame from Update, as the SDK's manager runs SteamAPI.RunCallbacks. In the global namespace, as the SDK's is.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    static SteamManager instance;

    bool initialized;

    // True once a SteamManager has woken. As the SDK's manager does, reading it with none in the scene creates one.
    public static bool Initialized
    {
        get
        {
            if (instance == null)
            {
                new GameObject("SteamManager").AddComponent<SteamManager>();
            }
            return Running;
        }
    }

    internal static bool Running
    {
        get { return instance != null && instance.initialized; }
    }

    void Awake()
    {
        // A second manager stays idle: the first one runs the answers.
        if (instance != null)
        {
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        initialized = true;
    }

    void Update()
    {
        if (instance == this && initialized)
        {
            SteamStandIn.RunCallbacks();
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    internal static void Reset()
    {
        instance = null;
    }
}
