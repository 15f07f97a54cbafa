/*
 * Saves and loads a pair of progress integers as JSON in one file under
 * Application.persistentDataPath, and can briefly show a debug panel. SaveGame wraps its arguments
 * in a Save through CreateSaveFile and writes the file. LoadGame reads the file back into
 * _Game_Glava and _Game_Level. SaveFile_True reports whether the file exists, and DeleteCloudFile
 * removes it. A Vector3 serialization surrogate sits alongside for formatter-based serialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using UnityEngine.UI;
using System.IO;

public class GameController : MonoBehaviour
{
    public bool DebugMode;
    public GameObject Debug_ID;
    public Text Debug_ID_1;
    public Text Debug_ID_2;

    /// <summary>
    /// Filled by LoadGame from the save file; these keep their current values when no file exists.
    /// </summary>
    public int _Game_Glava;
    public int _Game_Level;

    /// <summary>
    /// Coroutine that activates Debug_ID, writes the label and level, then hides the panel after a
    /// 0.001-second wait; it runs only when started with StartCoroutine.
    /// </summary>
    IEnumerator Save_Debug(int Level)
    {
        Debug_ID.SetActive(true);
        Debug_ID_1.text = $"SAVE ID";
        Debug_ID_2.text = $"{Level}";
        yield return new WaitForSeconds(0.001f);
        Debug_ID.SetActive(false);
    }
    IEnumerator Load_Debug(int Level, int GameGlava, int GameLevel)
    {
        Debug_ID.SetActive(true);
        Debug_ID_1.text = $"LOAD ID";
        Debug_ID_2.text = $"Glava - {GameGlava} Level - {GameLevel}";
        yield return new WaitForSeconds(0.001f);
        Debug_ID.SetActive(false);
    }
    public bool SaveFile_True()
    {
        if (File.Exists(Application.persistentDataPath + "/Save_Game.save"))
        {
            return true;
        }
        else { return false; }
    }

    void Start()
    {
    }

    public Save CreateSaveFile(int Game_Glava, int Game_Level)
    {
        Save save = new Save();
        save.Game_Glava = Game_Glava;
        save.Game_Level = Game_Level;

        return save;
    }

    public void SaveGame(int Game_Glava, int Game_Level)
    {

        Save save = CreateSaveFile(Game_Glava, Game_Level);

        string json = JsonUtility.ToJson(save);

        // WriteAllText replaces any previous contents, so only the latest save is kept.
        File.WriteAllText(Application.persistentDataPath + "/Save_Game.save", json);

        Debug.Log(" Cloud!!!!! - Game saved");

        Debug.Log("Cloud!!!!! -Path  " + Application.persistentDataPath + "/Save_Game.save");
    }

    public void LoadGame()
    {
        

        // Without this check ReadAllText would throw on a missing file; in that case the fields
        // keep their values.
        if (File.Exists(Application.persistentDataPath + "/Save_Game.save"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/Save_Game.save");

            Save save = JsonUtility.FromJson<Save>(json);

            Debug.Log(" Cloud!!!!! -   Load Game_Glava - " + save.Game_Glava);
            Debug.Log(" Cloud!!!!! -   Load Game_Level - " + save.Game_Level);

            _Game_Glava = save.Game_Glava;
            _Game_Level = save.Game_Level;

            Debug.Log(" Cloud!!!!! -  Game loaded");
        }
        else
        {
            Debug.Log("  Cloud!!!!! -  No save file is found");
        }
    }
  
       

    public void DeleteCloudFile()
    {
        // File.Delete does not throw when the file is already absent.
        File.Delete(Application.persistentDataPath + "/Save_Game.save");
    }
}

[Serializable]
public class Save
{
    public int Game_Glava, Game_Level;
}

sealed class Vector3SerializationSurrogate : ISerializationSurrogate
{
    public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
    {
        Vector3 v3 = (Vector3)obj;
        info.AddValue("x", v3.x);
        info.AddValue("y", v3.y);
        info.AddValue("z", v3.z);
        Debug.Log(v3);
    }

    public object SetObjectData(System.Object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
    {
        // Vector3 is a struct, so v3 is an unboxed copy; the assigned fields take effect only
        // through the reboxed value returned.
        Vector3 v3 = (Vector3)obj;
        v3.x = (float)info.GetValue("x", typeof(float));
        v3.y = (float)info.GetValue("y", typeof(float));
        v3.z = (float)info.GetValue("z", typeof(float));
        obj = v3;
        return obj;
    }
}
