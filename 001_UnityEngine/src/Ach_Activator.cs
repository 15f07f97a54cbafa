/*
 * Forwards achievement and stat events to a SteamStatsAndAchievements component found in the
 * scene. It does this by turning integer IDs from callers into EClientGameState values and passing
 * them to that component's OnGameStateChange. Start looks up the component and, when
 * Stats_PlayGame is set, schedules a single play stat one second later. Ach_Activation and
 * Stats_Activation are the public entry points; both do nothing while this object is inactive in
 * the hierarchy, and achievements also need the two Steam objects to be active. OnEnable repeats
 * the lookup after one real-time second and, when Stats_Mail is set, reports a mail stat and then
 * switches this object off, so each activation sends it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ach_Activator : MonoBehaviour
{
    /// <summary>
    /// Its own activeSelf flag must be true for Ach_Activation to report anything; the state of its
    /// parents is not checked.
    /// </summary>
    public GameObject SteamWorksGO;
    /// <summary>
    /// Same rule as SteamWorksGO: only this object's own activeSelf flag is tested by
    /// Ach_Activation.
    /// </summary>
    public GameObject SteamWorks_AchParent;
    /// <summary>
    /// Filled by Start and again by Find_AchComponent; every report in this class goes through this
    /// reference, so it must be set before any call reaches OnGameStateChange.
    /// </summary>
    SteamStatsAndAchievements m_StatsAndAchievements;
    /// <summary>
    /// Set by Find_AchComponent to the GameObject that holds the component found there.
    /// </summary>
    public GameObject m_StatsAndAchievements_GO;
    /// <summary>
    /// When true, each OnEnable replays the achievements whose ach_ flags are set; AchEnabled sets
    /// it and then deactivates the object, so the replay happens on the next activation.
    /// </summary>
    public bool ach_enabled = false;
    /// <summary>
    /// Flags ach_1 to ach_30 choose what OnEnable sends: flag N pairs with Winner state N (1 uses
    /// the unnumbered k_EClientGameWinner) and with entry N of the component's Ach_Name list.
    /// </summary>
    bool ach_1 = false;
    bool ach_2 = false;
    bool ach_3 = false;
    bool ach_4 = false;
    bool ach_5 = false;
    bool ach_6 = false;
    bool ach_7 = false;
    bool ach_8 = false;
    bool ach_9 = false;
    bool ach_10 = false;
    bool ach_11 = false;
    bool ach_12 = false;
    bool ach_13 = false;
    bool ach_14 = false;
    bool ach_15 = false;
    bool ach_16 = false;
    bool ach_17 = false;
    bool ach_18 = false;
    bool ach_19 = false;
    bool ach_20 = false;
    bool ach_21 = false;
    bool ach_22 = false;
    bool ach_23 = false;
    bool ach_24 = false;
    bool ach_25 = false;
    bool ach_26 = false;
    bool ach_27 = false;
    bool ach_28 = false;
    bool ach_29 = false;
    bool ach_30 = false;

    public string Descript = "Теперь этот скрипт запускает ачивку с помощью функции";

    public string Ach_Name = "";
    /// <summary>
    /// Word placed in the OnEnable log lines, which read as "______" + run + " - " + the
    /// achievement name, e.g. "______Run - " followed by the name.
    /// </summary>
    public string run = "Run";

    [Header("___________________________")]
    public string[] Ach_Descript;

    public string[] Cassete_Descript;
    public string[] Book_Descript;
    public string[] Mail_Descript;
    public string[] Gallery_Descript;
    public string[] Coins;
    public string[] Terminals;
    public string[] VideoProjectors;

    [Header("Stats ______________________________________")]
    public bool Stats_Mail = false;
    /// <summary>
    /// Checked only in Start, which Unity runs once per component, so the play stat is sent at most
    /// once per component lifetime.
    /// </summary>
    public bool Stats_PlayGame = false;
    

    [Header("_____________________________________________")]
    public bool TesterMode = false;

    /// <summary>
    /// Waits 0.01 s of scaled time, then arms ach_enabled and deactivates the object; the replay in
    /// OnEnable therefore waits for the next activation. While Time.timeScale is 0 the wait never
    /// ends.
    /// </summary>
    IEnumerator AchEnabled()
    {
        yield return new WaitForSeconds(0.01f);
        ach_enabled = true;
        this.gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {

        // FindObjectOfType returns an active instance, or null when none exists; Ach_Activation
        // and the stat helpers rely on this reference.
        m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();

        if (Stats_PlayGame)
        {
            // Play_Game_Stat waits one scaled second before it reports.
            StartCoroutine(Play_Game_Stat());
        }
    }

    /// <summary>
    /// Maps _AchId 1 to 46 onto the matching Winner state; IDs outside 1..46, including 0 and
    /// negatives, send nothing. For example, Ach_Activation(12) with both Steam objects and this
    /// object active calls OnGameStateChange(k_EClientGameWinner12) once.
    /// </summary>
    public void Ach_Activation(int _AchId)
    {
        // All three conditions must hold. If any is false, the call is dropped without a trace
        // rather than queued, so a later activation does not send it.
        if (SteamWorksGO.activeSelf && SteamWorks_AchParent.activeSelf && this.gameObject.activeInHierarchy)
        {
            // The checks are separate ifs, but each compares against a different constant, so at
            // most one branch runs per call.
            if (_AchId == 1)
            {
                // ID 1 uses the unnumbered state; from ID 2 on, the numeric suffix of the state
                // equals the ID.
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner);
            }
            if (_AchId == 2)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner2);
            }
            if (_AchId == 3)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner3);
            }
            if (_AchId == 4)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner4);
            }

            if (_AchId == 5)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner5);
            }
            if (_AchId == 6)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner6);
            }
            if (_AchId == 7)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner7);
            }
            if (_AchId == 8)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner8);
            }
            if (_AchId == 9)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner9);
            }
            if (_AchId == 10)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner10);
            }

            if (_AchId == 11)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner11);
            }
            if (_AchId == 12)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner12);
            }
            if (_AchId == 13)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner13);
            }
            if (_AchId == 14)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner14);
            }

            if (_AchId == 15)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner15);
            }
            if (_AchId == 16)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner16);
            }
            if (_AchId == 17)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner17);
            }
            if (_AchId == 18)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner18);
            }


            if (_AchId == 19)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner19);
            }
            if (_AchId == 20)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner20);
            }
            if (_AchId == 21)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner21);
            }
            if (_AchId == 22)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner22);
            }

            if (_AchId == 23)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner23);
            }
            if (_AchId == 24)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner24);
            }
            if (_AchId == 25)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner25);
            }
            if (_AchId == 26)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner26);
            }

            if (_AchId == 27)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner27);
            }
            if (_AchId == 28)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner28);
            }
            if (_AchId == 29)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner29);
            }
            if (_AchId == 30)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner30);
            }


            if (_AchId == 31)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner31);
            }
            if (_AchId == 32)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner32);
            }
            if (_AchId == 33)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner33);
            }
            if (_AchId == 34)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner34);
            }

            if (_AchId == 35)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner35);
            }
            if (_AchId == 36)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner36);
            }
            if (_AchId == 37)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner37);
            }
            if (_AchId == 38)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner38);
            }
            if (_AchId == 39)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner39);
            }
            if (_AchId == 40)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner40);
            }


            if (_AchId == 41)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner41);
            }
            if (_AchId == 42)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner42);
            }
            if (_AchId == 43)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner43);
            }
            if (_AchId == 44)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner44);
            }

            if (_AchId == 45)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner45);
            }
            if (_AchId == 46)
            {
                // 46 is the highest ID handled here, while the replay in OnEnable covers only
                // flags 1 to 30.
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner46);
            }
        }
    }




    /// <summary>
    /// Routes 0, 1 and 2 to StatsDead, StatsKid and StatsPhotomode; other values do nothing. Unlike
    /// Ach_Activation, it checks only that this object is active in the hierarchy, not the two
    /// Steam objects.
    /// </summary>
    public void Stats_Activation(int _StatsId)
    {
        if (this.gameObject.activeInHierarchy)
        {if (_StatsId == 0)
            {
                StatsDead();
            }


            if (_StatsId == 1)
            {
                StatsKid();
            }


            if (_StatsId == 2)
            {
                StatsPhotomode();
            }

        }

    }


    #region All Stats

    /// <summary>
    /// Each of the three helpers sends one fixed state and makes no checks of its own, so callers
    /// must keep m_StatsAndAchievements non-null.
    /// </summary>
    void StatsDead()
    {
        m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Deads);
    }

    void StatsKid()
    {
        m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Kid);
    }

    void StatsPhotomode()
    {
        m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Photomode);
    }
    #endregion

    /// <summary>
    /// Waits one unscaled second, so it still finishes when Time.timeScale is 0. It then replaces
    /// the reference found in Start and records its GameObject.
    /// </summary>
    IEnumerator Find_AchComponent()
    {
        
        yield return new WaitForSecondsRealtime(1);
        m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();
        m_StatsAndAchievements_GO = m_StatsAndAchievements.gameObject;
    }

    void OnEnable()
    {
        // On the first activation Unity calls OnEnable before Start, so the code below can run
        // before Start has assigned m_StatsAndAchievements.
        StartCoroutine(Find_AchComponent());

        #region Mail
        if (Stats_Mail)
        {
            // The coroutine waits half a second before sending. By then Start has already run on
            // the first activation, so the reference it sets is available.
            StartCoroutine(Stats_Mail_Func());
        }
        #endregion

        if (ach_enabled)
        {
            // A missing component is only logged here; the sends below still go through the same
            // reference.
            if (m_StatsAndAchievements == null)
            { Debug.Log("SteamManager == null !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!"); }

            #region ach all 
            // Each set flag sends its Winner state and then logs the name at the same index of the
            // component's Ach_Name list. That list must therefore have an entry at every index
            // whose flag is set, up to 30.
            if (ach_1)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[1]);
            }

            if (ach_2)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner2);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[2]);
            }

            if (ach_3)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner3);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[3]);
            }

            if (ach_4)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner4);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[4]);
            }
            if (ach_5)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner5);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[5]);
            }

            if (ach_6)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner6);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[6]);
            }

            if (ach_7)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner7);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[7]);
            }

            if (ach_8)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner8);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[8]);
            }
            if (ach_9)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner9);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[9]);
            }

            if (ach_10)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner10);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[10]);
            }

            if (ach_11)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner11);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[11]);
            }

            if (ach_12)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner12);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[12]);
            }

            if (ach_13)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner13);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[13]);
            }

            if (ach_14)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner14);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[14]);
            }
            if (ach_15)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner15);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[15]);
            }

            if (ach_16)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner16);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[16]);
            }

            if (ach_17)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner17);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[17]);
            }

            if (ach_18)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner18);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[18]);
            }



            if (ach_19)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner19);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[19]);
            }

            if (ach_20)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner20);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[20]);
            }

            if (ach_21)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner21);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[21]);
            }

            if (ach_22)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner22);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[22]);
            }
            if (ach_23)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner23);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[23]);
            }

            if (ach_24)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner24);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[24]);
            }

            if (ach_25)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner25);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[25]);
            }

            if (ach_26)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner26);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[26]);
            }

            if (ach_27)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner27);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[27]);
            }

            if (ach_28)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner28);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[28]);
            }
            if (ach_29)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner29);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[29]);
            }

            if (ach_30)
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner30);
                Debug.Log("______" + run + " - " + m_StatsAndAchievements.Ach_Name[30]);
            }

            #endregion

        }
    }


    /// <summary>
    /// Reports the play stat once, after one second of scaled time; it is started only from Start.
    /// </summary>
    IEnumerator Play_Game_Stat()
    {
        yield return new WaitForSeconds(1f);
        m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_PlayStats);
        Debug.Log("Play_Game");
    }

    /// <summary>
    /// Sends the mail stat after 0.5 s, waits 2 s more and deactivates this object. Enabling the
    /// object again restarts the whole sequence through OnEnable.
    /// </summary>
    IEnumerator Stats_Mail_Func()
    {
        yield return new WaitForSeconds(0.5f);
        m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Mail);
        yield return new WaitForSeconds(2f);
        this.gameObject.active = false;
    }


    /// <summary>
    /// Waits 2.5 s in two steps and then deactivates this object without sending any state.
    /// </summary>
    IEnumerator Stats_TV_Ach_Func()
    {
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(2f);
        this.gameObject.active = false;
    }
}
