/*
 * Toggles an animated door open and closed from a use input, but only while Control is true and
 * CloseID is zero or less. Update reads the key or button, flips OpenBool and calls Act. In Mode
 * 0, Act plays the matching animation state and sound, and can also switch the light and sound and
 * the kid cutscene stats. In Mode 1, it fires a single "Action" trigger that is held off by Busy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Door_For_Lut: MonoBehaviour 
{	
	public CutScene_Controller CutScene_ContComp;

	public Key_Manager KeyManager;
	public bool Control;
	private bool UseButtonState;

	public bool Otkritka;
	public GameObject OtkritkaLight;
	public AudioSource OtkritkaSound;


	public int Mode;
	public bool Busy;

	public int Open;

	[HideInInspector]
	public bool OpenBool;
	[Header("  States  ________________________________________________________")]
	public int CloseID;
	public Animator Anim;
	[Header("  Sound  ________________________________________________________")]
	public AudioSource Sound_OpenClose;
	public AudioClip[] Sound_OpenClose_Clip;
	public bool KidStata;

	[Header("New_Input  ________________________________________________________")]
	private New_Input controlsNew;

	void Start()
	{
		if(InputManager.Instance != null)
		{
			controlsNew = InputManager.Instance.controlsNew;
		}
	}

	/// <summary>
	/// Sets the open state with no animation or sound, so the next use press flips OpenBool back to
	/// false and closes the door.
	/// </summary>
	public void OpenHard()
	{
		OpenBool = true;
		Open = 1;
	}

	public void On()
	{
		Control = true;
	}

	public void Off()
	{
		Control = false;
	}


	public void Act()
	{
		if(Mode == 0) //Active
		{
			if(OpenBool)
			{
				Open = 1;
				Anim.SetBool("Open", true);
				// Sound_OpenClose_Clip needs at least two entries: index 0 is the opening sound
				// and index 1 is the closing sound.
				Sound_OpenClose.clip = Sound_OpenClose_Clip[0];
				Sound_OpenClose.Play();

				if(Otkritka)
				{
					OtkritkaSound.Play();
					OtkritkaLight.SetActive(true);
				}
			}

			if(!OpenBool)
			{
				Open = 0;
				Anim.SetBool("Open", false);
				Sound_OpenClose.clip = Sound_OpenClose_Clip[1];
				Sound_OpenClose.Play();

				if(Otkritka)
				{
					OtkritkaSound.Stop();
					OtkritkaLight.SetActive(false);
				}
			}

			if(KidStata)
			{
				CutScene_ContComp.Stats_Activation_Kid();
			}
		}

		// Mode 1 ignores OpenBool, and presses are dropped until Busy is cleared.
		if(Mode == 1) //Trigger
		if(Busy == false)
		{
			Anim.SetTrigger("Action");
			Busy = true;
		}
	}

	/// <summary>
	/// Busy is set back to false only here, so Mode 1 stays locked until this runs.
	/// </summary>
	void BusyFalse()
	{
		Busy = false;
	}

	void Update () 
	{

		if(Control == true) if(CloseID <= 0)
		{
				
				if(KeyManager.NewGamepadInput == false)
				{
				if(Input.GetButtonDown(KeyManager.Enter) || (Input.GetKeyDown(KeyManager.EnterKey)))
				{	OpenBool = !OpenBool;
					Act();
				}
				}
				else
				{
					if(Input.GetKeyDown(KeyManager.EnterKey))
					{
						OpenBool = !OpenBool;
						Act();
					}
					// Both checks report a held button, so UseButtonState lets the door toggle
					// once per press instead of on every frame the button is held.
					if((KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(KeyManager.GP_UseButton) || (KeyManager.New_Input_Mode == true && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed())))
					{
						if(UseButtonState == false)
						{
							OpenBool = !OpenBool;
							Act();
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
