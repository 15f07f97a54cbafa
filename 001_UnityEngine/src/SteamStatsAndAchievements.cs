/*
 * Keeps Steam achievements and stats for this game in step with in-game counters, and picks the PC
 * or Steam Deck version display on start. OnEnable caches the app ID, sets up the display and
 * registers three Steamworks callbacks. Update asks Steam for the current stats until the request
 * goes through, then waits until OnUserStatsReceived has loaded every achievement flag and stat
 * into the fields. After that, each frame it unlocks any achievement whose counter is nonzero and,
 * whenever m_bStoreStats is set, writes all stats back and calls StoreStats. OnGameStateChange is
 * the entry point that bumps the counters from gameplay events; Render draws a debug overlay with
 * a reset button.
 */
using Steamworks;
using UnityEngine;

class SteamStatsAndAchievements : MonoBehaviour
{
/// <summary>
/// The member names matter beyond this file: ToString() of a member is passed to Steam both as the
/// achievement API name and, through matching string literals, as the stat name, so renaming a
/// member changes which Steam entry is read or written.
/// </summary>
private enum Achievement : int
{
ACH_1,
ACH_2,
ACH_3,
ACH_4,
ACH_5,
ACH_6,
ACH_7,
ACH_8,
ACH_9,
ACH_10,
ACH_11,
ACH_12,
ACH_13,
ACH_14,
ACH_15,
ACH_16,
ACH_17,
ACH_18,
ACH_19,
ACH_20,
ACH_21,
ACH_22,
ACH_23,
ACH_24,
ACH_25,
ACH_26,
ACH_27,
ACH_28,
ACH_29,
ACH_30,
ACH_31,
ACH_32,
ACH_33,
ACH_34,
ACH_35,
ACH_36,
ACH_37,
ACH_38,
ACH_39,
ACH_40,
ACH_41,
ACH_42,
      ACH_43,
        ACH_44,
        ACH_45,
        ACH_46,
    };

    /// <summary>
    /// Local record for one achievement. m_bAchieved is only a cache of Steam's unlocked flag,
    /// filled in OnUserStatsReceived and set by UnlockAchievement; Update skips entries where it is
    /// already true.
    /// </summary>
    private class Achievement_t
    {
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;

        public Achievement_t(Achievement achievementID, string name, string desc)
        {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            m_bAchieved = false;
        }
    }

    /// <summary>
    /// Set in OnEnable from SteamUtils.GetAppID and compared against m_nGameID in every callback,
    /// so stats callbacks for other games are ignored.
    /// </summary>
    private CGameID m_GameID;

    public MenuScriptMain Menu_Script;
/// <summary>
/// When true, OnEnable uses the Steam Deck layout even if SteamUtils reports a normal PC.
/// </summary>
public bool HardSteamDeck;

public Transform Ver_Tr;
public GameObject Ver_PC;
public GameObject Ver_SteamDeck;
  float Timer;

public bool AchHard; 
public float AchHard_Time; 


