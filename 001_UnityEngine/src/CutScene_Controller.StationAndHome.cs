/*
 * Runs the rail-station, train and home chapters of the cut-scene controller. Each public entry
 * point toggles scene objects by fixed index and usually starts a coroutine that paces the later
 * steps with fixed WaitForSeconds delays. Chapter loads such as RailStation2, Home_2 and Home_4
 * raise the global black screen first. Their coroutine then waits 0.1 s, writes inventory task
 * states, places the player with PlayerPose, spawns robots and ends the black screen. The
 * PlayerPrefs key "RestartMode" selects a shortened path in several home coroutines, and each of
 * those coroutines writes it back to 0 afterwards, so one setting affects only the next such load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Playables;

public partial class CutScene_Controller : MonoBehaviour
{
	/// <summary>
	/// Starts the station cut scene. Task 15 is marked 1, Cut_ID and CutScene_ID are set to 1 and
	/// 54 before CutSceneReady_All, and timeline 2 plays. The black screen ends 0.5 s after that
	/// setup.
	/// </summary>
	private IEnumerator RailStation_Corut()
	{
		Elements_Act[17].SetActive(value: false);
		yield return new WaitForSeconds(0.1f);
		ContainerDoor_Def();
		Element_Off[2].SetActive(value: false);
		// Task 15 stays at 1 until Home_1_Corut writes it back to 0 and sets task 16 instead.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 1;
		Car_Component_2.gameObject.SendMessage("SnowEffect_On_Fast");
		// The ID pair is written before CutSceneReady_All is called. Home_1_Corut,
		// Home_Cut_Ded_Corut and ComeHome_Corut use the same order.
		Cut_ID = 1;
		CutScene_ID = 54;
		CutSceneReady_All();
		director[2].Play();
		// All three settings go to the same Car_Window_Animation component. Each GetComponent call
		// looks it up again.
		Elements_Act[9].GetComponent<Car_Window_Animation>().Rain = true;
		Elements_Act[9].GetComponent<Car_Window_Animation>().Dvornik_Play = true;
		Elements_Act[9].GetComponent<Car_Window_Animation>().Speed = 1.2f;
		PlayerPose(1);
		SpawnController.Spawn_Robot_RailStation();
		RailStation_OffGO();
		On_Detector_Dron_Condens();
		yield return new WaitForSeconds(0.5f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.4f);
	}

	/// <summary>
	/// Sets ItemsAll flags 3, 4 and 7. Every station coroutine and Home_1_Corut call it, so those
	/// flags are set whichever of these loads ran.
	/// </summary>
	public void On_Detector_Dron_Condens()
	{
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[4] = true;
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[3] = true;
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.ItemsAll[7] = true;
	}

	/// <summary>
	/// The black screen starts here. RailStation2_Corut ends it with BlackScreen_Global_End(1f)
	/// once the scene state is rebuilt.
	/// </summary>
	public void RailStation2()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(RailStation2_Corut());
	}

	/// <summary>
	/// Load variant of the station scene with no cut scene. It also hides elements 18 and 20, marks
	/// additional task 3, restores player control and grants the drone key items.
	/// </summary>
	private IEnumerator RailStation2_Corut()
	{
		Elements_Act[17].SetActive(value: false);
		Elements_Act[18].SetActive(value: false);
		yield return new WaitForSeconds(0.1f);
		Elements_Act[20].SetActive(value: false);
		ContainerDoor_Def();
		Element_Off[2].SetActive(value: false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 1;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[3] = 1;
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		PlayerPose(2);
		// The bool conversion uses Unity's Object operator, which is false both for null and for a
		// destroyed object.
		if ((bool)Scene_Loaded.Menu_Script)
		{
			// Re-enables the player's controller component after PlayerPose has placed the player.
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;
			// StartCoroutine runs Dron_Key_InInvetar only up to its first yield and then returns,
			// so the key flags below are set in the same frame.
			StartCoroutine(Dron_Key_InInvetar());
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyUpgrade = 1;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyHacker = true;
		}
		SpawnController.Spawn_Robot_RailStation();
		RailStation_OffGO();
		Elements_Act[9].GetComponent<Car_Window_Animation>().Rain = true;
		Elements_Act[9].GetComponent<Car_Window_Animation>().Speed = 1.2f;
		On_Detector_Dron_Condens();
	}

	/// <summary>
	/// Hides Element_Off 0 and 1. Each station coroutine hides Element_Off[2] separately before
	/// calling this.
	/// </summary>
	public void RailStation_OffGO()
	{
		Element_Off[0].SetActive(value: false);
		Element_Off[1].SetActive(value: false);
	}

	public void RailStation3()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(RailStation3_Corut());
	}

	/// <summary>
	/// Third station load variant. It also hides elements 2, 5 and 14 and enables the Animator on
	/// element 12. After 3 s it switches element 19 over to physics.
	/// </summary>
	private IEnumerator RailStation3_Corut()
	{
		Elements_Act[17].SetActive(value: false);
		Elements_Act[18].SetActive(value: false);
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 1;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[3] = 1;
		ContainerDoor_Def();
		Element_Off[2].SetActive(value: false);
		Elements_Act[2].SetActive(value: false);
		Elements_Act[5].SetActive(value: false);
		Elements_Act[14].SetActive(value: false);
		Elements_Act[12].GetComponent<Animator>().enabled = true;
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		PlayerPose(3);
		if ((bool)Scene_Loaded.Menu_Script)
		{
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[7] = true;
			StartCoroutine(Dron_Key_InInvetar());
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyUpgrade = 1;
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.KeyHacker = true;
			Elements_Act[9].GetComponent<Car_Window_Animation>().Rain = true;
			Elements_Act[9].GetComponent<Car_Window_Animation>().Speed = 1.2f;
		}
		SpawnController.Spawn_Robot_RailStation();
		RailStation_OffGO();
		On_Detector_Dron_Condens();
		// Element 19's Base_Door_Script has CloseID and Subtitles cleared, and its Rigidbody
		// becomes non-kinematic with gravity. This block is written 3 s, 5 s and 7 s after this
		// point.
		yield return new WaitForSeconds(3f);
		Elements_Act[19].GetComponent<Base_Door_Script>().CloseID = 0;
		Elements_Act[19].GetComponent<Base_Door_Script>().Subtitles = 0;
		Elements_Act[19].GetComponent<Rigidbody>().useGravity = true;
		Elements_Act[19].GetComponent<Rigidbody>().isKinematic = false;
		yield return new WaitForSeconds(2f);
		Elements_Act[19].GetComponent<Base_Door_Script>().CloseID = 0;
		Elements_Act[19].GetComponent<Base_Door_Script>().Subtitles = 0;
		Elements_Act[19].GetComponent<Rigidbody>().useGravity = true;
		Elements_Act[19].GetComponent<Rigidbody>().isKinematic = false;
		yield return new WaitForSeconds(2f);
		Elements_Act[19].GetComponent<Base_Door_Script>().CloseID = 0;
		Elements_Act[19].GetComponent<Base_Door_Script>().Subtitles = 0;
		Elements_Act[19].GetComponent<Rigidbody>().useGravity = true;
		Elements_Act[19].GetComponent<Rigidbody>().isKinematic = false;
	}

	/// <summary>
	/// Sets element 0's local z rotation to -263 degrees and keeps x and y. localEulerAngles
	/// returns a Vector3 copy, so the value is read, changed and assigned back; setting .z on the
	/// property directly does not compile. Container_Scene writes -153 to the same axis.
	/// </summary>
	public void ContainerDoor_Def()
	{
		Vector3 localEulerAngles = Elements_Act[0].transform.localEulerAngles;
		localEulerAngles.z = -263f;
		Elements_Act[0].transform.localEulerAngles = localEulerAngles;
	}

	/// <summary>
	/// Expects SpawnController.Bot_List to hold at least three bots. It deactivates the first
	/// three, sets Shitok_Simple_ID on element 3's ToolAction to 4 and swaps element 15 off for
	/// element 16.
	/// </summary>
	public void AfterContainers()
	{
		Elements_Act[1].GetComponent<BoxCollider>().enabled = true;
		Elements_Act[3].GetComponent<ToolAction>().Shitok_Simple_ID = 4;
		Elements_Act[4].SetActive(value: true);
		SpawnController.Bot_List[0].SetActive(value: false);
		SpawnController.Bot_List[1].SetActive(value: false);
		SpawnController.Bot_List[2].SetActive(value: false);
		Elements_Act[15].SetActive(value: false);
		Elements_Act[16].SetActive(value: true);
	}

	/// <summary>
	/// Uses the same copy-modify-assign rotation step as ContainerDoor_Def but with -153 degrees.
	/// Then it starts timeline 0 and music 0.
	/// </summary>
	public void Container_Scene()
	{
		Vector3 localEulerAngles = Elements_Act[0].transform.localEulerAngles;
		localEulerAngles.z = -153f;
		Elements_Act[0].transform.localEulerAngles = localEulerAngles;
		director[0].Play();
		Music[0].Play();
	}

	/// <summary>
	/// Points the first three bots' Hard_Target at element 13 and turns Hard_Target_Mode on. The
	/// coroutine turns the mode off again after 4 s, but Hard_Target stays assigned.
	/// </summary>
	public void RobotsGoAway()
	{
		Elements_Act[14].SetActive(value: false);
		SpawnController.Bot_List[0].GetComponent<Buratino_Controller>().Hard_Target = Elements_Act[13].transform;
		SpawnController.Bot_List[0].GetComponent<Buratino_Controller>().Hard_Target_Mode = true;
		SpawnController.Bot_List[1].GetComponent<Buratino_Controller>().Hard_Target = Elements_Act[13].transform;
		SpawnController.Bot_List[1].GetComponent<Buratino_Controller>().Hard_Target_Mode = true;
		SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target = Elements_Act[13].transform;
		SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = true;
		StartCoroutine(RobotsGoAway_Corut());
	}

	private IEnumerator RobotsGoAway_Corut()
	{
		yield return new WaitForSeconds(4f);
		SpawnController.Bot_List[0].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;
		SpawnController.Bot_List[1].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;
		SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;
	}

	/// <summary>
	/// Applies slot 0 of FogColor and Fog_Level to the global RenderSettings before the alarm
	/// sequence starts.
	/// </summary>
	public void Train_Alartm_Scene()
	{
		RenderSettings.fogColor = FogColor[0];
		RenderSettings.fogDensity = Fog_Level[0];
		Elements_Act[7].GetComponent<BoxCollider>().enabled = true;
		Elements_Act[8].GetComponent<Light_Flick_New>().Default_OFF = false;
		Elements_Act[10].SetActive(value: true);
		StartCoroutine(Train_Alartm_Scene_Corut());
	}

	/// <summary>
	/// Sounds 1 and 2 start at 2 s, sound 0 at 5 s, and Dorveno_Mind_Start(16) runs at 8 s.
	/// </summary>
	private IEnumerator Train_Alartm_Scene_Corut()
	{
		yield return new WaitForSeconds(2f);
		Sound[1].Play();
		Sound[2].Play();
		yield return new WaitForSeconds(3f);
		Sound[0].Play();
		yield return new WaitForSeconds(3f);
		Dorveno_Mind_Start(16);
	}

	/// <summary>
	/// Plays timeline 1 and fires the "Null" trigger on element 6's Animator, then schedules the
	/// fades.
	/// </summary>
	public void TrainScene()
	{
		director[1].Play();
		Elements_Act[6].GetComponent<Animator>().SetTrigger("Null");
		StartCoroutine(TrainScene_Corut());
	}

	/// <summary>
	/// The delays add up: sound 2 fades at 12 s and sound 1 at 14 s. Music_HomeCold starts and
	/// sound 3 fades at 22 s, and Music_HomeCold_Car starts at 36 s.
	/// </summary>
	private IEnumerator TrainScene_Corut()
	{
		yield return new WaitForSeconds(12f);
		Sound[2].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(2f);
		Sound[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(8f);
		Scene_Loaded.Menu_Script.Music_HomeCold.Play();
		Sound[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(14f);
		Scene_Loaded.Menu_Script.Music_HomeCold_Car.Play();
	}

	/// <summary>
	/// Fades sound 0, sets PauseEscape and starts the black screen. The coroutine saves through
	/// Save_Trigger_Comp[4] 2 s later.
	/// </summary>
	public void TrainScene_End()
	{
		Sound[0].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Scene_Loaded.Menu_Script.PauseEscape = true;
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15f);
		StartCoroutine(TrainScene_End_Corut());
	}

	private IEnumerator TrainScene_End_Corut()
	{
		yield return new WaitForSeconds(2f);
		Save_Trigger_Comp[4].SaveGame();
	}

	public void DorvenoBeCareful_Text()
	{
		Partner_Sound_Play_Baze(23);
	}

	/// <summary>
	/// The corridor effects, element 3 and save trigger 1 are turned off before the black screen
	/// starts.
	/// </summary>
	public void Home_1()
	{
		Off_Koridor_FX();
		Elements_Act[3].SetActive(value: false);
		Save_Trigger_Comp[1].gameObject.SetActive(value: false);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Home_1_Corut());
	}

	/// <summary>
	/// Moves the task state from 15 to 16 and starts cut scene 61 on timeline 0 with music 1 at
	/// volume 0.3.
	/// </summary>
	private IEnumerator Home_1_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[15] = 0;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[16] = 1;
		Cut_ID = 1;
		CutScene_ID = 61;
		CutSceneReady_All();
		director[0].Play();
		Music[1].volume = 0.3f;
		Music[1].Play();
		Sub_ID = 5;
		PlayerPose(1);
		SpawnController.Spawn_Robot_Kid_Home();
		On_Detector_Dron_Condens();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2f, 6, 6);
		Elements_Act[61].GetComponent<Car_Window_Animation>().Snow = true;
		Elements_Act[61].GetComponent<Car_Window_Animation>().Speed = 1.2f;
	}

	public void SCP_CarGlass()
	{
		Elements_Act[69].SendMessage("CarEnter");
	}

	public void Home_CarGlass()
	{
		Elements_Act[53].SendMessage("CarEnter");
	}

	/// <summary>
	/// Plays partner line Sub_ID, then increments it. Nothing here caps the counter.
	/// </summary>
	public void Home_Text_1()
	{
		Partner_Sound_Play_Baze(Sub_ID);
		Sub_ID++;
	}

	public void TalkBeregis()
	{
		Partner_Sound_Play(9);
		StartCoroutine(TalkBeregis_Corut());
	}

	private IEnumerator TalkBeregis_Corut()
	{
		yield return new WaitForSeconds(4f);
		Partner_Sound_Play(10);
	}

	/// <summary>
	/// ID selects both the player pose and the music level. StartCoroutine returns at the
	/// coroutine's first wait, so save trigger 1 is already off when the coroutine resumes.
	/// </summary>
	public void Home_2(int ID)
	{
		Off_Koridor_FX();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Home_2_Corut(ID));
		Save_Trigger_Comp[1].gameObject.SetActive(value: false);
	}

	private IEnumerator Home_2_Corut(int ID)
	{
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[16] = 1;
		PlayerPose(ID);
		if ((bool)Scene_Loaded.Menu_Script)
		{
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Take_Dron_Condens_Key();
		}
		// ID 2 plays music 1 at volume 0.25. ID 3 sets 0.17 but does not start playback. Any other
		// ID keeps the current volume and plays.
		if (ID == 2)
		{
			Music[1].volume = 0.25f;
		}
		if (ID == 3)
		{
			Music[1].volume = 0.17f;
		}
		if (ID != 3)
		{
			Music[1].Play();
		}
		SpawnController.Spawn_Robot_Kid_Home();
		// RestartMode 1 completes element 40's lock and sends the elevator down fast. It also
		// hides element 5 and moves element 42 to y = -3000. The black screen ends after 0.5 s
		// instead of 1 s.
		if (PlayerPrefs.GetInt("RestartMode") == 1)
		{
			Elements_Act[40].GetComponent<ToolAction>().Zamok_Simple_Done();
			Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
			Elevator_HomeFast_Down();
			Elements_Act[5].SetActive(value: false);
			Elements_Act[42].transform.position = new Vector3(0f, -3000f, 0f);
		}
		else
		{
			Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		}
		// Written back to 0 on both paths, so the next load takes the normal path unless the key
		// is set again.
		PlayerPrefs.SetInt("RestartMode", 0);
		Elements_Act[61].GetComponent<Car_Window_Animation>().Snow = true;
		Elements_Act[61].GetComponent<Car_Window_Animation>().Speed = 1.2f;
	}

	/// <summary>
	/// Runs the RestartMode-1 steps of Home_2_Corut unconditionally. It also hides element 65 and
	/// uses pose 10.
	/// </summary>
	public void Home_AfterBabka()
	{
		Off_Koridor_FX();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Home_AfterBabka_Corut());
		Save_Trigger_Comp[1].gameObject.SetActive(value: false);
		Elements_Act[65].SetActive(value: false);
	}

	private IEnumerator Home_AfterBabka_Corut()
	{
		// FastDown_2_Bool is set before the wait and set again after LiftFastSown.
		Elements_Act[41].GetComponent<Animator>().SetBool("FastDown_2_Bool", value: true);
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[16] = 1;
		PlayerPose(10);
		if ((bool)Scene_Loaded.Menu_Script)
		{
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Take_Dron_Condens_Key();
		}
		Elements_Act[9].SetActive(value: false);
		Elements_Act[10].SetActive(value: true);
		SpawnController.Spawn_Robot_Kid_Home();
		Elements_Act[40].GetComponent<ToolAction>().Zamok_Simple_Done();
		Elements_Act[5].SetActive(value: false);
		Elements_Act[42].transform.position = new Vector3(0f, -3000f, 0f);
		PlayerPrefs.SetInt("RestartMode", 0);
		Elements_Act[61].GetComponent<Car_Window_Animation>().Snow = true;
		Elements_Act[61].GetComponent<Car_Window_Animation>().Speed = 1.2f;
		LiftFastSown();
		Elements_Act[41].GetComponent<Animator>().enabled = true;
		Elements_Act[41].GetComponent<Animator>().SetTrigger("FastDown_2");
		Elements_Act[41].GetComponent<Animator>().SetBool("FastDown_2_Bool", value: true);
		// Quest items 3 and 5 are cleared here as in Elevator_HomeFast_Down. The black screen ends
		// only 1 s after this setup.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[3] = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[5] = false;
		Elements_Act[43].SetActive(value: false);
		Elements_Act[67].SetActive(value: false);
		yield return new WaitForSeconds(1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);
	}

	public void Home_Cut_Ded()
	{
		Off_Koridor_FX();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Home_Cut_Ded_Corut());
		Save_Trigger_Comp[1].gameObject.SetActive(value: false);
	}

	/// <summary>
	/// AudioSource.mute only silences sounds 8 and 9. They keep playing, so
	/// HomeRandomSounds_Mute_Off makes them audible again at their current position.
	/// </summary>
	public void HomeRandomSounds_Mute()
	{
		Sound[8].mute = true;
		Sound[9].mute = true;
	}

	public void HomeRandomSounds_Mute_Off()
	{
		Sound[8].mute = false;
		Sound[9].mute = false;
	}

	/// <summary>
	/// Pose 4 with the controller disabled. RestartMode 1 goes straight to Home_Cut_Ded_End, and 0
	/// plays cut scene 62 on timeline 1 with sounds 8 and 9 muted. Any other value runs neither
	/// branch.
	/// </summary>
	private IEnumerator Home_Cut_Ded_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		LiftFastSown();
		Elements_Act[41].GetComponent<Animator>().enabled = true;
		Elements_Act[41].GetComponent<Animator>().SetTrigger("FastDown_2");
		Elements_Act[41].GetComponent<Animator>().SetBool("FastDown_2_Bool", value: true);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		PlayerPose(4);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
		if (PlayerPrefs.GetInt("RestartMode") == 1)
		{
			Home_Cut_Ded_End();
		}
		// The key is read again before the reset below, so after one branch runs, the other test
		// still sees the same value.
		if (PlayerPrefs.GetInt("RestartMode") == 0)
		{
			director[1].Play();
			Cut_ID = 1;
			CutScene_ID = 62;
			CutSceneReady_All();
			HomeRandomSounds_Mute();
		}
		PlayerPrefs.SetInt("RestartMode", 0);
	}

	/// <summary>
	/// Hides corridor elements 22, 24, 27, 29 and 30. Off_Spider_Koridor1 turns 24 and 27 back on.
	/// </summary>
	public void Off_Koridor_FX()
	{
		Elements_Act[22].SetActive(value: false);
		Elements_Act[24].SetActive(value: false);
		Elements_Act[27].SetActive(value: false);
		Elements_Act[30].SetActive(value: false);
		Elements_Act[29].SetActive(value: false);
	}

	/// <summary>
	/// Enables element 41's Animator, fires "FastDown_2" and sets its bool, and hides element 67.
	/// Elevator_HomeFast_Down fires "FastDown" instead.
	/// </summary>
	public void LiftFastSown()
	{
		Elements_Act[41].GetComponent<Animator>().enabled = true;
		Elements_Act[41].GetComponent<Animator>().SetTrigger("FastDown_2");
		Elements_Act[41].GetComponent<Animator>().SetBool("FastDown_2_Bool", value: true);
		Elements_Act[67].SetActive(value: false);
	}

	public void ComeHome(float _TimerComeHome)
	{
		Off_Koridor_FX();
		StartCoroutine(ComeHome_Corut(_TimerComeHome));
	}

	/// <summary>
	/// Timeline with _TimerComeHome = 3: control is taken at 0.5 s and the black screen starts at
	/// 4.5 s. The flashlight goes off at 5.5 s, the save runs at 9.5 s, global volume is restored
	/// at 10.5 s and cut scene 62 plays at 10.8 s.
	/// </summary>
	private IEnumerator ComeHome_Corut(float _TimerComeHome)
	{
		yield return new WaitForSeconds(0.5f);
		LiftFastSown();
		Elements_Act[41].GetComponent<Animator>().enabled = true;
		Elements_Act[41].GetComponent<Animator>().SetTrigger("FastDown_2");
		Elements_Act[41].GetComponent<Animator>().SetBool("FastDown_2_Bool", value: true);
		// Hands player pose and camera to elements 13 and 14 with lerp speed 0.3 while movement
		// and sitting are turned off.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 0.3f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 0.3f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SitState = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[13].transform;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[14].transform;
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI();
		yield return new WaitForSeconds(_TimerComeHome);
		yield return new WaitForSeconds(1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(7f);
		yield return new WaitForSeconds(1f);
		// Phonar_Base is false when Save_Trigger_Comp[2] saves and is set back to true only after
		// the cut scene starts.
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(value: false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
		yield return new WaitForSeconds(4f);
		Save_Trigger_Comp[2].SaveGame();
		yield return new WaitForSeconds(1f);
		Scene_Loaded.Menu_Script.GlobalVolume_FromCutScene();
		yield return new WaitForSeconds(0.3f);
		director[1].Play();
		Cut_ID = 1;
		CutScene_ID = 62;
		CutSceneReady_All();
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(value: false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = true;
	}

	public void Elevator_HomeFast_Down()
	{
		Elements_Act[41].GetComponent<Animator>().enabled = true;
		Elements_Act[41].GetComponent<Animator>().SetTrigger("FastDown");
		Music[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[3] = false;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[5] = false;
		Elements_Act[43].SetActive(value: false);
	}

	/// <summary>
	/// Plays sound 1 and shows element 45. The given Animator is enabled 5 s later by the
	/// coroutine.
	/// </summary>
	public void Elevator_Zamok(int LoadMode, Animator Lift)
	{
		Debug.Log("Elevator_Zamok !!!!!!!");
		Sound[1].Play();
		Elements_Act[45].SetActive(value: true);
		StartCoroutine(Elevator_Zamok_Corut(LoadMode, Lift));
	}

	private IEnumerator Elevator_Zamok_Corut(int LoadMode, Animator Lift)
	{
		yield return new WaitForSeconds(5f);
		Lift.enabled = true;
	}

	public void ComeHome2()
	{
		Off_Koridor_FX();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30f);
		StartCoroutine(ComeHome2_Corut());
	}

	/// <summary>
	/// Timeline 1 is stopped before timeline 2 plays. The 0.1 s gaps separate the stop, the play
	/// and the end of the black screen. Task 16 is cleared last.
	/// </summary>
	private IEnumerator ComeHome2_Corut()
	{
		yield return new WaitForSeconds(0.4f);
		Cut_ID = 1;
		director[1].Stop();
		CutScene_ID = 63;
		Music[0].volume = 1f;
		yield return new WaitForSeconds(0.1f);
		director[2].Play();
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(3f);
		Elements_Act[62].SetActive(value: false);
		Elements_Act[63].SetActive(value: false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[16] = 0;
	}

	public void ToolUp_Text()
	{
		StartCoroutine(ToolUp_Text_Corut());
	}

	private IEnumerator ToolUp_Text_Corut()
	{
		yield return new WaitForSeconds(1f);
		Partner_Sound_Play(15);
	}

	public void ComeHome3_KillDed()
	{
		Off_Koridor_FX();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30f);
		StartCoroutine(ComeHome3_KillDed_Corut());
	}

	/// <summary>
	/// Dedushka_Talk._ID is set to 13 before the 0.4 s wait. Timeline 2 is then stopped and
	/// timeline 3 plays as cut scene 64.
	/// </summary>
	private IEnumerator ComeHome3_KillDed_Corut()
	{
		Elements_Act[15].GetComponent<Dedushka_Talk>()._ID = 13;
		yield return new WaitForSeconds(0.4f);
		Subtitles_Uni_Off(0);
		Cut_ID = 1;
		CutScene_ID = 64;
		director[2].Stop();
		Music[0].volume = 1f;
		director[3].Play();
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(3f);
	}

	/// <summary>
	/// Gradient_Col_2 is scaled by 0.6 on every call, so two calls leave 0.36 of the value it had
	/// before the first. The other fog values are absolute and do not compound.
	/// </summary>
	public void Off_Spider_Koridor1(float _Timer)
	{
		Elements_Act[21].SetActive(value: false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.startDistance = 1f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Global_Dens = 0.01f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.GradientContrast = 0.01f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.height = 134f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Gradient_Col_2 *= 0.6f;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Global_FogExtended.Contrast_Shader_FogBlur.ColorCor = Light_ColorCor[0];
		Elements_Act[24].SetActive(value: true);
		Elements_Act[27].SetActive(value: true);
		StartCoroutine(Off_Spider_Koridor1_GO_Off(_Timer));
	}

	/// <summary>
	/// _Timer = 0 skips the 0.5 s wait and sound 3, and WaitForSeconds(0) still defers the
	/// switch-off to a later frame. With _Timer = 2, the sound starts at 0.5 s and the objects go
	/// off at 2.5 s.
	/// </summary>
	private IEnumerator Off_Spider_Koridor1_GO_Off(float _Timer)
	{
		if (_Timer != 0f)
		{
			yield return new WaitForSeconds(0.5f);
			Sound[3].Play();
		}
		yield return new WaitForSeconds(_Timer);
		Elements_Act[26].GetComponent<Light>().enabled = false;
		Elements_Act[22].SetActive(value: false);
		Elements_Act[25].SetActive(value: false);
		Elements_Act[23].SetActive(value: false);
		Elements_Act[49].GetComponent<BoxCollider>().enabled = false;
		// Passing null to Shader.SetGlobalTexture clears the global _DirectionalShadowMask texture
		// for every shader that reads it.
		Shader.SetGlobalTexture("_DirectionalShadowMask", null);
	}

	private IEnumerator Off_Spider_Koridor1_MusicOff()
	{
		yield return new WaitForSeconds(5f);
		// The fade speed is set before SoundOff so the fade starts at 0.05.
		Music[2].gameObject.GetComponent<Sound_FadeLevel>().Sound_Fade_Speed = 0.05f;
		Music[2].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
	}

	public void Fleshka_Gife()
	{
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[16] = true;
	}

	public void Home_4()
	{
		Off_Koridor_FX();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Home_4_Corut());
	}

	/// <summary>
	/// Off_Spider_Koridor1(0f) applies the fog and object state without the delayed sound. Elements
	/// 62 and 63, which ComeHome2_Corut hides, are shown again.
	/// </summary>
	private IEnumerator Home_4_Corut()
	{
		Off_Spider_Koridor1(0f);
		Elements_Act[62].SetActive(value: true);
		Elements_Act[63].SetActive(value: true);
		yield return new WaitForSeconds(0.1f);
		RoofLukClose();
		Music[6].Play();
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		PlayerPose(5);
		// Spider_Roof_1 increments Home_Roof_FastStairs. From the second increment on, this load
		// calls HomeFastRoof and pose 12 replaces pose 5.
		if (Scene_Loaded.Menu_Script.Home_Roof_FastStairs >= 2)
		{
			HomeFastRoof();
			PlayerPose(12);
		}
		if ((bool)Scene_Loaded.Menu_Script)
		{
			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Take_Dron_Condens_Key();
		}
		Fleshka_Gife();
		yield return new WaitForSeconds(1f);
		// One second after loading, RestartMode 1 disables element 64's collider. The key is then
		// written back to 0.
		if (PlayerPrefs.GetInt("RestartMode") == 1)
		{
			Elements_Act[64].GetComponent<BoxCollider>().enabled = false;
		}
		PlayerPrefs.SetInt("RestartMode", 0);
	}

	/// <summary>
	/// Sets DronSignal and counts this visit in Home_Roof_FastStairs. Walk speed drops to 0.8,
	/// music 6 fades out and element 28 appears.
	/// </summary>
	public void Spider_Roof_1()
	{
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = true;
		Scene_Loaded.Menu_Script.Home_Roof_FastStairs++;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.8f;
		Sound[4].Play();
		Elements_Act[28].SetActive(value: true);
		Music[6].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		StartCoroutine(Spider_Roof_1_Music());
	}

	/// <summary>
	/// Music 7 and 8 start at 1 s, walk speed returns to 1 at 6 s, and Dorveno_Mind(8, 0) runs at
	/// 10 s.
	/// </summary>
	private IEnumerator Spider_Roof_1_Music()
	{
		yield return new WaitForSeconds(1f);
		Music[7].Play();
		Music[8].Play();
		yield return new WaitForSeconds(5f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1f;
		yield return new WaitForSeconds(4f);
		Dorveno_Mind(8, 0);
	}
}
