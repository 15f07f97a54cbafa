/*
 * Photo-mode menu controller. ID selects an entry of Settings. Holding up or down adjusts the
 * selected value continuously: DOF focal length, size, aperture and blur, the camera's field of
 * view, PhotomodeSaturate.Yarkost, or the camera root. Entries 6, 8 and 9 instead step through
 * discrete choices: the effect, GUI visibility and time. Update reads Key_Manager keys plus either
 * legacy axes or, when NewGamepadInput is set, GamePad_Manager or the New_Input action map. The
 * *Button latches make stick pushes move the selection once per push. OnEnable restarts at entry 0
 * with the GUI shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Photo_Mode : MonoBehaviour {

	public MenuScriptMain Menu_Script;
	public Key_Manager KeyManager;

	public DOF_Unity4 DOF;
	public FoggyBlurImageEffect FoggyBlurEffect;

	public bool Demo_Indikator;

	public int ID;

	public Transform SettingsGlow;

	public Transform[] Settings;
	public Image[] SettingsImage;

	public Color Color_Def;
	public Color Color_Select;

	public Camera CameraPlayer;

	public GameObject IndikatorTest;
	public Text IndikatorText;

	/// <summary>
	/// Reused by every run of the indicator coroutine instead of being created per call.
	/// </summary>
	readonly WaitForSeconds wfs_03 = new WaitForSeconds (0.3f);

	/// <summary>
	/// Cycles through 0 to 4 on entry 6 and indexes FX_Sprite, so FX_Sprite needs at least five
	/// sprites.
	/// </summary>
	public int _FX;
	public Photomode_Saturate PhotomodeSaturate;

	/// <summary>
	/// _GUI 0 shows Canvas_GUI_Off and 1 hides it. _Time 0 calls Menu_Script.PauseTime and 1 sets
	/// timeScale back to 1.
	/// </summary>
	public int _GUI;
	public int _Time;

	public Sprite[] FX_Sprite;

	/// <summary>
	/// Each latch stays true while the stick is held past the threshold, so the matching selection
	/// runs only on the first frame of the push.
	/// </summary>
	bool LeftButton;
	bool RightButton;
	bool DownButton;
	bool UpButton;

	public GameObject Canvas_MenuOff;
	public GameObject Canvas_GUI_Off;

	public AudioSource SoundButton;

    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;
    public int Menu_Int = 3;

    /// <summary>
    /// With no InputManager instance, controlsNew stays null, and the new-input branch in Update
    /// leaves its axis at zero.
    /// </summary>
    void Start(){
		if (InputManager.Instance != null) {
			controlsNew = InputManager.Instance.controlsNew;
		}	
	}


	public void PhotomodeStats(){
		// Forwards only while the achievement controller's object is active.
		if (Menu_Script.Achievment_Controller.gameObject.activeSelf) {
			Menu_Script.PhotomodeStats ();
		}
	}

	public void Canvas_MenuOff_Func_Off(){
		Canvas_MenuOff.SetActive (false);
	}

	public void Canvas_MenuOff_Func_On(){
		Canvas_MenuOff.SetActive (true);
	}


	void OnDisable(){
	}

	void OnEnable(){
		
		// _FX is not reset here, so the chosen effect index carries over between openings.
		ID = 0;
		_GUI = 0;
		_Time = 0;
		Canvas_GUI_Off.SetActive (true);

		Select ();
		SoundButton_1 (1);
	}

	void Color_Set () {

		foreach (Image c in SettingsImage) {
			c.color = Color_Def;
		}
		// ID must be a valid index into SettingsImage.
		SettingsImage[ID].color = Color_Select;
	}

	void SoundButton_1(float _Vol){
		SoundButton.volume = _Vol;
		SoundButton.pitch = 0.9f;
		SoundButton.Play ();
	}
	void SoundButton_2(int _ID){

		// Type 0 is the repeating adjust tick. It starts only when nothing is playing, so calling
		// it every frame while a key is held doesn't restart it. Type 1 always restarts.
		if (_ID == 0 && !SoundButton.isPlaying) {
			SoundButton.volume = 0.5f;
			SoundButton.pitch = 1.4f;
			SoundButton.Play ();
		}

		if (_ID == 1) {
			SoundButton.volume = 1f;
			SoundButton.pitch = 1.2f;
			SoundButton.Play ();
		}
	}

	void Update() {

		// The O key toggles DOF only in layouts without a SettingsGlow.
		if (!SettingsGlow) {
			if (Input.GetKeyDown(KeyCode.O)) {
				DOF.enabled = !DOF.enabled;

			}
		}

		if (Input.GetKeyDown(KeyManager.RightMovKey))
		{
			RightSelect();
		}
		if (Input.GetKeyDown(KeyManager.LeftMovKey))
		{
			LeftSelect();
		}
		if (Input.GetKeyDown(KeyManager.ForwMovKey))
		{
           
			UpSelect();
		}
	    if (Input.GetKeyDown(KeyManager.BackMovKey))
		{
			DownSelect();
		}



        // Legacy branch. A vertical push of 0.4 or more both steps a discrete choice and adjusts
        // continuously, while 0.3 to 0.4 only adjusts. ForwardBack_Mov counts as up when at or
        // below -0.3.
        if (!KeyManager.NewGamepadInput) {
            
			if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f) {
				if(!LeftButton) LeftSelect();
				LeftButton = true;
			} else LeftButton = false;



			if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f) {
				if(!RightButton) 
				RightSelect();
				RightButton = true;
			} else RightButton = false;	


			if (Input.GetAxis(KeyManager.UpDown) >= 0.4f) {
				if(!UpButton)
				UpSelect();
				UpButton = true;
			} else UpButton = false;



			if (Input.GetAxis(KeyManager.UpDown) <= -0.4f) {
				if(!DownButton)
				DownSelect();
				DownButton = true;
			} else DownButton = false;
			

			if (Input.GetKey(KeyManager.UpKey) || Input.GetAxis(KeyManager.UpDown) >= 0.3f || Input.GetAxis(KeyManager.ForwardBack_Mov) <= -0.3f) {
				Up();
			}

			if (Input.GetKey(KeyManager.DownKey) || Input.GetAxis(KeyManager.UpDown) <= -0.3f || Input.GetAxis(KeyManager.ForwardBack_Mov) >= 0.3f) {					
				Down();	
		    }	
        } else {

            // Reads the MenuSelect vector only when New_Input_Mode is on and controls exist.
            // Otherwise the LX/LY axes come from GamePad_Manager.
            Vector2 Axis_Analog = Vector2.zero;
            if (KeyManager.New_Input_Mode && controlsNew != null) Axis_Analog = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();

            if (Input.GetKey(KeyManager.ForwMovKey) || (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.3f) || (KeyManager.New_Input_Mode && Axis_Analog.y >= 0.3f)) {
                Up();
            }

            if (Input.GetKey(KeyManager.BackMovKey) || (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.3f) || (KeyManager.New_Input_Mode && Axis_Analog.y <= -0.3f)) {
                Down();
            }


            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f) || (KeyManager.New_Input_Mode && Axis_Analog.x <= -0.4f)) {
                if (!LeftButton) LeftSelect();
                LeftButton = true;
            } else LeftButton = false;


            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f) || (KeyManager.New_Input_Mode && Axis_Analog.x >= 0.4f)) {
                if (!RightButton)
                    RightSelect();
                RightButton = true;
            } else RightButton = false;


            // In this branch a downward push (y ≤ -0.4) runs UpSelect and an upward push runs
            // DownSelect, the reverse of the legacy branch.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.4f) || (KeyManager.New_Input_Mode && Axis_Analog.y <= -0.4f)) {
                if (!UpButton)
                    UpSelect();
                UpButton = true;
            } else UpButton = false;


            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.4f) || (KeyManager.New_Input_Mode && Axis_Analog.y >= 0.4f)) {
                if (!DownButton)
                    DownSelect();
                DownButton = true;
            } else DownButton = false;
        }
	}



	/// <summary>
	/// Moves only while both canvases are active. If the last entry is inactive, it is skipped in
	/// the wrap. Example with 11 entries and the last hidden: ID 9 becomes 10, which is ≥ 10, so it
	/// wraps to 0.
	/// </summary>
	void RightSelect(){
		
		if (Canvas_GUI_Off.activeSelf && Canvas_MenuOff.activeSelf) {
			ID = ID + 1;
			PhotomodeStats ();
			if (Settings [Settings.Length-1].gameObject.activeSelf) {
				if (ID >= Settings.Length) {
					ID = 0;
				}
			} else {
				if (ID >= Settings.Length-1) {
					ID = 0;
				}
			}
			Select ();
			SoundButton_1 (0.6f);
		}	

		// Checked after the move. While the GUI canvas is hidden, a press only shows it again.
		if (!Canvas_GUI_Off.activeSelf) {
			GUI_On_Func ();
		}

	}

	void GUI_On_Func(){
		_GUI = 0;
		Canvas_GUI_Off.SetActive (true);
		SoundButton_2 (1);
	}

	void Time_Set(){
		if (_Time == 0) {
			Menu_Script.PauseTime ();
		}
		if (_Time == 1) {
			Time.timeScale = 1f;
		}
		SoundButton_2 (1);
	}

	void LeftSelect(){
	
		if (Canvas_GUI_Off.activeSelf && Canvas_MenuOff.activeSelf) {
			PhotomodeStats ();
			ID = ID - 1;
			// Example with 11 entries: from ID 0, the wrap goes to 10, or to 9 when the last entry
			// is inactive.
			if (ID <= -1) {
				if (Settings [Settings.Length - 1].gameObject.activeSelf) {
					ID = Settings.Length - 1;
				} else {
					ID = Settings.Length - 2;
				}
			}
			Select ();
			SoundButton_1 (0.6f);
		}

		if (!Canvas_GUI_Off.activeSelf) {
			GUI_On_Func ();
		}
	}

	void Select(){
		if (SettingsGlow) {
			SettingsGlow.position = Settings [ID].position;
		}

		// Without a glow, a short text indicator names the entry instead.
		if (!SettingsGlow && IndikatorTest) {
			StartCoroutine (IndikatorTest_Corut ());
		}

		Color_Set ();
	}

	void UpSelect(){
		PhotomodeStats ();
		// Only entries 6, 8 and 9 respond. Other IDs do nothing here.
		if (ID == 6) {
			_FX = _FX + 1;
			if (_FX >= 5) {
				_FX = 0;
			}
			FX_Select ();
		}
		if (ID == 8) {
			_GUI = _GUI + 1;
			if (_GUI >= 2) {
				_GUI = 0;
			}
			GUI_Select ();
		}
		if (ID == 9) {
			_Time = _Time + 1;
			if (_Time >= 2) {
				_Time = 0;
			}
			Time_Set ();
		}
	}
		
	void DownSelect(){
		PhotomodeStats ();
		if (ID == 6) {
			_FX = _FX - 1;
			if (_FX <= -1) {
				_FX = 4;
			}
			FX_Select ();
		}
		if (ID == 8) {
			_GUI = _GUI - 1;
			if (_GUI <= -1) {
				_GUI = 1;
			}
			GUI_Select ();
		}
		if (ID == 9) {
			_Time = _Time - 1;
			if (_Time <= -1) {
				_Time = 1;
			}
			Time_Set ();
		}
	}

	void GUI_Select(){

		if (_GUI == 0) {
			Canvas_GUI_Off.SetActive (true);
		}
		if (_GUI == 1) {
			Canvas_GUI_Off.SetActive (false);
		}

		SoundButton_2 (1);
	}

	/// <summary>
	/// Maps _FX to the flags: 0 clears all, 1 sets BlackWhite, 2 sets Cinema, 3 sets Border, and 4
	/// sets both Cinema and Border. The != 4 and != 3/!= 2 guards keep the later branches from
	/// clearing a flag set for the current value.
	/// </summary>
	void FX_Select(){
		SoundButton_2 (1);
		if (_FX == 1) {
			PhotomodeSaturate.BlackWhite = 1f;
		} else {		
			PhotomodeSaturate.BlackWhite = 0;
		}
		if (_FX == 2) {
			PhotomodeSaturate.Cinema = 1f;
		} else {			
			if (_FX != 4) {
				PhotomodeSaturate.Cinema = 0;
			}
		}
		if (_FX == 3) {
			PhotomodeSaturate.Border = 1f;
		} else {			
			if (_FX != 4) {
				PhotomodeSaturate.Border = 0;
			}
		}

		if (_FX == 4) {
			PhotomodeSaturate.Border = 1f;
			PhotomodeSaturate.Cinema = 1f;
		} else {
			if (_FX != 3) {
				PhotomodeSaturate.Border = 0;
			}
			if (_FX != 2) {
				PhotomodeSaturate.Cinema = 0;
			}
		}
		SettingsImage [6].sprite = FX_Sprite [_FX];
	}

	void Up(){
		// Rates use unscaledDeltaTime, so adjusting still works while time is paused. Focal length
		// and aperture speed up with their value. At focal length 10, the rate is 0.8 + 8 = 8.8
		// per second.
		if (ID == 0) {
			if (DOF.focalLength <= 150f) {
				DOF.focalLength = DOF.focalLength + Time.unscaledDeltaTime * (0.8f + DOF.focalLength * 0.8f);		
				SoundButton_2 (0);
			}
		}
		if (ID == 1) {
			if (DOF.focalSize <= 0.5f) {
				DOF.focalSize = DOF.focalSize + Time.unscaledDeltaTime * 0.2f;		
				SoundButton_2 (0);
			}
		}
		if (ID == 2) {
			// The limit is tested before the step, so the value can end slightly past it.
			if (DOF.aperture <= 40f) {
				DOF.aperture = DOF.aperture + Time.unscaledDeltaTime * (1f + DOF.aperture * 0.8f);		
				SoundButton_2 (0);
			}
		}
		if (ID == 3) {
			if (DOF.maxBlurSize <= 8f) {
				DOF.maxBlurSize = DOF.maxBlurSize + Time.unscaledDeltaTime * 3f;		
				SoundButton_2 (0);
			}
		}
		if (ID == 4) {
			// Up narrows the field of view, stopping once it drops below 22.
			if (CameraPlayer.fieldOfView >= 22f) {
				CameraPlayer.fieldOfView = CameraPlayer.fieldOfView - Time.unscaledDeltaTime * 12f;		
				SoundButton_2 (0);
			}
		}
		if (ID == 5) {
			if (PhotomodeSaturate.Yarkost <= 1.7f) {
				PhotomodeSaturate.Yarkost = PhotomodeSaturate.Yarkost + Time.unscaledDeltaTime * 0.5f;		
				SoundButton_2 (0);
			}
		}

		if (ID == 7) {
			CameraUp ();
		}
	}

	void Down(){
		
		if (ID == 0) {
			
			// The ≥ 0 test comes before subtracting, so a value near zero can step slightly
			// negative.
			if (DOF.focalLength >= 0f) {
				DOF.focalLength = DOF.focalLength - Time.unscaledDeltaTime * (0.8f + DOF.focalLength * 0.8f);		
				SoundButton_2 (0);
			}
		}
		if (ID == 1) {
			if (DOF.focalSize >=  0f) {
				DOF.focalSize = DOF.focalSize - Time.unscaledDeltaTime * 0.2f;		
				SoundButton_2 (0);
			}

		}
		if (ID == 2) {
			if (DOF.aperture >= 0f) {
				DOF.aperture = DOF.aperture - Time.unscaledDeltaTime * (1f + DOF.aperture * 0.8f);		
				SoundButton_2 (0);
			}	
		}
		if (ID == 3) {
			if (DOF.maxBlurSize >= 0f) {
				DOF.maxBlurSize = DOF.maxBlurSize - Time.unscaledDeltaTime * 3f;		
				SoundButton_2 (0);
			}
		}
		if (ID == 4) {
			if (CameraPlayer.fieldOfView <= 80f) {
				CameraPlayer.fieldOfView = CameraPlayer.fieldOfView + Time.unscaledDeltaTime * 12f;		
				SoundButton_2 (0);
			}
		}
		if (ID == 5) {
			if (PhotomodeSaturate.Yarkost >= 0.3f) {
				PhotomodeSaturate.Yarkost = PhotomodeSaturate.Yarkost - Time.unscaledDeltaTime * 0.5f;		
				SoundButton_2 (0);
			}
		}

		if (ID == 7) {
			CameraDown ();
		}
	}

	/// <summary>
	/// Shows the entry's label for 0.3 s using the cached wait. Entries above 5 keep whatever label
	/// was shown last.
	/// </summary>
	IEnumerator IndikatorTest_Corut () {

		if (Demo_Indikator) {
			IndikatorTest.SetActive (true);

			if (ID == 0) {
				IndikatorText.text = "dist";
			}
			if (ID == 1) {
				IndikatorText.text = "size";
			}
			if (ID == 2) {
				IndikatorText.text = "apert";
			}
			if (ID == 3) {
				IndikatorText.text = "blur";
			}
			if (ID == 4) {
				IndikatorText.text = "fov";
			}
			if (ID == 5) {
				IndikatorText.text = "yark";
			}

			yield return wfs_03;
			IndikatorTest.SetActive (false);
		}
	}



	/// <summary>
	/// Entry 7 forwards held up and down to the player controller's camera-root methods.
	/// </summary>
	void CameraUp() {
		Menu_Script.Player_Controller.PlayerCamera_Root_Up ();
	}
	void CameraDown () {

		Menu_Script.Player_Controller.PlayerCamera_Root_Down ();		
	}
}
