/*
 * Drives the main and pause menu each frame from the keyboard, legacy Unity axes and buttons, the
 * GamePad_Manager wrapper or the controlsNew action map, picked by the KeyManager.NewGamepadInput
 * and New_Input_Mode flags. Update turns input into calls to Up, Down, Left, Right, Action and
 * BackFunc. These dispatch on the shared Menu_ID state (0 for the top list, then 1, 2, 3, 4, 6, 7
 * and 60 to 62 for sub-blocks) and on per-screen selection indices. Each sub-block's _On method
 * sets Menu_ID and shows the block, the back button and the dark backdrop, and its _Off method
 * returns Menu_ID to 0 and hides them. Gamepad buttons polled as held states become single presses
 * through the ...ButtonState flags.
 */
using UnityEngine;

public partial class MenuScriptMain : MonoBehaviour
{
	private void Update()
	{
		// shaderTime adds unscaled time, so the shader clock keeps running while timeScale is 0 or
		// 8. It wraps to exactly 0 at 50: 49.99 plus a 0.02 frame gives 50.01, which resets to 0,
		// not 0.01.
		this.shaderTime += Time.unscaledDeltaTime;
		if (this.shaderTime >= 50f)
		{
			this.shaderTime = 0f;
		}
		Shader.SetGlobalFloat("_MyTime_Shader", this.shaderTime);
		if (this.Menu_On)
		{
			// Mouse movement past 0.05 on either axis, in either direction, unlocks the cursor.
			// The horizontal keys and sticks below lock it again.
			if (Input.GetAxis(KeyManager.Mouse_X) >= 0.05f || Input.GetAxis(KeyManager.Mouse_Y) >= 0.05f || Input.GetAxis(KeyManager.Mouse_X) <= -0.05f || Input.GetAxis(KeyManager.Mouse_Y) <= -0.05f)
			{
				this.LockCursore_Off();
			}
			if (this.Audio_Source_Music_Cassete.isPlaying)
			{
				// While music plays, the cassette track label is refreshed at most once every 0.2
				// unscaled seconds rather than every frame.
				this.Music_Cassete_Timer -= Time.unscaledDeltaTime;
				if (this.Music_Cassete_Timer <= 0f)
				{
					this.TrackName_And_Time();
					this.Music_Cassete_Timer = 0.2f;
				}
			}
		}
		// Holding F and U and pressing C enables TimeControl. The activeSelf check stops later
		// presses from calling OnTeleports again.
		if (!this.TimeControl.activeSelf && Input.GetKey(KeyCode.F) && Input.GetKey(KeyCode.U) && Input.GetKeyDown(KeyCode.C))
		{
			this.TimeControl.SetActive(true);
			this.TimeControl_Enable_Teleports.OnTeleports();
			Debug.Log("TimeControl 1");
		}
		if (this.TimeControl.activeSelf)
		{
			// While TimeControl is active, holding T runs the game at 8x speed and releasing T
			// restores 1x.
			if (Input.GetKeyDown(KeyCode.T))
			{
				Time.timeScale = 8f;
			}
			if (Input.GetKeyUp(KeyCode.T))
			{
				Time.timeScale = 1f;
			}
			if (Input.GetKeyDown(KeyCode.L))
			{
				// Each object is flipped on its own, so if the two start in different states they
				// stay opposite.
				this.ProfilerGO.SetActive(!this.ProfilerGO.activeSelf);
				this.SteamAchActivator.SetActive(!this.SteamAchActivator.activeSelf);
			}
		}
		if (!KeyManager.NewGamepadInput)
		{
			if ((Input.GetKeyDown(KeyManager.Photomode_Key) || Input.GetButtonDown(KeyManager.Photomode_Gamepad)) && this.Player_Controller)
			{
				this.Photomode_On_OFF();
			}
		}
		else
		{
			if (Input.GetKeyDown(KeyManager.Photomode_Key) && this.Player_Controller)
			{
				this.Photomode_On_OFF();
			}
			// GetButton and IsPressed are polled every frame. PhotoButtonState holds the last
			// frame's value, so photo mode toggles only on the frame the button goes down and not
			// for as long as it is held. Each ...ButtonState flag below works the same way.
			if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.Back, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.PhotoButton.IsPressed()))
			{
				if (!this.PhotoButtonState && this.Player_Controller)
				{
					this.Photomode_On_OFF();
				}
				this.PhotoButtonState = true;
			}
			else
			{
				this.PhotoButtonState = false;
			}
		}
		// Menu open and close input is handled only once FactGlavaNumber or FactGlavaNumber_DLC is
		// nonzero; while both are 0 these keys do nothing.
		if (this.FactGlavaNumber != 0 || this.FactGlavaNumber_DLC != 0)
		{
			if (!KeyManager.NewGamepadInput)
			{
				// In the legacy path one press of BackKey or Menu_Gamepad reaches MenuOn_Func and
				// then MenuOff_Func in the same frame. Their Menu_On, Menu_OnOff_Pause and Menu_ID
				// guards decide which of them acts.
				if (Input.GetButtonDown(KeyManager.Menu_Gamepad) || Input.GetKeyDown(KeyManager.BackKey))
				{
					this.MenuOn_Func();
				}
				if (Input.GetButtonDown(KeyManager.Back) || Input.GetKeyDown(KeyManager.BackKey) || Input.GetButtonDown(KeyManager.Menu_Gamepad))
				{
					this.MenuOff_Func();
				}
			}
			else
			{
				if (Input.GetKeyDown(KeyManager.BackKey) && this.CanMenuOnOff())
				{
					this.MenuOn_Func();
				}
				// Start uses MenuButtonState for opening and a separate MenuButtonState2 for
				// closing, so each handler sees its own rising edge. Both are checked in the same
				// frame, and CanMenuOnOff gates each of them.
				if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.Start, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.StartButton.IsPressed()))
				{
					if (!this.MenuButtonState && this.CanMenuOnOff())
					{
						this.MenuOn_Func();
					}
					this.MenuButtonState = true;
				}
				else
				{
					this.MenuButtonState = false;
				}
				if (Input.GetKeyDown(KeyManager.BackKey) && this.CanMenuOnOff())
				{
					this.MenuOff_Func();
				}
				if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.BackButton.IsPressed()))
				{
					if (!this.MenuBackButtonState2 && this.CanMenuOnOff())
					{
						this.MenuOff_Func();
					}
					this.MenuBackButtonState2 = true;
				}
				else
				{
					this.MenuBackButtonState2 = false;
				}
				if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.Start, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.StartButton.IsPressed()))
				{
					if (!this.MenuButtonState2 && this.CanMenuOnOff())
					{
						this.MenuOff_Func();
					}
					this.MenuButtonState2 = true;
				}
				else
				{
					this.MenuButtonState2 = false;
				}
			}
		}
		if (this.Menu_On)
		{
			// While the glow sprite uses SpriteNoise and KeyPause is off, AnyKeyFunc runs every
			// frame. BackFunc checks the same material to choose between leaving settings and
			// starting KeySetReset.
			if (this.SpriteKeysGlow.sharedMaterial == this.SpriteNoise && !this.KeyPause)
			{
				this.AnyKeyFunc();
			}
			// This timer uses scaled deltaTime, unlike the timers above. The 2 second resolution
			// check therefore stops while timeScale is 0 and runs 8 times faster while T is held.
			this.TimerResol -= Time.deltaTime;
			if (this.TimerResol <= 0f)
			{
				this.CheckResolution();
				this.TimerResol = 2f;
			}
			if (!this.KeyPause)
			{
				if (!KeyManager.NewGamepadInput)
				{
					if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey))
					{
						this.Action();
					}
				}
				else
				{
					if (Input.GetKeyDown(KeyManager.EnterKey) || Input.GetButtonDown("EnterAbsolute"))
					{
						this.Action();
					}
					if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton_Syst, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.EnterAct.IsPressed()))
					{
						// On settings page 4, where Action changes key bindings, the gamepad use
						// button does not call Action. The keyboard EnterKey and the EnterAbsolute
						// button still do.
						if (!this.UseButtonState && this.Settings_ID != 4)
						{
							this.Action();
						}
						this.UseButtonState = true;
					}
					else
					{
						this.UseButtonState = false;
					}
				}
			}
			if (!KeyManager.NewGamepadInput)
			{
				if (Input.GetButtonDown(KeyManager.Back) || Input.GetKeyDown(KeyManager.BackKey))
				{
					this.BackFunc();
				}
			}
			else
			{
				if (Input.GetKeyDown(KeyManager.BackKey))
				{
					this.BackFunc();
				}
				if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.B, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.BackButton.IsPressed()))
				{
					// MenuOff_Func above clears Menu_On, so a B press that closes the menu from
					// the top level skips this block. Inside a sub-block (Menu_ID not 0),
					// MenuOff_Func does nothing and the same press runs BackFunc here.
					if (!this.MenuBackButtonState3)
					{
						this.BackFunc();
					}
					this.MenuBackButtonState3 = true;
				}
				else
				{
					this.MenuBackButtonState3 = false;
				}
			}
			// Navigation is ignored while KeyPause is set or the load screen is showing.
			if (!this.KeyPause && !this.LoadScreen.activeSelf)
			{
				if (Input.GetKeyDown(KeyManager.UpKey) || Input.GetKeyDown(KeyManager.ForwMovKey))
				{
					this.Up();
				}
				if (Input.GetKeyDown(KeyManager.DownKey) || Input.GetKeyDown(KeyManager.BackMovKey))
				{
					this.Down();
				}
				// Horizontal moves lock the cursor before moving; vertical moves do not touch it.
				if (Input.GetKeyDown(KeyManager.LeftKey) || Input.GetKeyDown(KeyManager.LeftMovKey))
				{
					this.LockCursore_On();
					this.Left();
				}
				if (Input.GetKeyDown(KeyManager.RightKey) || Input.GetKeyDown(KeyManager.RightMovKey))
				{
					this.LockCursore_On();
					this.Right();
				}
				if (!KeyManager.NewGamepadInput)
				{
					// A legacy axis counts as a press once it passes ±0.4. The Left, Right, Up and
					// Down flags turn a held stick into one step per push.
					if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f)
					{
						if (!this.LeftButton)
						{
							this.LockCursore_On();
							this.Left();
						}
						this.LeftButton = true;
					}
					else
					{
						this.LeftButton = false;
					}
					if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f)
					{
						if (!this.RightButton)
						{
							this.LockCursore_On();
							this.Right();
						}
						this.RightButton = true;
					}
					else
					{
						this.RightButton = false;
					}
					if (Input.GetAxis(KeyManager.UpDown) >= 0.4f)
					{
						if (!this.UpButton)
						{
							this.Up();
						}
						this.UpButton = true;
					}
					else
					{
						this.UpButton = false;
					}
					if (Input.GetAxis(KeyManager.UpDown) <= -0.4f)
					{
						if (!this.DownButton)
						{
							this.Down();
						}
						this.DownButton = true;
						return;
					}
					this.DownButton = false;
					return;
				}
				else
				{
					// LB and RB call LeftSettings and RightSettings only while the settings block
					// (Menu_ID 3) is open.
					if (this.Menu_ID == 3)
					{
						if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.LB, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.LeftButton.IsPressed()))
						{
							if (!this.LBButtonState)
							{
								this.LockCursore_On();
								this.LeftSettings();
							}
							this.LBButtonState = true;
						}
						else
						{
							this.LBButtonState = false;
						}
						if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.RB, PlayerIndex.One)) || (KeyManager.New_Input_Mode && this.controlsNew != null && this.controlsNew.Menu_System.RightButton.IsPressed()))
						{
							if (!this.RBButtonState)
							{
								this.LockCursore_On();
								this.RightSettings();
							}
							this.RBButtonState = true;
						}
						else
						{
							this.RBButtonState = false;
						}
					}
					Vector2 menuSelect = Vector2.zero;
					Vector2 leftStick = Vector2.zero;
					// If the new input mode is off or controlsNew is null, both vectors stay zero
					// and only the GamePad_Manager checks can fire.
					if (KeyManager.New_Input_Mode && this.controlsNew != null)
					{
						menuSelect = this.controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
						leftStick = this.controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
					}
					// The new map needs 0.6 on the left stick but only 0.4 on MenuSelect. For
					// example, an x of -0.5 on the stick moves nothing, while the same value on
					// MenuSelect moves left.
					if ((!KeyManager.New_Input_Mode && (GamePad_Manager.GetAxis(CAxis.DX, PlayerIndex.One) <= -0.4f || GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f)) || (KeyManager.New_Input_Mode && (menuSelect.x <= -0.4f || leftStick.x <= -0.6f)))
					{
						if (!this.LeftButton)
						{
							this.LockCursore_On();
							this.Left();
						}
						this.LeftButton = true;
					}
					else
					{
						this.LeftButton = false;
					}
					if ((!KeyManager.New_Input_Mode && (GamePad_Manager.GetAxis(CAxis.DX, PlayerIndex.One) >= 0.4f || GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f)) || (KeyManager.New_Input_Mode && (menuSelect.x >= 0.4f || leftStick.x >= 0.6f)))
					{
						if (!this.RightButton)
						{
							this.LockCursore_On();
							this.Right();
						}
						this.RightButton = true;
					}
					else
					{
						this.RightButton = false;
					}
					// In the legacy gamepad branch the left stick's Y is read with the opposite
					// sign to the d-pad. Up fires for DY >= 0.4 or LY <= -0.4, and Down fires for
					// the reverse signs.
					if ((!KeyManager.New_Input_Mode && (GamePad_Manager.GetAxis(CAxis.DY, PlayerIndex.One) >= 0.4f || GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.4f)) || (KeyManager.New_Input_Mode && (menuSelect.y >= 0.4f || leftStick.y >= 0.6f)))
					{
						if (!this.UpButton)
						{
							this.Up();
						}
						this.UpButton = true;
					}
					else
					{
						this.UpButton = false;
					}
					if ((!KeyManager.New_Input_Mode && (GamePad_Manager.GetAxis(CAxis.DY, PlayerIndex.One) <= -0.4f || GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.4f)) || (KeyManager.New_Input_Mode && (menuSelect.y <= -0.4f || leftStick.y <= -0.6f)))
					{
						if (!this.DownButton)
						{
							this.Down();
						}
						this.DownButton = true;
						return;
					}
					this.DownButton = false;
					return;
				}
			}
		}
	}

	public void MenuOn_Func()
	{
		// The menu opens only when it is closed and outside the Menu_OnOff_Pause window, so
		// repeated calls do not rerun MenuOn.
		if (!this.Menu_OnOff_Pause && !this.Menu_On)
		{
			this.Menu_On = true;
			this.MenuOn();
		}
	}

	public void MenuOff_Func()
	{
		// The menu closes only from the top level list (Menu_ID 0) and never on game over.
		// BackButtonPauseCorut is started before Menu_On is cleared.
		if (!this.Menu_OnOff_Pause && this.Menu_On && this.Menu_ID == 0 && !this.GameOver)
		{
			base.StartCoroutine(this.BackButtonPauseCorut());
			this.Menu_On = false;
			this.MenuOff();
		}
	}

	public void Action()
	{
		// This gate covers only the Menu_ID 4, 1, 2, 7 and 0 branches. The settings, addition,
		// cassette and quit branches after it run whether or not the load screen, ButtonControl,
		// CanAct_Control and CanAct checks pass.
		if (!this.LoadScreen.activeSelf && this.ButtonControl && this.CanAct_Control && this.CanAct)
		{
			// The checks are separate ifs, so a handler that changes Menu_ID is seen by the later
			// checks in the same call. For example, SettingsGame_On sets Menu_ID 3 with
			// Settings_ID 1 and Settings_1_ID 0, so the settings block below runs but matches none
			// of its cases.
			if (this.Menu_ID == 4 && !this.CreatorsBlockPause)
			{
				this.CreatorsBlock_Act();
			}
			// Further presses are ignored until the enter sound finishes, so LoadLevel_FromList is
			// not reached again while it plays.
			if (this.Menu_ID == 1 && !this.EnterLevel_Sound.isPlaying)
			{
				this.EnterLevel_Sound.Play();
				this.RestartModes_Off();
				this.SaveController.DeletePhrase_Talk();
				PlayerPrefs.SetInt("RestartMode", 0);
				this.AudioLowPass_Mode = true;
				this.MedicBlock_Subtitles = 0;
				this.LoadLevel_FromList();
			}
			if (this.Menu_ID == 2 && this.DeleteGame_ID == 1)
			{
				this.DeleteGame_Func();
			}
			if (this.Menu_ID == 7)
			{
				this.RestartModes_Off();
				this.LoadDLC_FromList();
			}
			if (this.Menu_ID == 0)
			{
				if (this.MenuMain_ID == 0)
				{
					this.NewGame_Continue();
				}
				if (this.MenuMain_ID == 1 && this.Glava_ID >= 1)
				{
					this.LoadGame_On();
				}
				// The delete entry acts only when its TextMesh colour equals ColorText_On; any
				// other colour leaves it inert.
				if (this.MenuMain_ID == 2 && this.MenuMain_List[2].gameObject.GetComponent<TextMesh>().color == this.ColorText_On)
				{
					this.DeleteGame_On();
				}
				if (this.MenuMain_ID == 3)
				{
					this.SettingsGame_On();
				}
				if (this.MenuMain_ID == 4)
				{
					this.Creators_On();
				}
				if (this.MenuMain_ID == 6 && this.Menu_ID != 6)
				{
					this.AdditionBlock_On();
				}
				if (this.MenuMain_ID == 7)
				{
					this.LoadDLC_On();
				}
			}
		}
		if (this.Menu_ID == 3)
		{
			if (this.Settings_ID == 1 && this.Settings_1_ID == 1)
			{
				// The resolution row applies only when its first child label's colour differs from
				// ColorText_On.
				this.ListChild = this.Settings_1_List[this.Settings_1_ID].gameObject.transform.GetChild(0);
				if (this.ListChild.gameObject.GetComponent<TextMesh>().color != this.ColorText_On)
				{
					this.ResolSet();
				}
			}
			if (this.Settings_ID == 4)
			{
				// In key category 0, rows 0, 9 and the last row do not go to ChangeKey. In
				// category 1 every row, the last one included, goes to ChangeKey.
				if ((this.Settings_3_ID != 0 && this.Settings_3_ID != 9 && this.Settings_3_ID != this.Settings_3_List.Length - 1 && this.KeyCategory == 0) || this.KeyCategory == 1)
				{
					this.ChangeKey();
				}
				// The last row also calls DefaultKeys, in either category.
				if (this.Settings_3_ID == this.Settings_3_List.Length - 1)
				{
					this.DefaultKeys();
				}
			}
		}
		if (this.Menu_ID == 6)
		{
			// Addition_ID 0, 1 and 2 open the models, gallery and audio blocks; AddElement_Pause
			// blocks all three.
			if (this.MenuMain_ID == 6 && this.Addition_ID == 0 && !this.AddElement_Pause)
			{
				this.ModelsBlock_On();
			}
			if (this.MenuMain_ID == 6 && this.Addition_ID == 1 && !this.AddElement_Pause)
			{
				this.GalleryBlock_On();
			}
			if (this.MenuMain_ID == 6 && this.Addition_ID == 2 && !this.AddElement_Pause)
			{
				this.AudioBlock_On();
			}
		}
		if (this.Menu_ID == 62)
		{
			this.PlayMusicCassete();
		}
		// The DualSense state and gamepad vibration are reset before the application quits.
		if (this.Menu_ID == 0 && this.MenuMain_ID == 5)
		{
			Debug.Log("Quit Game");
			this.Vibro_Gamepad.DualSenseReset();
			this.Vibro_Gamepad.Vibro_Null();
			Application.Quit();
		}
	}

	public void BackFunc()
	{
		// Back does nothing while the load screen is up. Otherwise the back sound plays even when
		// Menu_ID matches none of the branches, such as 0.
		if (!this.LoadScreen.activeSelf)
		{
			if (this.Menu_ID == 1)
			{
				this.LoadGame_Off();
			}
			if (this.Menu_ID == 2)
			{
				this.DeleteGame_Off();
			}
			if (this.Menu_ID == 3)
			{
				if (this.SpriteKeysGlow.sharedMaterial != this.SpriteNoise)
				{
					this.SettingsGame_Off();
				}
				if (this.SpriteKeysGlow.sharedMaterial == this.SpriteNoise)
				{
					base.StartCoroutine(this.KeySetReset());
				}
			}
			if (this.Menu_ID == 4)
			{
				this.Creators_Off();
			}
			if (this.Menu_ID == 6)
			{
				this.AdditionBlock_Off();
			}
			if (this.Menu_ID == 60)
			{
				this.ModelsBlock_Off();
			}
			if (this.Menu_ID == 61)
			{
				this.GalleryBlock_Off();
			}
			if (this.Menu_ID == 62)
			{
				this.AudioBlock_Off();
			}
			if (this.Menu_ID == 7)
			{
				this.LoadDLC_Off();
			}
			this.MenuShaderUpdate.Back_Sound();
		}
	}

	public void LoadGame_On()
	{
		// The enter sound plays only when arriving from another screen, so reopening the same
		// block is silent. The same check appears in each _On method.
		if (this.Menu_ID != 1)
		{
			this.MenuShaderUpdate.Enter_Sound();
		}
		this.Menu_ID = 1;
		// Each sub-block is placed at local z 0 when opened, and its _Off method moves it back to
		// z 10 (20 for the creators block) as well as deactivating it.
		this.LoadGameBlock.localPosition = new Vector3(0f, 0f, 0f);
		this.LoadGameBlock.gameObject.SetActive(true);
		this.BackButton.gameObject.SetActive(true);
		// The selection resets to the first level of the first chapter on every open.
		this.Levels_Vertical_ID = 1;
		this.Levels_Horizontal_ID = 1;
		this.GlowTransformLoadLevel();
		this.LevelsButton();
		if (this.DemoMenuGO.gameObject.activeSelf)
		{
			this.DemoMenuGO.GlowTransformLoadLevel();
		}
		this.BlackTone_When_Options.SetActive(true);
		this.PostProcessController.SendMessage("Menu_Dof_Dist_1");
	}

	public void LevelsButton()
	{
		// Index 0 of Levels_List and of each LevelButton array is skipped throughout, because
		// chapters and levels are 1-based.
		for (int i = 1; i < this.Levels_List.Length; i++)
		{
			for (int j = 1; j < this.Levels_List[i].LevelButton.Length; j++)
			{
				this.Levels_List[i].LevelButton[j].gameObject.SetActive(false);
			}
		}
		// Chapters before Glava_ID show every button, and chapter Glava_ID shows buttons up to
		// Level_ID. With Glava_ID 3 and Level_ID 2, all of chapters 1 and 2 show plus buttons 1
		// and 2 of chapter 3. Glava_ID must stay below Levels_List.Length for this indexing to
		// hold.
		for (int k = 1; k < this.Glava_ID + 1; k++)
		{
			for (int l = 1; l < this.Levels_List[k].LevelButton.Length; l++)
			{
				if (k <= this.Glava_ID - 1)
				{
					this.Levels_List[k].LevelButton[l].gameObject.SetActive(true);
				}
				if (k == this.Glava_ID && l <= this.Level_ID)
				{
					this.Levels_List[k].LevelButton[l].gameObject.SetActive(true);
				}
			}
		}
		// The chapter labels are MenuAnyWords 11 to 23. All are hidden, then 11 up to 10 +
		// Glava_ID are shown, for example 11 to 13 when Glava_ID is 3.
		for (int m = 11; m < 24; m++)
		{
			this.MenuAnyWords[m].gameObject.SetActive(false);
		}
		for (int n = 11; n < 11 + this.Glava_ID; n++)
		{
			this.MenuAnyWords[n].gameObject.SetActive(true);
		}
	}

	public void Check_Down_Glava_ID()
	{
		// Picks the lowest DLC chapter, checking 1 to 3, whose Glava_ID_DLC flag is 1. If none is
		// 1, DLC_Vertical_ID keeps its previous value.
		if (this.Glava_ID_DLC[1] == 1)
		{
			this.DLC_Vertical_ID = 1;
			return;
		}
		if (this.Glava_ID_DLC[2] == 1)
		{
			this.DLC_Vertical_ID = 2;
			return;
		}
		if (this.Glava_ID_DLC[3] == 1)
		{
			this.DLC_Vertical_ID = 3;
		}
	}

	public void Check_Up_Glava_ID()
	{
		// Works like Check_Down_Glava_ID but picks the highest flagged chapter, checking 3 down to
		// 1.
		if (this.Glava_ID_DLC[3] == 1)
		{
			this.DLC_Vertical_ID = 3;
			return;
		}
		if (this.Glava_ID_DLC[2] == 1)
		{
			this.DLC_Vertical_ID = 2;
			return;
		}
		if (this.Glava_ID_DLC[1] == 1)
		{
			this.DLC_Vertical_ID = 1;
		}
	}

	public void LoadDLC_On()
	{
		// Each DLC chapter's reached level is raised to at least 1, so DLC_Button always finds a
		// first level to show.
		if (this.Level_ID_DLC[1] <= 0)
		{
			this.Level_ID_DLC[1] = 1;
		}
		if (this.Level_ID_DLC[2] <= 0)
		{
			this.Level_ID_DLC[2] = 1;
		}
		if (this.Level_ID_DLC[3] <= 0)
		{
			this.Level_ID_DLC[3] = 1;
		}
		if (this.Menu_ID != 7)
		{
			this.MenuShaderUpdate.Enter_Sound();
		}
		this.Menu_ID = 7;
		this.LoadDLCBlock.localPosition = new Vector3(0f, 0f, 0f);
		this.LoadDLCBlock.gameObject.SetActive(true);
		this.BackButton.gameObject.SetActive(true);
		this.Check_Down_Glava_ID();
		this.DLC_Horizontal_ID = 1;
		this.GlowTransformLoadDLC();
		this.DLC_Button();
		this.BlackTone_When_Options.SetActive(true);
	}

	public void DLC_Button()
	{
		for (int i = 1; i < this.DLC_List.Length; i++)
		{
			for (int j = 1; j < this.DLC_List[i].DLCButton.Length; j++)
			{
				this.DLC_List[i].DLCButton[j].gameObject.SetActive(false);
			}
		}
		// The loop bound comes from Glava_ID_DLC, so DLC_List and Level_ID_DLC must be at least
		// that long. Within a chapter, buttons up to Level_ID_DLC[k] are shown, and button 1 is
		// shown whenever the chapter has one, whatever the unlock flag says.
		for (int k = 1; k < this.Glava_ID_DLC.Length; k++)
		{
			for (int l = 1; l < this.DLC_List[k].DLCButton.Length; l++)
			{
				if (l <= this.Level_ID_DLC[k])
				{
					this.DLC_List[k].DLCButton[l].gameObject.SetActive(true);
				}
				this.DLC_List[k].DLCButton[1].gameObject.SetActive(true);
			}
		}
		// Labels 30 to 32 follow the unlock flags of DLC chapters 1 to 3.
		for (int m = 30; m < 33; m++)
		{
			this.MenuAnyWords[m].gameObject.SetActive(false);
		}
		if (this.Glava_ID_DLC[1] == 1)
		{
			this.MenuAnyWords[30].gameObject.SetActive(true);
		}
		if (this.Glava_ID_DLC[2] == 1)
		{
			this.MenuAnyWords[31].gameObject.SetActive(true);
		}
		if (this.Glava_ID_DLC[3] == 1)
		{
			this.MenuAnyWords[32].gameObject.SetActive(true);
		}
	}

	public void AddLevelsCollider()
	{
		// chapterId and levelId count up with i and j, so each button gets its own 1-based array
		// position; Levels_List[2].LevelButton[3] becomes chapter 2, level 3. Each call adds
		// another BoxCollider and MenuButton_new, because AddComponent does not check for existing
		// ones.
		int chapterId = 0;
		for (int i = 1; i < this.Levels_List.Length; i++)
		{
			chapterId++;
			int levelId = 0;
			for (int j = 1; j < this.Levels_List[i].LevelButton.Length; j++)
			{
				levelId++;
				this.Levels_List[i].LevelButton[j].gameObject.AddComponent<BoxCollider>();
				MenuButton_new menuButton_new = this.Levels_List[i].LevelButton[j].gameObject.AddComponent<MenuButton_new>();
				menuButton_new.Menu_ScriptMain = base.gameObject.GetComponent<MenuScriptMain>();
				menuButton_new.Glava_ButtonId = chapterId;
				menuButton_new.Level_ButtonId = levelId;
				menuButton_new.Glava_ID = chapterId;
				menuButton_new.Level_ID = levelId;
			}
		}
		if (this.DemoMenuGO.gameObject.activeSelf)
		{
			this.DemoMenuGO.LevelsOff_Func_FromMenu();
		}
	}

	public void AddLevelsCollider_DLC()
	{
		int chapterId = 0;
		for (int i = 1; i < this.DLC_List.Length; i++)
		{
			chapterId++;
			int levelId = 0;
			for (int j = 1; j < this.DLC_List[i].DLCButton.Length; j++)
			{
				levelId++;
				// This wires the DLC buttons the same way, but only the _DLC id fields are filled
				// in.
				this.DLC_List[i].DLCButton[j].gameObject.AddComponent<BoxCollider>();
				MenuButton_new menuButton_new = this.DLC_List[i].DLCButton[j].gameObject.AddComponent<MenuButton_new>();
				menuButton_new.Menu_ScriptMain = base.gameObject.GetComponent<MenuScriptMain>();
				menuButton_new.Glava_ButtonId_DLC = chapterId;
				menuButton_new.Level_ButtonId_DLC = levelId;
			}
		}
	}

	public void LoadGame_Off()
	{
		this.Menu_ID = 0;
		this.LoadGameBlock.localPosition = new Vector3(0f, 0f, 10f);
		this.LoadGameBlock.gameObject.SetActive(false);
		this.BackButton.gameObject.SetActive(false);
		this.BlackTone_When_Options.SetActive(false);
		this.PostProcessController.SendMessage("Menu_Dof_Dist_8");
	}

	public void LoadDLC_Off()
	{
		this.Menu_ID = 0;
		this.LoadDLCBlock.localPosition = new Vector3(0f, 0f, 10f);
		this.LoadDLCBlock.gameObject.SetActive(false);
		this.BackButton.gameObject.SetActive(false);
		this.BlackTone_When_Options.SetActive(false);
	}

	public void DeleteGame_On()
	{
		if (this.Menu_ID != 2)
		{
			this.MenuShaderUpdate.Enter_Sound();
		}
		this.Menu_ID = 2;
		this.DeleteBlock.localPosition = new Vector3(0f, 0f, 0f);
		this.DeleteBlock.gameObject.SetActive(true);
		this.BackButton.gameObject.SetActive(true);
		// DeleteGame_ID restarts at 0 on each open, and Action deletes saves only once the
		// selection is 1.
		this.DeleteGame_ID = 0;
		this.GlowTransformDeleteGame();
		this.BlackTone_When_Options.SetActive(true);
	}

	public void DeleteGame_Off()
	{
		this.Menu_ID = 0;
		this.DeleteBlock.localPosition = new Vector3(0f, 0f, 10f);
		this.DeleteBlock.gameObject.SetActive(false);
		this.BackButton.gameObject.SetActive(false);
		this.BlackTone_When_Options.SetActive(false);
	}

	public void DeleteGame_Func()
	{
		// Cloud saves are deleted before local saves, and the menu is then restarted.
		this.SaveController.DeleteCloudSaves();
		this.SaveController.DeleteGameSaves();
		this.RestartMenu();
	}

	public void Creators_On()
	{
		// Action skips CreatorsBlock_Act while CreatorsBlockPause is set. This coroutine starts
		// before the block is shown.
		base.StartCoroutine(this.CreatorsBlockPauseSet());
		this.CreatorsBlockLocalization();
		if (this.Menu_ID != 4)
		{
			this.MenuShaderUpdate.Enter_Sound();
		}
		this.Menu_ID = 4;
		this.CreatorsBlock.localPosition = new Vector3(0f, 0f, 0f);
		this.CreatorsBlock.gameObject.SetActive(true);
		this.BackButton.gameObject.SetActive(true);
		this.BlackTone_When_Options.SetActive(true);
		this.PostProcessController.SendMessage("Menu_Dof_Dist_1");
		this.CreatorsBlock_ID_X = 0;
		this.CreatorsBlock_ID_Y = 0;
		this.CreatorsBlockGlow_Set();
	}

	public void Creators_Off()
	{
		this.Menu_ID = 0;
		this.CreatorsBlock.localPosition = new Vector3(0f, 0f, 20f);
		this.CreatorsBlock.gameObject.SetActive(false);
		this.BackButton.gameObject.SetActive(false);
		this.BlackTone_When_Options.SetActive(false);
		this.PostProcessController.SendMessage("Menu_Dof_Dist_8");
	}

	public void ColorCor_Enable_Save()
	{
		// The colour correction entry is the last element of both Settings_1_List and the photo
		// mode Settings. Its flag is saved to PlayerPrefs, and this path also records
		// _RobotsMuseum.
		this.Settings_1_List[this.Settings_1_List.Length - 1].gameObject.SetActive(true);
		this.PhotoMode_Comp.Settings[this.PhotoMode_Comp.Settings.Length - 1].gameObject.SetActive(true);
		PlayerPrefs.SetInt("_ColorCor_Mode", 1);
		PlayerPrefs.SetInt("_RobotsMuseum", 1);
		this._RobotsMuseum_All = true;
	}

	/// <summary>
	/// The entries are hidden without clearing "_ColorCor_Mode", so ColorCor_Enable_Simple shows
	/// them again.
	/// </summary>
	public void ColorCor_Off()
	{
		this.Settings_1_List[this.Settings_1_List.Length - 1].gameObject.SetActive(false);
		this.PhotoMode_Comp.Settings[this.PhotoMode_Comp.Settings.Length - 1].gameObject.SetActive(false);
	}

	public void ColorCor_Enable_Simple()
	{
		// GetInt returns 0 for a key that was never saved, so the entries stay hidden until
		// ColorCor_Enable_Save has run.
		if (PlayerPrefs.GetInt("_ColorCor_Mode") == 1)
		{
			this.Settings_1_List[this.Settings_1_List.Length - 1].gameObject.SetActive(true);
			this.PhotoMode_Comp.Settings[this.PhotoMode_Comp.Settings.Length - 1].gameObject.SetActive(true);
		}
	}

	public void SettingsGame_On()
	{
		if (this.Menu_ID != 3)
		{
			this.MenuShaderUpdate.Enter_Sound();
		}
		this.Menu_ID = 3;
		// Every settings index and KeyCategory resets on each open, so the screen always starts on
		// group 1, row 0.
		this.SpriteKeysGlow.enabled = false;
		this.Settings_ID = 1;
		this.Settings_1_ID = 0;
		this.Settings_1_2_ID = 0;
		this.Settings_2_ID = 0;
		this.Settings_3_ID = 0;
		this.KeyCategory = 0;
		this.Settings_4_ID = 0;
		this.Settings_5_ID = 0;
		this.SettingsBlock.localPosition = new Vector3(0f, 0f, 0f);
		this.SettingsBlock.gameObject.SetActive(true);
		this.BackButton.gameObject.SetActive(true);
		this.SettingsGroup_1.gameObject.SetActive(true);
		this.SettingsGroupSet();
		this.GlowTransformSettings();
		// ResID_Cash keeps the resolution index from the moment the settings screen opened.
		this.ResID_Cash = this.ResID;
		this.BlackTone_When_Options.SetActive(true);
		this.PostProcessController.SendMessage("Menu_Dof_Dist_1");
		this.SettingsElementLocal();
	}

	public void SettingsGame_Off()
	{
		this.Menu_ID = 0;
		// ResolReset and SettingsDescript_Off run on every close, whichever settings page was
		// showing.
		this.Settings_ID = 0;
		this.SettingsBlock.localPosition = new Vector3(0f, 0f, 10f);
		this.SettingsBlock.gameObject.SetActive(false);
		this.BackButton.gameObject.SetActive(false);
		this.ResolReset();
		this.BlackTone_When_Options.SetActive(false);
		this.PostProcessController.SendMessage("Menu_Dof_Dist_8");
		this.SettingsDescript_Off();
	}
}
