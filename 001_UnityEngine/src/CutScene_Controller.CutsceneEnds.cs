/*
 * Finishes the scene's cutscenes and hands control back to the player. Most public *_End methods
 * start a black screen through Scene_Loaded.Menu_Script.BlackScreen_Global_Start and then run a
 * coroutine. While the screen is dark, the coroutine stops PlayableDirector entries, switches
 * objects in Elements_Act on or off by index, and restores the player's pose and controls. It then
 * either fades back in with BlackScreen_Global_End or saves through a Save_Trigger_Comp entry.
 * Many flows clear the shared Cut_ID, and KillerScene_End_Corut sets it again to chain into
 * another cutscene. Every array index is tied to how the scene's inspector lists are filled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Playables;

public partial class CutScene_Controller : MonoBehaviour
{
	//_________________________________ DAY OF TERRAIN___________________
	private IEnumerator Translator_1Terrain_End_Corut()
	{
		// Waits 0.05 s, so the black screen starts at least one frame after the call. The object
		// swaps below come after a further 1 s wait, while that black screen is up.
		yield return new WaitForSeconds(0.05f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15.0f);
		yield return new WaitForSeconds(1);
		CutScene_End_Standart();
		Elements_Act[0].SetActive(false);
		Elements_Act[5].transform.position = Elements_Act[6].transform.position;
		Elements_Act[7].SetActive(true);
		// Advances the main task table: entry 8 is cleared and entry 9 is set to 1.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[8] = 0;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[9] = 1;
		// Enables the Sound_FadeLevel on the translator music and sets SoundOff. The coroutine
		// stops that AudioSource outright 20 s later, at its end.
		Scene_Loaded.Menu_Script.Music_ToTranslator.gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
		Scene_Loaded.Menu_Script.Music_ToTranslator.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Elements_Act[0].SetActive(false);

		yield return new WaitForSeconds(0.3f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(.6f);

		Elements_Act[0].SetActive(false);
		PlayerPose(1);
		// The movement controller is re-enabled only when Menu_Script is non-null.
		if (Scene_Loaded.Menu_Script)
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		yield return new WaitForSeconds(20);
		Scene_Loaded.Menu_Script.Music_ToTranslator.Stop();
	}

	/// <summary>
	/// Disables the Animator on Elements_Act[36] and pauses director[5] in the same frame as the
	/// black-screen start, before the coroutine runs.
	/// </summary>
	public void BarmenScene_End()
	{
		Elements_Act[36].gameObject.GetComponent<Animator>().enabled = false;
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(10.0f);
		director[5].Pause();
		SkipButtonOff();
		StartCoroutine(BarmenScene_End_Corut());
	}
	private IEnumerator BarmenScene_End_Corut()
	{
		// These two steps run as soon as StartCoroutine is called, before the first yield. The
		// model and camera cleanup waits 1 s behind the black screen.
		Elements_Act[34].SetActive(false);
		director[5].Stop();
		yield return new WaitForSeconds(1);
		BarmenModelOff();
		Player_Camera_TargetOff();
		CameraInTimeline_Off();
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(.6f);

		Elements_Act[43].SetActive(false);
		Elements_Act[35].SetActive(true);
		Elements_Act[27].SetActive(false);
		Elements_Act[41].SetActive(false);

		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
	}

	/// <summary>
	/// Hides the barman set: Elements_Act 28–33 and 40–42. BarmenScene_End_Corut calls it before
	/// switching its own objects.
	/// </summary>
	public void BarmenModelOff()
	{
		Elements_Act[28].SetActive(false);
		Elements_Act[29].SetActive(false);
		Elements_Act[30].SetActive(false);
		Elements_Act[31].SetActive(false);
		Elements_Act[32].SetActive(false);
		Elements_Act[33].SetActive(false);
		Elements_Act[40].SetActive(false);
		Elements_Act[41].SetActive(false);
		Elements_Act[42].SetActive(false);
	}

	public void Translator_Final_End()
	{
		// Cut_ID is cleared first, so any check of it made after this call sees the cutscene as
		// over.
		Cut_ID = 0;
		StartCoroutine(Translator_Final_End_Corut());
		SkipButtonOff();
	}
	private IEnumerator Translator_Final_End_Corut()
	{
		yield return new WaitForSeconds(0.05f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(2.0f);
		yield return new WaitForSeconds(1f);
		// Writes the "CutScene" PlayerPrefs key and turns off the low-pass mode before saving with
		// slot 4, so the save happens after both changes.
		PlayerPrefs.SetInt("CutScene", 1);
		Scene_Loaded.Menu_Script.AudioLowPass_Mode = false;
		Save_Trigger_Comp[4].SaveGame();
		yield return new WaitForSeconds(.5f);
		Scene_Loaded.Menu_Script.SoundCarFinishDoor.Play();
	}

	/// <summary>
	/// Deactivates Bot_List entries 0 to 4. The list must hold at least five objects, or the
	/// indexing throws.
	/// </summary>
	public void NightRobotsOff()
	{
		SpawnController.Bot_List[0].SetActive(false);
		SpawnController.Bot_List[1].SetActive(false);
		SpawnController.Bot_List[2].SetActive(false);
		SpawnController.Bot_List[3].SetActive(false);
		SpawnController.Bot_List[4].SetActive(false);
	}

	/// <summary>
	/// Runs in one frame with no fade. It stops director[0], restores movement, camera, pose and
	/// inventory flags, clears the level objects, and then saves with slot 0.
	/// </summary>
	public void BaseAttack_End()
	{
		Elements_Act[53].SetActive(true);
		director[0].Stop();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanInventar = true;
		CameraInTimeline_Off();
		BaseAttack_GO_Off();
		Save_Trigger_Comp[0].SaveGame();
	}

	/// <summary>
	/// Switches the scene to its post-attack state. It hides the attack objects, sets fog colour
	/// and density from entry 1 of FogColor and Fog_Level, and disables only the Terrain component
	/// on Elements_Act[40], leaving that object active.
	/// </summary>
	public void BaseAttack_GO_Off()
	{
		Elements_Act[26].SetActive(false);
		Elements_Act[27].SetActive(false);
		Elements_Act[29].SetActive(false);
		Elements_Act[30].SetActive(false);
		Elements_Act[31].SetActive(false);
		Elements_Act[32].SetActive(false);
		Elements_Act[33].SetActive(false);
		Elements_Act[34].SetActive(false);
		Elements_Act[36].SetActive(false);
		Elements_Act[38].SetActive(false);
		Elements_Act[39].SetActive(false);
		RenderSettings.fogColor = FogColor[1];
		RenderSettings.fogDensity = Fog_Level[1];
		Elements_Act[40].GetComponent<Terrain>().enabled = false;
		Elements_Act[41].SetActive(true);
		Partner_Timer_Text(4, 4);
	}

	public void Close_NightFire()
	{
		StartCoroutine(Close_NightFire_Corut());
	}
	/// <summary>
	/// Everything before the first yield runs in the same frame as Close_NightFire. The fire
	/// animators stop and both Sound_FadeLevel components get SoundOff before the black screen
	/// starts.
	/// </summary>
	private IEnumerator Close_NightFire_Corut()
	{
		Elements_Act[69].gameObject.GetComponent<Animator>().enabled = false;
		Elements_Act[70].gameObject.GetComponent<Animator>().enabled = false;
		Elements_Act[69].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Elements_Act[70].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Elements_Act[72].SetActive(false);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25.0f);
		yield return new WaitForSeconds(.2f);
		TimelinePauseSkip();
		Elements_Act[68].SetActive(false);
		Elements_Act[71].SetActive(false);
		Save_Trigger_Comp[1].SaveGame();
	}

	/// <summary>
	/// Gives the player item 7, KeyUpgrade 1 and KeyHacker. These grants run only when Menu_Script
	/// is non-null. Home_1_End_Corut makes the same grants.
	/// </summary>
	public void Railstation_Cut1_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25.0f);
		PlayerPose(1);
		if (Scene_Loaded.Menu_Script)
		{
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;
			StartCoroutine(Dron_Key_InInvetar());
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyUpgrade = 1;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyHacker = true;
		}

		// Cut_ID is cleared after StartCoroutine. The coroutine's first statement is a yield, so
		// it reads nothing before this assignment.
		StartCoroutine(Railstation_Cut1_End_Corut());
		Cut_ID = 0;
	}
	private IEnumerator Railstation_Cut1_End_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		CutScene_End_Standart();
		director[2].Stop();
		// director[3] plays for only 0.1 s before it is stopped.
		director[3].Play();
		Element_Off[2].SetActive(false);
		Elements_Act[11].SetActive(false);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
		Music[1].Play();
		yield return new WaitForSeconds(.1f);
		director[3].Stop();
		yield return new WaitForSeconds(3);
		// Dorveno's text steps follow at 3 s, 8 s and 13 s after the fade-in starts; the last step
		// also plays the player's voice clip at volume 0.6.
		DorvenoText(5);
		yield return new WaitForSeconds(5);
		DorvenoText(6);
		yield return new WaitForSeconds(5);
		Dorveno_Mind(7, 0);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.Voice_HMM_Play_Concret(0, 0.6f);
	}

	public void Home_1_End()
	{
		// Uses BlackScreen_FastBlack instead of the timed start used by the other endings.
		Scene_Loaded.Menu_Script.BlackScreen_FastBlack();
		StartCoroutine(Home_1_End_Corut());
	}
	private IEnumerator Home_1_End_Corut()
	{
		Cut_ID = 0;
		yield return new WaitForSeconds(.1f);
		PlayerPose(1);
		director[0].Stop();
		Elements_Act[54].SetActive(false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;
		StartCoroutine(Dron_Key_InInvetar());
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyUpgrade = 1;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyHacker = true;

		CutScene_End_Standart();
		Elements_Act[3].SetActive(true);
		yield return new WaitForSeconds(0.1f);
		// Puts the player in the car 0.1 s after the standard cutscene cleanup, then fades in.
		Fast_In_Car();
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(.5f);
	}
	/// <summary>
	/// Clears quest item 5 and shows Elements_Act[6] at once. Elements_Act[5] appears 0.8 s later
	/// through the coroutine.
	/// </summary>
	public void EnterPerehodnik()
	{
		StartCoroutine(EnterPerehodnik_Corut());
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[5] = false;
		Elements_Act[6].SetActive(true);
	}

	private IEnumerator EnterPerehodnik_Corut()
	{
		yield return new WaitForSeconds(0.8f);
		Elements_Act[5].SetActive(true);
	}

	//___________2_______________ Home_Cut_Ded_
	public void Home_Cut_Ded_End()
	{
		// Fleshka_Gife runs right after the coroutine starts, in the same frame.
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(Home_Cut_Ded_End_Corut());
		Fleshka_Gife();
	}
	private IEnumerator Home_Cut_Ded_End_Corut()
	{
		Elements_Act[62].SetActive(false);
		Elements_Act[63].SetActive(false);
		Cut_ID = 0;
		yield return new WaitForSeconds(0.25f);
		PlayerPose(4);

		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1.0f);
		// Calls Light_Dist_Culling_Set(0) and then stops director[3] as the fade-in begins. The
		// cleanup below happens while the screen clears.
		Light_Dist_Culling_Set(0);
		director[3].Stop();
		CutScene_End_Standart();
		Player_Camera_TargetOff();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
		Elements_Act[16].SetActive(false);
		Elements_Act[17].SetActive(false);
		Elements_Act[18].SetActive(false);
		Elements_Act[19].SetActive(false);
		SweetHome_ShkafFall();
		yield return new WaitForSeconds(0.5f);
		Elements_Act[20].SetActive(true);
		Elements_Act[22].SetActive(true);
		Elements_Act[57].SetActive(true);
		Music[2].Play();
		yield return new WaitForSeconds(3);
		Partner_Sound_Play(19);
	}

	public void SweetHome_ShkafFall()
	{
		Elements_Act[58].SetActive(false);
		Elements_Act[59].SetActive(true);
	}

	/// <summary>
	/// Follows the same pattern as Translator_Final_End: clear Cut_ID, black out after 0.05 s, then
	/// save 1 s later, here with slot 5.
	/// </summary>
	public void SweetHome_Final_End()
	{
		Cut_ID = 0;
		StartCoroutine(SweetHome_Final_Corut());
		SkipButtonOff();
	}
	private IEnumerator SweetHome_Final_Corut()
	{
		yield return new WaitForSeconds(0.05f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(2.0f);
		yield return new WaitForSeconds(1f);
		Save_Trigger_Comp[5].SaveGame();
	}

	/// <summary>
	/// Cuts Heal by a factor set by DifID: 0 gives ×0.8, 1 gives ×0.7, 2 gives ×0.6, and any other
	/// value leaves it unchanged. Heal below 20 is never touched. For example, at DifID 1, repeated
	/// calls take 50 to 35, then 24.5, then 17.15, and stop there.
	/// </summary>
	public void Heal_CrushMinus()
	{
		if (Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal >= 20.0f)
		{
			if (DifID == 0)
				Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal *= 0.8f;
			if (DifID == 1)
				Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal *= 0.7f;
			if (DifID == 2)
				Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal *= 0.6f;
		}
	}


	/// <summary>
	/// Applies the road colour set: light colour FogColor[7], colour correction FogColor[11] on
	/// both the player and cutscene cameras, and fog plus skybox from entry 1. With default
	/// options, SendMessage logs an error if no component on the car object has a method of that
	/// name.
	/// </summary>
	public void Road_8_Color()
	{
		Elements_Act[1].GetComponent<Light>().color = FogColor[7];
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ContrastEnhance.ColorCor = FogColor[11];
		RenderSettings.fogColor = FogColor[1];
		RenderSettings.fogDensity = Fog_Level[1];
		RenderSettings.skybox = SkyBox[1];
		CameraCutScene.gameObject.GetComponent<ContrastEnhance_CS>().ColorCor = FogColor[11];
		Car_Component_2.SendMessage("CarDefSettings");
		Car_Component_2.SendMessage("Start_Engine");
		Car_Component_2.Light_On_Fast();
	}

	/// <summary>
	/// Changes only the player's colour correction and the fog colour. Fog density and skybox keep
	/// their current values.
	/// </summary>
	public void DeadCity_Color()
	{
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ContrastEnhance.ColorCor = FogColor[11];
		RenderSettings.fogColor = FogColor[0];
	}


	public void Road_8_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(Road_8_End_Corut());
		Subtitles_Off();
	}

	/// <summary>
	/// Mutes the AudioListener across the director stop and waits wfs_01 before and wfs_02 after
	/// it. It then restores the cached volume, overwriting any volume change made during those
	/// waits.
	/// </summary>
	private IEnumerator Director_Stop_Universal(int _ID)
	{
		var _Volume_Cash = AudioListener.volume;
		AudioListener.volume = 0;
		yield return wfs_01;
		director[_ID].Stop();
		yield return wfs_02;
		AudioListener.volume = _Volume_Cash;
	}

	private IEnumerator Road_8_End_Corut()
	{
		Cut_ID = 0;
		yield return new WaitForSeconds(.15f);
		FlashBack_VHS_On = false;
		Scene_Loaded.Menu_Script.VHS_Set();
		PlayerPose(1);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1.0f);
		director[0].Stop();
		Elements_Act[15].SetActive(false);
		CutScene_End_Standart();
		Player_Camera_TargetOff();
		// Road_8_Color runs after CutScene_End_Standart and Player_Camera_TargetOff, so its car
		// and colour settings are applied after the standard cleanup.
		Road_8_Color();
		Elements_Act[0].SetActive(false);
		Music[1].Play();
		yield return new WaitForSeconds(4);
		Partner_Sound_Play(8);
		yield return wfs_7;
		Partner_Sound_Play(9);
		yield return wfs_7;
		Partner_Sound_Play(10);
		yield return wfs_7;
		Partner_Sound_Play(11);
		yield return wfs_7;
		Partner_Sound_Play(12);
	}
	public void Road_8_End2()
	{
		// The three Sound_FadeLevel components are enabled on every call. The fade and save below
		// run only while Cut_ID is nonzero, and the first such call clears it, so later calls
		// cannot save again.
		Sound[2].GetComponent<Sound_FadeLevel>().enabled = true;
		Sound[3].GetComponent<Sound_FadeLevel>().enabled = true;
		Sound[4].GetComponent<Sound_FadeLevel>().enabled = true;

		if (Cut_ID != 0)
		{
			Cut_ID = 0;
			SkipButtonOff();
			Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
			StartCoroutine(Road_8_End2_Corut());
		}
	}
	private IEnumerator Road_8_End2_Corut()
	{
		// The two waits add up to 1.3 s before saving with slot 4.
		yield return new WaitForSeconds(0.3f);
		yield return new WaitForSeconds(1);
		Save_Trigger_Comp[4].SaveGame();
	}
	/// <summary>
	/// Cut_ID and the skip button are cleared at once. The save with slot 4 follows 0.5 s later.
	/// </summary>
	public void HospitalAfter_Crush_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25.0f);
		Cut_ID = 0;
		SkipButtonOff();
		StartCoroutine(HospitalAfter_Crush_End_Corut());
	}
	private IEnumerator HospitalAfter_Crush_End_Corut()
	{
		yield return new WaitForSeconds(0.5f);
		Save_Trigger_Comp[4].SaveGame();
	}
	public void ScenePechka_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(45.0f);
		Cut_ID = 0;
		SkipButtonOff();
		StartCoroutine(ScenePechka_End_Corut());
	}
	private IEnumerator ScenePechka_End_Corut()
	{
		yield return new WaitForSeconds(0.3f);
		// Turns off the player's PixelationGlitch and sets the camera animator's DamagedWalk float
		// to 0 before the cutscene cleanup.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 0);

		director[1].Stop();
		Elements_Act[16].SetActive(false);
		Elements_Act[17].SetActive(false);
		Elements_Act[37].SetActive(false);
		Elements_Act[36].SetActive(true);
		CutScene_End_Standart();
		BuratinoBattle(1);
		// Sets fixed local Z angles of -142° and -163° on Elements_Act 20 and 21.
		// BuratinoBattle(1) runs just before.
		Elements_Act[20].transform.localEulerAngles = new Vector3(0, 0, -142f);
		Elements_Act[21].transform.localEulerAngles = new Vector3(0, 0, -163f);
		Player_Camera_TargetOff();
		PlayerPose(4);
        yield return new WaitForSeconds(.5f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(15.0f);
	}

	public void RAN_1_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(RAN_1_End_Corut());
	}
	private IEnumerator RAN_1_End_Corut()
	{
		Cut_ID = 0;
		yield return new WaitForSeconds(0.25f);
		PlayerPose(1);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
		director[0].Stop();
		CutScene_End_Standart();
		SitToBoatFast();
		// Sets fog density to a fixed literal instead of an entry from Fog_Level.
		RenderSettings.fogDensity = 0.0045f;
		Music[2].Play();
		yield return new WaitForSeconds(3);
		Partner_Sound_Play(8);
	}
	
	
	/// <summary>
	/// Starts the black screen and runs the basement ending: pose 11, movement restored and object
	/// swaps.
	/// </summary>
	public void RAN_Podval1_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(RAN_Podval1_End_Corut());
	}
	private IEnumerator RAN_Podval1_End_Corut()
	{
		Cut_ID = 0;
		yield return new WaitForSeconds(0.25f);
		Player_Camera_TargetOff();
		Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = true;
		PlayerPose(11);
		director[0].Stop();
		
		CutScene_End_Standart();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		Sound[1].gameObject.SetActive(true);
		Elements_Act[15].SetActive(false);
		Elements_Act[16].SetActive(true);
		Elements_Act[14].SetActive(false);
		Elements_Act[2].SetActive(false);
		Elements_Act[27].SetActive(true);
		yield return new WaitForSeconds(.2f);
		// Unlike most endings, the fade-in waits another 0.2 s until after all object swaps.
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
	}

	public void MeetPartner_Scene_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(MeetPartner_Scene_Corut_End());
	}
	private IEnumerator MeetPartner_Scene_Corut_End()
	{
		Cut_ID = 0;
		yield return new WaitForSeconds(0.25f);
		Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = true;
		PlayerPose(11);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
		director[0].Stop();
		CutScene_End_Standart();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		Music[5].Play();
		Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target = Elements_Act[40].transform;
		Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = false;
		Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = true;
		Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
		Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
		Elements_Act[11].SetActive(true);
		Elements_Act[12].SetActive(true);
		Elements_Act[16].SetActive(false);
		Elements_Act[9].SetActive(false);
		Elements_Act[7].SetActive(true);
		yield return new WaitForSeconds(6f);
		Music[7].Play();
		Elements_Act[12].GetComponent<Partner_Dron>().Target_Waiting_Mode = true;
		Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode = false;
		Elements_Act[12].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
		Elements_Act[12].GetComponent<Partner_Dron>().Hard_Target_Mode = false;
		yield return new WaitForSeconds(5f);
		Partner_Sound_Play(31);
		
	}

	public void RAN_Balkon_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(RAN_Balkon_End_Corut());
	}
	private IEnumerator RAN_Balkon_End_Corut()
	{
		Cut_ID = 0;
		// Start_SpiderMom_Battle and Elements_Act[4] run before the first yield, in the same frame
		// as the black-screen start.
		Start_SpiderMom_Battle();
		Elements_Act[4].SetActive(true);
		yield return new WaitForSeconds(0.25f);
		Player_Camera_TargetOff();
		Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = true;
		PlayerPose(14);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
		// Saves with slot 4 before director[0] is stopped and before the balcony objects are
		// switched.
		Save_Trigger_Comp[4].SaveGame();
		director[0].Stop();
		CutScene_End_Standart();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		Elements_Act[69].SetActive(false);
		Elements_Act[15].SetActive(false);
		Elements_Act[16].SetActive(false);
		Elements_Act[19].SetActive(false);
		Elements_Act[56].SetActive(true);
		Elements_Act[57].SetActive(false);
		Elements_Act[58].SetActive(true);
		// Runs RAN_Details_AfterPlatz in the middle of the object swaps. After it, Elements_Act 59
		// and 60 are hidden and the ice holes get _UpdateMode.
		RAN_Details_AfterPlatz();
		Elements_Act[59].SetActive(false);
		Elements_Act[60].SetActive(false);
		Elements_Act[63].GetComponent<Ozero_Ice_Holes>()._UpdateMode = true;
	}

	public void SpiderMom_Kill_End(int _Var)
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
		StartCoroutine(SpiderMom_Kill_End_Corut(_Var));
	}
	private IEnumerator SpiderMom_Kill_End_Corut(int _Var)
	{
		Cut_ID = 0;
		Elements_Act[41].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		// Saves with slot 5 0.5 s after the kill, before directors 3 and 4 are stopped and before
		// control returns.
		Save_Trigger_Comp[5].SaveGame();
		Player_Camera_TargetOff();
		Scene_Loaded.Menu_Script.Loader_Script.Menu_Script.Player_Controller.InventarController.CanInventar = true;
		PlayerPose(15);
		director[3].Stop();
		director[4].Stop();
		CutScene_End_Standart();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		Elements_Act[22].SetActive(false);
		Elements_Act[23].SetActive(false);
		Elements_Act[24].SetActive(false);
		Elements_Act[73].SetActive(true);
		yield return new WaitForSeconds(1);
		Elements_Act[12].SetActive(true);
		Elements_Act[4].SetActive(true);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);

		Elements_Act[46].SetActive(false);
		Music[15].gameObject.GetComponent<Sound_FadeLevel>().SoundLow = true;
		if (_Var == 0)
		{
			yield return new WaitForSeconds(4);
			Partner_Sound_Play(44);
			yield return new WaitForSeconds(2);
			Ach_Activation(21, 0);
			yield return new WaitForSeconds(2);
			Partner_Sound_Play(35);
		}
		if (_Var == 1)
		{
			yield return new WaitForSeconds(4);
			Partner_Sound_Play(46);
			yield return new WaitForSeconds(2);
			Ach_Activation(20, 0);
			yield return new WaitForSeconds(2);
			Partner_Sound_Play(47);
		}
		Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode = true;
		Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = false;
		Elements_Act[4].GetComponent<Partner_Dron>().Hard_Target_Mode = false;
		Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Y = 2.0f;
		yield return new WaitForSeconds(7);
		Elements_Act[4].GetComponent<Partner_Dron>().Target_Player_Mode_RandomOffset = true;
	}

	/// <summary>
	/// FleshkaCut_End, CityPlan_End and SmallDorvenoScene_End follow one pattern: black out, clear
	/// Cut_ID and the skip button, then save 0.5 s later with slot 2, 3 or 0.
	/// </summary>
	public void FleshkaCut_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(20.0f);
		StartCoroutine(FleshkaCut_End_Corut());
	}
	private IEnumerator FleshkaCut_End_Corut()
	{
		Cut_ID = 0;
		SkipButtonOff();
		yield return new WaitForSeconds(0.5f);
		Save_Trigger_Comp[2].SaveGame();
	}
	///___________________________________ План Голограмма в городе______________________

	public void CityPlan_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(20.0f);
		StartCoroutine(CityPlan_End_Corut());
	}
	private IEnumerator CityPlan_End_Corut()
	{
		Cut_ID = 0;
		SkipButtonOff();
		yield return new WaitForSeconds(0.5f);
		Save_Trigger_Comp[3].SaveGame();
	}

	public void KillerScene_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(20.0f);
		StartCoroutine(KillerScene_End_Corut());
	}
	/// <summary>
	/// Instead of returning control, chains into the next cutscene. It sets Sub_ID 32, Cut_ID 1 and
	/// CutScene_ID 135, calls CutSceneReady_All, then switches from director[0] to director[1]
	/// before fading in.
	/// </summary>
	private IEnumerator KillerScene_End_Corut()
	{
		Cut_ID = 0;
		SkipButtonOff();
		yield return new WaitForSeconds(0.5f);
		Sub_ID = 32;
		Cut_ID = 1;
		CutScene_ID = 135;
		CutSceneReady_All();
		director[0].Stop();
		director[1].Play();
		yield return new WaitForSeconds(0.3f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(.6f);

	}

	public void SmallDorvenoScene_End()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(20.0f);
		StartCoroutine(SmallDorvenoScene_End_Corut());
	}
	private IEnumerator SmallDorvenoScene_End_Corut()
	{
		Cut_ID = 0;
		SkipButtonOff();
		yield return new WaitForSeconds(0.5f);
		Save_Trigger_Comp[0].SaveGame();
	}

	public void CutScene_Perehod_1_End()
	{
		// The coroutine starts before the black screen, so Music[0] begins in the same frame
		// before BlackScreen_Global_Start is called.
		StartCoroutine(CutScene_Perehod_1_End_Corut());
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30.0f);
	}
	private IEnumerator CutScene_Perehod_1_End_Corut()
	{
		Music[0].Play();
		yield return new WaitForSeconds(0.2f);
		// Moves the player to Scene_Loaded.PlayerPose[1], keeping only its Y rotation. The camera
		// target becomes that pose's first child, which must exist.
		Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = Scene_Loaded.PlayerPose[1].position;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.m_CharacterController.transform.eulerAngles = new Vector3(0, Scene_Loaded.PlayerPose[1].eulerAngles.y, 0);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.MouseLook.PlayerRotationSet();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Scene_Loaded.PlayerPose[1].GetChild(0);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		Debug.Log("Player Animator OFF !!!!!!!!!!!!!!!!");
		CutScene_End_Standart();
		ElementMode_Perehod_1();
		CutSceneElements[0].SetActive(false);
		// Repoints CameraCutScene_Animator to the player's camera animator, so later uses of that
		// field drive the player camera.
		CameraCutScene_Animator = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.AnimatorCamera;
		StartCoroutine(CameraFromBlack_Corut());
		StartCoroutine(Perehod_Text1());
		RainOn();
		Elements_Act[10].SetActive(false);
		PerehodCars();
		City_Blur();
	}
	
	public void PerehodCars()
	{
		Elements_Act[14].SetActive(true);
	}

	/// <summary>
	/// Sends three messages to the car in a fixed order: Fast_InCar, CarDefSettings, then
	/// Start_Engine. Home_1_End_Corut calls it after the player is posed.
	/// </summary>
	public void Fast_In_Car()
	{
		Car_Component_2.SendMessage("Fast_InCar");
		Car_Component_2.SendMessage("CarDefSettings");
		Car_Component_2.SendMessage("Start_Engine");
	}
}
