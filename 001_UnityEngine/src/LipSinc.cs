/*
 * Fires mouth-shape triggers on an Animator as the characters of a phrase go by. LipSinc_Rus
 * starts a coroutine that advances _ID and picks the phrase and wait time for that index by the
 * voice language read from the cut-scene controller. It can also set the jaw strength on
 * Man_Procedural_Anim. It then reads the phrase one character at a time, setting a trigger for
 * each Latin or Cyrillic vowel it recognises and waiting after every character. A second coroutine
 * does the same over the current subtitle text, firing only while the jaw analysis reports sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LipSinc : MonoBehaviour
{
    public Man_Procedural_Anim AnimProcedureComp;
    public CutScene_Controller CutScene_ContComp;
    public float _RusPower = 20;
    public float _EngPower = 34;
    public bool TranslatePower_FromLang;

    string Simbol;
    string SimbolMix;
    string _Phrase_Cash;
    [HideInInspector]
    public string[] _Phrase_Rus;
    public string[] _Phrase_Rus2;
    public string[] _Phrase_Eng;
    private int _IDCash = -1;

    public Animator _Animator;
    public int _ID;
    float _SpeedCash;
    public float[] _Speed;
    public float[] _SpeedEng;

    public void LipSinc_Rus()
    {
        StartCoroutine(LipSinc_Rus_Corut());
    }

    public void Update()
    {
    }

    IEnumerator LipSinc_Rus_Corut()
    {
        // _ID is advanced before use, so from 0 the first call reads index 1 of the phrase and
        // speed arrays. Those arrays need an entry at every index reached.
        _ID++;

        // LangVoiceID 0 selects _Phrase_Rus2 and _Speed with _RusPower; any other value selects
        // _Phrase_Eng and _SpeedEng with _EngPower.
        if (CutScene_ContComp.Scene_Loaded.Menu_Script.LangVoiceID == 0)
        {
            if (TranslatePower_FromLang)
            {
                AnimProcedureComp.ChelustRotation.x = _RusPower;
            }
            _Phrase_Cash = _Phrase_Rus2[_ID];
        }
        else
        {
            
            _Phrase_Cash = _Phrase_Eng[_ID];
            if (TranslatePower_FromLang)
            {
                AnimProcedureComp.ChelustRotation.x = _EngPower;
            }
        }

        SimbolMix = "";
        for (int i = 0; i < _Phrase_Cash.Length; i++)
        {
            if (i == 0)
            {
                _IDCash = _ID;
            }
            if (_IDCash == _ID)
            {
                Simbol = _Phrase_Cash[i].ToString();

                SimbolMix += Simbol;

                if (Simbol == "A" || Simbol == "a")//A
                {
                    _Animator.SetTrigger("Ded_Talk_A");
                }
                if (Simbol == "U" || Simbol == "u")//U
                {
                    _Animator.SetTrigger("Ded_Talk_U");
                }
                if (Simbol == "I" || Simbol == "i")//I
                {
                    _Animator.SetTrigger("Ded_Talk_I");
                }
                if (Simbol == "O" || Simbol == "o")//O
                {
                    _Animator.SetTrigger("Ded_Talk_O");
                }
                if (Simbol == "E" || Simbol == "e")//E
                {
                    _Animator.SetTrigger("Ded_Talk_E");
                }

                // Cyrillic letters map to the same triggers as the Latin vowels above, with я
                // sharing A and ы sharing I.
                if (Simbol == "а" || Simbol == "А" || Simbol == "я" || Simbol == "Я")//А
                {
                    _Animator.SetTrigger("Ded_Talk_A");
                }
                if (Simbol == "у" || Simbol == "У")//У
                {
                    _Animator.SetTrigger("Ded_Talk_U");
                }
                if (Simbol == "и" || Simbol == "ы" || Simbol == "И")//И
                {
                    _Animator.SetTrigger("Ded_Talk_I");
                }
                if (Simbol == "о")//О
                {
                    _Animator.SetTrigger("Ded_Talk_O");
                }
                if (Simbol == "е" || Simbol == "э")//Е
                {
                    _Animator.SetTrigger("Ded_Talk_E");
                }
                // Every character waits, consonants and spaces included. So "da" with a speed of
                // 0.1 takes 0.2 s and fires Ded_Talk_A only on its second step.
                if (CutScene_ContComp.Scene_Loaded.Menu_Script.LangVoiceID == 0)
                {
                    yield return new WaitForSeconds(_Speed[_ID]);
                }
                else
                {
                    yield return new WaitForSeconds(_SpeedEng[_ID]);
                }                    
            }
        }
    }

    IEnumerator LipSinc_Rus_Corut2()
    {
        _Phrase_Cash = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Sub_Text_Baze.text;

        for (int i = 0; i < _Phrase_Cash.Length; i++)
        {
            Simbol = _Phrase_Cash[i].ToString();

            // Triggers are skipped while ChelustPower is below 0.01, but the wait still happens,
            // so the timing follows the text even in silence.
            if (AnimProcedureComp.ChelustPower >= 0.01f)
            {

                if (Simbol == "а" || Simbol == "А" || Simbol == "я" || Simbol == "Я" || Simbol == "A" || Simbol == "a")//А
                {
                    _Animator.SetTrigger("Ded_Talk_A");
                }
                if (Simbol == "у" || Simbol == "У" || Simbol == "u" || Simbol == "U")//У
                {
                    _Animator.SetTrigger("Ded_Talk_U");
                }
                if (Simbol == "и" || Simbol == "ы" || Simbol == "И" || Simbol == "i" || Simbol == "I")//И
                {
                    _Animator.SetTrigger("Ded_Talk_I");
                }
                if (Simbol == "о" || Simbol == "О" || Simbol == "o" || Simbol == "O")//О
                {
                    _Animator.SetTrigger("Ded_Talk_O");
                }
                if (Simbol == "е" || Simbol == "Е" || Simbol == "э" || Simbol == "e" || Simbol == "E")//Е
                {
                    _Animator.SetTrigger("Ded_Talk_E");
                }

            }
            // This coroutine always waits by _Speed and advances _ID only after the whole text has
            // been read.
            yield return new WaitForSeconds(_Speed[_ID]);
        }
        _ID++;
    }

}
