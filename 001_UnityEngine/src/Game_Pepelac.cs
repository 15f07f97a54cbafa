/*
 * Runs a one-button game. Each frame Pepelac_TR drifts toward lower local x while presses push it
 * the other way, and Buildings_TR scrolls along z until it wraps and the level rises. Colliders
 * call Explode, which costs one of three Heal points and later calls Restart. Restart either
 * resumes from the score saved at the start of the level or, when lives run out or on enable,
 * resets level, score and music. Level sets Speed, and the score counts whole seconds survived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Game_Pepelac : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;
    /// <summary>
    /// True once the use button has been seen released, so UseFunc fires once per release rather
    /// than on every frame the button is up.
    /// </summary>
    public bool UseButtonUpState;

    public float Speed = 1f;

	/// <summary>
	/// Lives left, 0 to 3; Heal_Set mirrors the value onto Heal_GO.
	/// </summary>
	public int Heal = 3;

    public Transform Buildings_TR;
    public Vector3 Buildings_TR_Cash;

    public Transform Pepelac_TR;
    public Vector3 Pepelac_Vec;
    public Vector3 Pepelac_Vec_Start;

    /// <summary>
    /// Target impulse, set to 0.3 on each press and drained at 1.5 per second; Pepelac_Push_Fin
    /// eases toward it.
    /// </summary>
    public float Pepelac_Push;
    public float Pepelac_Push_Fin;

    public bool Pepelac_Dead;

    public Transform Pepelac_Model;
    public Transform Pepelac_Explode;

    public Key_Manager KeyManager;

    public TextMesh ScoreText;
    public int ScoreFloat;
    public float ScoreTimer;

    public int Level;
    public TextMesh LevelText;

    public GameObject Ventilations;
    public GameObject Aerostats;

    public GameObject[] Heal_GO;

    /// <summary>
    /// Score at the start of the current level, restored by a partial restart and zeroed when all
    /// lives are lost.
    /// </summary>
    public int Score_Saves;

    public AudioClip[] MusicVar;
    public AudioSource Music;

    public GameObject LevelGlow;

    public AudioSource ExplodeSound;
    public AudioSource NewLevel;
    public AudioSource RestartSound;
    public AudioSource RestartBigSound;
    public AudioSource ActSound;

    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

	void Awake() {
        if (InputManager.Instance != null)
        {
            // Without an InputManager, controlsNew stays null, and Update's new-input check then
            // treats the button as not handled.
            controlsNew = InputManager.Instance.controlsNew;
        }

        // Cached once, so every Restart returns to the same starting spot.
        Pepelac_Vec_Start = Pepelac_TR.localPosition;

        Pepelac_Dead = false;
    }

    void OnEnable() {
        // Each activation starts a full new game.
        Restart(true);
        NewLevel.Play();
        Music.clip = MusicVar[0];
        Music.Play();
        Pepelac_Dead = false;
    }

    /// <summary>
    /// Maps Level 0 to 8 onto Speed 1 and then 1.2 to 1.9 in steps of 0.1; from level 9 on, Speed
    /// keeps its last value of 1.9.
    /// </summary>
    public void Level_and_Speed() {
        if (Level == 0) {
            Speed = 1;
        }
        if (Level == 1) {
            Speed = 1.2f;
        }
        if (Level == 2) {
            Speed = 1.3f;
        }
        if (Level == 3) {
            Speed = 1.4f;
        }
        if (Level == 4) {
            Speed = 1.5f;
        }
        if (Level == 5) {
            Speed = 1.6f;
        }
        if (Level == 6) {
            Speed = 1.7f;
        }
        if (Level == 7) {
            Speed = 1.8f;
        }
        if (Level == 8) {
            Speed = 1.9f;
        }
    }

    /// <summary>
    /// Shows the first Heal icons; a value outside 0 to 3 leaves the icons unchanged.
    /// </summary>
    public void Heal_Set() {
        if (Heal == 3) {
            Heal_GO[0].SetActive(true);
            Heal_GO[1].SetActive(true);
            Heal_GO[2].SetActive(true);
        }
        if (Heal == 2) {
            Heal_GO[0].SetActive(true);
            Heal_GO[1].SetActive(true);
            Heal_GO[2].SetActive(false);
        }
        if (Heal == 1) {
            Heal_GO[0].SetActive(true);
            Heal_GO[1].SetActive(false);
            Heal_GO[2].SetActive(false);
        }
        if (Heal == 0) {
            Heal_GO[0].SetActive(false);
            Heal_GO[1].SetActive(false);
            Heal_GO[2].SetActive(false);
        }
    }

    public void Explode() {
        // Set at once, so triggers that fire during the delay are ignored.
        Pepelac_Dead = true;
        StartCoroutine(Explode_Corut());
    }

    /// <summary>
    /// At zero lives Score_Saves is cleared, and the Restart(false) that follows 2.5 s later does a
    /// full reset.
    /// </summary>
    IEnumerator Explode_Corut() {
        ExplodeSound.Play();
        Pepelac_TR.gameObject.GetComponent<BoxCollider>().enabled = false;
        Pepelac_Explode.gameObject.SetActive(true);
        if(Heal >= 1) {
            Heal = Heal - 1;
        }
        if(Heal <= 0) {
            Score_Saves = 0;
        }
        Heal_Set();
        yield return new WaitForSeconds(0.5f);
        Pepelac_Model.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        Restart(false);
    }

    void Update() {

        if(Pepelac_Push >= 0.001f) {
            Pepelac_Push -= Time.deltaTime * 1.5f;
        }

        // Smoothing at rate 9 per second turns the 0.3 step into a quick ease instead of a jump.
        Pepelac_Push_Fin = Mathf.Lerp(Pepelac_Push_Fin, Pepelac_Push, Time.deltaTime * 9f);

        Pepelac_Vec = Pepelac_TR.localPosition;
        // A constant drift of -0.1 per second is countered by 2.2 times Push_Fin; with Push_Fin at
        // 0.3 the net movement is +0.56 per second.
        Pepelac_Vec.x = Pepelac_Vec.x - Time.deltaTime * 0.1f;
        Pepelac_Vec.x = Pepelac_Vec.x + Pepelac_Push_Fin * 2.2f * Time.deltaTime;

        Pepelac_TR.localPosition = Pepelac_Vec;

        Buildings_TR_Cash = Buildings_TR.localPosition;
        // The buildings move 0.1 × Speed per second, so reaching -2.53 takes about 25.3 s at Speed
        // 1 and about 13.3 s at Speed 1.9.
        Buildings_TR_Cash.z = Buildings_TR_Cash.z - Time.deltaTime * 0.1f * Speed;
        if (Buildings_TR_Cash.z <= -2.53f) {
            Level = Level + 1;
            // Switching it off and on again restarts whatever LevelGlow runs when enabled.
            LevelGlow.SetActive(false);
            LevelGlow.SetActive(true);
            if(Level == 6) {
                CutScene_ContComp.Ach_Activation(25, 0f);
            }
            if(Level == 2) {
                Ventilations.SetActive(true);
            }
            if (Level == 5) {
                Aerostats.SetActive(true);
            }
            if (Level == 5) {
                Music.clip = MusicVar[1];
                Music.Play();
            }
            // Checkpoint: a later partial restart returns the score to this value.
            Score_Saves = ScoreFloat;
            NewLevel.Play();
            LevelText_Set();
            Level_and_Speed();
            Buildings_TR_Cash.z = 0f;
        }

        Buildings_TR.localPosition = Buildings_TR_Cash;

        ScoreTimer += Time.deltaTime;
        if(ScoreTimer >= 1) {
            ScoreFloat = ScoreFloat + 1;
            ScoreText.text = "" + ScoreFloat;
            // Resetting to 0 drops any overshoot past one second.
            ScoreTimer = 0;
        }

        // Legacy input pushes on release of the Enter button or key. Otherwise the Enter key goes
        // through UseFunc, and the gamepad or new-input action fires on the first frame it reads
        // as not pressed while UseButtonUpState is still false.
        if (KeyManager.NewGamepadInput == false) {
            if (Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey)) {
                Pepelac_Push = 0.3f;
                ActSound.PlayOneShot(ActSound.clip);
            }
        }
        else {
            if (Input.GetKeyUp(KeyManager.EnterKey)) {
                UseFunc();
            }
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) == false)
            || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed() == false))
            {
                if (UseButtonUpState == false)
                {
                    UseFunc();
                }
                UseButtonUpState = true;
            }
            else {
                UseButtonUpState = false;
            }
        }
    }

    public bool Check_MenuPause() {
        // True only when the menu is closed, the game is not paused and the inventory is closed;
        // any missing reference gives false.
        if (KeyManager && KeyManager.Menu_Script && KeyManager.Menu_Script.Menu_On == false
            && KeyManager.Menu_Script.PauseAct == false
            && KeyManager.Menu_Script.Player_Controller && KeyManager.Menu_Script.Player_Controller.InventarController.InventarOn == false)
        {
            return true;
        }
        else {
            return false;
        }
    }

    public void UseFunc() {
        if (Check_MenuPause()) {
            Pepelac_Push = 0.3f;
            ActSound.PlayOneShot(ActSound.clip);
        }
    }

    public void LevelText_Set() {
        LevelText.text = "" + (Level + 1);
    }

    /// <summary>
    /// Level_Default true or no lives left forces a full reset; otherwise the score rolls back to
    /// Score_Saves. Both paths re-enable the collider and model, rewind the buildings to z 0 and
    /// clear Pepelac_Dead.
    /// </summary>
    public void Restart(bool Level_Default) {
        Pepelac_Vec = new Vector3(0f, 0f, 0f);
        Pepelac_Push = 0f;
        Pepelac_Push_Fin = 0f;

        if (Level_Default == false && Heal >= 1) {
            ScoreFloat = Score_Saves;
            ScoreText.text = "" + ScoreFloat;
            RestartSound.Play();
        }

        if (Level_Default == true || Heal <= 0) {
            Level = 0;
            ScoreFloat = 0;
            ScoreText.text = "0";
            Heal = 3;
            RestartBigSound.Play();
            Ventilations.SetActive(false);
            Aerostats.SetActive(false);
            Music.clip = MusicVar[0];
            Music.Play();
        }
        Heal_Set();

        LevelText_Set();
        Level_and_Speed();
        Pepelac_TR.localPosition = Pepelac_Vec_Start;
        Pepelac_TR.gameObject.GetComponent<BoxCollider>().enabled = true;
        Pepelac_Model.gameObject.SetActive(true);
        Pepelac_Explode.gameObject.SetActive(false);
        Buildings_TR_Cash = Buildings_TR.localPosition;
        Buildings_TR_Cash.z = 0f;
        Buildings_TR.localPosition = Buildings_TR_Cash;
        Pepelac_Dead = false;
        ScoreTimer = 0;
    }
}
