/*
 * Implements a locker the player can hide in. DoorActFunc opens the door, and in AutomaticMode
 * PauseCorut moves the player inside through the pose and look targets, disables the character
 * controller and marks InLocker. Holding use for a second then calls PlayerExit, which reverses
 * these steps. While the player hides with WaitTimer set, a once-per-second check can make the bot
 * at Elements_Act[Bot_ID] hear a sound at TargetHeart, and Enemy_TakeUs and Enemy_HolostOpen pull
 * the player out or open the locker without them. Pause blocks new actions while a sequence runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Events;
using UnityEngine.Playables;

public class DoorScript : MonoBehaviour
{
	/// <summary>
	/// Previous-frame pressed states of the use button, so the code reacts only on press and
	/// release edges.
	/// </summary>
	private bool UseButtonState, UseButtonUpState;

	public NPC_Trigger NPCTrigger;
	public Buratino_Controller BuratinoController;
	public float NPC_TriggerTime;

	public PlayerController Player_Controller;
	public Key_Manager KeyManager;
	public bool Control;
    public Animator AnimatorControl;

	public bool Open;
	public bool Pause;

	public bool LockerGetOut;
    public Transform PoseTarget1;
    public Transform PoseTarget2;
	public Transform LookTarget1;
	public Transform LookTarget2;

	public Transform Pose_For_Enemy;
	public Transform Pose_Tar_AfterEnemy;
	public Transform Camera_Tar_AfterEnemy;


	public Transform LookTargetEnemy;

    public bool AutomaticMode;


	[Header(" Exit Press E   ________________________________________________________")]
	public float Exit;
	public bool DetectorState;

	[Header(" WaitTimer   ________________________________________________________")]
	public bool WaitTimer;
    public Transform TargetHeart;
	public int Bot_ID = -1;
	public float TimerWait = 1;
	/// <summary>
	/// Count of consecutive one-second checks with the bot within 4 units; TimerWait_Predel is the
	/// count that triggers BotHeartAct.
	/// </summary>
	public int TimerWait_Fin;
	public int TimerWait_Predel;
	public bool BotInTrigger;


	[Header(" Sound  ________________________________________________________")]
	public AudioSource SoundOpen, SoundOpen2, SoundClose, Sound_TakeUs;


	[Header("New_Input  ________________________________________________________")]
	private New_Input controlsNew;
	void Start()
	{
		if (InputManager.Instance != null)
		{
			controlsNew = InputManager.Instance.controlsNew;
		}
	}

	IEnumerator PlayerExit()
	{
		Pause = true;
		TimerWait_Fin = 0;

		// Remembers whether the detector was out, so DownItemTake is called once control returns.
		DetectorState = Player_Controller.InventarController.DetectorState;
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.InventarController.InventarReset();
        if (!Player_Controller.InventarController.MedicState)
        {
			Player_Controller.HandsAnimator.SetBool("DoorOpenInside", true);
			Player_Controller.CameraAnimator.SetTrigger("CameraSetKey");
		}

		Player_Controller.CameraControl = false;
		Player_Controller.CameraTarget = LookTarget2;

		Player_Controller.SitState = false;

		yield return wfs_05;


		Player_Controller.PlayerPoseControl = false;
		Player_Controller.PlayerPoseTarget = PoseTarget1;
		yield return new WaitForSeconds(0.8f);
		Player_Controller.InventarController.PlayerBusy = false;
		// Restores the look-down limit that PauseCorut lowered to 46.
		Player_Controller.MouseLook.DownPredel = 75;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.controller.enabled = true;
		Player_Controller.InventarController.InLocker = false;
		Player_Controller.CameraAnimator.SetBool("CameraZoom", false);

		TimerWait_Fin = 0;

		if (DetectorState == true)
		{
			Player_Controller.InventarController.DownItemTake();
		}

		yield return wfs_02;
		AnimatorControl.SetFloat("Speed", 1.5f);
		AnimatorControl.SetBool("LockerOpen", false);

		// Pause clears before the closing sound, so DoorActFunc can run again about 0.2 s before
		// this sequence ends.
		Pause = false;

		yield return wfs_02;

		SoundClose_Play();

		TimerWait_Fin = 0;

	}

	IEnumerator PauseCorut()
	{
		// Integer Random.Range excludes the maximum, so the limit is 5 or 6 checks.
		TimerWait_Predel = UnityEngine.Random.Range(5, 7);

		Player_Controller.SitState = false;
		Pause = true;
		DetectorState = Player_Controller.InventarController.DetectorState;

		Player_Controller.InventarController.InLocker = true;
		Player_Controller.InventarController.Locker_Enemy_Pose = Pose_For_Enemy;
		// Registers this locker and its enemy pose with the inventory, so other code can reach the
		// current hiding place.
		Player_Controller.InventarController.Locker_Component = GetComponent<DoorScript>();


		if (!Player_Controller.InventarController.MedicState)
		{
			Player_Controller.CameraAnimator.SetTrigger("EnterLockerCamera");
		}

		Player_Controller.InventarController.InventarReset();
		Player_Controller.InventarController.PlayerBusy = true;



        if (!Player_Controller.InventarController.MedicState)
        {
			Player_Controller.HandsAnimator.SetBool("DoorOpen", true);
		}

		Player_Controller.controller.enabled = false;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.PoseLerpSpeed = 1;
		Player_Controller.PlayerPoseTarget = PoseTarget1;
		Player_Controller.CameraControl = false;
		Player_Controller.CameraTarget = LookTarget1;

		Player_Controller.MouseLook.DownPredel = 46;


		yield return wfs_05;


		TimerWait_Fin = 0;
		// After 0.5 s the player moves on to PoseTarget2, with a slower camera lerp of 0.3 for one
		// second.
		Player_Controller.CameraTarget = LookTarget2;
		Player_Controller.CameraLerpSpeed = 0.3f;
		Player_Controller.PlayerPoseTarget = PoseTarget2;
		yield return wfs_1;
		Player_Controller.CameraLerpSpeed = 1;
		AnimatorControl.SetFloat("Speed", 1.2f);
		AnimatorControl.SetBool("LockerOpen", false);
		Player_Controller.CameraAnimator.SetBool("CameraZoom", false);
		Player_Controller.InventarController.PlayerBusy = false;
		

		if (DetectorState == true)
		{
			Player_Controller.InventarController.DownItemTake();
		}

		Pause = false;

		yield return wfs_03;

		// Camera control is not returned if an enemy pull-out started meanwhile;
		// Enemy_TakeUs_Corut restores it itself.
		if (!LockerGetOut)
		{
			Player_Controller.CameraControl = true;
		}

		yield return wfs_02;

		SoundClose_Play();
		TimerWait_Fin = 0;

	}
	
	IEnumerator PauseCorutSimple()
	{
		// Non-automatic doors only block input for one second and leave Open set.
		Pause = true;

		yield return wfs_1;
		

		Pause = false;
	}

	IEnumerator HardWalkFromLocker()
    {
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().Hard_Target = TargetHeart.transform;
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().HardTarget_Walk = true;
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().Hard_Target_Mode = true;
		// The bot walks to TargetHeart in hard-target mode for 5 s, and then the mode is cleared.
		yield return wfs_5;
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;
	}

	public void CheckBotDist()
	{

		// Called once per second from Update. For example, with TimerWait_Predel 5 the bot must
		// stay within 4 units for five checks in a row, and any check outside that range resets
		// the count.
		if ((Vector3.Distance(Player_Controller.PlayerTR.position, Player_Controller.CutSceneController.Elements_Act[Bot_ID].transform.position)) <= 4)
		{
			TimerWait_Fin += 1;

			if (TimerWait_Fin >= TimerWait_Predel) 
			{
				if ( Player_Controller.CutSceneController.HardWalkFromLocker == true)
				{
					StartCoroutine(HardWalkFromLocker());
				}

				BotHeartAct();
				TimerWait_Fin = 0;
			}
		}
		else
		{
			TimerWait_Fin = 0;
		}
	}

	public void BotHeartAct()
    {
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().BotHear_OtherSound(TargetHeart.transform.position);
	}


	public bool Check_MenuPause()
    {
        // True only when the key manager and its menu script exist, no menu or pause is active and
        // the inventory is closed; a missing KeyManager gives false.
        if (KeyManager && KeyManager.Menu_Script && !KeyManager.Menu_Script.Menu_On && !KeyManager.Menu_Script.PauseAct 
			&& !Player_Controller.InventarController.InventarOn)
		{
			return true;
        }
        else
        {
			return false;
        }
    }

	public void DoorActFunc()
	{

		if ( Check_MenuPause() == true)
		{
			// Entering is refused while reloading, healing or flying the drone, or when the player
			// cannot hide.
			if (Player_Controller.CanHideLocker == true && !Player_Controller.InventarController.ReloadGunState && !Player_Controller.InventarController.ReloadUziState && !Player_Controller.InventarController.MedicState)
			{

				// Because Open must be false, an occupied locker cannot be entered again, so the
				// use press that starts the exit hold does nothing here.
				if (Open == false && Pause == false && !Player_Controller.InventarController.DronState)
				{
					AnimatorControl.SetFloat("Speed", 1);
					AnimatorControl.SetBool("LockerOpen", true);
					SoundOpen_Play();

					if (AutomaticMode == true)
					{
						StartCoroutine(PauseCorut());
					}
					else
					{
						StartCoroutine(PauseCorutSimple());
					}


					Open = true;
				}
			}
		}

	}
	
	
	
	
	void Update()
	{
		// A bot counted in the trigger for 5 s has its locker target aborted.
		if (BotInTrigger == true && NPCTrigger)
        {
			NPC_TriggerTime += Time.deltaTime;
			if(NPC_TriggerTime >= 5)
            {
				BuratinoController.LockerTarget_Abort();
				NPC_TriggerTime = 0;

				BotInTrigger = false;
			}
        }

		// The bot check runs only while the player is hidden and the bot has not yet taken the
		// player.
		if (WaitTimer == true && Player_Controller && Player_Controller.InventarController.InLocker && Player_Controller.CutSceneController && (Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().TakeUs == false))
        {
			TimerWait -= Time.deltaTime;

			if (TimerWait <= 0)
            {
				CheckBotDist();
				TimerWait = 1;
            }
        }
		

		// LockerGetOut blocks all player input while an enemy is pulling the player out.
		if (Control && LockerGetOut == false)
		{
			if (Open)
			{
				
				if (Input.GetKeyUp(KeyManager.EnterKey))
				{
					Exit = 0;
				}

				// && binds tighter than ||, so this means the gamepad button is released in old
				// input mode or use is released in new input mode; Exit resets only on the release
				// edge.
				if (KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) == false|| KeyManager.New_Input_Mode == true && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed() == false)
				{
					if (UseButtonUpState == false)
						Exit = 0;
					UseButtonUpState = true;
				}
				else
				{
					UseButtonUpState = false;
				}

				if (Pause == false && !Player_Controller.InventarController.DronState)
				{
					if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) == true) ||
						(KeyManager.New_Input_Mode == true && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed() == true) ||
						 Input.GetKey(KeyManager.EnterKey))
					{
						if(Check_MenuPause() == true)
                        {
							Exit += Time.deltaTime;

							if (Exit >= 1)
							{
								AnimatorControl.SetFloat("Speed", 1);
								AnimatorControl.SetBool("LockerOpen", true);
								SoundOpen2_Play();

								StartCoroutine(PlayerExit());
								Exit = 0;
								Open = false;
							}
						}
					}
				}

				// The progress bar shows Exit scaled by 30, so a full one-second hold shows 30.
				Player_Controller.ShkalaProgress = Exit * 30;
			}

			if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One))||(KeyManager.New_Input_Mode == true && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
			{
				// Fires once per press, not on every frame the button is held.
				if (UseButtonState == false)
					DoorActFunc();
				UseButtonState = true;
			}
			else
			{
				UseButtonState = false;
			}

			if (Input.GetKeyDown(KeyManager.EnterKey))
			{
				DoorActFunc();
			}
		}
	}


	public void On()
	{
		
		Control = true;

		// The prompt appears only when Open is set and no sequence is running.
		if (Open == true && Pause == false)
		{
			Player_Controller.E_Button_Block.SetActive(true);
			Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		}
	}
	public void Off()
	{
		Control = false;

		Player_Controller.E_Button_Block.SetActive(false);
	}


	
	public void SoundOpen_Play()
	{
		SoundOpen.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
      SoundOpen.Play();
      
  }

	public void SoundOpen2_Play()
	{
		SoundOpen2.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		SoundOpen2.Play();
		
	}

	public void SoundClose_Play()
	{
		SoundClose.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		SoundClose.Play();
		
	}

	public void Enemy_TakeUs()
    {
		SoundOpen_Play();
		AnimatorControl.SetFloat("Speed", 1);
		AnimatorControl.SetBool("LockerOpen", true);
		StartCoroutine(Enemy_TakeUs_Corut());
	}

	IEnumerator Enemy_TakeUs_Corut()
	{
		// Stays set for the whole pull-out, about 2.1 s, so Update accepts no exit or enter input.
		LockerGetOut = true;

		Exit = 0;
		Open = false;
		Player_Controller.SitState = false;

		Player_Controller.InventarController.InventarReset();
		


		yield return new WaitForSeconds(0.6f);

		// Clears the hard-target mode that HardWalkFromLocker may have set, so the bot is released
		// during the pull-out.
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;

		Player_Controller.CameraAnimator.SetBool("Take_From_Locker", true);
		Player_Controller.CameraControl = false;
		Player_Controller.CameraTarget = Camera_Tar_AfterEnemy;

		Sound_TakeUs.pitch = UnityEngine.Random.Range(0.95f, 1.1f);
		Sound_TakeUs.Play();

		yield return wfs_02;
		Player_Controller.CameraAnimator.SetBool("Take_From_Locker", false);

		yield return wfs_02;
		Player_Controller.SitState = false;
		Player_Controller.PlayerPoseTarget = Pose_Tar_AfterEnemy;


		yield return new WaitForSeconds(1.1f);

		Player_Controller.SitState = false;
		Player_Controller.InventarController.PlayerBusy = false;
		Player_Controller.MouseLook.DownPredel = 75;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;
		Player_Controller.controller.enabled = true;
		Player_Controller.InventarController.InLocker = false;
		Player_Controller.CameraAnimator.SetBool("CameraZoom", false);
		Player_Controller.CutSceneController.Elements_Act[Bot_ID].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;

		AnimatorControl.SetBool("LockerOpen", false);
		SoundClose_Play();

		LockerGetOut = false;
	}

	public void Enemy_HolostOpen()
    {
		SoundOpen_Play();
		// Pause blocks DoorActFunc for the 2 s the empty locker stays open.
		Pause = true;

		AnimatorControl.SetFloat("Speed", 1);
		AnimatorControl.SetBool("LockerOpen", true);
		StartCoroutine(Enemy_HolostOpen_Corut());
	}

	IEnumerator Enemy_HolostOpen_Corut()
	{
		

		yield return new WaitForSeconds(2f);

		Pause = false;
		AnimatorControl.SetBool("LockerOpen", false);
		SoundClose_Play();
	}

	/// <summary>
	/// Cached waits reused by the coroutines instead of allocating a new one for each yield.
	/// </summary>
	private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
	private readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
	private readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
	private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
	private readonly WaitForSeconds wfs_5 = new WaitForSeconds(5f);
}
