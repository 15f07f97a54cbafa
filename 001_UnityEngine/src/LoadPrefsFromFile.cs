/*
 * Reads key=value lines from a file in the persistent data folder and writes each one into
 * PlayerPrefs as an int, a float or a string, whichever parses first, then saves PlayerPrefs.
 */
using UnityEngine;
using System.IO;
using System.Globalization;

public class LoadPrefsFromFile : MonoBehaviour
{
    public string fileName = "HTTR_SavesCloud.txt";

    public void RestoreAllPrefsFromFile()
    {
        string path = Path.Combine(Application.persistentDataPath, fileName);

        if (!File.Exists(path))
        {
            Debug.LogWarning("Save file not found: " + path);
            return;
        }

        string[] lines = File.ReadAllLines(path);

        foreach (string line in lines)
        {
            if (string.IsNullOrWhiteSpace(line)) continue;
            if (line.StartsWith("===")) continue;
            if (!line.Contains("=")) continue;

            RestorePrefLine(line);
        }

        PlayerPrefs.Save();
        Debug.Log("PlayerPrefs restored from file");
    }

    private void RestorePrefLine(string line)
    {
        string[] split = line.Split('=');
        // A value that contains = splits into more than two parts, as in a=b=c, and the whole line
        // is dropped.
        if (split.Length != 2) return;

        string key = split[0].Trim();
        string rawValue = split[1].Trim();

        // 🔹 1. INT — пробуем в первую очередь (без разделителей)
        if (int.TryParse(rawValue.Replace(',', '.'), out int intValue))
        {
            // Commas become dots before both parses, so 5 is stored as an int, while 2,5 fails as
            // an int and is stored as the float 2.5.
            PlayerPrefs.SetInt(key, intValue);
            return;
        }

        // 🔹 2. FLOAT — пробуем ТОЛЬКО как float (InvariantCulture)
        string floatString = rawValue.Replace(',', '.');

        // 1,000 becomes 1.000, which fails as an int and is stored as the float 1, not the int
        // 1000; text such as abc falls through to SetString.
        if (float.TryParse(
            floatString,
            NumberStyles.Float,
            CultureInfo.InvariantCulture,
            out float floatValue))
        {
            PlayerPrefs.SetFloat(key, floatValue);
            return;
        }

        // 🔹 3. Если ничего не подошло — строка
        PlayerPrefs.SetString(key, rawValue);
    }
}
