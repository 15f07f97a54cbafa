/*
 * On application quit, dumps selected PlayerPrefs into a text backup under the persistent data
 * path. Each entry is a key = value line, grouped under === headers. Fixed keys are read with
 * defaults, so absent ones still appear as 0, or -1 for key bindings. Per-chapter and per-level
 * keys are probed over 20 chapters by 20 levels and written only when they exist. SavePrefs_Load
 * reads this same file back by splitting lines on '='.
 */
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class SavePrefsToFile : MonoBehaviour
{
    public MenuScriptMain Menu_Script;

    void OnApplicationQuit()
    {
        // Quit is the only trigger, so the file mirrors PlayerPrefs as they stand at shutdown and
        // replaces the previous backup.
        SaveAllPrefsToFile();
    }

    void SaveAllPrefsToFile()
    {
        StringBuilder sb = new StringBuilder();

        // === Главы и Уровни ===
        sb.AppendLine("=== Chapter & Level ===");
        AppendPref(sb, "Glava_ID");
        AppendPref(sb, "Level_ID");

        // === Key Bindings ===
        sb.AppendLine("=== Key Bindings ===");
        AppendKey(sb, "Key_EnterKey");
        AppendKey(sb, "Key_ForwMovKey");
        AppendKey(sb, "Key_BackMovKey");
        AppendKey(sb, "Key_LeftMovKey");
        AppendKey(sb, "Key_RightMovKey");
        AppendKey(sb, "Key_JumpKey");
        AppendKey(sb, "Key_RunKey");
        AppendKey(sb, "Key_BackKey");
        AppendKey(sb, "Key_FlashlightKey");
        AppendKey(sb, "Key_UpKey");
        AppendKey(sb, "Key_DownKey");
        AppendKey(sb, "Key_LeftKey");
        AppendKey(sb, "Key_RightKey");
        AppendKey(sb, "Key_InventarKey");
        AppendKey(sb, "Key_SitKey");
        AppendKey(sb, "Key_Medic_Act_Key");
        AppendKey(sb, "Key_Photomode_Key");
        AppendKey(sb, "Key_Reverse_Key");
        AppendKey(sb, "Key_Trans_Plus_Key");
        AppendKey(sb, "Key_Trans_Minus_Key");

        // === Настройки меню ===
        sb.AppendLine("\n=== Menu Settings ===");
        AppendPref(sb, "ResID");
        AppendPref(sb, "QualID");
        AppendPref(sb, "MBID");
        AppendPref(sb, "VsincID");
        AppendPref(sb, "BrighID");
        AppendPref(sb, "VolID");
        AppendPref(sb, "VolMusicID");
        AppendPref(sb, "VolVoiceID");
        AppendPref(sb, "VolEffectID");
        AppendPref(sb, "MenuMusicID");
        AppendPref(sb, "SSAOID");
        AppendPref(sb, "SSRID");
        AppendPref(sb, "AntialID");
        AppendPref(sb, "AbberID");
        AppendPref(sb, "VHSID");
        AppendPref(sb, "FovID");
        AppendPref(sb, "ColorCorID");
        AppendPref(sb, "LangID");
        AppendPref(sb, "LangVoiceID");
        AppendPref(sb, "VibrID");
        AppendPref(sb, "SubID");
        AppendPref(sb, "CPointID");
        AppendPref(sb, "HudID");
        AppendPref(sb, "SignTransID");
        AppendPref(sb, "DifID");
        AppendPref(sb, "MSensID");
        AppendPref(sb, "MSoftID");
        AppendPref(sb, "YInvertID");
        AppendPref(sb, "HeadBobID");
        AppendPref(sb, "MNaklonID");
        AppendPref(sb, "DronSensID");
        AppendPref(sb, "GamepadID");
        AppendPref(sb, "CarGazReverse");
        AppendPref(sb, "CarGaz");

        // === Аудио состояния ===
        sb.AppendLine("\n=== Audio State ===");
        // The count follows Menu_Script.Audio_State, so Menu_Script must be assigned. Audio
        // indices start at 0, while gallery slots run from 1 to 10.
        for (int i = 0; i < Menu_Script.Audio_State.Length; i++)
        {
            int id = PlayerPrefs.GetInt("_Audio_State_" + i, 0);
            sb.AppendLine($"_Audio_State_{i}={id}");
        }

        // === Галерея ===
        sb.AppendLine("\n=== Gallery State ===");
        for (int i = 1; i <= 10; i++)
        {
            int id = PlayerPrefs.GetInt("_Gallery_State_" + i, 0);
            sb.AppendLine($"_Gallery_State_{i}={id}");
        }

        // === Статистика ===
        sb.AppendLine("\n=== Player Stats ===");
        AppendPref(sb, "ST_BookStats");
        AppendPref(sb, "ST_VideoStats");
        AppendPref(sb, "ST_TerminalStats");

        // === Предметы по уровням ===
        sb.AppendLine("\n=== Player Items ===");

        AppendBoolAllLevelsIfExists(sb, "Phonar");
        // Heal_ ends in an underscore, so its keys come out as, for example, "_Heal__23".
        AppendFloatAllLevelsIfExists(sb, "Heal_");
        AppendIntItemsAllIfExists(sb, "Item_");

        string filePath = Path.Combine(Application.persistentDataPath, "playerprefs_backup.txt");
        File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
    }

    void AppendPref(StringBuilder sb, string key)
    {
        // GetInt returns 0 for a missing key, so a missing pref and a stored 0 look the same here.
        int value = PlayerPrefs.GetInt(key, 0);
        sb.AppendLine($"{key} = {value}");
    }

    void AppendKey(StringBuilder sb, string key)
    {
        int keyCode = PlayerPrefs.GetInt(key, -1);
        // The number comes first, so a reader can cut at the first space: 32 is written as "32
        // (Space)".
        sb.AppendLine($"{key} = {keyCode} ({(KeyCode)keyCode})");
    }

    void AppendBoolAllLevelsIfExists(StringBuilder sb, string baseKey, int maxGlava = 20, int maxLevel = 20, string restartMode = "")
    {
        sb.AppendLine($"\n=== {baseKey} per Level ===");
        // 400 HasKey checks per base key; only keys that exist produce a line.
        for (int glava = 1; glava <= maxGlava; glava++)
        {
            for (int level = 1; level <= maxLevel; level++)
            {
                // Chapter and level are joined with no separator: chapter 2, level 3 gives
                // "_Phonar_23".
                string gl = glava.ToString() + level.ToString();
                string key = "_" + baseKey + "_" + gl + restartMode;
                if (PlayerPrefs.HasKey(key))
                {
                    // Read as int, so the flag is written as a number.
                    int saved = PlayerPrefs.GetInt(key, 0);
                    sb.AppendLine($"{key} = {saved}");
                }
            }
        }
    }

    /// <summary>
    /// Float values are written with a decimal point, in the invariant culture, so the loaders
    /// restore them as floats: a whole 100 is written "100.0", not as an int.
    /// </summary>
    void AppendFloatAllLevelsIfExists(StringBuilder sb, string baseKey, int maxGlava = 20, int maxLevel = 20, string restartMode = "")
    {
        sb.AppendLine($"\n=== {baseKey} per Level ===");
        for (int glava = 1; glava <= maxGlava; glava++)
        {
            for (int level = 1; level <= maxLevel; level++)
            {
                string gl = glava.ToString() + level.ToString();
                string key = "_" + baseKey + "_" + gl + restartMode;
                if (PlayerPrefs.HasKey(key))
                {
                    float saved = PlayerPrefs.GetFloat(key, 0f);
                    sb.AppendLine($"{key} = {saved.ToString("0.0######", CultureInfo.InvariantCulture)}");
                }
            }
        }
    }





    void AppendIntItemsAllIfExists(StringBuilder sb, string baseKey, int maxGlava = 20, int maxLevel = 20, int maxItems = 30, string restartMode = "")
    {
        sb.AppendLine($"\n=== {baseKey} per Level ===");
        for (int glava = 1; glava <= maxGlava; glava++)
        {
            for (int level = 1; level <= maxLevel; level++)
            {
                string gl = glava.ToString() + level.ToString();
                for (int i = 0; i < maxItems; i++)
                {
                    // Items add a slot index after the level. For example, Item_, chapter 2, level
                    // 3, slot 5 gives "_Item__23_5". Each call probes 20 × 20 × 30 = 12,000 keys.
                    string key = $"_{baseKey}_{gl}_{i}{restartMode}";
                    if (PlayerPrefs.HasKey(key))
                    {
                        int saved = PlayerPrefs.GetInt(key, 0);
                        sb.AppendLine($"{key} = {saved}");
                    }
                }
            }
        }
    }
}
