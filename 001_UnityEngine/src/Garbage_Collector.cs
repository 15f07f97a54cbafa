using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Frees memory after each scene load: assets nothing references any more are unloaded, then the
/// managed heap is collected, as the menu does after closing the gallery.
/// </summary>
public class Garbage_Collector : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.sceneLoaded += SceneLoaded_Collect;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= SceneLoaded_Collect;
    }

    private void SceneLoaded_Collect(Scene scene, LoadSceneMode mode)
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }
}
