/*
 * Runs two chained one-shot countdowns, and only while CutScene_ContComp.DifID is at most 1; above
 * that both freeze. With StartMind set, _timer_1 expires, calls Dorveno_Mind_Start(10) and arms
 * StartMind2, whose _timer_2 then calls Dorveno_Mind_Start(11). MindOff stops both and calls
 * Dorveno_Mind_Clear at 3, 4 and 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class GiftTimer : MonoBehaviour
{
    public float _timer_1 = 30;
    public float _timer_2 = 7;
     
    public CutScene_Controller CutScene_ContComp;

    public bool StartMind;
    public bool StartMind2;

    void Update()
    {
        if (CutScene_ContComp.DifID <= 1)
        {
            if (StartMind)
            {
                // The 0.01 threshold and the reset to 0 make each timer fire once; the timers are
                // never refilled here, so setting StartMind again does not repeat it.
                if (_timer_1 >= 0.01f)
                {
                    _timer_1 -= Time.deltaTime;
                    if (_timer_1 <= 0.01f)
                    {
                        Mind1();
                        _timer_1 = 0;
                    }
                }
            }

            if (StartMind2)
            {
                if (_timer_2 >= 0.01f)
                {
                    _timer_2 -= Time.deltaTime;
                    if (_timer_2 <= 0.01f)
                    {
                        Mind2();
                        _timer_2 = 0;
                    }
                }
            }
        }
        
        
    }

    void Mind1()
    {
        StartMind2 = true;
        StartMind = false;
        CutScene_ContComp.Dorveno_Mind_Start(10);
    }

    void Mind2()
    {
        StartMind2 = false;
        CutScene_ContComp.Dorveno_Mind_Start(11);
    }

    public void MindOff()
    {
        StartMind = false;
        StartMind2 = false;
        StartCoroutine(MindOff_Corut());
    }

    IEnumerator MindOff_Corut()
    {
        yield return new WaitForSeconds(3);
        CutScene_ContComp.Dorveno_Mind_Clear();
        yield return new WaitForSeconds(1f);
        CutScene_ContComp.Dorveno_Mind_Clear();
        yield return new WaitForSeconds(1f);
        CutScene_ContComp.Dorveno_Mind_Clear();
    }

}
