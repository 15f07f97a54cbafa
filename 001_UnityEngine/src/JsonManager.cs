/*
 * Keeps a GameData record as JSON in gamedata.json. Pressing G runs FirstSave, which creates a
 * default file if none exists. It then rewrites playerScore with _playerScore (100 by default)
 * through a load-modify-save round trip and reloads the result.
 */
using System.IO;
using UnityEngine;

[System.Serializable]
public class GameData
{
    public string playerName;
    public int playerScore;
    public int playerScore2;
    public Vector3 playerPosition;
}

public class JsonManager : MonoBehaviour
{
    /// <summary>
    /// Assigned only in FirstSave, so SaveData, LoadData and UpdatePlayerScore expect FirstSave to
    /// have run first.
    /// </summary>
    private string filePath;

    public int _playerScore = 100;
    public int _playerScore2 = 200;

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.G))
        {
            FirstSave();
        }
    }


    void FirstSave()
    {

        filePath = Application.persistentDataPath + "/gamedata.json";
        if (!File.Exists(filePath)) SaveData(new GameData());

        UpdatePlayerScore(_playerScore);

        LoadData();
    }





    public void UpdatePlayerScore(int newScore)
    {
        
        GameData data = LoadData(); 
        // LoadData returns null when the file is missing; in that case nothing is written.
        if (data != null)
        {
            data.playerScore = newScore;
            SaveData(data); 
        }
        else
        {
            Debug.LogWarning("Не удалось обновить очки. Файл не найден.");
        }
    }

    public void SaveData(GameData data)
    {
        // The second argument requests pretty-printed, indented output.
        string json = JsonUtility.ToJson(data, true);
        File.WriteAllText(filePath, json);

        Debug.Log("Данные сохранены в: " + filePath);
    }

    public GameData LoadData()
    {
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            GameData data = JsonUtility.FromJson<GameData>(json);
            Debug.Log("Данные успешно загружены.");
            return data;
        }
        else
        {
            Debug.LogWarning("Файл не найден: " + filePath);
            return null;
        }
    }
}
