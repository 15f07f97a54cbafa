/*
 * Switches a water reflection component on or off about once a second, depending on how far the
 * player is from a center point and, optionally, from a set of detail points. Update counts
 * TimerDist down and calls CheckDist when it reaches zero. If no player transform is assigned,
 * CheckDist first looks it up through the cutscene controller's loaded scene. WaterPreload_Func
 * enables the water and, one second later, disables it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mirror_Water_DistanceCull : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public Transform Player_TR;
    public float TimerDist = 1;
    public float DistCulll = 40;
    public float DistDetailCull = 50;
    public float DistCulll_Float = 10;
    public Transform CenterTarget;
    public MirrorReflection_Water WaterComponent;
    public bool DetailCull = false;
    public Transform[] DetailCullTR;
    public void WaterPreload_Func()
    {
        WaterComponent.enabled = true;
        StartCoroutine(WaterPreload_Func_Corut());
       
    }
    IEnumerator WaterPreload_Func_Corut()
    {
        yield return new WaitForSeconds(1);
        WaterComponent.enabled = false;
    }

    public void CheckDist()
    {
        if (!Player_TR && CutScene_ContComp.Scene_Loaded.Menu_Script && CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script)
        {
            Player_TR = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform;
        }

        if (Player_TR)
        {
            // DistDetailCull works as a flag. It is reset to 50 on each check and set to 1 when
            // the player is within DistCulll_Float of any detail point. A value of 10 or less
            // turns the water off, even near the center.
            DistDetailCull = 50;
            if(DetailCull == true)
            {
                for (int dla = 0; dla < DetailCullTR.Length; dla++)
                {
                    if (Vector3.Distance(Player_TR.position, DetailCullTR[dla].position) <= DistCulll_Float)
                    {
                        DistDetailCull = 1;
                    }
                }
            }


            if (Vector3.Distance(Player_TR.position, CenterTarget.position) >= DistCulll || DistDetailCull <= 10)
            {
                WaterComponent.enabled = false;
            }
            else
            {
                WaterComponent.enabled = true;
            }
        }

    }
    void Update()
    {
        TimerDist -= Time.deltaTime;
        if(TimerDist <= 0)
        {
            CheckDist();
            TimerDist = 1;
        }
    }
}
