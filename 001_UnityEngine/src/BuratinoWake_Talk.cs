/*
 * Steps through a four-phase talk sequence while the object named PlayerPrefab is inside the
 * trigger. _Phase picks which coroutine ActBase starts, and Pause blocks new starts while one
 * runs. Each phase drives the Animator of cut-scene element 10 and shows a subtitle through
 * CutScene_Controller, then advances _Phase after a fixed wait. The third and fourth phases are
 * gated by LampOn and LampOnAchievment, which this class only reads.
 */
using UnityEngine;
using System.Collections;

public class BuratinoWake_Talk : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;

    /// <summary>
    /// A _Phase of 4 or above matches no branch in ActBase, so the sequence ends there.
    /// </summary>
    public int _Phase;

    public bool Pause;
    public bool LampOn;
    public bool LampOnAchievment;

    public bool CanAchievment;



    public void ActBase()
    {
        if (_Phase == 0)
        {
            StartCoroutine(Act1());
        }

        if (_Phase == 1)
        {
            StartCoroutine(Act2());
        }

        if (_Phase == 2)
        {
            StartCoroutine(Act3());
        }

        if (_Phase == 3)
        {
            StartCoroutine(Act4());
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!Pause)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                ActBase();
            }
        }
    }
    /// <summary>
    /// OnTriggerStay calls ActBase on every physics step while the player stays inside, so the next
    /// phase starts as soon as Pause clears, with no need to leave and re-enter.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (!Pause)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                ActBase();
            }
        }
    }


    IEnumerator Act1()
    {
        Pause = true;
        CutScene_ContComp.Elements_Act[10].GetComponent<Animator>().SetTrigger("Talk1");
        yield return new WaitForSeconds(2);
        // Resetting after two seconds clears the trigger if the Animator has not consumed it, so
        // the next SetTrigger starts from a clean state.
        CutScene_ContComp.Elements_Act[10].GetComponent<Animator>().ResetTrigger("Talk1");
        CutScene_ContComp.Subtitles_Uni(15, 1);
        yield return new WaitForSeconds(7);
        Pause = false;
        _Phase = 1;
    }

    IEnumerator Act2()
    {
        Pause = true;
        CutScene_ContComp.Elements_Act[10].GetComponent<Animator>().SetTrigger("Talk1");
        yield return new WaitForSeconds(2);
        CutScene_ContComp.Elements_Act[10].GetComponent<Animator>().ResetTrigger("Talk1");
        CutScene_ContComp.Subtitles_Uni(16, 1);
        yield return new WaitForSeconds(9);
        Pause = false;
        _Phase = 2;
    }

    IEnumerator Act3()
    {
        // When LampOn is true the coroutine ends at once without touching Pause or _Phase, so
        // OnTriggerStay keeps retrying Act3 until LampOn becomes false.
        if (!LampOn)
        {
            Pause = true;
            CutScene_ContComp.Elements_Act[10].GetComponent<Animator>().SetTrigger("Talk2");
            yield return new WaitForSeconds(2);
            CutScene_ContComp.Elements_Act[10].GetComponent<Animator>().ResetTrigger("Talk2");
            CutScene_ContComp.Subtitles_Uni(17, 1);

            yield return new WaitForSeconds(1);
            CanAchievment = true;

            yield return new WaitForSeconds(8);
            Pause = false;
            _Phase = 3;
        }

    }
    IEnumerator Act4()
    {
        if (LampOnAchievment)
        {
            Pause = true;
            CutScene_ContComp.Subtitles_Uni(18, 1);

            // Disabling the BoxCollider stops all later trigger calls, which makes phase 4 final.
            gameObject.GetComponent<BoxCollider>().enabled = false; Debug.Log("gameObject.GetComponent<BoxCollider>().enabled = false ");

            yield return new WaitForSeconds(5);
            Pause = false;
            _Phase = 4;
        }

    }

}
