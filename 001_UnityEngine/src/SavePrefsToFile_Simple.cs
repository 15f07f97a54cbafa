/*
 * On quit, writes a reduced save summary to its own file under the persistent data path. Unlike
 * the full backup, it leaves out zero values. For per-level data it looks only at the chapter and
 * level in Glava_ID and Level_ID at that moment, and writes a "not found" line where a key is
 * absent. Heal_, CondensPower_ and Hunger_ are written as floats, and the other counters as ints.
 */
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public class SavePrefsToFile_Simple : MonoBehaviour
{
    public MenuScriptMain Menu_Script;

    void OnApplicationQuit()
    {
        SaveAllPrefsToFile();
    }

    void SaveAllPrefsToFile()
    {
        StringBuilder sb = new StringBuilder();

        // Read once, with 0 for a missing key, and reused for every per-level lookup below.
        int Glava = PlayerPrefs.GetInt("Glava_ID");
        int Level = PlayerPrefs.GetInt("Level_ID");

        sb.AppendLine("=== Chapter & Level ===");
        AppendPref(sb, "Glava_ID");
        AppendPref(sb, "Level_ID");

        sb.AppendLine("\n=== Audio State ===");
        for (int i = 0; i < Menu_Script.Audio_State.Length; i++)
        {
            int id = PlayerPrefs.GetInt("_Audio_State_" + i, 0);
            // Only positive values are written, so a missing line means 0 or unset.
            if (id > 0)
            { sb.AppendLine($"_Audio_State_{i}={id}"); }
        }

        // === Галерея ===
        sb.AppendLine("\n=== Gallery State ===");
        for (int i = 1; i <= 10; i++)
        {
            int id = PlayerPrefs.GetInt("_Gallery_State_" + i, 0);
            if (id > 0)
            { sb.AppendLine($"_Gallery_State_{i}={id}"); }
        }

        // === Статистика ===
        sb.AppendLine("\n=== Player Stats ===");
        AppendPref(sb, "ST_BookStats");
        AppendPref(sb, "ST_VideoStats");
        AppendPref(sb, "ST_TerminalStats");

        // === Предметы (только для последнего уровня) ===
        sb.AppendLine("\n=== Player Items ===");

        AppendFloatLastLevelIfExists(sb, "Heal_", Glava, Level);

        AppendFloatLastLevelIfExists_INT(sb, "Eat_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "Battery_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "Coins_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "Details_Base_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "MedicPack_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "Himoz_Craft_", Glava, Level);

        AppendFloatLastLevelIfExists(sb, "CondensPower_", Glava, Level);
        AppendFloatLastLevelIfExists(sb, "Hunger_", Glava, Level);

        AppendFloatLastLevelIfExists_INT(sb, "GunBullets_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "GunBulletsAll_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "UziBullets_", Glava, Level);
        AppendFloatLastLevelIfExists_INT(sb, "UziBulletsAll_", Glava, Level);

        AppendIntItemsLastLevelIfExists(sb, "Item_", Glava, Level);
        AppendIntItemsLastLevelIfExists(sb, "Item_Quest_", Glava, Level);
        AppendIntItemsLastLevelIfExists(sb, "Tasks_Main_State_", Glava, Level, 50);
        AppendIntItemsLastLevelIfExists(sb, "Tasks_Main_State_", Glava, Level);

        // Overwritten on every quit.
        string filePath = Path.Combine(Application.persistentDataPath, "HTTR_SavesCloud.txt");
        File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
    }

    void AppendPref(StringBuilder sb, string key)
    {
        int value = PlayerPrefs.GetInt(key, 0);
        // Zero and negative values are left out along with missing keys.
        if (value > 0)
        { sb.AppendLine($"{key} = {value}"); }
    }

    void AppendFloatLastLevelIfExists(StringBuilder sb, string baseKey, int glava, int level)
    {
        sb.AppendLine($"\n=== {baseKey} last Level ===");

        string glavaLevelStr = glava.ToString() + level.ToString();
        // Base keys end in an underscore, so Heal_ at chapter 3, level 2 gives "_Heal__32".
        string key = "_" + baseKey + "_" + glavaLevelStr;
        if (PlayerPrefs.HasKey(key))
        {
            float saved = PlayerPrefs.GetFloat(key, 0f);
            // With a decimal point, so a whole 100 is read back as a float, not an int.
            sb.AppendLine($"{key} = {saved.ToString("0.0######", CultureInfo.InvariantCulture)}");
        }
        else
        {
            // A missing key still leaves a line, unlike the full backup, which writes nothing for
            // absent per-level keys.
            sb.AppendLine($"{key} not found");
        }
    }

    void AppendFloatLastLevelIfExists_INT(StringBuilder sb, string baseKey, int glava, int level)
    {
        sb.AppendLine($"\n=== {baseKey} last Level ===");

        string glavaLevelStr = glava.ToString() + level.ToString();
        string key = "_" + baseKey + "_" + glavaLevelStr;
        if (PlayerPrefs.HasKey(key))
        {
            // Read with GetInt, so this variant writes whole numbers.
            int saved = PlayerPrefs.GetInt(key, 0);
            sb.AppendLine($"{key} = {saved}");
        }
        else
        {
            sb.AppendLine($"{key} not found");
        }
    }

    void AppendIntItemsLastLevelIfExists(StringBuilder sb, string baseKey, int glava, int level, int maxItems = 30, string restartMode = "")
    {
        sb.AppendLine($"\n=== {baseKey} last Level Items ===");

        string glavaLevelStr = glava.ToString() + level.ToString();

        // Probes slots 0 to maxItems - 1, which is 0–29 by default or 0–49 when 50 is passed.
        // Existing slots that hold 0 are skipped too.
        for (int i = 0; i < maxItems; i++)
        {
            string key = $"_{baseKey}_{glavaLevelStr}_{i}{restartMode}";
            if (PlayerPrefs.HasKey(key))
            {
                int saved = PlayerPrefs.GetInt(key, 0);
                if (saved > 0)
                    sb.AppendLine($"{key} = {saved}");
            }
        }
    }

}