    /// <summary>
    /// One entry per Achievement member, in the same order. m_strName starts as the API name and
    /// m_strDescription as empty text; both are replaced by Steam's display name and description
    /// once stats are received.
    /// </summary>
    private Achievement_t[] m_Achievements = new Achievement_t[] {
new Achievement_t(Achievement.ACH_1, "ACH_1", ""),
new Achievement_t(Achievement.ACH_2, "ACH_2", ""),
new Achievement_t(Achievement.ACH_3, "ACH_3", ""),
new Achievement_t(Achievement.ACH_4, "ACH_4", ""),
new Achievement_t(Achievement.ACH_5, "ACH_5", ""),
new Achievement_t(Achievement.ACH_6, "ACH_6", ""),
new Achievement_t(Achievement.ACH_7, "ACH_7", ""),
new Achievement_t(Achievement.ACH_8, "ACH_8", ""),
new Achievement_t(Achievement.ACH_9, "ACH_9", ""),
new Achievement_t(Achievement.ACH_10, "ACH_10", ""),
new Achievement_t(Achievement.ACH_11, "ACH_11", ""),
new Achievement_t(Achievement.ACH_12, "ACH_12", ""),
new Achievement_t(Achievement.ACH_13, "ACH_13", ""),
new Achievement_t(Achievement.ACH_14, "ACH_14", ""),
new Achievement_t(Achievement.ACH_15, "ACH_15", ""),
new Achievement_t(Achievement.ACH_16, "ACH_16", ""),
new Achievement_t(Achievement.ACH_17, "ACH_17", ""),
new Achievement_t(Achievement.ACH_18, "ACH_18", ""),
new Achievement_t(Achievement.ACH_19, "ACH_19", ""),
new Achievement_t(Achievement.ACH_20, "ACH_20", ""),
new Achievement_t(Achievement.ACH_21, "ACH_21", ""),
new Achievement_t(Achievement.ACH_22, "ACH_22", ""),
new Achievement_t(Achievement.ACH_23, "ACH_23", ""),
new Achievement_t(Achievement.ACH_24, "ACH_24", ""),
new Achievement_t(Achievement.ACH_25, "ACH_25", ""),
new Achievement_t(Achievement.ACH_26, "ACH_26", ""),
new Achievement_t(Achievement.ACH_27, "ACH_27", ""),
new Achievement_t(Achievement.ACH_28, "ACH_28", ""),
new Achievement_t(Achievement.ACH_29, "ACH_29", ""),
new Achievement_t(Achievement.ACH_30, "ACH_30", ""),
new Achievement_t(Achievement.ACH_31, "ACH_31", ""),
new Achievement_t(Achievement.ACH_32, "ACH_32", ""),
new Achievement_t(Achievement.ACH_33, "ACH_33", ""),
new Achievement_t(Achievement.ACH_34, "ACH_34", ""),
new Achievement_t(Achievement.ACH_35, "ACH_35", ""),
new Achievement_t(Achievement.ACH_36, "ACH_36", ""),
new Achievement_t(Achievement.ACH_37, "ACH_37", ""),
new Achievement_t(Achievement.ACH_38, "ACH_38", ""),
new Achievement_t(Achievement.ACH_39, "ACH_39", ""),
new Achievement_t(Achievement.ACH_40, "ACH_40", ""),
new Achievement_t(Achievement.ACH_41, "ACH_41", ""),
new Achievement_t(Achievement.ACH_42, "ACH_42", ""),
        new Achievement_t(Achievement.ACH_43, "ACH_43", ""),
        new Achievement_t(Achievement.ACH_44, "ACH_44", ""),
        new Achievement_t(Achievement.ACH_45, "ACH_45", ""),
        new Achievement_t(Achievement.ACH_46, "ACH_46", ""),
    };

/// <summary>
/// Set once RequestCurrentStats has returned true, so Update does not ask again; OnEnable clears
/// it.
/// </summary>
private bool m_bRequestedStats;
/// <summary>
/// True only after a successful UserStatsReceived for this game; until then Update evaluates
/// nothing and OnGameStateChange ignores every event.
/// </summary>
private bool m_bStatsValid;
/// <summary>
/// Dirty flag. Set by an unlock or a stat event, and cleared in Update only when StoreStats returns
/// true, so a failed store is retried on the next frame.
/// </summary>
private bool m_bStoreStats;

/// <summary>
/// Grows through AddDistanceTraveled and drops back to 0 when the game enters k_EClientGameActive.
/// </summary>
private float m_flGameFeetTraveled;
/// <summary>
/// Holds Time.time (seconds since startup) taken at the last k_EClientGameActive event, not a tick
/// count.
/// </summary>
private float m_ulTickCountGameStart;
/// <summary>
/// Elapsed seconds from the last k_EClientGameActive event to the most recent Mail, Deads, Kid or
/// Photomode event.
/// </summary>
private double m_flGameDurationSeconds;


/// <summary>
/// When assigned, it shows m_Mails as text, refreshed after each load from Steam and each store.
/// </summary>
public TextMesh TextMeshComp;
/// <summary>
/// Games started (Ach_Activator's Stats_PlayGame). Sent as "NumGames" on every store and read back
/// when the stats arrive.
/// </summary>
public int m_nTotalGamesPlayed;
/// <summary>
/// Written to and read from the Steam stat "Mails"; incremented by k_EClientGame_Mail.
/// </summary>
public int m_Mails;
/// <summary>
/// Steam stat "Deads"; incremented by k_EClientGame_Deads.
/// </summary>
public int m_Deads;
/// <summary>
/// Steam stat "KidToy"; incremented by k_EClientGame_Kid.
/// </summary>
public int m_Kid;
/// <summary>
/// Steam stat "PhotomodeStat"; incremented by k_EClientGame_Photomode.
/// </summary>
public int m_Photomode;

    /// <summary>
    /// Per-achievement counters. m_nTotalNumWins pairs with ACH_1, and m_nTotalNumWinsN with ACH_N
    /// from 2 to 46. Each is loaded from and stored to the Steam stat of the same name as its
    /// achievement, raised by the matching k_EClientGameWinnerN state, and a nonzero value makes
    /// Update unlock the achievement.
    /// </summary>
    public int m_nTotalNumWins;
    public int m_nTotalNumWins2;
    public int m_nTotalNumWins3;
    public int m_nTotalNumWins4;
    public int m_nTotalNumWins5;
    public int m_nTotalNumWins6;
    public int m_nTotalNumWins7;
    public int m_nTotalNumWins8;
    public int m_nTotalNumWins9;
    public int m_nTotalNumWins10;
    public int m_nTotalNumWins11;
    public int m_nTotalNumWins12;
    public int m_nTotalNumWins13;
    public int m_nTotalNumWins14;
    public int m_nTotalNumWins15;
    public int m_nTotalNumWins16;
    public int m_nTotalNumWins17;
    public int m_nTotalNumWins18;
    public int m_nTotalNumWins19;
    public int m_nTotalNumWins20;
    public int m_nTotalNumWins21;
    public int m_nTotalNumWins22;
    public int m_nTotalNumWins23;
    public int m_nTotalNumWins24;
    public int m_nTotalNumWins25;
    public int m_nTotalNumWins26;
    public int m_nTotalNumWins27;
    public int m_nTotalNumWins28;
    public int m_nTotalNumWins29;
    public int m_nTotalNumWins30;
    public int m_nTotalNumWins31;
    public int m_nTotalNumWins32;
    public int m_nTotalNumWins33;
    public int m_nTotalNumWins34;
    public int m_nTotalNumWins35;
    public int m_nTotalNumWins36;
    public int m_nTotalNumWins37;
    public int m_nTotalNumWins38;
    public int m_nTotalNumWins39;
    public int m_nTotalNumWins40;
    public int m_nTotalNumWins41;
    public int m_nTotalNumWins42;
    public int m_nTotalNumWins43;
    public int m_nTotalNumWins44;
    public int m_nTotalNumWins45;
    public int m_nTotalNumWins46;

