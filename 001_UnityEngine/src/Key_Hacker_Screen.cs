/*
 * Runs a timing minigame on a screen. PointsTR scrolls left at 2×Speed units per second and wraps
 * from -8 back to 8. Each press of the use input calls Check, which scores a hit when any
 * Points_List entry is within 0.1 of Circle_TR. Four hits start Win_Func, which plays the finish
 * sound and calls ToolAction.KeyHack_Done. A press that scores nothing clears progress through
 * DefaultFast. Pause lasts 0.3 s after each hit and after enabling, and blocks both scoring and
 * the reset. ScreenCam is rendered by hand about every 0.03 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Key_Hacker_Screen : MonoBehaviour
{
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;
    public bool UseButtonUpState;

    public Key_Manager KeyManager;
    public ToolAction Tool_Action;
    public TextMesh PointsText;
    public Camera ScreenCam;
    public float timer;
    public Transform PointsTR;
    public Vector3 Points_Cash;
    public int ID;
    public Transform[] Points_List;
    public bool UseButtonState = true;
    public float Speed = 1f;
    public Transform Circle_TR;
    public GameObject GlowLight;
    public GameObject WinGlow;
    public bool Pause;
    public bool Win;

    private void Awake()
    {
        // Without an InputManager, controlsNew stays null, and the new-input branch in Update
        // checks for that.
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
    }

    private void OnEnable()
    {
        WinGlow.SetActive(false);
        // Default clears Pause, so it has to run before PauseFunc, or it would cancel the 0.3 s
        // startup pause.
        Default();
        StartCoroutine(PauseFunc());
    }

    IEnumerator GlowLight_Play()
    {
        GlowLight.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        GlowLight.SetActive(false);
    }

    IEnumerator Win_Func()
    {
        Debug.Log("Win_Func");
        Win = true;
        WinGlow.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Tool_Action.Player_Controller.Player_SoundController.Key_Done.Play(); // Звук финиша
        Default();
        Tool_Action.KeyHack_Done();
        
        Tool_Action.Player_Controller.Player_SoundController.Key_Loop.Stop();
        
        // Win stays true for another 0.5 s, which keeps Check from scoring or resetting during the
        // finish.
        yield return new WaitForSeconds(0.5f);
        Win = false;
    }

    IEnumerator PauseFunc()
    {
        Pause = true;
        yield return new WaitForSeconds(0.3f);
        Pause = false;
    }

    public void Default()
    {
        PointsText.text = "";
        ID = 0;
        Points_Cash = PointsTR.localPosition;
        Points_Cash.x = 1f;
        PointsTR.localPosition = Points_Cash;
        GlowLight.SetActive(false);
        Pause = false;// Костыль
    }

    public void DefaultFast()
    {
        PointsText.text = "";
        ID = 0;
        Tool_Action.Player_Controller.Player_SoundController.Key_Error.Play(); // Звук ошибки
    }

    public void Rend()
    {
        ScreenCam.Render();
    }

    public void Check()
    {
        for (int a = 0; a < Points_List.Length; a++)
        {
            // PauseFunc sets Pause before its first yield. After one point scores, the other
            // points in the same loop therefore cannot score on the same press.
            if (Vector3.Distance(Points_List[a].position, Circle_TR.position) <= 0.1f && Pause == false && Win == false)
            {
                ID++;
                StartCoroutine(PauseFunc());
                if (ID == 1) PointsText.text = ".";
                if (ID == 2) PointsText.text = "..";
                if (ID == 3) PointsText.text = "...";
                if (ID == 4)
                {
                    PointsText.text = "....";
                    StartCoroutine(Win_Func());
                }

                // Pitch rises with progress: hit 1 gives 0.9 and hit 4 gives 1.2.
                Tool_Action.Player_Controller.Player_SoundController.Key_Enter.pitch = 0.8f + (ID / 10f);
                Tool_Action.Player_Controller.Player_SoundController.Key_Enter.Play(); // Звук входа
            }
        }

        // A successful hit has just set Pause, so only a press that scored nothing reaches the
        // reset and error sound.
        if (Pause == false && Win == false)
        {
            DefaultFast();
        }
    }

    void Update()
    {
        Points_Cash = PointsTR.localPosition;
        Points_Cash.x -= Time.deltaTime * 2 * Speed;
        // From the Default position of 1 at Speed 1, the strip reaches -8 after 4.5 s and then
        // jumps to 8.
        if (Points_Cash.x <= -8f) Points_Cash.x = 8f;
        PointsTR.localPosition = Points_Cash;

        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            Rend();
            timer = 0.03f;
        }

        if (KeyManager)
        {
            if (KeyManager.NewGamepadInput == false)
            {
                if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey))
                {
                    StartCoroutine(GlowLight_Play());
                    Check();
                }
            }
            else
            {
                if(Input.GetKeyDown(KeyManager.EnterKey))
                {
                    StartCoroutine(GlowLight_Play());
                    Check();
                }

                if (KeyManager.New_Input_Mode == false)
                {
                    // GetButton reports the held state. UseButtonState turns it into a press edge,
                    // so Check runs only on the frame the button goes from released to held.
                    if (GamePad_Manager.GetButton(KeyManager.GP_UseButton, 0))
                    {
                        if (UseButtonState == false)
                        {
                            StartCoroutine(GlowLight_Play());
                            Check();
                        }

                        UseButtonState = true;
                    }
                    else
                    {
                        UseButtonState = false;
                    }
                }
                else
                {
                    // IsPressed is also a held state and uses the same edge detection through
                    // UseButtonState.
                    if(controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed())
                    {
                        if (UseButtonState == false)
                        {
                            StartCoroutine(GlowLight_Play());
                            Check();
                        }

                        UseButtonState = true;
                    }
                    else 
                    {
                        UseButtonState = false;
                    }
                }
            }
        }
    }
}
