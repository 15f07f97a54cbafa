/*
 * Builds the game state for each checkpoint of the forest and field section, then runs the timed
 * cutscene steps of that section. Forest_Corut takes a checkpoint ID from 1 to 8 and a rest-point
 * flag. It hides scene objects, poses the player, sets fog, ambient light and skybox exposure, and
 * configures the Buratino_Controller on Elements_Act[0]. It then fades in from black and plays the
 * sequence for that ID. The other methods are single cutscene steps that chain coroutines with
 * fixed WaitForSeconds delays and write player fields through Scene_Loaded.Menu_Script. Several
 * steps multiply RenderSettings colours instead of assigning them, so the result depends on the
 * order in which they run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using UnityEngine.UI;

public partial class CutScene_Controller : MonoBehaviour {

	/// <summary>
	/// _ID selects the checkpoint. _ID_RestPoint is only read for IDs 2 and 3, where 1 selects the
	/// alternate pose and brings the chaser back. The 0.1 s wait runs before Spawn_Forest_Kid, so
	/// spawning happens one step after Elements_Act[0] is hidden.
	/// </summary>
	IEnumerator Forest_Corut (int _ID, int _ID_RestPoint)
	{		
		// Elements_Act[0] starts hidden for every ID. It comes back for ID 2 rest point 1, for ID
		// 3 rest point 1 when DifID >= 1, and for ID 3 through Spider_Forest_On at the end of the
		// coroutine.
		Elements_Act[0].SetActive(false);

		yield return new WaitForSeconds(0.1f);
		SpawnController.Spawn_Forest_Kid();

		Elements_Act[5].SetActive(false);
		Elements_Act[22].SetActive(false);
		Elements_Act[26].SetActive(false);
		Elements_Act[33].SetActive(false);
		Elements_Act[34].SetActive(false);
		Elements_Act[46].SetActive(false);

		if (_ID == 1){		

			// UltrasoundSmall starts only when Ultrasound is not already playing, so the two are
			// not layered.
			if (!Scene_Loaded.Menu_Script.Ultrasound.isPlaying){
				Scene_Loaded.Menu_Script.UltrasoundSmall.Play();
			}			

			PlayerPose(1);					
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2f, 9, 9);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);				
		}
		if (_ID == 2){
			// With _ID_RestPoint 0 the plain pose 2 is used. With 1, pose 10 is used, the chaser
			// is teleported near Elements_Act[61], music restarts and the persisted "RestartMode"
			// key is reset to 0.
			if (_ID_RestPoint == 0){ 
				PlayerPose(2);
			}
			if (_ID_RestPoint == 1){
				PlayerPose(10);
				Elements_Act[0].SetActive(true);
				StartCoroutine(SpiderTeleport_DopSave(Elements_Act[61].transform.position));
				Music[0].Play();
				Music[1].Play();
				PlayerPrefs.SetInt("RestartMode", 0);
			}
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
		}
		if (_ID == 3){
			if (_ID_RestPoint == 0){ 
				PlayerPose(3);
			}
			if (_ID_RestPoint == 1){				
				PlayerPose(11);
				// On the lowest difficulty (DifID 0) Elements_Act[0] stays hidden and is not
				// teleported. Elements_Act[60] is shown either way.
				if (DifID >= 1){
					Elements_Act[0].SetActive(true);
				}
				Elements_Act[60].SetActive(true);
				if (DifID >= 1){
					StartCoroutine(SpiderTeleport_DopSave(Elements_Act[62].transform.position));
				}
				Music[0].Play();
				Music[1].Play();
				PlayerPrefs.SetInt("RestartMode", 0);		
			}
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);		
		}
		if (_ID == 4){			
			PlayerPose(4);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
			Elements_Act[57].SetActive(false);
			Elements_Act[58].SetActive(true);
		}
		if (_ID == 5){			
			PlayerPose(5);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
		}
		if (_ID == 6){
			PlayerPose(6);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
		}
		if (_ID == 7){			
			PlayerPose(7);
			// For IDs 7 and 8, FlashBack_VHS_On is raised before VHS_Set is called, but only when
			// the menu's VHS_Config is 1.
			if (Scene_Loaded.Menu_Script.VHS_Config == 1){			
				FlashBack_VHS_On = true;
				Scene_Loaded.Menu_Script.VHS_Set();
			}
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
		}
		if (_ID == 8){			
			PlayerPose(8);
			if (Scene_Loaded.Menu_Script.VHS_Config == 1){
				FlashBack_VHS_On = true;
				Scene_Loaded.Menu_Script.VHS_Set();
			}
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
		}

		if (Scene_Loaded.Menu_Script){
			
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.75f;
			Take_Dron_Condens_Key();
			Fleshka_Gife();
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;			

			// Only IDs 1 and 2 get the damaged-walk camera float.
			if (_ID <= 2){
				Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 1);
			}
		}
		DeadCity_Color();

		SkyBox[0].SetFloat("_Exposure", 1f);


			// These render and ambience settings run after DeadCity_Color, so anything set here
			// replaces what that call set for the same property.
			if (Scene_Loaded.Menu_Script){
				if (_ID == 1){					
					// For ID 1 the controller, inventory, camera and pose control are all taken
					// from the player. The ID 1 block further down gives them back after the
					// scripted intro, about 17.3 s after the coroutine starts (0.1 + 0.2 + 1 + 1 +
					// 1 + 4 + 10).
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
					Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.PlayerBusy = true;
					Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.CameraControl = false;
					Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.PlayerPoseControl = false;
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.enabled = true;
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetTrigger("CameraAfterCrush");
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.NewLayers();
					Scene_Loaded.Menu_Script.Player_Controller.CanKashel = true;
				}	
				if (_ID == 2){					
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
				}	
				if (_ID == 3){					
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
					Forest_Black_Ambient();
				}
				if (_ID == 4){
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
					Forest_Black_Ambient();
					SkyBox[0].SetFloat("_Exposure", 0.27f);
					Elements_Act[4].GetComponent<Action_Trigger>().SnowConnectorParticle.ChangeColor(Elements_Act[4].GetComponent<Action_Trigger>().SnowParticleColor);
					Elements_Act[4].GetComponent<Action_Trigger>().SnowConnectorParticle.RestartPlay();
					RenderSettings.fogDensity = 0.1f;
					RenderSettings.ambientLight = FogColor[12];
					RenderSettings.fogColor = FogColor[13];
					Music[0].Stop();
					Sound[3].Play();
					Elements_Act[6].GetComponent<Animator>().enabled = true;
					SpawnController.Bot_List[0].SetActive(true);
					SpawnController.Bot_List[1].SetActive(true);
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SnowEffect_Part_ColorLow();
				}	
				if (_ID == 5){					
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
					// Sets the trigger on Elements_Act[3] to ID 73 for this checkpoint.
					Elements_Act[3].GetComponent<Action_Trigger>().ID = 73;
					SkyBox[0].SetFloat("_Exposure", 0.1f);
					RenderSettings.fogDensity = 0.1f;
					Elements_Act[4].GetComponent<Action_Trigger>().SnowConnectorParticle.ChangeColor(Elements_Act[4].GetComponent<Action_Trigger>().SnowParticleColor);
					Elements_Act[4].GetComponent<Action_Trigger>().SnowConnectorParticle.RestartPlay();
					Forest_Black_Ambient();
					Muhomor_Field_Start1();
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SnowEffect_Part_ColorLow();
					// DronReady(2) snaps Elements_Act[8] to the transform of Elements_Act[9]
					// instead of releasing the player camera, which is what ID 1 does.
					DronReady(2);
					Elements_Act[63].SetActive(false);
				}

				if (_ID == 6 || _ID == 7 || _ID == 8){
					Elements_Act[63].SetActive(false);
					Sound[5].Stop();
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
					SkyBox[0].SetFloat("_Exposure", 0.1f);
					ClearLocationForSphere();
					if (_ID == 6){
						StartCoroutine(Partner_SphereTalk_1());
					}

					// Elements_Act[34] is hidden at the start for every ID and shown again here
					// only for IDs 7 and 8.
					if (_ID == 7 || _ID == 8){
						Elements_Act[34].SetActive(true);
						DorvenoBackroomsPrepare();
					}

					if (_ID == 7){
						StartCoroutine(Sphere_BackRooms_talk());
					}
					

					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SnowEffect_Part_ColorLow();					

					Elements_Act[20].SetActive(false);				
					Elements_Act[21].transform.localEulerAngles = new Vector3(198.4f, -89f, -0.2f);

					// This 1 s wait happens only for IDs 6–8, so their fade-in starts 1 s later
					// than for the other IDs. After the colour call, SnowConnector_Component is
					// cleared once more.
					yield return new WaitForSeconds(1f);
					Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SnowConnector_Component = null;
				}					
			}

	 
		yield return new WaitForSeconds(0.2f);
		
		// ID 1 fades in from black in 0.3 s; every other ID takes 1 s.
		if (_ID == 1){
			Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.3f);
		}
		else {
			Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		}
		
		// The chaser is configured whether or not Elements_Act[0] is active, since GetComponent
		// also finds components on inactive objects. The NavMeshAgent reference is handed to the
		// controller before any of the behaviour flags are set.
		Elements_Act[0].GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.4f;
		Elements_Act[0].GetComponent<Buratino_Controller>().CanShoot_IfLook = true;

		Elements_Act[0].GetComponent<Buratino_Controller>().navAgent = Elements_Act[0].GetComponent<NavMeshAgent>();

		Elements_Act[0].GetComponent<NavMeshAgent>().baseOffset = -0.3f;
		
		Elements_Act[0].GetComponent<Buratino_Controller>().Attack_Alwaise = true;
		Elements_Act[0].GetComponent<Buratino_Controller>().LookTarget_dist = 25;
		Elements_Act[0].GetComponent<Buratino_Controller>().Flashlight_LookFast = true;
		Elements_Act[0].GetComponent<Buratino_Controller>().Detect_Alert_Can = true;
		Elements_Act[0].GetComponent<Buratino_Controller>().Spontann_Run = true;
		// Look distance is scaled by this class's DifID.
		Elements_Act[0].GetComponent<Buratino_Controller>().Look_Dist_Difficult(DifID);

		yield return new WaitForSeconds(1f);

			Scene_Loaded.Menu_Script.Player_Controller.InventarController.Detector_level_2();

		if (_ID == 1){

			// Sound[1] fades in through Sound_FadeLevel. Around the two partner lines it is
			// switched to fade out; the fade itself is handled by that component, not by this
			// coroutine.
			Sound[0].Play();
			Sound[1].Play();
			Sound[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;

			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.GlitchActHard();

			yield return new WaitForSeconds(1f);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.GlitchActHard();

			yield return new WaitForSeconds(1f);
			Partner_Sound_Play(0);

			yield return new WaitForSeconds(4f);
			Partner_Sound_Play(1);		

			Sound[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = false;
			Sound[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

			yield return new WaitForSeconds(10f);
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.PlayerBusy = false;
			Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.CameraControl = true;
			Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.PlayerPoseControl = true;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = true;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DefLayers();
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.GlitchActHard();

			yield return new WaitForSeconds(2f);
			// CanKashel was already set at the start of ID 1. It is set again about 19.3 s in and
			// cleared 12 s later, about 31.3 s in.
			Scene_Loaded.Menu_Script.Player_Controller.CanKashel = true;

			yield return new WaitForSeconds(12f);
			Scene_Loaded.Menu_Script.Player_Controller.CanKashel = false;			
		}
		// ID 3 waits 0.2 s more before reactivating the chaser next to the player.
		if (_ID == 3){
			yield return new WaitForSeconds(0.2f); 
			Spider_Forest_On();
		}

		// For ID 4 the chaser is hidden again after it has been configured, so its settings stay
		// on the inactive object.
		if (_ID == 4){
			Elements_Act[0].SetActive(false);
		}
	}

	/// <summary>
	/// Sets the clothing ID to 1, blocks the inventory through Dorveno_NotCanInventar, and turns
	/// off glitch sounds for the backrooms.
	/// </summary>
	public void DorvenoBackroomsPrepare(){		
		Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
		Dorveno_NotCanInventar();
		Scene_Loaded.Menu_Script.Player_Controller.Glitch_Sound_Can = false;
	}

	/// <summary>
	/// Multiplies rather than assigns, so each call darkens the ambient light again. Two calls on a
	/// 0.5 grey give 0.2 and then 0.08.
	/// </summary>
	public void Forest_Black_Ambient(){
		RenderSettings.ambientLight *= 0.4f;
		Debug.Log("Forest_Black_Ambient");
	}

	/// <summary>
	/// Activates the chaser in search state, hands it the player controller and makes it hear the
	/// player's current position. The coroutine below repeats the hearing 5 s later.
	/// </summary>
	public void Spider_Forest_On(){				
		Elements_Act[0].SetActive(true);
		Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_State = true;
		Elements_Act[0].GetComponent<Buratino_Controller>().Player_Controller = Scene_Loaded.Menu_Script.Player_Controller;
		Elements_Act[0].GetComponent<Buratino_Controller>().BotHearReady();
		Elements_Act[0].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);
		StartCoroutine(Spider_Forest_On_Corut());
	}

	/// <summary>
	/// Timeline: music starts at 3 s. At 5 s the bot hears the player's position at that moment and
	/// difficulty is applied. At 10 s the search state is cleared.
	/// </summary>
	IEnumerator Spider_Forest_On_Corut ()
	{		
		yield return new WaitForSeconds(3f); 
		Music[0].Play();
		Music[1].Play();

		yield return new WaitForSeconds(2f); 
		Elements_Act[0].GetComponent<Buratino_Controller>().BotHearReady();
		Elements_Act[0].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position);

		SpiderForestDifficult();

		yield return new WaitForSeconds(5f); 
		Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_State = false;
	}

	public void Spider_Forest_On2(){
		StartCoroutine(Spider_Forest_On2_Corut());
	}

	/// <summary>
	/// Hides the chaser and moves it to Elements_Act[2] after 5 s. On the lowest difficulty it
	/// stays hidden, but difficulty is still applied.
	/// </summary>
	IEnumerator Spider_Forest_On2_Corut ()
	{		
		yield return new WaitForSeconds(5f);			
		Elements_Act[0].SetActive(false);
		Elements_Act[0].transform.position = Elements_Act[2].transform.position;
		Sound[10].Play();
		yield return new WaitForSeconds(0.1f);
		if (DifID >= 1){
			Elements_Act[0].SetActive(true);
			Elements_Act[0].SendMessage("ClearTrail");
			// The current Hard_Target is cached in Target_CashSpider so it can be restored 18 s
			// later (10 + 8), after the forced target Elements_Act[59] has been used.
			Target_CashSpider = Elements_Act[0].GetComponent<Buratino_Controller>().Hard_Target;
			Elements_Act[0].GetComponent<Buratino_Controller>().Hard_Target = Elements_Act[59].transform;
			Elements_Act[0].GetComponent<Buratino_Controller>().Hard_Target_Mode = true;
			Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_State = true;
			yield return new WaitForSeconds(0.1f);
			// The position is reassigned four times, 0.1 s apart, so the chaser is held at
			// Elements_Act[2] through the first frames after it reactivates. Then it hears the
			// player.
			Elements_Act[0].transform.position = Elements_Act[2].transform.position;
			yield return new WaitForSeconds(0.1f);
			Elements_Act[0].transform.position = Elements_Act[2].transform.position;
			yield return new WaitForSeconds(0.1f);
			Elements_Act[0].transform.position = Elements_Act[2].transform.position;
			yield return new WaitForSeconds(0.1f);
			Elements_Act[0].transform.position = Elements_Act[2].transform.position;       
			Elements_Act[0].GetComponent<Buratino_Controller>().BotHear(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.transform.position);
		}		
				
		SpiderForestDifficult();

		yield return new WaitForSeconds(10f); 
		if (DifID >= 1){
			Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_State = true;
			yield return new WaitForSeconds(8f); 
			Elements_Act[0].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;
			Elements_Act[0].GetComponent<Buratino_Controller>().Hard_Target = Target_CashSpider;
			Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_State = true;
			yield return new WaitForSeconds(5f); 
			// The last phase widens the random search values and lowers walk speed to 1.1.
			// WalkSpeed_BaseSet applies the new speed, and 10 s later both search flags are
			// cleared.
			Elements_Act[0].GetComponent<Buratino_Controller>().RandDorvenoFind_Max = 15;
			Elements_Act[0].GetComponent<Buratino_Controller>().RandomRazbros = 30;
			Elements_Act[0].GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.1f;
			Elements_Act[0].GetComponent<Buratino_Controller>().WalkSpeed_BaseSet();
			yield return new WaitForSeconds(10f);
			Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_State = false;
			Elements_Act[0].GetComponent<Buratino_Controller>().FindingDorveno_Hard = false;
		}
	}

	public void SpiderForestDifficult(){
		// Uses the menu's DifID, not this class's DifID field.
		Scene_Loaded.Difficult_Controller.SetDifficult(Scene_Loaded.Menu_Script.DifID);
	}

	public void Muhomor_Field_Start1(){
		Elements_Act[6].GetComponent<Animator>().enabled = true;
	}

	/// <summary>
	/// Only _ID 1 has an effect: it plays director[0] and stops the Animator on Elements_Act[10].
	/// DronRaskachka turns that Animator back on.
	/// </summary>
	public void LookToDrone(int _ID){
		if (_ID == 1){
			director[0].Play();
			Elements_Act[10].GetComponent<Animator>().enabled = false;
		}
	}

	public void DronRaskachka(){
		Elements_Act[10].GetComponent<Animator>().enabled = true;
	}

	public void CameraSpeed_LerpMore_War(){
		// Multiplies, so repeated calls compound the speeds: 1 becomes 3, then 9.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed *= 3;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed *= 3;
	}

	public void Dorveno_War_Moom(){
		Dorveno_Sound_Play_Baze(9,1f);
	}

	public void Mom_Love(){
	}

	/// <summary>
	/// StartCoroutine runs DronMove up to its first wait right away, so its audio and first fog
	/// darkening happen during this call. Elements_Act[8] is then unparented, so its placement no
	/// longer follows its former parent.
	/// </summary>
	public void DronReady(int _ID){
		Elements_Act[63].SetActive(false);
		MuhomorHornSound_Comp.HornStart_Play_Forest();
		StartCoroutine(DronMove());
		Elements_Act[8].transform.parent = null;
		Elements_Act[7].SetActive(false);
		Elements_Act[8].SetActive(true); 		
		Elements_Act[52].SetActive(true);
		Elements_Act[53].SetActive(false);
		if (_ID == 1){
			Player_Camera_TargetOff();
		}		
		if (_ID == 2){
			Elements_Act[8].transform.position = Elements_Act[9].transform.position;
			Elements_Act[8].transform.eulerAngles = Elements_Act[9].transform.eulerAngles;
		}
	}

	IEnumerator DronMove ()
	{				
		Elements_Act[55].GetComponent<AudioSource>().Play();
		// Each multiply scales RGB by 0.3 and keeps alpha. A 0.5 grey fog becomes 0.15 at once and
		// 0.045 after 2 s. The second step reuses the local copy, not the live fog colour.
		Color _FogCol = RenderSettings.fogColor;
		_FogCol *= new Color(0.3f,0.3f,0.3f,1);
		RenderSettings.fogColor = _FogCol;
		yield return new WaitForSeconds(2f);
		Elements_Act[8].GetComponent<Dron_Friend>().On_Func();
		_FogCol *= new Color(0.3f,0.3f,0.3f,1);
		RenderSettings.fogColor = _FogCol;
		yield return new WaitForSeconds(2f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;
		MuhomorVibros = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MaxRedLevel = 1.2f;
		Elements_Act[54].SetActive(true);
		// Multiplying a Color by 0 also zeroes alpha, leaving fully black, transparent fog. Hard
		// pixelation comes on 5 s later, 9 s after the start.
		RenderSettings.fogColor *= 0;		
		yield return new WaitForSeconds(5f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch_Hard = true;
	}

	/// <summary>
	/// Stops the vibration and horn flags, fades the camera to black through layer 1 of the
	/// cutscene animator, and ends hard pixelation. The coroutine then runs the rest of the
	/// sequence.
	/// </summary>
	public void Field_HideSphere(){		
		MuhomorVibros = false;
		MuhomorHornSound_Comp.MuhomorUpdate = false;
		MuhomorHornSound_Comp.MuhomorOff = true;
		Sound[4].Play();
		StartCoroutine(Field_HideSphere_Corut());
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch_Hard = false;
	}

	/// <summary>
	/// Timeline: save slot 4 at 2 s; at 6 s the location is cleared and the player pose and camera
	/// are pinned to Elements_Act[12] and [13]. At 10 s the camera fades back in, and at 17 s
	/// control and the inventory are returned.
	/// </summary>
	IEnumerator Field_HideSphere_Corut (){
		Sound[6].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(2f); 
		Save_Trigger_Comp[4].SaveGame();
		Sound[5].Stop();
		yield return new WaitForSeconds(4f); 
		ClearLocationForSphere();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[12].transform;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[13].transform;
		Elements_Act[11].SetActive(false);
		RenderSettings.fogColor = FogColor[13];
		yield return new WaitForSeconds(4f);
		Elements_Act[47].SetActive(false);
		Field_SphereDarkOff();
		yield return new WaitForSeconds(7f);
		Player_Camera_TargetOff();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
	}

	public void Field_SphereDarkOff(){
		director[2].Play();
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("CameraFromBlack");
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetFloat("Speed_Black", 0.3f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.RedLevel = 0f;
		StartCoroutine(Partner_SphereTalk_1());
	}

	/// <summary>
	/// Multiplying ambient light by 0 makes it black, and later Forest_Black_Ambient calls cannot
	/// raise it again. Elements_Act[14] to [19] are hidden and Elements_Act[22] is shown.
	/// </summary>
	public void ClearLocationForSphere(){
		Elements_Act[14].SetActive(false);
		Elements_Act[15].SetActive(false);
		Elements_Act[16].SetActive(false);
		Elements_Act[17].SetActive(false);
		Elements_Act[18].SetActive(false);
		Elements_Act[19].SetActive(false); 

		Elements_Act[22].SetActive(true); 
		RenderSettings.fogDensity = 0.4f;
		RenderSettings.ambientLight *= 0f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SnowConnector_Component = null;
	}

	IEnumerator Partner_SphereTalk_1 ()
	{
		yield return new WaitForSeconds(3f); 
		Partner_Sound_Play(7);
	}

	/// <summary>
	/// The coroutine starts before director[3] plays, so its 0.5 s camera-noise delay counts from
	/// the same frame as the timeline.
	/// </summary>
	public void Sphere_Damage_1(){
		StartCoroutine(Sphere_Damage_1_Corut());
		director[3].Play();
	}

	public void Sphere_Damage_2(){
		director[5].Play();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetTrigger("CameraNoise");
	}

	IEnumerator Sphere_Damage_1_Corut ()
	{	
		
		yield return new WaitForSeconds(0.5f); 
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetTrigger("CameraNoise_Long");
		yield return new WaitForSeconds(4f); 
		Partner_Sound_Play(8);
		yield return new WaitForSeconds(6f); 
		Partner_Sound_Play(9);
		yield return new WaitForSeconds(5f); 
		Partner_Sound_Play(10);
		yield return new WaitForSeconds(3f); 
		Elements_Act[32].tag = "Subject";
	}

	public void TakeDiafilm(){		
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 1.6f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 1.6f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[24].transform;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[25].transform;
		director[4].Play();
		StartCoroutine(TakeDiafilm_Corut());
	}

	IEnumerator TakeDiafilm_Corut ()
	{			
		yield return new WaitForSeconds(1f);
		Elements_Act[26].SetActive(true);
		yield return new WaitForSeconds(8f);
		Partner_Sound_Play(12);
		yield return new WaitForSeconds(6f);
		Partner_Sound_Play(13);
		yield return new WaitForSeconds(5f);
		Partner_Sound_Play(14);
	}

	/// <summary>
	/// Releases the camera target and swaps Elements_Act[26]–[29] out for Elements_Act[30].
	/// </summary>
	public void TakeDiafilm_End(){
		Player_Camera_TargetOff();
		Elements_Act[26].SetActive(false);
		Elements_Act[27].SetActive(false);
		Elements_Act[28].SetActive(false);
		Elements_Act[29].SetActive(false);
		Elements_Act[30].SetActive(true);
	}

	public void DiafilmPuzzleOn(){
		Elements_Act[31].SetActive(true);
	}

	public void DiafilmSborka_Done(){
		StartCoroutine(DiafilmSborka_Done_Corut());
	}

	/// <summary>
	/// Elements_Act[33] appears with its BoxCollider off, and the collider is turned on 2 s later.
	/// It appears 2 s after the call, at the same moment the puzzle object Elements_Act[31] is
	/// hidden.
	/// </summary>
	IEnumerator DiafilmSborka_Done_Corut ()
	{			
		yield return new WaitForSeconds(2f);
		Elements_Act[33].GetComponent<BoxCollider>().enabled = false;
		Elements_Act[33].SetActive(true);
		Elements_Act[31].SetActive(false);
		yield return new WaitForSeconds(2f);
		Elements_Act[33].GetComponent<BoxCollider>().enabled = true;
	}

	public void StarterSborka_Done(){
	}

	public void FinalCity_Password(){
		StartCoroutine(FinalCity_Password_Corut());
	}

	IEnumerator FinalCity_Password_Corut ()
	{			
		yield return new WaitForSeconds(2f);
		if (!Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying){	
			Partner_Sound_Play(55);
		}
	}

	/// <summary>
	/// Forces the player out of sitting with Sit_Speed 6 and eases the camera to Elements_Act[24]
	/// and [25] at lerp speed 0.3. Diafilm_Win_Corut puts Sit_Speed back to 1 at the end.
	/// </summary>
	public void Diafilm_Win(){
		director[6].Play();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Sit_Speed = 6f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SitState = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 0.3f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 0.3f;
		Player_Camera_TargetOn();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[24].transform;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[25].transform;
		StartCoroutine(Diafilm_Win_Corut());
	}

	/// <summary>
	/// Timeline: lerp back to 1 and the inventory is reset and locked at 3 s; partner text 28 and a
	/// slow fade to black at 7 s; achievement 14 at 9 s; music 6 at 14 s. At 21 s the broken-glass
	/// effect is cleared, slot 5 is saved and ToSphere_BackRooms starts.
	/// </summary>
	IEnumerator Diafilm_Win_Corut ()
	{
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
		yield return new WaitForSeconds(3f); 
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 1f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 1f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = true;					
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = false;
		Partner_Timer_Text(27, 0);
		yield return new WaitForSeconds(4f); 
		Partner_Timer_Text(28, 0);
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 1f);
		Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetFloat("Speed_Black", 0.08f);

		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.HealAdd_Dinamic.SetActive(false);

		yield return new WaitForSeconds(2f); 
		Ach_Activation(14, 0f);
		yield return new WaitForSeconds(5f);
		Sound[7].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Music[6].Play();
		yield return new WaitForSeconds(7f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Sit_Speed = 1f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0f);
		Save_Trigger_Comp[5].SaveGame();
		StartCoroutine(ToSphere_BackRooms());
	}
}
