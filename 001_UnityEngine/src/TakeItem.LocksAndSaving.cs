/*
 * Runs the enter, exit and timed-sequence logic of the partial TakeItem component for its
 * interactive modes: heater, safe, two puzzles, terminal, slideshow, gates and pickups. Enter
 * coroutines call CameraAnimTarget_Uni, hide MeshContur[0], set a *_State flag and, after a
 * one-second wait, show the E button prompt. Exit coroutines undo this, show MeshContur[0] again
 * and zero Exit. Shared state lives on Do_Controller.Player_Controller and its InventarController
 * and CutSceneController, and on the ActionGO and Sound arrays, whose indices each branch assumes.
 * Several actions write an On_State code that LoadState later maps back to the matching end state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public partial class TakeItem : MonoBehaviour
{
	
		/// <summary>
		/// Shuts the heater down in three stages separated by 0.7 s, wfs_05 and wfs_05; the object
		/// stays "Untagged" for the whole run and only gets the "Subject" tag back at the last
		/// step.
		/// </summary>
		private IEnumerator Obogrevatel_Off()
		 {
		 GetComponent<Obogrevatel>().ObogrevOn = false;
			 GetComponent<Obogrevatel>().SmallPart.Stop();
		 tag = "Untagged";
		 Do_Controller.Player_Controller.CameraAnimator.SetBool("CameraProjector", false);
		 ActionGO[0].GetComponent<Animator>().SetBool("ShtekerOn", false);
		 ActionGO[1].GetComponent<Animator>().SetBool("ShtekerOn", false);
		 // FOV is reset to FOV_FromMenu, not to a value cached on entry.
		 Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;
		 Exit = 0f;
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
			 yield return new WaitForSeconds(0.7f);
			 Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_OFF();
			 Do_Controller.Player_Controller.Obogrev = false;
			 CameraDef_Uni();
		 // ActionGO[0] is deactivated only after the 0.7 s wait, so the ShtekerOn false set above
		 // runs that long on an active object.
		 ActionGO[0].gameObject.SetActive(false);
			 yield return wfs_05;
			 Obogrevatel_State = false;
			 GetComponent<Obogrevatel>().ObogrevOff_Func();
			 GetComponent<Obogrevatel>().enabled = false;
		 // The bool casts use Unity's object test, which is false for null or destroyed objects;
		 // both the controller and FrostSystem must pass before KosterTeplo is written.
		 if ((bool)Do_Controller.Player_Controller.CutSceneController && (bool)Do_Controller.Player_Controller.CutSceneController.FrostSystem)
		 {
			 Do_Controller.Player_Controller.CutSceneController.FrostSystem.KosterTeplo = false;
		 }
			 yield return wfs_05;
		 Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		 gameObject.tag = "Subject";
		 }


	
		/// <summary>
		/// Starts the coroutine and returns at once, so callers do not wait for its 14 s timeline.
		/// </summary>
		public void Ready_To_Crack()
		{
		 StartCoroutine(Ready_To_Crack_Corut());
		}
	
		/// <summary>
		/// Timeline: after 2 s PartnerFind_Crack fires, after 10 s more the terminal is marked
		/// ready, and after a final 2 s CanControl and the prompt are turned on.
		/// </summary>
		private IEnumerator Ready_To_Crack_Corut()
		{
			 yield return new WaitForSeconds(2f);
			 if ((bool)Do_Controller.Player_Controller.CutSceneController)
			 {
				 Do_Controller.Player_Controller.CutSceneController.PartnerFind_Crack();
			 }
			 yield return new WaitForSeconds(10f);
		 // The ready flag is set both on the RAN_Terminal component and on this item.
		 ActionGO[0].gameObject.GetComponent<RAN_Terminal>().RAN_Terminal_Ready_ToCode = true;
		 RAN_Terminal_Ready_ToCode = true;
		 Sound[0].Play();
			 // EnterCode_Open runs only if RAN_Terminal_State is already true when the 10 s wait
			 // ends; otherwise only the ready flags are raised and Sound[0] plays.
			 if (RAN_Terminal_State)
			 {
				 ActionGO[0].gameObject.GetComponent<RAN_Terminal>().EnterCode_Open();
				 if ((bool)Do_Controller.Player_Controller.CutSceneController)
				 {
					 Do_Controller.Player_Controller.CutSceneController.Music[0].Play();
					 Do_Controller.Player_Controller.CutSceneController.Music[7].Play();
					 // GetComponent assumes Music[0]'s object carries an AudioHighPassFilter; its
					 // cutoff becomes 2500 Hz.
					 Do_Controller.Player_Controller.CutSceneController.Music[0].gameObject.GetComponent<AudioHighPassFilter>().cutoffFrequency = 2500f;
				 }
			 }
			 yield return new WaitForSeconds(2f);
		 ActionGO[0].gameObject.GetComponent<RAN_Terminal>().CanControl = true;
		 // Prompt text index 1 is also used by both puzzle enter paths; the safe uses index 2.
		 Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
		 Do_Controller.Player_Controller.CutSceneController.Elements_Act[34].SetActive(true);
		}
	
		/// <summary>
		/// Setup before the wait runs at once; the safe UI and SafeComponent are brought up only
		/// after 1 s.
		/// </summary>
		private IEnumerator Safe_On()
		{
		 CameraAnimTarget_Uni();
		 Do_Controller.Player_Controller.SitState = false;
		 Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
		 // Points the player controller at this component; Safe_OFF sets it back to null.
		 Do_Controller.Player_Controller.TakeItem_BookComponent = gameObject.GetComponent<TakeItem>();
         Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
		 CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
		 // The current FOV is cached in CameraFOV_Cash, then FOV becomes DronFOV times 1.6, e.g.
		 // 40 gives 64.
		 Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.InventarController.DronFOV * 1.6f;
			 yield return new WaitForSeconds(1f);
		 Do_Controller.Player_Controller.SafeBlock.SetActive(true);
		 Safe_State = true;
		 // CanAction and UseButtonUpState are set before the object is activated and OnFunc runs;
		 // ResetPoints comes after OnFunc.
		 SafeComponent.CanAction = false;
		 SafeComponent.UseButtonUpState = true;
		 SafeComponent.gameObject.SetActive(value: true);
		 SafeComponent.OnFunc();
		 SafeComponent.ResetPoints();
		 Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[2];
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
		 Player_Controller.RotBlock.SetActive(true);
		 Player_Controller.Rot_Button_Set(2, 4, 0);
		}
	
		/// <summary>
		/// Load path for an opened safe, called from LoadState when On_State is 8 and Safe is set:
		/// no UI, just the collider off and the Open trigger.
		/// </summary>
		public void Safe_Win_Load()
		{
		 GetComponent<BoxCollider>().enabled = false;
		 ActionGO[0].GetComponent<Animator>().SetTrigger("Open");
		}
	
		/// <summary>
		/// Exit that keeps the BoxCollider enabled, unlike Safe_OFF_FromSafe.
		/// </summary>
		public void Safe_OFF_FromZahvat()
		{
		 StartCoroutine(Safe_OFF());
		}
	
		/// <summary>
		/// Exit that also disables the BoxCollider before the shared teardown.
		/// </summary>
		public void Safe_OFF_FromSafe()
		{
		 GetComponent<BoxCollider>().enabled = false;
		 StartCoroutine(Safe_OFF());
		}
	
		/// <summary>
		/// All UI is hidden at once, but Safe_State stays true until the wfs_05 wait has passed.
		/// </summary>
		private IEnumerator Safe_OFF()
		{
		 Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		 CameraDef_Uni();
		 Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;
		 Do_Controller.Player_Controller.SafeBlock.SetActive(value: false);
		 Exit = 0f;
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(value: false);
		 SafeComponent.gameObject.SetActive(value: false);
		 Player_Controller.ShkalaQTE_Block.SetActive(value: false);
		 Player_Controller.RotBlock.SetActive(value: false);
		 Do_Controller.Player_Controller.TakeItem_BookComponent = null;
			 yield return wfs_05;
		 Safe_State = false;
        }
	
		/// <summary>
		/// KeyManager is handed to the puzzle before it is enabled and On is called, 1 s after the
		/// camera move starts.
		/// </summary>
		private IEnumerator Biblioteka_Puzzle_Act()
		{
             CameraAnimTarget_Uni();
			 Do_Controller.Player_Controller.SitState = false;
			 Do_Controller.MeshContur[0].gameObject.SetActive(false);
		 Biblioteka_Puzzle_State = true;
	     Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.12f);
			 yield return new WaitForSeconds(1f);
		 CascadeMetallManPuzzle.KeyManager = KeyManager;
		 CascadeMetallManPuzzle.enabled = true;
		 CascadeMetallManPuzzle.On();
		 Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
		}
	
		/// <summary>
		/// Cutscene exit: uses mode 1 of Biblioteka_Puzzle_Off and disables the collider first.
		/// </summary>
		public void Biblioteka_Puzzle_Off_FromCutScene()
		{
		 GetComponent<BoxCollider>().enabled = false;
		 StartCoroutine(Biblioteka_Puzzle_Off(1));
		}
	
		/// <summary>
		/// Mode 0 restores the camera at once, runs CameraLookForwardCorut and waits 1 s; mode 1
		/// waits 0.3 s, moves PlayerTarget to ActionGO[0], waits 1.5 s more and restores the camera
		/// only at the end, 1.8 s later. Any other _ID skips every branch: no camera restore and no
		/// wait.
		/// </summary>
		private IEnumerator Biblioteka_Puzzle_Off(int _ID)
		{
			 if (_ID == 0)
			 {
				 CameraDef_Uni();
			 }
            Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.6f, 0.15f);
            Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		 Biblioteka_Puzzle_State = false;
		 CascadeMetallManPuzzle.enabled = false;
		 CascadeMetallManPuzzle.Off();
		 Exit = 0f;
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(value: false);
		 Control = false;
			 if (_ID == 0)
			 {
				 Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
			 }
			 if (_ID == 1)
			 {
				 yield return new WaitForSeconds(0.3f);
				 // GetComponent<Transform>() returns the same Transform as ActionGO[0].transform.
				 PlayerTarget.position = ActionGO[0].GetComponent<Transform>().position;
				 Exit = 0f;
			 }
			 if (_ID == 0)
			 {
				 yield return new WaitForSeconds(1f);
			 }
			 if (_ID == 1)
			 {
				 yield return new WaitForSeconds(1.5f);
			 }
		 // Exit is zeroed again after the waits, so any value it gained during them is discarded.
		 Exit = 0f;
			 if (_ID == 1)
			 {
				 CameraDef_Uni();
			 }
        }
	
		public void BibliotekaPuzzle_Win()
		{
		 CascadeMetallManPuzzle.FastWin();
		}
	
		/// <summary>
		/// Same teardown as mode 0 of Biblioteka_Puzzle_Off, but Off is called before the state
		/// flag is cleared, and Exit is zeroed both before and after the 1 s wait.
		/// </summary>
		private IEnumerator GraviPuzzle_Off()
		{
			 CameraDef_Uni();
		 GraviPuzzle_Comp.Off();
		 Do_Controller.MeshContur[0].gameObject.SetActive(value: true);
		 GraviPuzzle_State = false;
		 Control = false;
		 Exit = 0f;
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(value: false);
		 Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
		 yield return new WaitForSeconds(1f);
		 Exit = 0f;
        }
	
		/// <summary>
		/// Mirrors Biblioteka_Puzzle_Act with GraviPuzzle_Comp and a different pickup sound
		/// setting.
		/// </summary>
		private IEnumerator GraviPuzzle_Act()
		{
             Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.2f);
            CameraAnimTarget_Uni();
		 Do_Controller.Player_Controller.SitState = false;
		 Do_Controller.MeshContur[0].gameObject.SetActive(value: false);
		 GraviPuzzle_State = true;
		 yield return new WaitForSeconds(1f);
		 GraviPuzzle_Comp.KeyManager = KeyManager;
		 GraviPuzzle_Comp.enabled = true;
		 GraviPuzzle_Comp.On();
		 Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		 Do_Controller.Player_Controller.E_Button_Block.SetActive(value: true);
		}
	
		public void PechkaPuzzle()
		{
		 StartCoroutine(PechkaPuzzle_Corut());
		}
	
		/// <summary>
		/// After wfs_05 the rotation QTE is started with this item's score and variant, and this
		/// gameObject is stored as its GO_Message.
		/// </summary>
		private IEnumerator PechkaPuzzle_Corut()
		{
			 yield return wfs_05;
		 Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score, 1, QTE_RotationVar);
		 Do_Controller.Player_Controller.QTERotationComp.GO_Message = gameObject;
			 // Sound_Message is forwarded only when assigned; otherwise the QTE component's field
			 // is left unchanged.
			 if ((bool)Sound_Message)
			 {
				 Do_Controller.Player_Controller.QTERotationComp.Sound_Message = Sound_Message;
			 }
        }
	
		/// <summary>
		/// Quest update: main task 19 is cleared, main task 21 set to 1, add task 7 cleared and
		/// quest item 9 marked held; then the collider on Elements_Act[28] is enabled and the doors
		/// switch. The closing 1 s wait has no work after it.
		/// </summary>
		private IEnumerator Neuro_Book_Act()
		{
		 Do_Controller.Player_Controller.IconItem_On(1, 9, 67);
		 Do_Controller.Player_Controller.InventarController.Tasks_Main_State[19] = 0;
		 Do_Controller.Player_Controller.InventarController.Tasks_Main_State[21] = 1;
		 Do_Controller.Player_Controller.InventarController.Tasks_Add_State[7] = 0;
		 Do_Controller.Player_Controller.InventarController.Items_Quest[9] = true;
		 Do_Controller.Player_Controller.CutSceneController.Elements_Act[28].GetComponent<BoxCollider>().enabled = true;
		 Do_Controller.Player_Controller.CutSceneController.Sound[10].Play();
		 Do_Controller.Player_Controller.CutSceneController.Biblio_Door_2_Open();
		 Do_Controller.Player_Controller.CutSceneController.Biblio_Door_1_Close();
		 Do_Controller.Player_Controller.CutSceneController.Sound[8].Play();
		 Sound_Take_Play();
			 yield return new WaitForSeconds(1f);
        }
	
		public void TakeZashigalka()
		{
		 Do_Controller.Player_Controller.InventarController.ItemsAll[18] = true;
			 // Dorveno_Mind runs only when both this item's and the inventory's Zashigalka_Level
			 // are at most 0.1; e.g. 0.05 and 0.3 skip it.
			 if ((double)Zashigalka_Level <= 0.1 && (double)Do_Controller.Player_Controller.InventarController.Zashigalka_Level <= 0.1)
			 {
			 Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(1, 1);
			 }
		 Sound_Take_Play();
        }
	
		public void TakeZashigalka_Fail()
		{
			 // One-shot: 1006 gates the call, and setting -1 stops repeat calls from replaying it.
			 if (Subtitles_Individ == 1006)
			 {
				 Player_Controller.CutSceneController.Dorveno_Mind_Uni(7, 1);
				 Subtitles_Individ = -1;
			 }
		}
	
		/// <summary>
		/// Dispatches on KeyClassic_ID: 0 runs the long sequence, 2 saves after 1 s, 3 zeroes
		/// DamagedWalk; any other value, 1 included, does nothing.
		/// </summary>
		public void KeyClassic_Act()
		{
			 if (KeyClassic_ID == 0)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Save_Gram();
				 // The delayed IfOff branch is added only when Elements_Act[3] is inactive;
				 // Gram_Find and the alert run either way.
				 if (!Do_Controller.Player_Controller.CutSceneController.Elements_Act[3].activeSelf)
				 {
					 StartCoroutine(KeyClassic_ActBabka_IfOff());
				 }
				 Do_Controller.Player_Controller.CutSceneController.Gram_Find();
				 Do_Controller.Player_Controller.CutSceneController.Elements_Act[10].GetComponent<Buratino_Controller>().Target_Point_NewVar = false;
				 Do_Controller.Player_Controller.CutSceneController.Babka_RedAlert();
				 // DifID 1 makes the bot hear and run off, DifID 2 makes it only hear; both wait
				 // 1.5 s, and other DifID values start neither.
				 if (Do_Controller.Player_Controller.CutSceneController.DifID == 1)
				 {
					 StartCoroutine(KeyClassic_ActBabka_IfOnNorm());
				 }
				 if (Do_Controller.Player_Controller.CutSceneController.DifID == 2)
				 {
					 StartCoroutine(KeyClassic_ActBabka_IfOn());
				 }
			 }
			 if (KeyClassic_ID == 2)
			 {
				 StartCoroutine(KeyCascadeTake_Save());
			 }
			 if (KeyClassic_ID == 3)
			 {
				 // Reaches the player controller through CutScene_ContComp's loaded-scene chain
				 // rather than Do_Controller.
				 CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 0f);
			 }
        }
	
		/// <summary>
		/// Sound[9] plays 0.7 s in, with the Gram repositioning; Music[12] follows 1 s later.
		/// </summary>
		private IEnumerator KeyClassic_ActBabka_IfOff()
		{
			 yield return new WaitForSeconds(0.7f);
		 Do_Controller.Player_Controller.CutSceneController.Gram_Position_IfOff();
		 Do_Controller.Player_Controller.CutSceneController.Sound[9].Play();
			 yield return new WaitForSeconds(1f);
		 Do_Controller.Player_Controller.CutSceneController.Music[12].Play();
        }
	
		private IEnumerator KeyClassic_ActBabka_IfOn()
		{
			 yield return new WaitForSeconds(1.5f);
		 Do_Controller.Player_Controller.CutSceneController.Elements_Act[10].GetComponent<Buratino_Controller>().BotHear(ActionGO[0].transform.position);
        }
	
		private IEnumerator KeyClassic_ActBabka_IfOnNorm()
		{
			 yield return new WaitForSeconds(1.5f);
		 Do_Controller.Player_Controller.CutSceneController.Elements_Act[10].GetComponent<Buratino_Controller>().BotHear(ActionGO[0].transform.position);
		 Do_Controller.Player_Controller.CutSceneController.Elements_Act[10].GetComponent<Buratino_Controller>().RunOff();
        }
	
		/// <summary>
		/// For 10 s the object is "Untagged" and PhoneMelody_Act is true; Sound[1] starts 1 s in.
		/// </summary>
		private IEnumerator PhoneMelody_Play()
		{
		 gameObject.tag = "Untagged";
		 Sound[0].Play();
		 PhoneMelody_Act = true;
			 yield return new WaitForSeconds(1f);
		 Sound[1].Play();
			 yield return new WaitForSeconds(9f);
		 gameObject.tag = "Subject";
		 PhoneMelody_Act = false;
        }
	
		private IEnumerator KeyCascadeTake_Save()
		{
			 yield return new WaitForSeconds(1f);
		 Do_Controller.Player_Controller.CutSceneController.Save_Trigger_Comp[1].SaveGame();
        }
	
	
		/// <summary>
		/// Caches the position and lifts the object to y = 5000, keeping x and z. A second call
		/// before ItemPoseReset overwrites the cache with the raised position.
		/// </summary>
		public void ItemTeleport()
		{
		 ItemCashPose = gameObject.transform.position;
		 gameObject.transform.position = new Vector3(gameObject.transform.position.x, 5000f, gameObject.transform.position.z);
		}
	
		public void ItemPoseReset()
		{
		 gameObject.transform.position = ItemCashPose;
		}
	
		/// <summary>
		/// Records On_State 18, which LoadState replays as animator on and collider off, the same
		/// as Cerkov_Gate_Func_Load. Only this live path plays SoundTake and, for Cerkov_Gate_ID 1,
		/// enables Elements_Act[3]'s collider.
		/// </summary>
		public void Cerkov_Gate_Func()
		{
		 ActionGO[0].GetComponent<Animator>().enabled = true;
		 GetComponent<BoxCollider>().enabled = false;
		 On_State = 18;
		 SoundTake.Play();
			 if (Cerkov_Gate_ID == 1)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Elements_Act[3].GetComponent<BoxCollider>().enabled = true;
			 }
        }
	
		public void Cerkov_Gate_Func_Load()
		{
		 ActionGO[0].GetComponent<Animator>().enabled = true;
		 GetComponent<BoxCollider>().enabled = false;
        }
	
		/// <summary>
		/// Used both live and by LoadState for On_State 9, so a load replays the full run, sounds
		/// and 1 s wait included. This object's Animator is on only for that second; then
		/// ActionGO[0] is shown and ActionGO[1] hidden.
		/// </summary>
		private IEnumerator BabkaZamokPredohr_Act()
		{
		 On_State = 9;
		 ActionGO[3].GetComponent<CutScene_Controller>().Elements_Act[52].SetActive(false);
		 GetComponent<BoxCollider>().enabled = false;
		 GetComponent<Animator>().enabled = true;
		 Sound_Take_Play();
		 tag = "Untagged";
		 ActionGO[2].tag = "Untagged";
		 ActionGO[2].GetComponent<Animator>().SetBool("Open", value: true);
			 yield return new WaitForSeconds(1f);
		 GetComponent<Animator>().enabled = false;
		 ActionGO[0].SetActive(value: true);
		 ActionGO[1].SetActive(value: false);
		 Sound[0].Play();
		}
	
		/// <summary>
		/// Records On_State 12; LoadState replays it when Pogruzchik is set. The particles and
		/// ActionGO[2] appear 1.1 s after the animator is enabled.
		/// </summary>
		private IEnumerator PogruzchikFunc()
		{
		 ActionGO[0].GetComponent<Animator>().enabled = true;
		 On_State = 12;
		 Sound[0].Play();
			 yield return new WaitForSeconds(1.1f);
		 ActionGO[1].GetComponent<ParticleSystem>().Play();
		 ActionGO[2].SetActive(value: true);
		}
	
		private IEnumerator Bag_Diafilm_Start()
		{
		 tag = "Untagged";
		 ActionGO[0].gameObject.SetActive(value: false);
		 Do_Controller.Player_Controller.CutSceneController.TakeDiafilm();
         CameraAnimTarget_Uni();
         Do_Controller.Player_Controller.SitState = false;
			 yield return new WaitForSeconds(1f);
		}
	
		/// <summary>
		/// Each call advances one frame. From -1 the projector is shown first; the counter is
		/// raised before use, so the first sprite shown is index 0. At 15 the sequence ends, and
		/// Diafilm_Sprite must still hold an entry at index 15.
		/// </summary>
		private IEnumerator Diafilm_Start()
		{
			 if (Diafilm_ID == -1)
			 {
				 ActionGO[0].gameObject.SetActive(value: true);
				 ActionGO[2].GetComponent<Camera>().Render();
			 }
			 // This tests the value before the increment, so Music[5] starts on the call that
			 // moves 2 to 3.
			 if (Diafilm_ID == 2)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Music[5].Play();
			 }
		 Sound[0].Play();
		 Diafilm_ID++;
			 if (Diafilm_ID == 15)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Diafilm_Win();
				 Do_Controller.Player_Controller.CutSceneController.Music[5].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
				 gameObject.tag = "Untagged";
			 }
		 // The collider stays off during the waits, so a press cannot overlap a running frame.
		 GetComponent<BoxCollider>().enabled = false;
			 yield return new WaitForSeconds(1f);
		 Sound[1].Play();
		 ActionGO[1].GetComponent<SpriteRenderer>().sprite = Diafilm_Sprite[Diafilm_ID];
		 ActionGO[2].GetComponent<Camera>().Render();
			 if (Diafilm_ID == 2)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(15, 1);
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(16, 6);
			 }
			 if (Diafilm_ID == 4)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(17, 1);
			 }
			 if (Diafilm_ID == 5)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(18, 1);
			 }
			 if (Diafilm_ID == 6)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(19, 1);
			 }
			 if (Diafilm_ID == 8)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(20, 1);
			 Do_Controller.Player_Controller.CutSceneController.Sphere_Damage_2();
            }
            if (Diafilm_ID == 10)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(21, 1);
			 }
			 if (Diafilm_ID == 11)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(22, 1);
			 }
			 if (Diafilm_ID == 12)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(23, 1);
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(24, 6);
			 }
			 if (Diafilm_ID == 14)
			 {
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(25, 1);
				 Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(26, 6);
			 }
			 // Pause after each frame: 1 s for frames 1 and 2, 8 s for 14, 5 s for the rest.
			 if (Diafilm_ID == 1 || Diafilm_ID == 2)
			 {
				 yield return new WaitForSeconds(1f);
			 }
			 else
			 {
				 if (Diafilm_ID != 14)
				 {
					 yield return new WaitForSeconds(5f);
				 }
				 if (Diafilm_ID == 14)
				 {
					 yield return new WaitForSeconds(8f);
				 }
			 }
			 // Re-enabled through frame 14; at 15 the collider stays off and the sequence is over.
			 if (Diafilm_ID <= 14)
			 {
			 GetComponent<BoxCollider>().enabled = true;
			 }
		}
	
		/// <summary>
		/// After SubtitlesTimer, a non-book item plays Subtitles at once. A book plays it 2 s
		/// later, and only while ItemsAll[7] is false; otherwise nothing plays.
		/// </summary>
		private IEnumerator SubtitlesStart()
		{
			 yield return new WaitForSeconds(SubtitlesTimer);
			 if ((bool)Do_Controller.Player_Controller.CutSceneController)
			 {
                 if (!Book)
				 Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(Subtitles);
				 if (Book && !Do_Controller.Player_Controller.InventarController.ItemsAll[7])
				 {
					 // The value is passed before Subtitles is set to -1, so the delayed call
					 // still gets the original ID.
					 StartCoroutine(BookBattery(Subtitles));
				 	 Subtitles = -1;
				 }
			 }
		}
	
		private IEnumerator BookBattery(int _Var)
		{
			 yield return new WaitForSeconds(2f);
			 Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(_Var);
		}
	
		/// <summary>
		/// End state of SCP_Light_On without the lever animation, SoundTake, Sound[1] or the wait;
		/// used by LoadState for On_State 8.
		/// </summary>
		public void SCP_Light_On_Load()
		{
        GetComponent<BoxCollider>().enabled = false;
		 ActionGO[0].gameObject.SetActive(value: false);
		 ActionGO[1].gameObject.SetActive(value: true);
		 Sound[0].Play();
        }
	
		private IEnumerator SCP_Light_On()
		{
			 On_State = 8;
		 GetComponent<BoxCollider>().enabled = false;
		 ActionGO[3].GetComponent<Animator>().SetBool("Richag_Up", value: true);
		 SoundTake.Play();
			 yield return new WaitForSeconds(0.5f);
		 ActionGO[0].gameObject.SetActive(value: false);
		 ActionGO[1].gameObject.SetActive(value: true);
		 Sound[0].Play();
		 Sound[1].Play();
        }
	
		/// <summary>
		/// NivaCar_Can_Exit_Pause is true only for the span of wfs_8.
		/// </summary>
		private IEnumerator NivaCar_Can_Exit_Timer()
		{
		 NivaCar_Can_Exit_Pause = true;
			 yield return wfs_8;
		 NivaCar_Can_Exit_Pause = false;
        }
	
	
		/// <summary>
		/// Control is cleared only when none of the listed modes is active; if any is, Control
		/// keeps its value.
		/// </summary>
		public void Off()
		{
			 if (!BookRead && !Dorveno_EWM_On && !PhotoLook && !LebedkaPuzzle_On && !Velobike_Rul_On && !Plotina_Ventil_On && !Puzzle_Sborka_On && !Kachalka_State && !Car_Toy_State && !Biblioteka_Puzzle_State && !GraviPuzzle_State && !SlotmashineState && !Mina_Lipuchka_On && !NivaPredohl_Puzzle_State && !MetallBox_Puzzle_State)
			 {
				 Control = false;
			 }
        }
	
		/// <summary>
		/// Each saved On_State code is mapped to its end state. Code 7 also needs Cascade_Richag
		/// and 12 needs Pogruzchik. Under 8 the SCP_Locker, SCP_Light and Safe flags are each
		/// tested, so several can apply. Codes not listed, such as 1, 4 or 5, do nothing.
		/// </summary>
		public void LoadState()
		{
			 if (On_State == 8)
			 {
				 if (SCP_Locker)
				 {
					 SCP_Locker_Act_Load();
				 }
				 if (SCP_Light)
				 {
					 SCP_Light_On_Load();
				 }
				 if (Safe)
				 {
					 Safe_Win_Load();
				 }
			 }
			 if (On_State == 0)
			 {
				 Go_Deactive();
			 }
			 if (On_State == 2)
			 {
				 Puzzle_Sborka_LoadWin();
			 }
			 if (On_State == 3)
			 {
				 Karbur_Ready();
			 }
			 if (On_State == 6)
			 {
				 StartCoroutine(LoadEWM_Translator());
			 }
			 if (On_State == 7 && Cascade_Richag)
			 {
				 Cascade_Richag_Act_Load();
			 }
			 if (On_State == 9)
			 {
				 StartCoroutine(BabkaZamokPredohr_Act());
			 }
			 if (On_State == 10)
			 {
				 StartCoroutine(OpenAmmoShkaf());
			 }
			 if (On_State == 11)
			 {
				 StartCoroutine(GazBallonOff());
			 }
			 if (On_State == 12 && Pogruzchik)
			 {
				 StartCoroutine(PogruzchikFunc());
			 // The live PogruzchikFunc keeps the collider on; only the load path turns it off
			 // here.
			 GetComponent<BoxCollider>().enabled = false;
			 }
			 if (On_State == 13)
			 {
				 MinaOff();
			 }
			 if (On_State == 14)
			 {
				 MinaExplode();
			 }
			 if (On_State == 15)
			 {
				 MetallBoxPuzzle_FastWin();
			 }
			 if (On_State == 16)
			 {
				 Pechka_Script.ZaslonkaOpen = true;
				 ActionGO[0].GetComponent<Animator>().enabled = true;
			 GetComponent<BoxCollider>().enabled = false;
             }
			 if (On_State == 17)
			 {
				 Pechka_Script.Drova_On();
			 }
			 if (On_State == 18)
			 {
				 ActionGO[0].GetComponent<Animator>().enabled = true;
			 GetComponent<BoxCollider>().enabled = false;
			 }
		}
	
		/// <summary>
		/// Records On_State 13, so a load calls MinaOff again.
		/// </summary>
		public void MinaOff()
		{
		 GetComponent<Damage_Prop>().MinaOff();
		 On_State = 13;
		 tag = "Untagged";
		}
	
		public void MinaExplode()
		{
		 gameObject.SetActive(value: false);
		}
	
		private IEnumerator OpenAmmoShkaf()
		{
		 yield return new WaitForSeconds(0.6f);
		 RANWeaponBox.OpenBox();
		}
	
		/// <summary>
		/// The Fact numbers are always overwritten. The stored Glava_ID and Level_ID are raised
		/// only when both new values are at least the stored ones, e.g. stored 2/5 with this item
		/// 3/1 keeps 2/5.
		/// </summary>
		public void SaveFunction()
		{
            Player_Controller.Menu_Script.FactGlavaNumber = FactGlavaNumber;
		    Player_Controller.Menu_Script.FactLevelNumber = Level_ID;
		 if (FactGlavaNumber >= Player_Controller.Menu_Script.Glava_ID && Level_ID >= Player_Controller.Menu_Script.Level_ID)
		 {
                Player_Controller.Menu_Script.Glava_ID = FactGlavaNumber;
                Player_Controller.Menu_Script.Level_ID = Level_ID;
		 }
			 Player_Controller.IconAnim(1);
		}
	
		/// <summary>
		/// Up to three independent drains per call, for the book, the terminal and the MetallBox
		/// puzzle; each needs ItemsAll[7] and Player_ID 0 and uses its own drain code (0, 2, 5).
		/// The power is compared after the drain, so this call's use counts; at or below
		/// PREDEL_To_Off the mode is cut and the fail sound plays.
		/// </summary>
		public void Check_CondensatorPower_Rashod()
		{
			 if (BookRead && Player_Controller.InventarController.ItemsAll[7] && Player_Controller.Player_ID == 0 && Do_Controller.Player_Controller.InventarController.BookScreenLight.activeSelf)
			 {
				 Player_Controller.InventarController.CondensatorPower_Rashod(0, Book_Autoload);
				 // The book is cut only if ZaglushkaOFF is inactive and Condens_PowerGO active.
				 if (Player_Controller.InventarController.CondensatorPower <= Player_Controller.InventarController.PREDEL_To_Off && !Do_Controller.Player_Controller.InventarController.Book_Controller.ZaglushkaOFF.activeSelf && Player_Controller.InventarController.Condens_PowerGO.activeSelf)
				 {
                     Do_Controller.Player_Controller.InventarController.Book_PowerOff();
				     Do_Controller.Player_Controller.Player_SoundController.Power_Fail_Play();
                 }
			 }
			 if (Terminal && TerminalScreen.activeSelf && CanTerminalControl && Player_Controller.InventarController.ItemsAll[7] && Player_Controller.Player_ID == 0)
			 {
				 // The terminal drains only when Terminal_NeedCondens is set, and it is cut only
				 // while GlitchGame is inactive.
				 if (Terminal_NeedCondens)
				 {
					 Player_Controller.InventarController.CondensatorPower_Rashod(2, true);
				 }
				 if (Player_Controller.InventarController.CondensatorPower <= Player_Controller.InventarController.PREDEL_To_Off && Terminal_NeedCondens && TerminalScreen.activeSelf && (bool)Do_Controller && (bool)Do_Controller.Player_Controller.InventarController.TerminalController && !Do_Controller.Player_Controller.InventarController.TerminalController.GlitchGame.activeSelf)
				 {
                     Terminal_PowerOff();
     		         Do_Controller.Player_Controller.Player_SoundController.Power_Fail_Play();
                 }
			 }
			// Skipped once On_State is 15, the puzzle's saved win code.
			if (MetallBox_Puzzle && MetallBox_Puzzle_State && On_State != 15 && Player_Controller.InventarController.ItemsAll[7] && Player_Controller.Player_ID == 0)
			{
			Player_Controller.InventarController.CondensatorPower_Rashod(5, true);
		 	if (Player_Controller.InventarController.CondensatorPower <= Player_Controller.InventarController.PREDEL_To_Off && MetallBox_Puzzle_State)
			 {
				MetallBox_PuzzleOFF();
				Do_Controller.Player_Controller.Player_SoundController.Power_Fail_Play();
			 }
			} 
		}
	
}
