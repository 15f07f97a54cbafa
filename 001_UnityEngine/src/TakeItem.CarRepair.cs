/*
 * Runs the scripted interactions of a TakeItem instance: the Karburator pickup, the wheel and Niva
 * puzzles, the Domkrat, Kapot and Predohl steps, entering and starting the car, the garage
 * cutscene, the condensator and battery pickups, and the Kachalka seat. Most sequences lock the
 * player by writing to Do_Controller.Player_Controller (targets, lerp speeds, control flags,
 * PlayerBusy), then play animator triggers and sounds across coroutine waits. Public completion
 * methods such as Karbur_Final, WheelPuzzleFin and TakeCondens_Final hand control back and write
 * quest flags and task states into InventarController. ActionGO is a per-instance array, so one
 * index points to different scene objects in different handlers. The car branch keeps its start
 * attempts in NivaCar_TryEngineStart and NivaStart_Try and talks to the vehicle through
 * Car_Component.SendMessage.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class TakeItem : MonoBehaviour
{
	/// <summary>
	/// Starts the Karburator pickup. It turns off the inventory depth-of-field animator, locks the
	/// player through CameraAnimTarget_Uni, fires the camera trigger and hands the timed steps to
	/// Take_Karburator_On_Corut.
	/// </summary>
	public void Take_Karburator_On()
	{
		Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();
		CameraAnimTarget_Uni();
		Player_Controller.CameraAnimator.SetTrigger("Camera_Take_Karbur");
		Do_Controller.Player_Controller.SitState = false;
		StartCoroutine(Take_Karburator_On_Corut());
	}

	/// <summary>
	/// Turns both outline meshes back on and disables this object's collider so the pickup can't be
	/// triggered again. It clears Take_Karburator.
	/// </summary>
	public void Karbur_Off()
	{
		Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		Do_Controller.MeshContur[1].gameObject.SetActive(value: true);
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		Take_Karburator = false;
	}

	/// <summary>
	/// Shows ActionGO[0] and opens the ActionGO[10] door at once. After 0.2 s it plays the hands
	/// animation and reparents GO_Main and GO_Main2 under the reference transforms, so they follow
	/// the animated hands until Karbur_Final or Karbur_Ready moves them back.
	/// </summary>
	private IEnumerator Take_Karburator_On_Corut()
	{
		ActionGO[0].SetActive(value: true);
		Karbur_Off();
		ActionGO[10].GetComponent<Base_Door_Script>().YashikOpenFast();
		yield return new WaitForSeconds(0.2f);
		Local_HandsAnimator.gameObject.SetActive(value: true);
		Local_HandsAnimator.SetTrigger("Karburator_Take");
		GO_Main.parent = GO_Ref;
		GO_Main2.parent = GO_Ref2;
		// Schedules achievement 5 with a 4-second argument. The music cue starts 3 s later, so it
		// plays after the hands animation is under way.
		Do_Controller.Player_Controller.CutSceneController.Ach_Activation(5, 4f);
		yield return new WaitForSeconds(3f);
		Do_Controller.Player_Controller.CutSceneController.Music[11].Play();
	}

	/// <summary>
	/// Ends the Karburator animation. It gives movement and camera control back, returns GO_Main
	/// and ActionGO[1] to this object, and moves quest slot 1 into ItemsAll[3]. Main task 3 is
	/// cleared, task 4 is opened, DronPower is zeroed and On_State is set to 3 before save trigger
	/// 7 writes the game.
	/// </summary>
	public void Karbur_Final()
	{
		GO_Main.parent = base.gameObject.transform;
		Do_Controller.Player_Controller.controller.enabled = true;
		Do_Controller.Player_Controller.CameraControl = true;
		Do_Controller.Player_Controller.PlayerPoseControl = true;
		ActionGO[1].gameObject.transform.parent = base.gameObject.transform;
		Local_HandsAnimator.gameObject.SetActive(value: false);
		Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
		ActionGO[0].SetActive(value: false);
		Do_Controller.Player_Controller.InventarController.Items_Quest[1] = false;
		Do_Controller.Player_Controller.InventarController.ItemsAll[3] = true;
		Do_Controller.Player_Controller.InventarController.DronPower = 0f;
		Do_Controller.Player_Controller.InventarController.Tasks_Main_State[3] = 0;
		Do_Controller.Player_Controller.InventarController.Tasks_Main_State[4] = 1;
		// ActionGO[4] may be unassigned on some instances, so its collider is enabled only when it
		// exists.
		if (ActionGO[4] != null)
		{
			ActionGO[4].GetComponent<BoxCollider>().enabled = true;
		}
		ActionGO[2].GetComponent<BoxCollider>().enabled = true;
		On_State = 3;
		// Disables the colliders on ActionGO[7], [8] and [9] so those interactions can't run after
		// the Karburator is taken.
		ActionGO[7].GetComponent<BoxCollider>().enabled = false;
		ActionGO[8].GetComponent<BoxCollider>().enabled = false;
		ActionGO[9].GetComponent<BoxCollider>().enabled = false;
		Player_Controller.CutSceneController.Save_Trigger_Comp[7].SaveGame();
	}

	/// <summary>
	/// Puts the Karburator objects into their taken layout with no animation, quest or save
	/// changes. GO_Main is snapped to the ActionGO[5] pose, ActionGO[1] to the ActionGO[6] pose,
	/// GO_Main2 is hidden and the pickup collider is turned off.
	/// </summary>
	public void Karbur_Ready()
	{
		ActionGO[2].GetComponent<BoxCollider>().enabled = true;
		if (ActionGO[4] != null)
		{
			ActionGO[4].GetComponent<BoxCollider>().enabled = true;
		}
		Player_Controller.InventarController.DronPower = 0f;
		GO_Main.parent = base.gameObject.transform;
		ActionGO[1].gameObject.transform.parent = base.gameObject.transform;
		Local_HandsAnimator.gameObject.SetActive(value: false);
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		Take_Karburator = false;
		GO_Main2.gameObject.SetActive(value: false);
		GO_Main.position = ActionGO[5].gameObject.transform.position;
		GO_Main.eulerAngles = ActionGO[5].gameObject.transform.eulerAngles;
		ActionGO[1].gameObject.transform.position = ActionGO[6].gameObject.transform.position;
		ActionGO[1].gameObject.transform.eulerAngles = ActionGO[6].gameObject.transform.eulerAngles;
	}

	/// <summary>
	/// Follow-up after the Karburator: partner text 11, quest slot 2, the ice door text, the
	/// ActionGO[2] light change and the tower alarm, called in that order.
	/// </summary>
	public void Take_Karburator_Fin_On()
	{
		Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(11, 2);
		Do_Controller.Player_Controller.InventarController.Items_Quest[2] = true;
		Do_Controller.Player_Controller.CutSceneController.IceDoorText();
		ActionGO[2].GetComponent<Action_Trigger>().SunDay_Light_0();
		Do_Controller.Player_Controller.CutSceneController.Budilnik_Tower();
	}

	/// <summary>
	/// Wheel sequence. It saves the hands' local position and parks them at 2000 units so they are
	/// out of view, then locks control and points camera and pose at this item's targets. When the
	/// puzzle ends, WheelPuzzleFin restores that saved position.
	/// </summary>
	private IEnumerator Wheel_Set_On()
	{
		HandsParent = Do_Controller.Player_Controller.ParentHands_0;
		HandsParentPose = HandsParent.localPosition;
		HandsParent.localPosition = new Vector3(2000f, 2000f, 2000f);
		Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
		Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
		Do_Controller.Player_Controller.controller.enabled = false;
		Do_Controller.Player_Controller.CameraControl = false;
		Do_Controller.Player_Controller.PlayerPoseControl = false;
		Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
		Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
		Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Do_Controller.Player_Controller.CameraTarget = PlayerTarget;
		Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
		Do_Controller.Player_Controller.InventarController.InventarReset();
		Do_Controller.Player_Controller.SitState = false;
		Player_Controller.CameraAnimator.SetBool("Camera_Wheel_Set", value: true);
		yield return new WaitForSeconds(0.4f);
		Local_HandsAnimator.SetTrigger("Wheel_Set");
		// The bool cast is Unity's object check, so an unassigned or destroyed ActionGO[3] is
		// skipped instead of throwing.
		if ((bool)ActionGO[3])
		{
			ActionGO[3].SetActive(value: true);
		}
		ActionGO[2].SetActive(value: true);
		yield return new WaitForSeconds(2f);
		// After 2 s the pose lerp slows to 0.5 and retargets to ActionGO[0], so the player drifts
		// to the wheel position while the animation plays.
		Do_Controller.Player_Controller.PoseLerpSpeed = 0.5f;
		Do_Controller.Player_Controller.CameraLerpSpeed = 0.5f;
		Do_Controller.Player_Controller.PlayerPoseTarget = ActionGO[0].transform;
		yield return new WaitForSeconds(7f);
		// After a further 7 s the Niva_Puzzle on ActionGO[4] gets a back-reference to this
		// TakeItem and the shared QTE rotation component, then the puzzle starts. The QTE needs
		// half of RotationTask_Win_Score. For example, a score of 10 asks for 5.
		ActionGO[4].GetComponent<Niva_Puzzle>().Take_Item = GetComponent<TakeItem>();
		ActionGO[4].GetComponent<Niva_Puzzle>().QTERotation = Do_Controller.Player_Controller.QTERotationComp;
		ActionGO[4].GetComponent<Niva_Puzzle>().StartPuzzle();
		Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score * 0.5f, 1, QTE_RotationVar);
		Do_Controller.Player_Controller.QTERotationComp.GO_Message = ActionGO[4];
	}

	/// <summary>
	/// Ends the wheel puzzle. It restores lerp speeds, control and the saved hands position, clears
	/// the camera bool and re-enables the camera animator. This object is scaled to zero and
	/// ActionGO[5] is shown in its place with the same rotation, and On_State is set to 5.
	/// </summary>
	public void WheelPuzzleFin()
	{
		Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
		Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
		Do_Controller.Player_Controller.controller.enabled = true;
		Do_Controller.Player_Controller.CameraControl = true;
		Do_Controller.Player_Controller.PlayerPoseControl = true;
		ActionGO[2].SetActive(value: false);
		Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
		HandsParent.localPosition = HandsParentPose;
		Player_Controller.CameraAnimator.SetBool("Camera_Wheel_Set", value: false);
		Do_Controller.Player_Controller.AnimatorCamera.enabled = true;
		Wheel_Set = false;
		Control = false;
		ActionGO[3].GetComponent<Light_Fade_On>().AutoOff = true;
		ActionGO[4].GetComponent<Niva_Puzzle>().HideBolts();
		base.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
		ActionGO[5].SetActive(value: true);
		ActionGO[5].transform.eulerAngles = base.gameObject.transform.eulerAngles;
		On_State = 5;
		Player_Controller.CutSceneController.Partner_Timer_Text(16, 2);
		Player_Controller.CutSceneController.SunEvening_Garage();
	}

	/// <summary>
	/// Domkrat action. After 1 s On_State becomes 5, and after 2 more seconds the object is moved
	/// to y = -4000 so it leaves the playable area without being destroyed.
	/// </summary>
	private IEnumerator Domkrat_Func()
	{
		Control = false;
		Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
		Do_Controller.Active = false;
		SoundTake.Play();
		Local_HandsAnimator.SetTrigger("Car_Domkrat_Off");
		ActionGO[0].GetComponent<Animator>().SetTrigger("Domkrat");
		yield return new WaitForSeconds(1f);
		On_State = 5;
		yield return new WaitForSeconds(2f);
		base.gameObject.transform.position = new Vector3(0f, -4000f, 0f);
		// Only when UslovieGO is set does this count toward GarageScore and check the garage door.
		// Partner text 19 plays only if the ActionGO[1] item hasn't reached state 5 and
		// ActionGO[2] is still active.
		if ((bool)UslovieGO)
		{
			Do_Controller.Player_Controller.CutSceneController.GarageScore++;
			Do_Controller.Player_Controller.CutSceneController.CarGarage_Door_Activate();
			if (ActionGO[1].GetComponent<TakeItem>().On_State != 5 && ActionGO[2].activeSelf)
			{
				Player_Controller.CutSceneController.Partner_Timer_Text(19, 1);
			}
		}
	}

	/// <summary>
	/// Swaps ActionGO[0]'s mesh for NewMesh and disables further interaction. Collider ActionGO[1]
	/// is enabled and door Elements_Act[4] gets CloseID 4, then quest slot 2 is set with variant 1
	/// and main task 6 is moved to task 7.
	/// </summary>
	public void CarComputerTake()
	{
		ActionGO[0].GetComponent<MeshFilter>().mesh = NewMesh;
		Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
		Do_Controller.Active = false;
		Control = false;
		ActionGO[1].GetComponent<BoxCollider>().enabled = true;
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[4].GetComponent<Base_Door_Script>().CloseID = 4;
		Player_Controller.CutSceneController.Partner_Timer_Text(32, 1);
		Go_Deactive();
		Do_Controller.Player_Controller.InventarController.Items_Quest[2] = true;
		Do_Controller.Player_Controller.InventarController.Items_Quest_2Var[2] = 1;
		Do_Controller.Player_Controller.InventarController.Tasks_Main_State[6] = 0;
		Do_Controller.Player_Controller.InventarController.Tasks_Main_State[7] = 1;
		ActionGO[2].SetActive(value: false);
		ActionGO[3].SetActive(value: false);
	}

	/// <summary>
	/// Closes the Kapot through its animator and sets On_State to 5. Like Domkrat_Func, it counts
	/// toward GarageScore only when UslovieGO is set.
	/// </summary>
	public void NivaKapot_Close()
	{
		SoundTake.Play();
		ActionGO[0].GetComponent<Animator>().SetTrigger("NivaKapot_Close");
		Control = false;
		Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
		Do_Controller.Active = false;
		On_State = 5;
		if ((bool)UslovieGO)
		{
			Do_Controller.Player_Controller.CutSceneController.GarageScore++;
			Do_Controller.Player_Controller.CutSceneController.CarGarage_Door_Activate();
		}
	}

	/// <summary>
	/// Opens the Predohl door. It messages the car with RedLight_On after 0.2 s and with
	/// Predohl_Trigger_On after another 1 s plus wfs_05. Partner sound 51 plays in between only
	/// while quest slot 15 is still false.
	/// </summary>
	private IEnumerator NivaPredohlDoor_Open()
	{
		ActionGO[0].GetComponent<Animator>().SetTrigger("Open");
		GetComponent<BoxCollider>().enabled = false;
		SoundTake.Play();
		yield return new WaitForSeconds(0.2f);
		Car_Component.SendMessage("RedLight_On");
		yield return new WaitForSeconds(1f);
		if (!Do_Controller.Player_Controller.InventarController.Items_Quest[15])
		{
			Player_Controller.CutSceneController.Partner_Sound_Play(51);
		}
		yield return wfs_05;
		Car_Component.SendMessage("Predohl_Trigger_On");
	}

	/// <summary>
	/// Without quest item 15, the Dorveno_Mind hint plays once, because Subtitles_Individ is then
	/// set to -1 and fails the &gt;= 1 test from then on. With the item, the fuse QTE starts and
	/// this object receives its messages.
	/// </summary>
	private IEnumerator NivaPredohl_Puzzle()
	{
		if (!Do_Controller.Player_Controller.InventarController.Items_Quest[15] && Subtitles_Individ >= 1)
		{
			Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(15, 0);
			Subtitles_Individ = -1;
			SoundTake.Play();
		}
		if (Do_Controller.Player_Controller.InventarController.Items_Quest[15])
		{
			NivaPredohl_Puzzle_State = true;
			Car_Component.SendMessage("PredohlPuzzle_State");
			SoundTake.Play();
			Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
			yield return wfs_05;
			Do_Controller.Player_Controller.ShkalaQTE_Block.SetActive(value: true);
			Do_Controller.Player_Controller.ShkalaQTE_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[3];
			Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score, 1, 1);
			Do_Controller.Player_Controller.QTERotationComp.GO_Message = base.gameObject;
			Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
		}
	}

	/// <summary>
	/// Fuse QTE win. It consumes quest item 15, untags this object and disables its collider so it
	/// can't be used again, then tells the car and enables colliders on Elements_Act[4] and [19].
	/// </summary>
	private IEnumerator PredohlPuzzle_CarDone()
	{
		NivaPredohl_Puzzle_State = false;
		Player_Controller.ShkalaQTE_Block.SetActive(value: false);
		Do_Controller.Player_Controller.InventarController.Items_Quest[15] = false;
		Control = false;
		base.gameObject.tag = "Untagged";
		base.gameObject.GetComponent<BoxCollider>().enabled = false;
		Sound[0].Play();
		Car_Component.SendMessage("PredohlPuzzle_State_Win");
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[4].GetComponent<BoxCollider>().enabled = true;
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[19].GetComponent<BoxCollider>().enabled = true;
		yield return new WaitForSeconds(2f);
	}

	/// <summary>
	/// Zero means the next Niva_Start_Corut call goes straight to the start branch.
	/// </summary>
	public void EngineError_PredohlWin()
	{
		NivaCar_TryEngineStart = 0;
	}

	/// <summary>
	/// Returns true when the door ray allows opening and the player is outside or the car is at 7
	/// or below. For example, a SpeedCar text of 12 from inside gives false. float.Parse throws if
	/// the text isn't a number.
	/// </summary>
	private bool CheckDoorRaycast(bool _Inside)
	{
		// Gives the raycast component its CutSceneController and Player_Controller the first time,
		// only when the cutscene controller exists.
		if ((bool)Do_Controller.Player_Controller.CutSceneController && !Car_DoorRaycast.CutScene_ContComp)
		{
			Car_DoorRaycast.CutScene_ContComp = Do_Controller.Player_Controller.CutSceneController;
			Car_DoorRaycast.Player_Controller = Do_Controller.Player_Controller;
		}
		Car_DoorRaycast.DoorRay(_Inside);
		if (Car_DoorRaycast.CanOpen)
		{
			float carSpeed = float.Parse(SpeedCar.text);
			if (carSpeed <= 7f || !_Inside)
			{
				return true;
			}
		}
		return false;
	}

	public void CanGide_Off()
	{
		CanGide = false;
	}

	/// <summary>
	/// Enters the car. The door opens, then the pose moves to the seat after wfs_05 and the car
	/// gets InterInCar after wfs_15. Death is checked after each wait, so a player who dies during
	/// the animation is never placed in the car.
	/// </summary>
	private IEnumerator NivaCarEnter()
	{
		if (NivaCar_CompOn)
		{
			Car_Component.GetComponent<MSVehicleControllerFree>().enabled = true;
		}
		// NivaCar_First == 1 resets ActionGO[2]'s rotation and cuts the entry sound. The other
		// entry messages are sent either way.
		if (NivaCar_First == 1)
		{
			ActionGO[2].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			Car_Component.SendMessage("InterInCar_Sound_Cut");
		}
		Car_Component.SendMessage("InterInCarReady");
		Car_Component.GetComponent<MSVehicleControllerFree>().Car_Radio.RadioTracksUpdate(Player_Controller.Menu_Script);
		Do_Controller.Player_Controller.CameraAnimator.SetTrigger("EnterInCar");
		Do_Controller.Player_Controller.HardFov = true;
		Car_Component.SendMessage("InterInCar_Sound");
		CameraAnimTarget_Uni();
		Do_Controller.Player_Controller.SitState = false;
		Do_Controller.Player_Controller.UnderObstacleTrigger_Distance = 0f;
		ActionGO[0].GetComponent<Animator>().SetTrigger("Door_Open");
		yield return wfs_05;
		if (!Do_Controller.Player_Controller.DamageController.Dead)
		{
			Do_Controller.Player_Controller.PlayerPoseTarget = ActionGO[1].transform;
			if (NivaCar_Event == 1)
			{
				Player_Controller.Menu_Script.BlackScreen_Global_Start(2f);
			}
			yield return wfs_15;
			if (!Do_Controller.Player_Controller.DamageController.Dead)
			{
				Car_Component.SendMessage("InterInCar");
				Do_Controller.Player_Controller.InventarController.CanInventar = true;
				// The transmission guide shows only when guides are allowed,
				// NivaCar_TransmissionGide is still positive and the ignition item has no pending
				// failed starts. Each showing uses up one from NivaCar_TransmissionGide.
				if (TransmissionGide_Can && CanGide && NivaCar_TransmissionGide >= 1 && ActionGO[2].GetComponent<TakeItem>().NivaCar_TryEngineStart <= 0)
				{
					Do_Controller.Player_Controller.CarTransmission_Gide();
					NivaCar_TransmissionGide--;
				}
			}
		}
		yield return wfs_01;
		if (NivaCar_Event == 1)
		{
			Do_Controller.Player_Controller.CutSceneController.Translator_Zakat();
		}
	}

	/// <summary>
	/// The exit animation and sound are sent only when NivaCar_First is 0.
	/// </summary>
	private IEnumerator NivaCarExit()
	{
		if (NivaCar_First == 0)
		{
			Car_Component.SendMessage("ExitCar_Anim");
			Car_Component.SendMessage("ExitCar_Sound");
		}
		yield return wfs_1;
	}

	/// <summary>
	/// 10000 pending attempts means the start branch in Niva_Start_Corut is not reached in play,
	/// and each try plays the TrySound_Holost sound.
	/// </summary>
	public void EngineError_PredohlDead()
	{
		NivaCar_TryEngineStart = 10000;
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so this gives 1, 2 or 3 failed tries.
	/// </summary>
	public void EngineError_TrySet()
	{
		NivaCar_TryEngineStart = Random.Range(1, 4);
	}

	/// <summary>
	/// Each call uses up one failed try. Values 1 to 10 play TrySound_Motor, larger ones
	/// TrySound_Holost. Trace with 2: the first call plays the try and leaves 1. The second plays
	/// it, reaches 0 and runs the start branch in the same call.
	/// </summary>
	private IEnumerator Niva_Start_Corut()
	{
		if (NivaCar_TryEngineStart >= 1)
		{
			if (NivaCar_TryEngineStart <= 10)
			{
				Car_Component.SendMessage("TrySound_Motor");
				ActionGO[0].GetComponent<Animator>().SetTrigger("Try");
			}
			else
			{
				Car_Component.SendMessage("TrySound_Holost");
				ActionGO[0].GetComponent<Animator>().SetTrigger("Try");
			}
			if (NivaCar_TryEngineStart >= 1)
			{
				NivaCar_TryEngineStart--;
			}
		}
		if (NivaCar_TryEngineStart == 0)
		{
			// On the first drive a successful turn doesn't start the engine directly. Each allowed
			// turn runs Niva_Start_Corut_Try, and Niva_Start_Timer blocks new turns until that
			// coroutine finishes.
			if (NivaCar_First == 1 && !Niva_Start_Timer && NivaStart_Try <= 3)
			{
				Car_Component.SendMessage("Sound_Tumbler_Play");
				Niva_Start_Timer = true;
				StartCoroutine(Niva_Start_Corut_Try());
				ActionGO[0].GetComponent<Animator>().SetTrigger("FirstTry");
				Car_Component.SendMessage("EngineTrySound");
			}
			// After the first drive, a zero counter starts the engine on this turn.
			if (NivaCar_First == 0)
			{
				Car_Component.SendMessage("Sound_Tumbler_Play");
				Car_Component.SendMessage("Start_Engine");
			}
			yield return wfs_1;
		}
	}

	/// <summary>
	/// Counts first-drive turns, and the engine starts on the third. Turns 1 and 2 only play the
	/// try animation and sound. The timer clears after two wfs_1 waits, which allows the next turn.
	/// </summary>
	private IEnumerator Niva_Start_Corut_Try()
	{
		NivaStart_Try++;
		yield return wfs_1;
		if (NivaStart_Try == 3)
		{
			Car_Component.SendMessage("Start_Engine");
			// In the garage, the first start also runs the garage cutscene, moves main task 5 to
			// task 6 and untags this object.
			if (NivaGarageStart)
			{
				StartCoroutine(Garage_CutScene());
				Do_Controller.Player_Controller.InventarController.Tasks_Main_State[5] = 0;
				Do_Controller.Player_Controller.InventarController.Tasks_Main_State[6] = 1;
				base.gameObject.tag = "Untagged";
			}
		}
		yield return wfs_1;
		Niva_Start_Timer = false;
	}

	/// <summary>
	/// Garage cutscene. It fades out the Elements_Act[69] sound, plays music 13 and silences the
	/// car after 5 s, then starts a 4-second black screen. Under that screen it forces the player
	/// out of the car, runs Garage_Cut and opens the door objects.
	/// </summary>
	private IEnumerator Garage_CutScene()
	{
		Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(20, 1);
		yield return new WaitForSeconds(1f);
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[69].GetComponent<Sound_FadeLevel>().enabled = true;
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[69].GetComponent<Sound_FadeLevel>().SoundOff = true;
		Do_Controller.Player_Controller.CutSceneController.Music[13].Play();
		yield return new WaitForSeconds(5f);
		Car_Component.SendMessage("SoundOff");
		Player_Controller.Menu_Script.BlackScreen_Global_Start(4f);
		yield return new WaitForSeconds(1f);
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[70].SetActive(value: false);
		Car_Component.SendMessage("ExitCarFast");
		yield return new WaitForSeconds(0.1f);
		Do_Controller.Player_Controller.CutSceneController.Garage_Cut();
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[48].GetComponent<Animator>().SetBool("Open", value: true);
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[71].GetComponent<Base_Door_Script>().Open = 1;
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[72].GetComponent<Base_Door_Script>().Open = 1;
	}

	/// <summary>
	/// Condensator pickup. It disables the collider, parks the hands like the wheel sequence and
	/// clears main task 0. It applies the menu FOV when that differs from 60, then after 2 s slowly
	/// lerps the camera to ActionGO[1] and the pose to ActionGO[0] before the hands animation.
	/// </summary>
	private IEnumerator Condensator_Anim_Start()
	{
		GetComponent<BoxCollider>().enabled = false;
		HandsParent = Do_Controller.Player_Controller.ParentHands_0;
		HandsParentPose = HandsParent.localPosition;
		HandsParent.localPosition = new Vector3(2000f, 2000f, 2000f);
		Do_Controller.Player_Controller.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[0] = 0;
		Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
		if (Player_Controller.FOV_FromMenu_Fin != 60f)
		{
			Player_Controller.PlayerCamera.fieldOfView = Player_Controller.FOV_FromMenu_Fin;
		}
		CameraAnimTarget_Uni();
		Player_Controller.CameraAnimator.SetTrigger("Camera_Take_Condens");
		Player_Controller.FOV_Ref = Player_Controller.FOV_FromMenu;
		Player_Controller.FOV_FastSet(Player_Controller.FOV_FromMenu);
		Do_Controller.Player_Controller.SitState = false;
		Sound[0].Play();
		yield return new WaitForSeconds(2f);
		Do_Controller.Player_Controller.CutSceneController.Music[5].Play();
		Do_Controller.Player_Controller.CameraLerpSpeed = 0.1f;
		Do_Controller.Player_Controller.PoseLerpSpeed = 0.3f;
		Do_Controller.Player_Controller.CameraTarget = ActionGO[1].transform;
		yield return wfs_05;
		Do_Controller.Player_Controller.PlayerPoseTarget = ActionGO[0].transform;
		yield return new WaitForSeconds(1f);
		ActionGO[2].SetActive(value: true);
		Local_HandsAnimator.SetTrigger("Condensator_Take");
	}

	/// <summary>
	/// Guarded by Condens_Anim_Done, so repeat calls from the animation have no effect. It turns
	/// off both Phonar flags, restores control and hands, grants ItemsAll[7] and [15], and resets
	/// Battery to 0 with CondensatorPower at 100.
	/// </summary>
	public void TakeCondens_Final()
	{
		if (!Condens_Anim_Done)
		{
			Condens_Anim_Done = true;
			Do_Controller.Player_Controller.InventarController.PhonarAutomat = false;
			Do_Controller.Player_Controller.InventarController.PhonarMusey = false;
			Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
			Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
			Do_Controller.Player_Controller.controller.enabled = true;
			Do_Controller.Player_Controller.CameraControl = true;
			Do_Controller.Player_Controller.PlayerPoseControl = true;
			Local_HandsAnimator.gameObject.SetActive(value: false);
			Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
			HandsParent.localPosition = HandsParentPose;
			Do_Controller.Player_Controller.InventarController.ItemsAll[7] = true;
			Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(9, 1);
			On_State = 0;
			Player_Controller.CutSceneController.Ach_Activation(2, 2f);
			Do_Controller.Player_Controller.InventarController.ItemsAll[15] = true;
			Do_Controller.Player_Controller.InventarController.Battery = 0;
			Do_Controller.Player_Controller.InventarController.CondensatorPower = 100f;
			Player_Controller.CutSceneController.Dorveno_Mind_AboutPrepas();
			Player_Controller.CutSceneController.CondensIcon();
		}
	}

	/// <summary>
	/// A CondensPower at or below -100 sets the inventory's CondensatorPower to 3 before the
	/// battery is added. Each call adds one Battery and then hides ActionGO[0].
	/// </summary>
	public void TakeBattery()
	{
		if (CondensPower <= -100f)
		{
			Do_Controller.Player_Controller.InventarController.CondensatorPower = 3f;
		}
		Do_Controller.Player_Controller.IconItem_On(0, 15, 34);
		Do_Controller.Player_Controller.InventarController.ItemsAll[15] = true;
		Do_Controller.Player_Controller.InventarController.Battery++;
		Do_Controller.Player_Controller.InventarController.SetColor_Item(15, 1);
		// The individual subtitle plays once per inventory, and only when the partner text line is
		// empty. Both Subtitles_Individ and Battery_AlreadyTake are then set so it doesn't repeat.
		if (Subtitles_Individ != -1 && Player_Controller.CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text == "" && !Do_Controller.Player_Controller.InventarController.Battery_AlreadyTake)
		{
			Player_Controller.CutSceneController.Partner_Timer_Text(Subtitles_Individ, 1);
			Do_Controller.Player_Controller.InventarController.Battery_AlreadyTake = true;
			Subtitles_Individ = -1;
		}
		ActionGO[0].SetActive(value: false);
	}

	/// <summary>
	/// Locks the player for a scripted action. Camera and pose lerp at speed 1 to this item's
	/// targets, the controller and manual control are disabled, and the inventory is marked busy
	/// and reset. Nothing happens while the player is dead.
	/// </summary>
	public void CameraAnimTarget_Uni()
	{
		if (!Do_Controller.Player_Controller.DamageController.Dead)
		{
			Do_Controller.Player_Controller.HandsGlobalAnim.SetTrigger("Hands_StartControlLerp");
			Do_Controller.Player_Controller.ToolHardAttackAnim_Null();
			Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
			Do_Controller.Player_Controller.CameraTarget = PlayerTarget;
			Do_Controller.Player_Controller.controller.enabled = false;
			Do_Controller.Player_Controller.CameraControl = false;
			Do_Controller.Player_Controller.PlayerPoseControl = false;
			Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
			Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
			Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
			Do_Controller.Player_Controller.InventarController.InventarReset();
			Do_Controller.Player_Controller.InventarDorvenoOff();
		}
	}

	/// <summary>
	/// Reverse of CameraAnimTarget_Uni for control and busy state. It leaves the targets as they
	/// are and is also skipped while dead.
	/// </summary>
	public void CameraDef_Uni()
	{
		if (!Do_Controller.Player_Controller.DamageController.Dead)
		{
			Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
			Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
			Do_Controller.Player_Controller.controller.enabled = true;
			Do_Controller.Player_Controller.CameraControl = true;
			Do_Controller.Player_Controller.PlayerPoseControl = true;
			Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
		}
	}

	/// <summary>
	/// Enables the Kachalka. It shows ActionGO[0] and turns on the two seat colliders and their
	/// outlines while hiding this object's outline.
	/// </summary>
	public void KachalkaEnable()
	{
		Sound[0].Play();
		ActionGO[0].SetActive(value: true);
		ActionGO[1].GetComponent<BoxCollider>().enabled = true;
		ActionGO[2].GetComponent<BoxCollider>().enabled = true;
		ActionGO[1].GetComponent<TakeItem>().Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		ActionGO[2].GetComponent<TakeItem>().Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Random pitch in 0.9–1.1 and volume in 0.7–1 make repeated plays of the same sound vary.
	/// </summary>
	public void ScripKachalkaSound(int ID)
	{
		Sound[ID].pitch = Random.Range(0.9f, 1.1f);
		Sound[ID].volume = Random.Range(0.7f, 1f);
		Sound[ID].Play();
	}

	/// <summary>
	/// Puts a random clip from Sound_Clip into source 3. The int Range excludes Length, so every
	/// index is valid when the array isn't empty.
	/// </summary>
	public void Kacheli_Voice()
	{
		int clipIndex = Random.Range(0, Sound_Clip.Length);
		Sound[3].clip = Sound_Clip[clipIndex];
		Sound[3].Play();
	}

	/// <summary>
	/// A seat passes its ID and targets to the shared MainKachalkaComp before calling its Main
	/// method, so one component runs the sitting logic for every seat.
	/// </summary>
	public void Kachalka_Sit_Func()
	{
		Sound[0].Play();
		MainKachalkaComp.Kachalka_ID = Kachalka_ID;
		MainKachalkaComp.PlayerPoseTarget = PlayerPoseTarget;
		MainKachalkaComp.PlayerTarget = PlayerTarget;
		MainKachalkaComp.Kachalka_Sit_Func_Main();
		Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
	}

	public void Kachalka_Sit_Func_Main()
	{
		// In cut mode the camera plays its own animation with ID 1. The current FOV_Ref is saved
		// in CameraFOV_Cash before the FOV is forced to 20.
		if (Kachalka_Cut)
		{
			PlayerTarget.gameObject.GetComponent<Animator>().SetTrigger("Camera_Anim");
			Kachalka_ID = 1;
			Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();
			Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
			CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
			Do_Controller.Player_Controller.FOV_Ref = 20f;
			Do_Controller.Player_Controller.PlayerCamera.fieldOfView = 20f;
		}
		if (!Kachalka_Cut)
		{
			Do_Controller.Player_Controller.CameraAnimator.SetTrigger("Camera_Kachalka");
		}
		Kachalka_State = true;
		Control = true;
		// Disables both seat colliders so a second seat can't be taken while sitting.
		ActionGO[1].GetComponent<BoxCollider>().enabled = false;
		ActionGO[2].GetComponent<BoxCollider>().enabled = false;
		Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Do_Controller.Player_Controller.SitState = false;
		Do_Controller.Player_Controller.controller.enabled = false;
		Do_Controller.Player_Controller.CameraControl = false;
		Do_Controller.Player_Controller.PlayerPoseControl = false;
		if (!Kachalka_Cut)
		{
			Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
		}
		// Cut mode uses camera lerp speed 5 instead of 1, so the camera reaches its target faster.
		if (Kachalka_Cut)
		{
			Do_Controller.Player_Controller.CameraLerpSpeed = 5f;
		}
		Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
		Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Do_Controller.Player_Controller.CameraTarget = PlayerTarget;
		Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
		Do_Controller.Player_Controller.InventarController.InventarReset();
		StartCoroutine(Kachalka_Sit_Func_Main_Corut());
	}
}
