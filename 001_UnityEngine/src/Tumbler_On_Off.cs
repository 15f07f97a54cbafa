/*
 * Toggles a switch when the use input is pressed while Control is on. Each press flips
 * OnStateBool, and Act then shows one object group, hides the other and plays the matching sound.
 * Act can also lock the switch after one use, disable its capsule collider and run a one-shot
 * Action picked by ActionID. That Action either enables a collider on a cut-scene element or marks
 * the lamp on a BuratinoWake_Talk and may trigger an achievement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tumbler_On_Off : MonoBehaviour
{
    public int ActionID = -1;
    public bool UseButtonState;
    public CutScene_Controller CutScene_ContComp;
    public Key_Manager KeyManager;
    public bool Control;
    public int OnState; //0 - Off, 1 - On
    [HideInInspector]
    public bool OnStateBool;
    public GameObject[] On_GO;
    public GameObject[] Off_GO;
    public bool OneAct;
    /// <summary>
    /// Latch set after the first Act when OneAct is on; once it is set, Act does nothing.
    /// </summary>
    bool OneAct_ID;
    public bool ColliderOff;
    public BuratinoWake_Talk BuratinoWakeTalk;
    //[0] - On, [1] - Off
    public AudioSource[] SoundOnOff;
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew = null;

    void Start()
    {
        if (InputManager.Instance != null) controlsNew = InputManager.Instance.controlsNew;
    }

    public void On() { Control = true; }
    public void Off() { Control = false; }

    /// <summary>
    /// Applies the state already held in OnStateBool: true shows On_GO, hides Off_GO and plays
    /// SoundOnOff[0], and false does the reverse with SoundOnOff[1]. OnState mirrors this as 1 or
    /// 0.
    /// </summary>
    public void Act()
    {
        if (!OneAct_ID)
        {
            if (OnStateBool) 
            { 
                OnState = 1;
                SoundOnOff[0].Play();
                foreach (GameObject go in On_GO) { go.SetActive(true); }
                foreach (GameObject go in Off_GO) { go.SetActive(false); }
            }
            if (!OnStateBool) 
            { 
                OnState = 0;
                SoundOnOff[1].Play();
                foreach (GameObject go in On_GO) { go.SetActive(false); }
                foreach (GameObject go in Off_GO) { go.SetActive(true); }
            }
            
            if (OneAct) { OneAct_ID = true; }
            if (ColliderOff && gameObject.GetComponent<CapsuleCollider>())
            { gameObject.GetComponent<CapsuleCollider>().enabled = false; }

            // ActionID is reset to -1 after it runs, so the action fires only on the first toggle,
            // even when OneAct is off.
            if(ActionID >= 1) 
            {
                Action();
                ActionID = -1;
            }
        }
    }

    public void Action()
    {
        if (ActionID == 1)
        {
            CutScene_ContComp.Elements_Act[23].GetComponent<BoxCollider>().enabled = true; //BoxColliderLamp
        }
        if(ActionID == 2)
        {
            BuratinoWakeTalk.LampOn = true;
            if (BuratinoWakeTalk.CanAchievment)
            {
                StartCoroutine(LampOnAchievmentOn());
            }
        }
    }

    IEnumerator LampOnAchievmentOn()
    {
        // The tag is cleared before the achievement call, and LampOnAchievment is set only after a
        // further 2 s.
        gameObject.tag = "Untagged";
        CutScene_ContComp.Ach_Activation(39, 1.0f);
        yield return new WaitForSeconds(2);
        BuratinoWakeTalk.LampOnAchievment = true;
    }

    void Update()
    {
        if (Control)
        {
            if (Input.GetKeyDown(KeyManager.EnterKey))
            {
                // The keyboard toggles on key-down, while the gamepad or new-input use button
                // below toggles once per press through the UseButtonState latch.
                OnStateBool = !OnStateBool;
                Act();
            }

            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
            {
                if (!UseButtonState) { OnStateBool = !OnStateBool; Act(); }
                UseButtonState = true;
            }
            else { UseButtonState = false; }
        }
    }
}
