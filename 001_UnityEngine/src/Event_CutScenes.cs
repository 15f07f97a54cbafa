/*
 * Forwards cutscene animation events to CutScene_Controller and to the loaded scene's menu, mostly
 * as one-line calls. Museum_CutFin_End closes the final cutscene: it hides the skip button, sets
 * CutScene_ID to -1 and saves through the first save trigger. Cascade_TeacherScene_End starts a
 * global black screen and ends the teacher scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Event_CutScenes : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;


    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void Museum_Cut1_End()
    {
        CutScene_ContComp.CutScene_1_End();
    }

    public void Museum_CutFin_End()
    {
        CutScene_ContComp.SkipButtonOff();

        CutScene_ContComp.CutScene_ID = -1;

        CutScene_ContComp.Save_Trigger_Comp[0].SaveGame();
    }

    public void BlackScreen_Global_SoftBlend()
    {
        CutScene_ContComp.Scene_Loaded.Menu_Script.BlackScreen_Global_Start(0.8f);
    }

    public void BlackScreen_Global_SoftBlend_Atomat()
    {
        CutScene_ContComp.Scene_Loaded.Menu_Script.BlackScreen_Global_SoftBlend(0.9f);
    }

    public void Perehod_Cut1_End()
    {
        CutScene_ContComp.CutScene_Perehod_1_End();
    }

    public void CutScene_Zakat_1_End()
    {
        CutScene_ContComp.CutScene_Zakat_1_End();
    }

    public void CutScene_EWM_End()
    {
        CutScene_ContComp.CutScene_EWM_End();
    }

    public void EWM_Subtitles1()
    {
        CutScene_ContComp.EWM_Subtitles1();
    }


    public void Kachalka_End()
    {
        CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.E_Button_Block.SetActive(true);
    }


    public void Cascade_TeacherScene_End()
    {
        StartCoroutine(Cascade_TeacherScene_End_Corut());
    }

    /// <summary>
    /// BlackScreen_Global_Start(25f) runs before the wait, so the screen begins fading 1 s ahead of
    /// Cascade_TeacherScene_End.
    /// </summary>
    private IEnumerator Cascade_TeacherScene_End_Corut()
    {
        CutScene_ContComp.Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);

        yield return new WaitForSeconds(1f);

        CutScene_ContComp.Cascade_TeacherScene_End();
    }
}
