/*
 * On enable, and only when DadWorkComputer is set, waits one scaled second and then writes
 * localized UI_Comment entry 18 into the first TextMesh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersonalLocalization : MonoBehaviour
{
    
    public SceneLoaded Scene_Loaded;
    public CutScene_Controller CutSceneController;

    public TextMesh[] Text_Mesh;

    public bool DadWorkComputer;

    IEnumerator SetLocalizationCorut()
    {
        yield return new WaitForSeconds(1f);

        Text_Mesh[0].text = Scene_Loaded.Menu_Script.SubtitlesInterface.UI_Comment[18];
    }

    void OnEnable()
    {
        if(DadWorkComputer)
        {
            StartCoroutine(SetLocalizationCorut());
        }
    }
}
