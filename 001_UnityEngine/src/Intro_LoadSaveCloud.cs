/*
 * Compares progress read from HTTR_SavesCloud.txt with the Glava_ID and Level_ID PlayerPrefs,
 * scoring both as Glava_ID × 100 + Level_ID. Save_GUI_Off hides the prompt. Both methods do
 * nothing while this object is inactive in the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the cloud-save prompt when the cloud file has more progress than local PlayerPrefs.
/// </summary>
public class Intro_LoadSaveCloud : MonoBehaviour
{
    public int maxLocalProgress;
    public int maxCloudProgress;
    public bool LangRus = true;
    public Text Save_GUI_Text1;
    public Text Save_GUI_Text2;
    public GameObject Save_GUI;

    public void Save_GUI_On()
    {
        if (this.gameObject.activeInHierarchy)
        {
            // The prompt text follows the system language on every call, overriding the inspector
            // value of LangRus.
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                LangRus = true;
            }
            else { LangRus = false; }

            if (LangRus)
            {
                Save_GUI_Text1.text = "ОБНАРУЖЕНЫ ОБЛАЧНЫЕ СОХРАНЕНИЯ";
                Save_GUI_Text2.text = "ЗАГРУЗИТЬ?";
            }
            else
            {
                Save_GUI_Text1.text = "CLOUD SAVES DETECTED";
                Save_GUI_Text2.text = "LOAD?";
            }

            string path = System.IO.Path.Combine(Application.persistentDataPath, "HTTR_SavesCloud.txt");

            // Without the file, the method returns after setting the text, without touching
            // Save_GUI or the progress fields.
            if (!System.IO.File.Exists(path))
            {
                return;
            }

            int cloudGlava = 0;
            int cloudLevel = 0;

            if (System.IO.File.Exists(path))
            {

                string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8);

                // When a key repeats, the last line wins, and a value that fails to parse sets the
                // result to 0.
                foreach (string line in lines)
                {
                    if (line.StartsWith("Glava_ID"))
                    {
                        int.TryParse(line.Split('=')[1].Trim(), out cloudGlava);
                    }

                    if (line.StartsWith("Level_ID"))
                    {
                        int.TryParse(line.Split('=')[1].Trim(), out cloudLevel);
                    }
                }

                Debug.Log("SteamCload_Detected - " + cloudGlava + " _ " + cloudLevel);
            }

            // For example, Glava_ID 2 and Level_ID 15 give 215, which beats a local 1 and 40
            // (140).
            maxCloudProgress = cloudGlava * 100 + cloudLevel;


            int localGlava = PlayerPrefs.GetInt("Glava_ID", 0);
            int localLevel = PlayerPrefs.GetInt("Level_ID", 0);

            maxLocalProgress = localGlava * 100 + localLevel;

            // Missing local keys count as no progress, so a cloud file with progress shows the prompt.
            if (maxCloudProgress > maxLocalProgress)
            {
                Save_GUI.SetActive(true);
            }
        }
    }

    public void Save_GUI_Off()
    {
        if (this.gameObject.activeInHierarchy)
        {
            Save_GUI.SetActive(false);
        }
    }
}
