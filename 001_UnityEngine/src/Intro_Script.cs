using UnityEngine;

/// <summary>
/// The intro scene's script. At start it applies the quality level the player saved in the menu
/// (QualID), so the intro already runs at that level. Config clears CanChangeQuality in its Awake
/// when Config_HTTR.json forces low quality, and the level Config set is then kept.
/// </summary>
public class Intro_Script : MonoBehaviour
{
    public bool CanChangeQuality = true;

    private void Start()
    {
        // Start runs after every Awake, so Config has already decided. Without a saved QualID (first
        // run) the current level stays.
        if (CanChangeQuality && PlayerPrefs.HasKey("QualID"))
        {
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QualID"), true);
        }
    }
}
