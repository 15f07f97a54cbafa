/*
 * Checks a melody entered one tone at a time against the digit string Code_Ref. On a full match it
 * marks the puzzle solved, triggers cutscene effects and lights the lamps. PlaySound is the entry
 * point: while Take_Item.Util_1_On is set it plays the tone and advances or resets progress.
 * Otherwise it plays an error sound and, once, starts a hint sequence. Update clears partial
 * progress after a pause, and after AllPushMax counted presses a helper opens the weapon box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Melody_Puzzle : MonoBehaviour
{
    public AudioSource _Audio;
    public AudioClip[] _AudioMelody;
    public AudioSource _Audio_Error;
    public TakeItem Take_Item;
    public CutScene_Controller CutScene_ContComp;

    public string Code_Fact;
    public string Code_Ref;
    public int SimbolID;

    public bool Win_State;

    public Animator GO_Anim;
    public GameObject[] LampGlow;
    public float Timer = 4;
    public int Subtitles = 1;
    public int AllPush;
    public int AllPushMax = 4;

    public MonoBehaviour[] _Rotator;

    void Start()
    {
        foreach (GameObject _GO in LampGlow)
        {
            _GO.SetActive(false);
        }
    }

    void Update()
    {
        // Timer falls 0.3 per second, so after a press sets it to 5, progress is cleared about
        // 16.7 s later.
        if (Timer >= 0) { Timer -= Time.deltaTime * 0.3f; }
        if (Timer <= 0 && SimbolID != 0) { Code_Fact = null; SimbolID = 0; }
    }


    IEnumerator BoxOpenFast()
    {
        yield return new WaitForSeconds(0.3f);
        if (!CutScene_ContComp.Elements_Act[31].GetComponent<RAN_WeaponBox>().Lamp.activeSelf)
        {
            CutScene_ContComp.OpenWeaponBox_Helper();
            CutScene_ContComp.Sound[7].Play();
        }
    }

    IEnumerator OpenWeaponBox_Helper()
    {
        yield return new WaitForSeconds(1.5f);
        if (!CutScene_ContComp.Elements_Act[31].GetComponent<RAN_WeaponBox>().Lamp.activeSelf)
        {
            CutScene_ContComp.OpenWeaponBox_Helper();
            CutScene_ContComp.Sound[7].Play();
        }
    }



    public void PlaySound(int _ID)
    {
        // Counts every press, wrong ones included, while unsolved and enabled. At AllPushMax the
        // helper is scheduled once, and AllPush jumps to 1001 so this block never runs again.
        if (!Win_State && Take_Item.Util_1_On && AllPush <= 1000)
        {
            AllPush++;

            if (AllPush >= AllPushMax)
            {
                StartCoroutine(OpenWeaponBox_Helper());
                AllPush = 1001;
            }
        }


        if (!Win_State)
        {
            // ID 111 solves the puzzle directly and plays no tone.
            if (_ID == 111) { Win(); }

            if (Take_Item.Util_1_On)
            {
                if (_ID != 111) { _Audio.clip = _AudioMelody[_ID]; _Audio.Play(); }
                // Compares the ID's text with one character, so only single-digit IDs can match.
                // With Code_Ref "0312" and SimbolID 2, the expected tone is 1; pressing it makes
                // Code_Fact "031" and SimbolID 3.
                if (_ID.ToString() + "" == Code_Ref[SimbolID].ToString()+"")
                {                    
                    Code_Fact += _ID.ToString();
                    SimbolID++;
                    CheckWin();
                    Timer = 5;
                }
                else
                {
                    SimbolID = 0;
                    Code_Fact = null;

                    // A wrong 0 is taken as the first tone of a new attempt rather than discarded.
                    if (_ID == 0 && _ID.ToString() + "" == "0")
                    {
                        SimbolID = 1;
                        Code_Fact = "0";
                        Timer = 5;
                    }
                }

                Timer = 5;

            }
            else
            {
                _Audio_Error.Play();

                if (_ID != 111 && Subtitles == 1) { StartCoroutine(NeedDinamic()); Subtitles = 0; }
            }
        }
    }

    IEnumerator NeedDinamic()
    {

        yield return new WaitForSeconds(3);
        CutScene_ContComp.RAN_Fabric_Dialog_3();

        yield return new WaitForSeconds(6);
        CutScene_ContComp.Dorveno_Mind(8, 0);
    }

    public void CheckWin()
    {
        if (!Win_State && Code_Ref == Code_Fact)
        {
            // Code_Fact grows only by correct symbols, so it equals Code_Ref once all have matched
            // in order. Win sets Win_State, so BoxOpenFast starts only on this path.
            if (!Win_State) { StartCoroutine(BoxOpenFast()); }
            Win();
        }
    }


    public void Win()
    {
        Win_State = true;
        CutScene_ContComp.RAN_Uzel_Start(1);
        CutScene_ContComp.Music[6].Play();
        StartCoroutine(WinAnim());
        CutScene_ContComp.Elements_Act[36].SetActive(true);
    }

    /// <summary>
    /// Lamps light 1 s after the win and the animator starts 2 s after that.
    /// </summary>
    IEnumerator WinAnim()
    {
        yield return new WaitForSeconds(1);
        foreach (GameObject _GO in LampGlow)
        {
            _GO.SetActive(true);
        }

        yield return new WaitForSeconds(2);
        GO_Anim.enabled = true;

    }

    public void RotationOn()
    {
        foreach (MonoBehaviour _MB in _Rotator)
        {
            _MB.enabled = true;
        }
    }

    /// <summary>
    /// Applies the solved look at once, with no cutscene calls, music or delays.
    /// </summary>
    public void FastActivate()
    {
        GO_Anim.enabled = true;
        Win_State = true;

        foreach (GameObject _GO in LampGlow)
        {
            _GO.SetActive(true);
        }
    }
}
