/*
 * Loads up to three image files from the streaming assets folder as textures, one after another
 * inside a single coroutine, and writes a flag for each into Menu_Script_Main.Glava_ID_DLC at
 * indices 1 to 3. A flag is 1 only when the texture loaded and is exactly 256 pixels wide. A
 * missing file or a failed request leaves the matching texture field null, which counts as absent.
 * Once all three flags are written, entry 7 of Menu_Script_Main.MenuMain_List is shown if any flag
 * is set and hidden otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DLC_Loader : MonoBehaviour {

    public Texture2D DLC1;
    public Texture2D DLC2;
    public Texture2D DLC3;
    public MenuScriptMain Menu_Script_Main;

    string url_1;
	string url_2, url_3;

    /// <summary>
    /// Public entry point. If none of the three files exists, the coroutine runs to its end within
    /// this call. Otherwise the flags and menu entry are updated only after the requests finish in
    /// later frames.
    /// </summary>
    public void Check_DLC () {
        StartCoroutine (Check_DLC_Corut ());
    }

    IEnumerator Check_DLC_Corut () {

        string filePath_dlc_1 = System.IO.Path.Combine (Application.streamingAssetsPath, "_httr_1534.jpg");
        string filePath_dlc_2 = System.IO.Path.Combine (Application.streamingAssetsPath, "_httr_2346.jpg");
        string filePath_dlc_3 = System.IO.Path.Combine (Application.streamingAssetsPath, "_httr_3435.jpg");

        string url_1 = "file://" + filePath_dlc_1;
        string url_2 = "file://" + filePath_dlc_2;
        string url_3 = "file://" + filePath_dlc_3;

        // Checking for the file first means a missing file gives a null texture without sending a
        // request at all.
        if (System.IO.File.Exists (filePath_dlc_1)) {
            using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequestTexture.GetTexture (url_1)) {
                // Suspends the coroutine until the request completes; the second and third files
                // are only requested after this one is done.
                yield return www.SendWebRequest ();

                // Any request error clears the texture rather than keeping a value from an earlier
                // call.
                if (www.isNetworkError || www.isHttpError) {
                    DLC1 = null;
                } else {
                    DLC1 = UnityEngine.Networking.DownloadHandlerTexture.GetContent (www);
                }
            }
        } else {
             DLC1 = null;
        }

         // Same pattern as the first file, writing DLC2.
         if (System.IO.File.Exists (filePath_dlc_2)) {
            using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequestTexture.GetTexture (url_2)) {
                yield return www.SendWebRequest ();

                if (www.isNetworkError || www.isHttpError) {
                    DLC2 = null;
                } else {
                    DLC2 = UnityEngine.Networking.DownloadHandlerTexture.GetContent (www);
                }
            }
        } else {
             DLC2 = null;
        }

         // Same pattern again, writing DLC3.
         if (System.IO.File.Exists (filePath_dlc_3)) {
            using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequestTexture.GetTexture (url_3)) {
                yield return www.SendWebRequest ();

                if (www.isNetworkError || www.isHttpError) {
                    DLC3 = null;
                } else {
                    DLC3 = UnityEngine.Networking.DownloadHandlerTexture.GetContent (www);
                }
            }
        } else {
             DLC3 = null;
        }

        // Only an exact width of 256 counts. For example, a 512-wide image loads fine but still
        // gets flag 0.
        Menu_Script_Main.Glava_ID_DLC[1] = DLC1 != null && DLC1.width == 256 ? 1 : 0;
        Menu_Script_Main.Glava_ID_DLC[2] = DLC2 != null && DLC2.width == 256 ? 1 : 0;
        Menu_Script_Main.Glava_ID_DLC[3] = DLC3 != null && DLC3.width == 256 ? 1 : 0;

        // The count is used only to choose visibility. For example, flags 1, 0, 1 give a count of
        // 2, so entry 7 is shown.
        int DLC_Count = 0;
        if (Menu_Script_Main.Glava_ID_DLC[1] == 1) { DLC_Count++; }
        if (Menu_Script_Main.Glava_ID_DLC[2] == 1) { DLC_Count++; }
        if (Menu_Script_Main.Glava_ID_DLC[3] == 1) { DLC_Count++; }

        if (DLC_Count > 0) {
            Menu_Script_Main.MenuMain_List[7].gameObject.SetActive(true);
        } else {
            Menu_Script_Main.MenuMain_List[7].gameObject.SetActive(false);
        }

    }
}
