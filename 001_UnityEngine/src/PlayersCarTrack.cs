/*
 * Loads MP3 files named Track_0.mp3, Track_1.mp3 and so on from FolderName under
 * Application.dataPath, with one coroutine per PlayerTrack slot, all started at once from Start.
 * Each successful load fills its slot, sets TrackState for it, and raises PlayersTrack and
 * Menu_Script.User_Tracks_Mode. A failed load leaves its slot untouched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;





public class PlayersCarTrack : MonoBehaviour
{
    public MenuScriptMain Menu_Script;
    public bool PlayersTrack;

    public string filePath;
    public string FolderName;
    public AudioClip[] PlayerTrack;
    public bool[] TrackState;
    public string nameTrack;

  
    public void LoadPlayerMusic()
    {
        TrackState = new bool[PlayerTrack.Length];
        for (int i = 0; i < PlayerTrack.Length; i++)
        {
            nameTrack = "/Track_" + i + ".mp3";
            StartCoroutine(LoadPlayerMusic_Corut(i, nameTrack));
        }
    }

    void Start()
    {
       LoadPlayerMusic();
    }

    



    IEnumerator LoadPlayerMusic_Corut(int _ID, string _Name)
    {
        // filePath is shared, but each coroutine reads it before its first yield, so concurrent
        // runs do not mix up paths.
        filePath = "file:///" + Application.dataPath + FolderName + _Name;
        using (var www = UnityWebRequestMultimedia.GetAudioClip(filePath, AudioType.MPEG))
        {
            yield return www.SendWebRequest();

            if(!www.isNetworkError && !www.isHttpError)
            {
                PlayersTrack = true;
                Menu_Script.User_Tracks_Mode = true;
                PlayerTrack[_ID] = DownloadHandlerAudioClip.GetContent(www);
                TrackState[_ID] = true;
            }
        }
    }
}
