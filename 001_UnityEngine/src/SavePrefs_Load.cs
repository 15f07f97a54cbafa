/*
 * Restores PlayerPrefs from the text backup written at quit. Start restores automatically when the
 * file's chapter and level are ahead of the current ones, and restoreKey forces a restore at any
 * time. Each key = value line is written back as an int or, failing that, as a float.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class SavePrefs_Load : MonoBehaviour
{
    public KeyCode restoreKey = KeyCode.Y;
    private string backupFileName = "playerprefs_backup.txt";

    void Start()
    {
        AutoRestoreIfNewer();
    }

    void Update()
    {
        if (Input.GetKeyDown(restoreKey))
        {
            RestorePrefs();
        }
    }

    void AutoRestoreIfNewer()
    {
        string filePath = Path.Combine(Application.persistentDataPath, backupFileName);
        if (!File.Exists(filePath)) return;

        int fileGlava = 0, fileLevel = 0;

        foreach (var line in File.ReadAllLines(filePath))
        {
            if (string.IsNullOrWhiteSpace(line) || !line.Contains("=")) continue;
            var parts = line.Split('=');
            string key = parts[0].Trim();
            // Header lines also contain '=' but leave an empty second piece, so they fail to parse
            // and are skipped.
            if (!int.TryParse(parts[1].Trim().Split(' ')[0], out int value)) continue;

            if (key == "Glava_ID") fileGlava = value;
            else if (key == "Level_ID") fileLevel = value;
        }

        int currentGlava = PlayerPrefs.GetInt("Glava_ID", 0);
        int currentLevel = PlayerPrefs.GetInt("Level_ID", 0);

        // Chapter is compared first, then level. File 2/1 against current 1/5 restores; equal
        // pairs do not.
        if (fileGlava > currentGlava || (fileGlava == currentGlava && fileLevel > currentLevel))
        {
            Debug.Log("Backup is newer → restoring PlayerPrefs automatically");
            RestorePrefs();
        }
    }

    void RestorePrefs()
    {
        string filePath = Path.Combine(Application.persistentDataPath, backupFileName);

        if (!File.Exists(filePath))
        {
            Debug.LogWarning("Backup file not found: " + filePath);
            return;
        }

        // Keys absent from the file keep their current values; nothing is deleted.
        foreach (var line in File.ReadAllLines(filePath))
        {
            if (string.IsNullOrWhiteSpace(line) || !line.Contains("=")) continue;

            var parts = line.Split('=');
            string key = parts[0].Trim();
            string valueStr = parts[1].Trim().Split(' ')[0]; // в случае если в той же строке указана расшифровка KeyCode

            // Ints are written back with SetInt and values with a decimal point, such as health,
            // with SetFloat.
            if (int.TryParse(valueStr, out int valueInt))
            {
                PlayerPrefs.SetInt(key, valueInt);
            }
            else if (float.TryParse(valueStr, NumberStyles.Float, CultureInfo.InvariantCulture, out float valueFloat))
            {
                PlayerPrefs.SetFloat(key, valueFloat);
            }
        }

        // Save writes the new values to storage now rather than waiting for the application to
        // quit.
        PlayerPrefs.Save();
        Debug.Log("PlayerPrefs перезаписаны из файла: " + filePath);
    }
}
