/*
 * Runs in both edit and play mode and writes the pixelization value into the font material every
 * frame. Once the menu script exists, it hides the title canvas while the menu is on. Every 0.3
 * seconds it copies the first two final titles into the developer and composer texts.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class DemoTitleUpdate : MonoBehaviour
{
    public SceneLoaded Scene_Loaded;
    public Material MatFont;
    public float MatPixelization;
    public Canvas CanvasTitle;
    public Text Developer;
    public Text Composer;
    private float UpdateLocalization = 0.3f;
    void Update()
    {   
        MatFont.SetFloat("_Pixelat", MatPixelization);      

        if (Scene_Loaded.Menu_Script)
        {
            if (Scene_Loaded.Menu_Script.Menu_On)
            {
                CanvasTitle.enabled = false;
            }
            else
            {
                CanvasTitle.enabled = true;
            }

            // This throttles the localization check to about three times a second instead of every
            // frame.
            UpdateLocalization -= Time.deltaTime;
            if (UpdateLocalization <= 0)
            {
                TitleLocalization();
                UpdateLocalization = 0.3f;
            }
        }

    }

    public void TitleLocalization()
    {
        // Each text is assigned only when it differs from the title, so unchanged labels are left
        // alone.
        if (Scene_Loaded.Menu_Script.SubtitlesInterface)
        {
            if (Developer.text != Scene_Loaded.Menu_Script.SubtitlesInterface.FinalTitles[0])
            {
                Developer.text = Scene_Loaded.Menu_Script.SubtitlesInterface.FinalTitles[0];
            }
            if (Composer.text != Scene_Loaded.Menu_Script.SubtitlesInterface.FinalTitles[1])
            {
                Composer.text = Scene_Loaded.Menu_Script.SubtitlesInterface.FinalTitles[1];
            }
        }
    }
}
