/*
 * Runs a valve puzzle. Each VentilAct turn advances one valve's value in Shkala_int and plays an
 * animation and sound; after 0.4 s, Shkala_Change rotates the matching dial and rechecks Win
 * against Shkala_int_Ref. Check_Tubes is the lever action: it succeeds only when Win is set and
 * CutScene_ContComp.Elements_Act[4] is active, and otherwise plays an error or no-power response
 * chosen by Elements_Act[2]. Success, FastWin and VentilDone then drive _GO objects and cutscene
 * elements through timed coroutines or set the solved values directly.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cascade_Tube_Puzzle : MonoBehaviour
{
    public TakeItem Take_Item_Richag;
    public CutScene_Controller CutScene_ContComp;
    public int[] Shkala_int;
    public int[] Shkala_int_Ref;
    public Transform[] Shkala_TR;
    Vector3 Shkala_TR_Cash;
    public Animator[] Anim;
    public Animator Anim_Tumbler;
    public Animator Anim_Monometr;
    public bool Win, CanSubtitles = true, SoundValveID = true;
    public GameObject TriggerRichag;
    public GameObject[] _GO;
    public AudioSource[] SoundGO;
    public AudioClip[] SoundClip;

    void Start()
    {
    }

    /// <summary>
    /// Places SoundGO[1] and SoundGO[3] at the given position; these are the two sources that
    /// VentilAct plays.
    /// </summary>
    public void VentilAct_SoundPose(Vector3 Pose)
    {
        SoundGO[1].gameObject.transform.position = Pose;
        SoundGO[3].gameObject.transform.position = Pose;
    }

    /// <summary>
    /// Only category 1 is handled. An ordinary valve cycles 0→1→2→3→0. A parent valve toggles
    /// between 0 and 3: from 0 the increment gives 1, which becomes 3, and from 3 it gives 4, which
    /// resets to 0. A NotWork valve only plays its refusal animation and sound and keeps its value.
    /// </summary>
    public void VentilAct(int Id_category, int Ventil_number, bool NotWork, bool ParentVentil)
    {
        if (Id_category == 1)
        {
            if (!NotWork)
            {
                Shkala_int[Ventil_number]++;

                if (!ParentVentil)
                {
                    if (Shkala_int[Ventil_number] >= 4)
                    {
                        Shkala_int[Ventil_number] = 0;
                    }
                }
                if (ParentVentil)
                {
                    if (Shkala_int[Ventil_number] >= 4)
                    {
                        Shkala_int[Ventil_number] = 0;
                    }
                    if (Shkala_int[Ventil_number] >= 1)
                    {
                        Shkala_int[Ventil_number] = 3;
                    }
                }

                if (Shkala_int[Ventil_number] == 0)
                {
                    Anim[Ventil_number].SetTrigger("Left");

                    SoundGO[1].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    SoundGO[1].clip = SoundClip[0];
                    SoundGO[1].Play();
                }
                else
                {
                    Anim[Ventil_number].SetTrigger("Right");

                    // Alternates between two turn clips on successive non-zero turns, while a
                    // return to 0 always uses SoundClip[0].
                    SoundValveID = !SoundValveID;
                    SoundGO[1].pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    if (SoundValveID)
                        SoundGO[1].clip = SoundClip[1];
                    if (!SoundValveID)
                        SoundGO[1].clip = SoundClip[2];

                    SoundGO[1].Play();
                }
                StartCoroutine(Shkala_Change(Ventil_number));
            }
            if (NotWork)
            {
                Anim[Ventil_number].SetTrigger("NotWork");
                SoundGO[3].Play();
            }
        }
    }
    /// <summary>
    /// The dial is hidden while its angle is set from the value: 0, 1, 2 and 3 map to local Y
    /// angles -90, 90, 180 and 1. Win is recomputed only at this point, so a Check_Tubes call
    /// within 0.4 s of a turn still sees the previous Win.
    /// </summary>
    IEnumerator Shkala_Change(int Ventil_number)
    {
        yield return new WaitForSeconds(0.4f);
        Shkala_TR[Ventil_number].gameObject.SetActive(false);

        if (Shkala_int[Ventil_number] == 0)
        {
            Shkala_TR[Ventil_number].localEulerAngles = new Vector3(0, -90, 90);
        }
        if (Shkala_int[Ventil_number] == 1)
        {
            Shkala_TR[Ventil_number].localEulerAngles = new Vector3(0, 90, 90);
        }
        if (Shkala_int[Ventil_number] == 2)
        {
            Shkala_TR[Ventil_number].localEulerAngles = new Vector3(0, 180, 90);
        }
        if (Shkala_int[Ventil_number] == 3)
        {
            Shkala_TR[Ventil_number].localEulerAngles = new Vector3(0, 1, 90);
        }
        Shkala_TR[Ventil_number].gameObject.SetActive(true);
        CheckWin();
    }
    /// <summary>
    /// Win is true only if every entry up to Shkala_int_Ref.Length matches, so Shkala_int must be
    /// at least that long.
    /// </summary>
    public void CheckWin()
    {
        Win = true;
        for (int b = 0; b < Shkala_int_Ref.Length; b++)
        {
            if (Shkala_int[b] != Shkala_int_Ref[b])
            {
                Win = false;
            }
        }
    }

    public void Check_Tubes()
    {
        // Covers every case except Win with Elements_Act[4] active, which the next block handles.
        if ((!Win && !CutScene_ContComp.Elements_Act[4].activeSelf) || (Win && !CutScene_ContComp.Elements_Act[4].activeSelf) || (!Win && CutScene_ContComp.Elements_Act[4].activeSelf))
        {
            Anim_Tumbler.GetComponent<Animator>().SetTrigger("ActHolost");
            SoundGO[0].pitch = 1f;
            SoundGO[0].Play();

            // With Elements_Act[2] inactive the error path runs on every pull. With it active,
            // CanSubtitles limits the no-power line to once per 8 s.
            if (!CutScene_ContComp.Elements_Act[2].activeSelf)
            {
                StartCoroutine(Error());
                Anim_Monometr.SetTrigger("Strelka");
                StartCoroutine(CanSubtitles_Corut());
                SoundGO[2].Play();
            }
            if (CutScene_ContComp.Elements_Act[2].activeSelf && CanSubtitles)
            {
                StartCoroutine(NoPower());
                StartCoroutine(CanSubtitles_Corut());
            }
        }

        if (Win && CutScene_ContComp.Elements_Act[4].activeSelf)
        {
            Anim_Tumbler.GetComponent<Animator>().SetTrigger("ActDone");
            Anim_Monometr.SetTrigger("Strelka");
            // On success the lever's TakeItem state becomes 7 and the lever trigger's tag is
            // cleared.
            Take_Item_Richag.On_State = 7;
            StartCoroutine(Blue_On_Win());
            SoundGO[0].pitch = 1.2f;
            SoundGO[0].Play();
            SoundGO[4].Play();
            SoundGO[5].Play();
            SoundGO[5].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;
            TriggerRichag.tag = "Untagged";
        }
    }
    IEnumerator Error()
    {
        yield return new WaitForSeconds(1f);
        CutScene_ContComp.Dorveno_Mind(4, 0);

        _GO[2].SetActive(true);
        _GO[1].SetActive(false);
        yield return new WaitForSeconds(2f);
        _GO[2].SetActive(false);
        _GO[1].SetActive(true);
    }
    IEnumerator NoPower()
    {
        yield return new WaitForSeconds(1f);
        CutScene_ContComp.Dorveno_Mind(3, 0);
    }
    IEnumerator CanSubtitles_Corut()
    {
        CanSubtitles = false;
        yield return new WaitForSeconds(8f);
        CanSubtitles = true;
    }

    IEnumerator Yellow_On()
    {
        _GO[0].SetActive(false);
        _GO[1].SetActive(true);
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// After 1 s, turns _GO[1] off and _GO[3] and _GO[4] on, and swaps cutscene elements 3, 1 and
    /// 0. It then calls Dorveno_Mind with 9 and with 10 at about 3 s and 7 s from the start.
    /// </summary>
    IEnumerator Blue_On_Win()
    {
        yield return new WaitForSeconds(1f);
        _GO[3].SetActive(true);
        _GO[1].SetActive(false);

        _GO[4].SetActive(true);
        CutScene_ContComp.Elements_Act[3].SetActive(false);
        CutScene_ContComp.Elements_Act[1].SetActive(true);
        CutScene_ContComp.Elements_Act[0].SetActive(false);
        yield return new WaitForSeconds(2f);
        CutScene_ContComp.Dorveno_Mind(9, 0);
        yield return new WaitForSeconds(4f);
        CutScene_ContComp.Dorveno_Mind(10, 0);
    }
    public void FastWin()
    {
        StartCoroutine(FastWin_Corut());
    }
    /// <summary>
    /// Reaches the solved look without the puzzle: it hides cutscene elements 3 and 0, starts
    /// SoundGO[5] at half volume after 0.2 s, and sets the final _GO states about 2.4 s in.
    /// </summary>
    IEnumerator FastWin_Corut()
    {
        CutScene_ContComp.Elements_Act[3].SetActive(false);
        CutScene_ContComp.Elements_Act[0].SetActive(false);
        yield return new WaitForSeconds(0.2f);
        SoundGO[5].Play();
        SoundGO[5].volume = 0.5f;
        _GO[4].SetActive(true);
        yield return new WaitForSeconds(2.2f);
        _GO[3].SetActive(true);
        _GO[1].SetActive(false);
        _GO[0].SetActive(false);
    }

    public void EnergyOn()
    {
        CutScene_ContComp.Cascade_Power_On();
    }

    //Взлом =================
    public void VentilDone()
    {
        // Copies every reference value into Shkala_int and sets Win directly, so Check_Tubes can
        // succeed without turning any valve. The dial transforms stay where they were.
        for (int a = 0; a < Shkala_int_Ref.Length; a++)
        {
            Shkala_int[a] = Shkala_int_Ref[a];
        }
        Win = true;
    }
}
