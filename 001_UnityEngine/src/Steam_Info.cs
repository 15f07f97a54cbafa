/*
 * Queries Steam user stats through Steamworks.NET when enabled. It requests the player's stats,
 * global stats and global achievement percentages, reads the Deads stat, the ACH_1 achievement and
 * its global percentage into public fields, and reads them again in the callbacks once Steam
 * answers. The global NumGames stat is turned into a display string in NumberOfGamers. Pressing R
 * asks Steam for the current player count and logs the reply.
 */
using UnityEngine;
using Steamworks;


public class Steam_Info : MonoBehaviour {


   
   
    public string NumberOfGamers;
    public int m_Deads;
    public double   Stats2;
    // Новые переменные 

    public float Percent_Ach1;
    public float Percent_Ach2;

    
       public int Stats;
    public bool m_nTotalNumWins;
    public bool m_nTotalNumWins2;
    public bool StatBool;

    /// <summary>
    /// Callback and call-result objects are kept in fields so they stay registered while the
    /// component exists.
    /// </summary>
    private CallResult<NumberOfCurrentPlayers_t> m_NumberOfCurrentPlayers;
    private CallResult<GlobalStatsReceived_t> OnGlobalStatsReceivedCallResult;
    private Callback<UserStatsReceived_t> m_UserStatsReceived;
    private CallResult<GlobalAchievementPercentagesReady_t> m_GlobalAchievementPercentagesReady;

    


 void OnEnable()
    {
        
       
            // When Steam is not initialized nothing is registered, and the null check in Update
            // keeps the R key inert.
            if (SteamManager.Initialized)
            {
                  m_NumberOfCurrentPlayers = CallResult<NumberOfCurrentPlayers_t>.Create(OnNumberOfCurrentPlayers);


                m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
                // Делаем запрос в Steam на получение статистики нашей игры
                SteamUserStats.RequestCurrentStats();

                // Stats is the number of days of global history asked for; this call's handle is
                // not bound, so only the later three-day request reaches OnGlobalStatsReceived.
                SteamUserStats.RequestGlobalStats(Stats);
                m_GlobalAchievementPercentagesReady = CallResult<GlobalAchievementPercentagesReady_t>.Create(OnGlobalAchievementPercentagesReady);
                m_GlobalAchievementPercentagesReady.Set(SteamUserStats.RequestGlobalAchievementPercentages());
                // GetStat, GetAchievement and GetGlobalStat succeed only once Steam has received
                // the data; each is read again in its callback. The returned bool is ignored, so the out fields are set even when a
                // read fails.
                SteamUserStats.GetStat("Deads", out m_Deads);

                    SteamUserStats.GetAchievement("ACH_1", out m_nTotalNumWins);
                SteamUserStats.GetAchievementAchievedPercent("ACH_1", out Percent_Ach1);
                SteamUserStats.GetGlobalStat("Deads", out Stats2);


                OnGlobalStatsReceivedCallResult = CallResult<GlobalStatsReceived_t>.Create(OnGlobalStatsReceived);

                SteamAPICall_t handle = SteamUserStats.RequestGlobalStats(3);
                // указываем как обработать ответ
                OnGlobalStatsReceivedCallResult.Set(handle);

                print("SteamUserStats.RequestGlobalStats(" + 3 + ") : " + handle);

                double TestVar;
                // Built again in OnGlobalStatsReceived after the three-day request completes.
                bool _LoadRes = SteamUserStats.GetGlobalStat("NumGames", out TestVar);
                NumberOfGamers = "GetGlobalStat : " + _LoadRes + " -- " + TestVar;

}
            
         



    }

        void Update()
    {
         if (Input.GetKeyDown(KeyCode.R) && m_NumberOfCurrentPlayers != null)
        {
            SteamAPICall_t handle = SteamUserStats.GetNumberOfCurrentPlayers();
            m_NumberOfCurrentPlayers.Set(handle);
            Debug.Log("Called GetNumberOfCurrentPlayers()");

            
        }

        
    }

    void OnNumberOfCurrentPlayers(NumberOfCurrentPlayers_t pCallback, bool bIOFailure)
    {
        // m_bSuccess is a byte flag, so anything but 1, or an I/O failure, counts as an error.
        if (pCallback.m_bSuccess != 1 || bIOFailure)
        {
            Debug.Log("There was an error retrieving the NumberOfCurrentPlayers.");
            return;
        }

        Debug.Log("The number of players playing your game: " + pCallback.m_cPlayers);


    }

    /// <summary>
    /// Fired for any UserStatsReceived_t the client delivers, and refreshes both local values.
    /// </summary>
    void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        SteamUserStats.GetStat("Deads", out m_Deads);
        SteamUserStats.GetAchievement("ACH_1", out m_nTotalNumWins);
    }

    void OnGlobalAchievementPercentagesReady(GlobalAchievementPercentagesReady_t pCallback, bool bIOFailure)
    {
        SteamUserStats.GetAchievementAchievedPercent("ACH_1", out Percent_Ach1);
    }






    /// <summary>
    /// Logs the game id and result code, then reads NumGames and Deads again.
    /// </summary>
    void OnGlobalStatsReceived(GlobalStatsReceived_t pCallback, bool bIOFailure)
    {
        Debug.Log("[" + GlobalStatsReceived_t.k_iCallback + " - GlobalStatsReceived] - " + pCallback.m_nGameID + " -- " + pCallback.m_eResult);


        Debug.Log("The number of players playing your game: " + pCallback.m_nGameID);

        double  TestVar;
       bool _LoadRes =  SteamUserStats.GetGlobalStat("NumGames", out TestVar);
       SteamUserStats.GetGlobalStat("Deads", out Stats2);
          NumberOfGamers = "GetGlobalStat : " + _LoadRes + " -- " + TestVar;


    }

}