    public string[] Ach_Name;

    /// <summary>
    /// Kept in fields so the callback objects stay referenced for as long as the component lives;
    /// they are created in OnEnable.
    /// </summary>
    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserStatsStored_t> m_UserStatsStored;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    /// <summary>
    /// Only logs; the callbacks registered in OnEnable are not released here.
    /// </summary>
    private void OnDisable()
{
Debug.Log("STEAMWORKS!!!!!!!!!!!!!!!!!!!!   Stats_Ach - OFF ");
}
    /// <summary>
    /// Asks the Steam client whether it runs on a Steam Deck and logs the answer; it needs
    /// SteamManager to be initialized, which OnEnable checks before calling it.
    /// </summary>
    bool IsSteamDeck()
{
      bool isDeck = SteamUtils.IsSteamRunningOnSteamDeck();
    Debug.Log("[SteamDeckCheck] Is Steam Deck: " + isDeck);
    return isDeck;
  }

private void OnEnable()
{
        // With Steam unavailable, nothing else in OnEnable runs: no display switch, no callbacks,
        // and Update also returns at once.
        if (!SteamManager.Initialized) { return; }
        // Cache the GameID for use in the Callbacks
        m_GameID = new CGameID(SteamUtils.GetAppID());
        if ($"{m_GameID}" == "DEMO_APP_ID")
{
Debug.Log("GameApp " + m_GameID + " - DEMO!!!!!");
}
else
{
Debug.Log("STEAMWORKS!!!!!!!!!!!!!!!!!!!!   GameApp " + m_GameID);
}

// A forced Deck flag switches the menu to Deck buttons before the regular check below runs.
if (HardSteamDeck)
{
    Menu_Script.SteamDeck_Buttons();
}

	// Either a real Steam Deck or the HardSteamDeck override selects the Deck layout. Each
	// reference is tested with Unity's object truth check, so unassigned objects in the inspector
	// are skipped rather than throwing.
	if ((IsSteamDeck()) || (HardSteamDeck))
	{
	  Debug.Log(">>> Игра запущена на Steam Deck!");
Menu_Script.SteamDeck_Buttons();

       if (Ver_PC)
      	{ Ver_PC.SetActive(false); }

       if (Ver_SteamDeck)
      	{ Ver_SteamDeck.SetActive(true); }

        if (Ver_Tr)
      	{
		// Shrinks the version transform to a fixed uniform scale when the Deck layout is active;
		// the PC branch leaves the scale unchanged.
		Ver_Tr.localScale= new Vector3(0.0027f,0.0027f,0.0027f);
     
      	}
	}
	else {
       // The PC branch only enables Ver_PC; Ver_SteamDeck and Ver_Tr are left as they are in the
       // scene.
       if (Ver_PC)
      	{ Ver_PC.SetActive(true); }

	  Debug.Log(">>> Это НЕ Steam Deck");
	}


// Registered here, before the first Update, so the reply to the RequestCurrentStats call made
// there has a handler to reach.
m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
// These need to be reset to get the stats upon an Assembly reload in the Editor.
m_bRequestedStats = false;
m_bStatsValid = false;
if (SteamManager.Initialized)
{
    string name = SteamFriends.GetPersonaName();
}
}
/// <summary>
/// Runs every frame in three stages: request stats once, wait until they are valid, then evaluate
/// unlocks and flush pending stats. Unlocks found in a frame are stored in that same frame, because
/// UnlockAchievement sets m_bStoreStats before the store block runs.
/// </summary>
private void Update()
    {
        if (!SteamManager.Initialized) { return; }

        if (!m_bRequestedStats)
        {
            // Is Steam Loaded? if no, can't get stats, done
            if (!SteamManager.Initialized)
            {
                m_bRequestedStats = true;
                return;
            }

            // If yes, request our stats
            bool bSuccess = SteamUserStats.RequestCurrentStats();

            // This function should only return false if we weren't logged in, and we already checked that.
            // But handle it being false again anyway, just ask again later.
            m_bRequestedStats = bSuccess;
        }

        if (!m_bStatsValid)
        {
            return;
        }

        // Evaluate achievements
        foreach (Achievement_t achievement in m_Achievements)
        {
            if (achievement.m_bAchieved)
            {
                continue;
            }


            // Inside this switch, continue moves on to the next achievement in the foreach, while
            // break leaves only the switch. Example: with m_nTotalNumWins3 at 0, ACH_3 is passed
            // over; once it is 1, UnlockAchievement runs, m_bAchieved becomes true and later
            // frames skip ACH_3.
            switch (achievement.m_eAchievementID)
            {

                case Achievement.ACH_1:
                    if (m_nTotalNumWins == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;



                case Achievement.ACH_2:
                    if (m_nTotalNumWins2 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_3:
                    if (m_nTotalNumWins3 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_4:
                    if (m_nTotalNumWins4 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_5:
                    if (m_nTotalNumWins5 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_6:
                    if (m_nTotalNumWins6 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_7:
                    if (m_nTotalNumWins7 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_8:
                    if (m_nTotalNumWins8 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_9:
                    if (m_nTotalNumWins9 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_10:
                    if (m_nTotalNumWins10 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_11:
                    if (m_nTotalNumWins11 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_12:
                    if (m_nTotalNumWins12 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_13:
                    if (m_nTotalNumWins13 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_14:
                    if (m_nTotalNumWins14 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_15:
                    if (m_nTotalNumWins15 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_16:
                    if (m_nTotalNumWins16 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_17:
                    if (m_nTotalNumWins17 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_18:
                    if (m_nTotalNumWins18 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_19:
                    if (m_nTotalNumWins19 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                case Achievement.ACH_20:
                    if (m_nTotalNumWins20 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;

                    	case Achievement.ACH_21:
				    if (m_nTotalNumWins21 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_22:
				    if (m_nTotalNumWins22 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_23:
				    if (m_nTotalNumWins23 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_24:
				    if (m_nTotalNumWins24 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_25:
				    if (m_nTotalNumWins25 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_26:
				    if (m_nTotalNumWins26 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_27:
				    if (m_nTotalNumWins27 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_28:
				    if (m_nTotalNumWins28 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_29:
				    if (m_nTotalNumWins29 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_30:
				    if (m_nTotalNumWins30 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_31:
				    if (m_nTotalNumWins31 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_32:
				    if (m_nTotalNumWins32 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_33:
				    if (m_nTotalNumWins33 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_34:
				    if (m_nTotalNumWins34 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_35:
				    if (m_nTotalNumWins35 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_36:
				    if (m_nTotalNumWins36 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_37:
				    if (m_nTotalNumWins37 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_38:
				    if (m_nTotalNumWins38 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_39:
				    if (m_nTotalNumWins39 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_40:
				    if (m_nTotalNumWins40 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_41:
				    if (m_nTotalNumWins41 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_42:
				    if (m_nTotalNumWins42 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;

case Achievement.ACH_43:
				    if (m_nTotalNumWins43 == 0)
                            continue;
				    UnlockAchievement(achievement);
				    break;
                case Achievement.ACH_44:
                    if (m_nTotalNumWins44 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;
                case Achievement.ACH_45:
                    if (m_nTotalNumWins45 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;
                case Achievement.ACH_46:
                    if (m_nTotalNumWins46 == 0)
                        continue;
                    UnlockAchievement(achievement);
                    break;
            }


        }

        // Store stats in the Steam database if necessary        
        if (m_bStoreStats)
        {
            // Every stat is written on each store, not just the changed ones, so the Steam values
            // always match all fields at the time of StoreStats.
            SteamUserStats.SetStat("NumGames", m_nTotalGamesPlayed);

           SteamUserStats.SetStat("Mails", m_Mails);
           SteamUserStats.SetStat("Deads", m_Deads);
		SteamUserStats.SetStat("KidToy", m_Kid);
		SteamUserStats.SetStat("PhotomodeStat", m_Photomode);

          // Refreshes the on-screen mail count on each store attempt.
          if (TextMeshComp)
               { TextMeshComp.text = $"{m_Mails}";}
	
              // The unsuffixed counter goes to stat "ACH_1"; from here on, suffix N goes to
              // "ACH_N".
              SteamUserStats.SetStat("ACH_1", m_nTotalNumWins);
              SteamUserStats.SetStat("ACH_2", m_nTotalNumWins2);
              SteamUserStats.SetStat("ACH_3", m_nTotalNumWins3);
              SteamUserStats.SetStat("ACH_4", m_nTotalNumWins4);
              SteamUserStats.SetStat("ACH_5", m_nTotalNumWins5);
              SteamUserStats.SetStat("ACH_6", m_nTotalNumWins6);
              SteamUserStats.SetStat("ACH_7", m_nTotalNumWins7);
              SteamUserStats.SetStat("ACH_8", m_nTotalNumWins8);
              SteamUserStats.SetStat("ACH_9", m_nTotalNumWins9);
              SteamUserStats.SetStat("ACH_10", m_nTotalNumWins10);
              SteamUserStats.SetStat("ACH_11", m_nTotalNumWins11);
              SteamUserStats.SetStat("ACH_12", m_nTotalNumWins12);
              SteamUserStats.SetStat("ACH_13", m_nTotalNumWins13);
              SteamUserStats.SetStat("ACH_14", m_nTotalNumWins14);
              SteamUserStats.SetStat("ACH_15", m_nTotalNumWins15);
              SteamUserStats.SetStat("ACH_16", m_nTotalNumWins16);
              SteamUserStats.SetStat("ACH_17", m_nTotalNumWins17);
              SteamUserStats.SetStat("ACH_18", m_nTotalNumWins18);
              SteamUserStats.SetStat("ACH_19", m_nTotalNumWins19);
              SteamUserStats.SetStat("ACH_20", m_nTotalNumWins20);

              	SteamUserStats.SetStat("ACH_21", m_nTotalNumWins21);
				SteamUserStats.SetStat("ACH_22", m_nTotalNumWins22);
				SteamUserStats.SetStat("ACH_23", m_nTotalNumWins23);
				SteamUserStats.SetStat("ACH_24", m_nTotalNumWins24);
				SteamUserStats.SetStat("ACH_25", m_nTotalNumWins25);
				SteamUserStats.SetStat("ACH_26", m_nTotalNumWins26);
				SteamUserStats.SetStat("ACH_27", m_nTotalNumWins27);
				SteamUserStats.SetStat("ACH_28", m_nTotalNumWins28);
				SteamUserStats.SetStat("ACH_29", m_nTotalNumWins29);
				SteamUserStats.SetStat("ACH_30", m_nTotalNumWins30);
				SteamUserStats.SetStat("ACH_31", m_nTotalNumWins31);
				SteamUserStats.SetStat("ACH_32", m_nTotalNumWins32);
				SteamUserStats.SetStat("ACH_33", m_nTotalNumWins33);
				SteamUserStats.SetStat("ACH_34", m_nTotalNumWins34);
				SteamUserStats.SetStat("ACH_35", m_nTotalNumWins35);
				SteamUserStats.SetStat("ACH_36", m_nTotalNumWins36);
				SteamUserStats.SetStat("ACH_37", m_nTotalNumWins37);
				SteamUserStats.SetStat("ACH_38", m_nTotalNumWins38);
				SteamUserStats.SetStat("ACH_39", m_nTotalNumWins39);
				SteamUserStats.SetStat("ACH_40", m_nTotalNumWins40);
				SteamUserStats.SetStat("ACH_41", m_nTotalNumWins41);
				SteamUserStats.SetStat("ACH_42", m_nTotalNumWins42);
				SteamUserStats.SetStat("ACH_43", m_nTotalNumWins43);
                SteamUserStats.SetStat("ACH_44", m_nTotalNumWins44);
                SteamUserStats.SetStat("ACH_45", m_nTotalNumWins45);
                SteamUserStats.SetStat("ACH_46", m_nTotalNumWins46);

            // StoreStats sends the values set above, including any achievements set through
            // UnlockAchievement since the last store.
            bool bSuccess = SteamUserStats.StoreStats();
            // If this failed, we never sent anything to the server, try
            // again later.
            m_bStoreStats = !bSuccess;
        }
    }


    /// <summary>
    /// Only adds to the running distance; nothing in this component sends the distance to Steam.
    /// </summary>
    public void AddDistanceTraveled(float flDistance)
    {
        m_flGameFeetTraveled += flDistance;
    }

    /// <summary>
    /// Turns gameplay events into counter changes. A new state can match several of the ifs below
    /// only if the enum values are equal; each matching if applies its change. Events that arrive
    /// before stats are valid are dropped, not queued.
    /// </summary>
    public void OnGameStateChange(EClientGameState eNewState)
    {
        if (!m_bStatsValid)
            return;

        // Starting play resets the distance and records the start time used for
        // m_flGameDurationSeconds.
        if (eNewState == EClientGameState.k_EClientGameActive)
        {
            m_flGameFeetTraveled = 0;
            m_ulTickCountGameStart = Time.time;
        }

        // The Winner increments below do not set m_bStoreStats themselves. If the achievement is
        // still locked, the next Update unlocks it and that causes the store. If it is already
        // unlocked, the new count is sent only with the next store caused by something else.
        if (eNewState == EClientGameState.k_EClientGameWinner)
            m_nTotalNumWins++;
	
if (eNewState == EClientGameState.k_EClientGameWinner2)
            m_nTotalNumWins2++;
	if (eNewState == EClientGameState.k_EClientGameWinner3)
            m_nTotalNumWins3++;
	if (eNewState == EClientGameState.k_EClientGameWinner4)
            m_nTotalNumWins4++;
	if (eNewState == EClientGameState.k_EClientGameWinner5)
            m_nTotalNumWins5++;
	if (eNewState == EClientGameState.k_EClientGameWinner6)
            m_nTotalNumWins6++;
	if (eNewState == EClientGameState.k_EClientGameWinner7)
            m_nTotalNumWins7++;
	if (eNewState == EClientGameState.k_EClientGameWinner8)
            m_nTotalNumWins8++;
	if (eNewState == EClientGameState.k_EClientGameWinner9)
            m_nTotalNumWins9++;
	if (eNewState == EClientGameState.k_EClientGameWinner10)
            m_nTotalNumWins10++;
        if (eNewState == EClientGameState.k_EClientGameWinner11)
            m_nTotalNumWins11++;
        if (eNewState == EClientGameState.k_EClientGameWinner12)
              m_nTotalNumWins12++;
        if (eNewState == EClientGameState.k_EClientGameWinner13)
              m_nTotalNumWins13++;
        if (eNewState == EClientGameState.k_EClientGameWinner14)
              m_nTotalNumWins14++;
        if (eNewState == EClientGameState.k_EClientGameWinner15)
              m_nTotalNumWins15++;
        if (eNewState == EClientGameState.k_EClientGameWinner16)
              m_nTotalNumWins16++;
        if (eNewState == EClientGameState.k_EClientGameWinner17)
              m_nTotalNumWins17++;
	if (eNewState == EClientGameState.k_EClientGameWinner18)
            m_nTotalNumWins18++;
	if (eNewState == EClientGameState.k_EClientGameWinner19)
            m_nTotalNumWins19++;
	if (eNewState == EClientGameState.k_EClientGameWinner20)
            m_nTotalNumWins20++;
		if (eNewState == EClientGameState.k_EClientGameWinner21)
            	m_nTotalNumWins21++;
	if (eNewState == EClientGameState.k_EClientGameWinner22)
            m_nTotalNumWins22++;
	if (eNewState == EClientGameState.k_EClientGameWinner23)
            m_nTotalNumWins23++;
	if (eNewState == EClientGameState.k_EClientGameWinner24)
            m_nTotalNumWins24++;
	if (eNewState == EClientGameState.k_EClientGameWinner25)
            m_nTotalNumWins25++;
	if (eNewState == EClientGameState.k_EClientGameWinner26)
            m_nTotalNumWins26++;
	if (eNewState == EClientGameState.k_EClientGameWinner27)
            m_nTotalNumWins27++;
	if (eNewState == EClientGameState.k_EClientGameWinner28)
            m_nTotalNumWins28++;
	if (eNewState == EClientGameState.k_EClientGameWinner29)
            m_nTotalNumWins29++;
	if (eNewState == EClientGameState.k_EClientGameWinner30)
            m_nTotalNumWins30++;
	if (eNewState == EClientGameState.k_EClientGameWinner31)
            m_nTotalNumWins31++;
	if (eNewState == EClientGameState.k_EClientGameWinner32)
            m_nTotalNumWins32++;
	if (eNewState == EClientGameState.k_EClientGameWinner33)
            m_nTotalNumWins33++;
	if (eNewState == EClientGameState.k_EClientGameWinner34)
            m_nTotalNumWins34++;
	if (eNewState == EClientGameState.k_EClientGameWinner35)
            m_nTotalNumWins35++;
	if (eNewState == EClientGameState.k_EClientGameWinner36)
            m_nTotalNumWins36++;
	if (eNewState == EClientGameState.k_EClientGameWinner37)
            m_nTotalNumWins37++;
	if (eNewState == EClientGameState.k_EClientGameWinner38)
            m_nTotalNumWins38++;
	if (eNewState == EClientGameState.k_EClientGameWinner39)
            m_nTotalNumWins39++;
	if (eNewState == EClientGameState.k_EClientGameWinner40)
            m_nTotalNumWins40++;
	if (eNewState == EClientGameState.k_EClientGameWinner41)
            m_nTotalNumWins41++;
	if (eNewState == EClientGameState.k_EClientGameWinner42)
            m_nTotalNumWins42++;
	if (eNewState == EClientGameState.k_EClientGameWinner43)
            m_nTotalNumWins43++;
	if (eNewState == EClientGameState.k_EClientGameWinner44)
            m_nTotalNumWins44++;
	if (eNewState == EClientGameState.k_EClientGameWinner45)
            m_nTotalNumWins45++;
	if (eNewState == EClientGameState.k_EClientGameWinner46)
            m_nTotalNumWins46++;


// Each of these four events raises its stat, records the elapsed time and marks the stats for
// storing. Example: play starts at Time.time 12.5 and a mail event comes at 40.0, so m_Mails rises
// by one and m_flGameDurationSeconds becomes 27.5.
if (eNewState == EClientGameState.k_EClientGame_Mail)
          {
         m_Mails++;
         m_flGameDurationSeconds = (Time.time - m_ulTickCountGameStart);
         m_bStoreStats = true;
          }

	 if (eNewState == EClientGameState.k_EClientGame_Deads)
          {
         m_Deads++;
         m_flGameDurationSeconds = (Time.time - m_ulTickCountGameStart);
         m_bStoreStats = true;
          }

	if (eNewState == EClientGameState.k_EClientGame_Kid)
          {
         m_Kid++;
         m_flGameDurationSeconds = (Time.time - m_ulTickCountGameStart);
         m_bStoreStats = true;
          }

	 if (eNewState == EClientGameState.k_EClientGame_Photomode)
          {
         m_Photomode++;
         m_flGameDurationSeconds = (Time.time - m_ulTickCountGameStart);
         m_bStoreStats = true;
          }

	// A started game adds one to NumGames.
	if (eNewState == EClientGameState.k_EClientGame_PlayStats)
          {
         // Only raises the count and marks it for storing; the start time is left as it is,
         // because it is taken only from k_EClientGameActive.
         m_nTotalGamesPlayed++;
         m_bStoreStats = true;
          }





    }

    /// <summary>
    /// Marks the local cache first so Update will not pick the same entry again, then sets the
    /// achievement under its enum name and requests a store, because SetAchievement alone is not
    /// made permanent until StoreStats.
    /// </summary>
    private void UnlockAchievement(Achievement_t achievement)
    {
        achievement.m_bAchieved = true;
        
	SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());
        m_bStoreStats = true;
    }

    //-----------------------------------------------------------------------------
    // Purpose: We have stats data from Steam. It is authoritative, so update
    //			our data with those results now.
    //-----------------------------------------------------------------------------
    void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        // Also called directly from OnUserStatsStored, so the same Steam check covers that path.
        if (!SteamManager.Initialized)
            return;

        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                Debug.Log("STEAMWORKS!!!!!!!!!!!!!!!!!!!!    Read Stats/Achievments from Steam\n");

                // Set before the values are read, so Update starts evaluating from the next frame
                // on the values loaded below. If the result is not OK, it stays false and Update
                // keeps skipping evaluation.
                m_bStatsValid = true;

                // load achievements
                foreach (Achievement_t ach in m_Achievements)
                {
                    // The out argument writes Steam's unlocked flag straight into the cached
                    // entry. The display name and description are fetched only when the lookup
                    // succeeds; otherwise the entry keeps its earlier text and a warning is
                    // logged.
                    if (SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved))
                    {
                        ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
                        ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
                    }
                    else
                    {
                        Debug.LogWarning("Achievment Failed " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
                    }
                }

               // Steam's values replace the local counters entirely, so any increments made here
               // before the load are overwritten.
               SteamUserStats.GetStat("NumGames", out m_nTotalGamesPlayed);
               SteamUserStats.GetStat("Mails", out m_Mails);
              SteamUserStats.GetStat("Deads", out m_Deads);
		SteamUserStats.GetStat("KidToy", out m_Kid);
		SteamUserStats.GetStat("PhotomodeStat", out m_Photomode);

         if (TextMeshComp)
              { TextMeshComp.text = $"{m_Mails}";}

                // Same pairing as in Update: the stat "ACH_1" fills the unsuffixed counter, and
                // "ACH_N" fills the counter with suffix N.
                SteamUserStats.GetStat("ACH_1", out m_nTotalNumWins);
                    SteamUserStats.GetStat("ACH_2", out m_nTotalNumWins2);
                    SteamUserStats.GetStat("ACH_3", out m_nTotalNumWins3);
                    SteamUserStats.GetStat("ACH_4", out m_nTotalNumWins4);
                    SteamUserStats.GetStat("ACH_5", out m_nTotalNumWins5);
                    SteamUserStats.GetStat("ACH_6", out m_nTotalNumWins6);
                    SteamUserStats.GetStat("ACH_7", out m_nTotalNumWins7);
                    SteamUserStats.GetStat("ACH_8", out m_nTotalNumWins8);
                    SteamUserStats.GetStat("ACH_9", out m_nTotalNumWins9);
                    SteamUserStats.GetStat("ACH_10", out m_nTotalNumWins10);
                    SteamUserStats.GetStat("ACH_11", out m_nTotalNumWins11);
                    SteamUserStats.GetStat("ACH_12", out m_nTotalNumWins12);
                    SteamUserStats.GetStat("ACH_13", out m_nTotalNumWins13);
                    SteamUserStats.GetStat("ACH_14", out m_nTotalNumWins14);
                    SteamUserStats.GetStat("ACH_15", out m_nTotalNumWins15);
                    SteamUserStats.GetStat("ACH_16", out m_nTotalNumWins16);
                    SteamUserStats.GetStat("ACH_17", out m_nTotalNumWins17);
                    SteamUserStats.GetStat("ACH_18", out m_nTotalNumWins18);
                    SteamUserStats.GetStat("ACH_19", out m_nTotalNumWins19);
                    SteamUserStats.GetStat("ACH_20", out m_nTotalNumWins20);

                    	SteamUserStats.GetStat("ACH_21", out m_nTotalNumWins21);			    
SteamUserStats.GetStat("ACH_22", out m_nTotalNumWins22);
SteamUserStats.GetStat("ACH_23", out m_nTotalNumWins23);
SteamUserStats.GetStat("ACH_24", out m_nTotalNumWins24);
SteamUserStats.GetStat("ACH_25", out m_nTotalNumWins25);
SteamUserStats.GetStat("ACH_26", out m_nTotalNumWins26);
SteamUserStats.GetStat("ACH_27", out m_nTotalNumWins27);
SteamUserStats.GetStat("ACH_28", out m_nTotalNumWins28);
SteamUserStats.GetStat("ACH_29", out m_nTotalNumWins29);
SteamUserStats.GetStat("ACH_30", out m_nTotalNumWins30);
SteamUserStats.GetStat("ACH_31", out m_nTotalNumWins31);
SteamUserStats.GetStat("ACH_32", out m_nTotalNumWins32);
SteamUserStats.GetStat("ACH_33", out m_nTotalNumWins33);
SteamUserStats.GetStat("ACH_34", out m_nTotalNumWins34);
SteamUserStats.GetStat("ACH_35", out m_nTotalNumWins35);
SteamUserStats.GetStat("ACH_36", out m_nTotalNumWins36);
SteamUserStats.GetStat("ACH_37", out m_nTotalNumWins37);
SteamUserStats.GetStat("ACH_38", out m_nTotalNumWins38);
SteamUserStats.GetStat("ACH_39", out m_nTotalNumWins39);
SteamUserStats.GetStat("ACH_40", out m_nTotalNumWins40);
SteamUserStats.GetStat("ACH_41", out m_nTotalNumWins41);
SteamUserStats.GetStat("ACH_42", out m_nTotalNumWins42);
SteamUserStats.GetStat("ACH_43", out m_nTotalNumWins43);
SteamUserStats.GetStat("ACH_44", out m_nTotalNumWins44);
SteamUserStats.GetStat("ACH_45", out m_nTotalNumWins45);
SteamUserStats.GetStat("ACH_46", out m_nTotalNumWins46);
            }
            else
            {
                // No new request is made after a failure, because m_bRequestedStats is already
                // true.
                Debug.Log("STEAMWORKS!!!!!!!!!!!!!!!!!!!!    RequestStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: Our stats data was stored!
    //-----------------------------------------------------------------------------
    void OnUserStatsStored(UserStatsStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            // A successful store needs no follow-up; m_bStoreStats was already cleared when
            // StoreStats returned true.
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
            }
            else if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
            {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.
                Debug.Log("StoreStats - some failed to validate");
                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t();
                callback.m_eResult = EResult.k_EResultOK;
                callback.m_nGameID = (ulong)m_GameID;
                // The call runs at once on this thread and reloads every achievement flag and stat
                // through the normal receive path, which also sets m_bStatsValid again.
                OnUserStatsReceived(callback);
            }
            else
            {
                Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: An achievement was stored
    //-----------------------------------------------------------------------------
    void OnAchievementStored(UserAchievementStored_t pCallback)
    {
        // We may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            // Only progress notifications, which carry a nonzero maximum, are logged; full unlock
            // notifications arrive with m_nMaxProgress at 0 and produce no output.
            if (0 != pCallback.m_nMaxProgress)
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
            }
        }
    }

    /// <summary>
    /// Debug overlay drawn with Unity's immediate-mode GUI, so it must be called from an OnGUI
    /// handler. It lists each cached achievement flag and the four event stats in a 300-pixel-wide
    /// column along the right edge of the screen.
    /// </summary>
    public void Render()
    {
        if (!SteamManager.Initialized)
        {
            GUILayout.Label("Steamworks not Initialized");
            return;
        }

        GUIStyle myLabelStyle = new GUIStyle(GUI.skin.label);
        myLabelStyle.fontSize = 10;
        GUIStyle myButtonStyle = new GUIStyle(GUI.skin.button);
        myButtonStyle.fontSize = 11;



        GUILayout.Space(2);

        // The area is 1200 pixels tall; lines past the bottom of a smaller screen are not shown.
        GUILayout.BeginArea(new Rect(Screen.width - 300, 0, 300, 1200));
        foreach (Achievement_t ach in m_Achievements)
        {
              GUILayout.Label(ach.m_eAchievementID.ToString() + " - " + ach.m_bAchieved.ToString(), myLabelStyle);
        }

        GUILayout.Label("MAILS - " + m_Mails, myLabelStyle);
        GUILayout.Label("DEADS - " + m_Deads, myLabelStyle);
        GUILayout.Label("KID - " + m_Kid, myLabelStyle);
        GUILayout.Label("PHOTO - " + m_Photomode, myLabelStyle);
        
        // ResetAllStats(true) clears the stats and the achievements on Steam, and
        // RequestCurrentStats asks for fresh values, which reach the fields through
        // OnUserStatsReceived. The Active state change then resets the distance and start time,
        // but only while m_bStatsValid is true.
        if (GUILayout.Button("RESET ACHIEVEMENTS", myButtonStyle))
        {
            SteamUserStats.ResetAllStats(true);
            SteamUserStats.RequestCurrentStats();
            OnGameStateChange(EClientGameState.k_EClientGameActive);
        }

        GUILayout.EndArea();

    }
}
