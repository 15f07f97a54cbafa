/*
 * Shows a debug panel of achievement and stat test buttons while the O key is held and the
 * Profiler object is active. OnEnable finds the scene's SteamStatsAndAchievements. Update turns
 * holding O into the GUI_Draw_Main flag. OnGUI reads that flag, draws that component's own Render
 * output and then one button per game-state value. Each click passes a single EClientGameState
 * value to OnGameStateChange, so what a click records is decided there.
 */
using UnityEngine;
using Steamworks;

/// <summary>
/// Works only through the SteamStatsAndAchievements instance found in OnEnable and keeps no
/// achievement or stat state of its own.
/// </summary>
internal class Ach_Controller : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable and used without a null check in OnGUI, so a SteamStatsAndAchievements must
    /// exist in the scene whenever the panel can be shown.
    /// </summary>
    private SteamStatsAndAchievements m_StatsAndAchievements;
    /// <summary>
    /// While Profiler is active, Update writes this every frame, so a value set in the Inspector
    /// lasts only until the next frame. While Profiler is inactive, it keeps whatever value it last
    /// had.
    /// </summary>
    public bool GUI_Draw_Main = false;
    /// <summary>
    /// Gates the O key, since its activeSelf decides whether Update touches GUI_Draw_Main. It must
    /// be assigned because Update reads it every frame.
    /// </summary>
    public GameObject Profiler;
    public GameObject SteamStatsComp;
    public GameObject SteamStatsComp2;

    /// <summary>
    /// Runs each time the component is enabled, so the lookup is repeated after a disable and
    /// re-enable and takes whatever instance FindObjectOfType returns then.
    /// </summary>
    void OnEnable()
    {
        // Returns null if no active SteamStatsAndAchievements is loaded, and then the panel cannot
        // draw.
        m_StatsAndAchievements = FindObjectOfType<SteamStatsAndAchievements>();
    }

    void Update()
    {
        // activeSelf checks only the object's own flag and not its parents, so a Profiler under an
        // inactive parent still enables the hotkey.
        if (Profiler.activeSelf == true)
        {
            // GetKey is true on every frame the key is held, so the panel shows only while O stays
            // pressed. For example, if O is held for three frames, the flag is true for those
            // frames and false on the first frame after release.
            if (Input.GetKey(KeyCode.O))
            {
                GUI_Draw_Main = true;
            }
            else
            {
                GUI_Draw_Main = false;
            }
        }

        
    }

    /// <summary>
    /// Unity can call this several times per frame, once per GUI event. The buttons are laid out on
    /// every call, but GUILayout.Button returns true only on the event of the click, so each click
    /// calls OnGameStateChange once.
    /// </summary>
    private void OnGUI()
    {
        if (GUI_Draw_Main == true)
        {
            // Drawn first so the buttons below appear after whatever Render lays out in the same
            // automatic layout.
            m_StatsAndAchievements.Render();

            // Copies the current skin's button style so the font size of 11 affects only these
            // buttons and not every button that uses GUI.skin.
            GUIStyle myButtonStyle = new GUIStyle(GUI.skin.button);
            myButtonStyle.fontSize = 11;

            // Leaves a 10-pixel gap between the Render output and the first button.
            GUILayout.Space(10);

            //ACHIEVEMENTS TEST
            if (GUILayout.Button("ACH_1", myButtonStyle))
            {
                // Buttons ACH_1 to ACH_44 follow one pattern: ACH_n passes k_EClientGameWinnern,
                // and ACH_1 passes the unnumbered k_EClientGameWinner. Another achievement button
                // needs its own enum value and a matching button here.
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner);
            }
            if (GUILayout.Button("ACH_2", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner2);
            }
            if (GUILayout.Button("ACH_3", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner3);
            }
            if (GUILayout.Button("ACH_4", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner4);
            }
            if (GUILayout.Button("ACH_5", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner5);
            }
            if (GUILayout.Button("ACH_6", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner6);
            }
            if (GUILayout.Button("ACH_7", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner7);
            }
            if (GUILayout.Button("ACH_8", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner8);
            }
            if (GUILayout.Button("ACH_9", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner9);
            }
            if (GUILayout.Button("ACH_10", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner10);
            }
            if (GUILayout.Button("ACH_11", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner11);
            }
            if (GUILayout.Button("ACH_12", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner12);
            }
            if (GUILayout.Button("ACH_13", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner13);
            }
            if (GUILayout.Button("ACH_14", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner14);
            }
            if (GUILayout.Button("ACH_15", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner15);
            }
            if (GUILayout.Button("ACH_16", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner16);
            }
            if (GUILayout.Button("ACH_17", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner17);
            }
            if (GUILayout.Button("ACH_18", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner18);
            }
            if (GUILayout.Button("ACH_19", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner19);
            }
            if (GUILayout.Button("ACH_20", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner20);
            }
            if (GUILayout.Button("ACH_21", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner21);
            }
            if (GUILayout.Button("ACH_22", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner22);
            }
            if (GUILayout.Button("ACH_23", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner23);
            }
            if (GUILayout.Button("ACH_24", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner24);
            }
            if (GUILayout.Button("ACH_25", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner25);
            }
            if (GUILayout.Button("ACH_26", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner26);
            }
            if (GUILayout.Button("ACH_27", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner27);
            }
            if (GUILayout.Button("ACH_28", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner28);
            }
            if (GUILayout.Button("ACH_29", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner29);
            }
            if (GUILayout.Button("ACH_30", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner30);
            }
            if (GUILayout.Button("ACH_31", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner31);
            }
            if (GUILayout.Button("ACH_32", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner32);
            }
            if (GUILayout.Button("ACH_33", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner33);
            }
            if (GUILayout.Button("ACH_34", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner34);
            }
            if (GUILayout.Button("ACH_35", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner35);
            }
            if (GUILayout.Button("ACH_36", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner36);
            }
            if (GUILayout.Button("ACH_37", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner37);
            }
            if (GUILayout.Button("ACH_38", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner38);
            }
            if (GUILayout.Button("ACH_39", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner39);
            }
            if (GUILayout.Button("ACH_40", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner40);
            }
            if (GUILayout.Button("ACH_41", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner41);
            }
            if (GUILayout.Button("ACH_42", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner42);
            }
            if (GUILayout.Button("ACH_43", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner43);
            }
            if (GUILayout.Button("ACH_44", myButtonStyle))
            {
                // This is the last achievement button, and the stat buttons below are drawn after
                // it in the same column.
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGameWinner44);
            }


            //STATS TEST
            if (GUILayout.Button("Mail_Stats + 1", myButtonStyle))
            {
                // The stat buttons pass the k_EClientGame_ values rather than Winner values. Their
                // labels say each click adds one, but OnGameStateChange makes the change itself.
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Mail);
            }
            if (GUILayout.Button("Deads + 1", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Deads);
            }
            if (GUILayout.Button("Kid + 1", myButtonStyle))
            {
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Kid);
            }
            if (GUILayout.Button("Photo + 1", myButtonStyle))
            {
                // This is the final control of the panel, and nothing is drawn after it.
                m_StatsAndAchievements.OnGameStateChange(EClientGameState.k_EClientGame_Photomode);
            }
        }
    }
}
