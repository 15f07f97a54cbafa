/*
 * Runs a three-lock rotation puzzle. Each lock is active while its matching TakeItem has Control.
 * Holding the use input turns each active lock whose item is ready around its local Y axis, and
 * each use press flips that lock's direction. Releasing the input calls CheckWin, which counts the
 * locks whose angle lies within Diapazon degrees of their reference; three matches end the puzzle
 * and save the game. A press on an active lock whose item is not ready either plays a voice prompt
 * once or, if quest item 14 is held, uses it to make item 2 ready. Update handles the old-input
 * and new-gamepad paths separately.
 */
using UnityEngine;

public class RAN_Medic_Puzzle : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public bool UseButtonUpState;
    /// <summary>
    /// Half-width, in degrees, of the window around each Zamok_Rot_Ref value; with 20 and a
    /// reference of 144, angles from 124 to 164 count as correct.
    /// </summary>
    public float Diapazon = 20f;
    private float _Win_CheckTimer = 0.1f;
    public bool UseButtonState;
    public TakeItem[] Take_Item;
    public Key_Manager KeyManager;
    public bool SliperVoiceDone;
    public bool[] ZamokActive;
    public bool[] ZamokRotateVector;
    public Transform[] Zamok_Tr;
    /// <summary>
    /// Scratch copy of a lock's local Euler angles, reused by Rotate.
    /// </summary>
    private Vector3 Zamok_Tr_Cash;
    public GameObject[] _GO;
    public float[] Zamok_Rot_Fact;
    /// <summary>
    /// Target Y angle per lock, compared with Zamok_Rot_Fact in CheckWin.
    /// </summary>
    public float[] Zamok_Rot_Ref;
    public bool _Win;
    private int _Win_Score;

    public AudioSource[] _Sound;


    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    private void Start()
    {
        // INITIALIZE new input system!
        if (InputManager.Instance != null)
        {
            // controlsNew stays null when no InputManager exists, and the new-input checks in
            // Update test for that.
            controlsNew = InputManager.Instance.controlsNew;
        }
    }

    public void WinFastRotation()
    {
        // Sets the three locks straight to fixed angles; it does not update Zamok_Rot_Fact or call
        // CheckWin.
        Zamok_Tr[0].localEulerAngles = new Vector3(0f, 144f, 0f);
        Zamok_Tr[1].localEulerAngles = new Vector3(0f, 52f, 0f);
        Zamok_Tr[2].localEulerAngles = new Vector3(0f, 303f, 0f);
    }

    public bool Check_MenuPause()
    {
        // True only when the key manager, menu and player are all present and no menu, pause or
        // inventory is open; the input handlers use it to ignore presses behind the UI.
        return KeyManager && KeyManager.Menu_Script && !KeyManager.Menu_Script.Menu_On && !KeyManager.Menu_Script.PauseAct && KeyManager.Menu_Script.Player_Controller && !KeyManager.Menu_Script.Player_Controller.InventarController.InventarOn;
    }

    private void UseDownFunc()
    {
        for (int i = 0; i < ZamokActive.Length; i++)
        {
            if (Take_Item[i].MedicDoor_Ready == 1 && ZamokActive[i]) 
            {
                // Each use press on a ready, active lock flips its turning direction, so holding
                // turns one way and the next press turns it back.
                ZamokRotateVector[i] = !ZamokRotateVector[i];
            }

            if (ZamokActive[i])
            {
                // For an active lock whose item is not ready: if quest item 14 is missing and
                // element 1's DeadState is 1, the voice line plays once; if the item is held, the
                // door becomes ready.
                if (Take_Item[i].MedicDoor_Ready == 0)
                {
                    if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[14] && CutScene_ContComp.Elements_Act[1].GetComponent<Buratino_Controller>().DeadState == 1 && !SliperVoiceDone)
                    {
                        CutScene_ContComp.SliperVoice_Activate();
                        SliperVoiceDone = true;
                    }

                    if (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[14])
                    {
                        Medic_Door_Ready();
                    }
                }

                // Locks 0 and 1 also give the voice prompt while item 2 is not ready, under the
                // same conditions.
                if (i == 0 || i == 1)
                {
                    if (Take_Item[2].MedicDoor_Ready == 0 && !CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[14] && CutScene_ContComp.Elements_Act[1].GetComponent<Buratino_Controller>().DeadState == 1 && !SliperVoiceDone)
                    {
                        CutScene_ContComp.SliperVoice_Activate();
                        SliperVoiceDone = true;
                    }
                }
            }
        }
    }

    private void Update()
    {
        // CASH KEYMANAGER
        if (!KeyManager)
        {
            // Takes the key manager from any item that has one; a later index overrides an earlier
            // one in the same frame.
            if (Take_Item[0].KeyManager)
            {
                KeyManager = Take_Item[0].KeyManager;
            }
            if (Take_Item[1].KeyManager)
            {
                KeyManager = Take_Item[1].KeyManager;
            }
            if (Take_Item[2].KeyManager)
            {
                KeyManager = Take_Item[2].KeyManager;
            }
        }


        // CONTROL OLN
        for (int i = 0; i < Take_Item.Length; i++)
        {
            // Lock activity follows each item's Control flag every frame, so ZamokActive must be
            // at least as long as Take_Item.
            if (Take_Item[i].Control)
            {
                ZamokActive[i] = true;
            }
            else
            {
                ZamokActive[i] = false;
            }
        }

        if (KeyManager && !_Win)
        {
            // USE DOWN
            if (Input.GetKeyDown(KeyManager.EnterKey) && Check_MenuPause())
            {
                UseDownFunc();
            }

            // USE PRESS
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) ||
                (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
            {
                // UseButtonState holds the previous frame's press, so UseDownFunc runs once per
                // press rather than on every held frame.
                if (!UseButtonState && Check_MenuPause())
                {
                    UseDownFunc();
                }

                UseButtonState = true;
            }
            else
            {
                UseButtonState = false;
            }

            if (!KeyManager.NewGamepadInput)
            {
                // Without the new gamepad input, holding the Enter button or key turns the ready
                // locks silently, and releasing it checks the solution.
                if (Input.GetButton(KeyManager.Enter) || Input.GetKey(KeyManager.EnterKey)) //проверяем клавиши
                {
                    for (int i = 0; i < ZamokActive.Length; i++)
                    {
                        if (Take_Item[i].MedicDoor_Ready == 1 && ZamokActive[i])
                        {
                            if (ZamokRotateVector[i])
                            {
                                Rotate(i, 1f); 
                            }
                            else
                            {
                                Rotate(i, -1f);
                            }
                        }
                    }
                }

                if ((Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey)) && !_Win) 
                {
                    CheckWin();
                }
            }
            else // NEW input system
            {
                // Holding the pad, the new-input action or the Enter key turns the ready locks
                // with a sound pitched 0.8 for positive and 0.65 for negative turning; the sound
                // stops when paused or released.
                if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) ||
                (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()) || Input.GetKey(KeyManager.EnterKey))
                {
                    if (Check_MenuPause())
                    {
                        for (int i = 0; i < ZamokActive.Length; i++)
                        {
                            if (Take_Item[i].MedicDoor_Ready == 1 && ZamokActive[i])
                            {
                                if (ZamokRotateVector[i])
                                {
                                    Rotate(i, 1f);
                                    _SoundPlay(0.8f);
                                }
                                else
                                {
                                    Rotate(i, -1f);
                                    _SoundPlay(0.65f);
                                }
                            }
                        }
                    }
                    else
                    {
                        _Sound[0].Stop();
                    }
                }
                else
                {
                    _Sound[0].Stop();
                }


                if (((!KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) ||
                (KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed())))
                {
                    // UseButtonUpState marks the first released frame, so CheckWin runs once per
                    // release of the pad or new input; the Enter key release is checked separately
                    // below.
                    if (!UseButtonUpState && !_Win && Check_MenuPause())
                    {
                        CheckWin();
                    }

                    UseButtonUpState = true;
                }
                else
                {
                    UseButtonUpState = false;
                }

                if (Input.GetKeyUp(KeyManager.EnterKey) && !_Win && Check_MenuPause())
                {
                    CheckWin();
                }
            }
        }
    }

    public void _SoundPlay(float _pitch)
    {
        // A new pitch applies only when the sound is not already playing, so changing direction
        // mid-sound keeps the old pitch.
        if (!_Sound[0].isPlaying)
        {
            _Sound[0].pitch = _pitch;
            _Sound[0].Play();
        }
    }

    public void Medic_Door_Ready()
    {
        // Only item 2 is marked ready, and clearing quest item 14 uses up the held item.
        Take_Item[2].MedicDoor_Ready = 1;
        _GO[0].SetActive(true);
        _Sound[1].Play();
        CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[14] = false;
    }

    public void Rotate(int _ID, float _VectorRotate)
    {
        Zamok_Tr_Cash = Zamok_Tr[_ID].localEulerAngles;
        // Turns at 50 degrees per second in the given direction; at 60 fps, one frame adds about
        // 0.83 degrees.
        Zamok_Tr_Cash.y += _VectorRotate * Time.deltaTime * 50f;
        Zamok_Tr[_ID].localEulerAngles = Zamok_Tr_Cash;
        // Records the value just written, not an accumulated total: it comes from
        // localEulerAngles, which Unity reports within 0 to 360, plus one frame's step.
        Zamok_Rot_Fact[_ID] = Zamok_Tr_Cash.y;
    }

    public void CheckWin()
    {
        if (!_Win)
        {
            _Win_Score = 0;
            for (int i = 0; i < ZamokActive.Length; i++)
            {
                // Inclusive check per lock; reference 52 with Diapazon 20 accepts 32 to 72.
                if (Zamok_Rot_Fact[i] >= Zamok_Rot_Ref[i] - Diapazon && Zamok_Rot_Fact[i] <= Zamok_Rot_Ref[i] + Diapazon)
                {
                    _Win_Score++;
                }
            }

            // Three matches are needed whatever the array size, so with more locks any three are
            // enough.
            if (_Win_Score >= 3)
            {
                WinFunc();
                _Win = true;
            }
        }
    }

    public void WinFunc()
    {
        for (int i = 0; i < Take_Item.Length; i++)
        {
            // Disables each item's SphereCollider, then clears task 16's state, runs the corridor
            // cutscene step and saves through save trigger 3.
            Take_Item[i].gameObject.GetComponent<SphereCollider>().enabled = false;
        }

        CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[16] = 0;
        CutScene_ContComp.MedicKoridor_Done(0);
        CutScene_ContComp.Save_Trigger_Comp[3].SaveGame();
    }
}
