/*
 * Runs the scripted story sequences for several game sections (museum, base, city, garage, final
 * choice). It toggles scene objects held in inspector arrays such as Elements_Act,
 * CutSceneElements, Music and director, and calls into the global menu and player controller
 * reached through Scene_Loaded.Menu_Script. Many public entry points start the global black
 * screen, then start a coroutine that waits a fraction of a second, rearranges the scene while the
 * screen is black, and ends it with BlackScreen_Global_End. Cutscene starts set Cut_ID and
 * CutScene_ID before calling CutSceneReady_All and then play a director entry. Sub_ID is a shared
 * counter: some methods seed it and others show the line at Sub_ID and advance it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.Playables;

public partial class CutScene_Controller : MonoBehaviour
{
//============================================= МУЗЕЙ ========================================

	IEnumerator MuseyStart_Corut(int _ID)
	{
		// The short wait lets the caller's frame finish before the black screen is ended. The _ID
		// checks below are independent ifs on exclusive values, so at most one branch runs. Any
		// _ID outside 1 to 4 only ends the black screen.
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);	//	DownBlack Глобального Меню

		// Start of the museum. Only this branch prepares a cutscene: player control is switched
		// off, the chapter title is shown and director[0] is played. Branches 2 to 4 leave control
		// enabled instead.
		if(_ID==1)	{
			PlayerPose(1);
			Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarAutomat = true;
			Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarMusey = true;

			// Cut_ID and CutScene_ID must hold the values for this cutscene before
			// CutSceneReady_All runs. The same order is kept at every cutscene start in this
			// class.
			Cut_ID = 1;
			CutScene_ID = 11;
			CutSceneReady_All();		//===== Подготовка катцены
			CutSceneElements[0].SetActive(true); 	//======  Народ ГО

			StartCoroutine(MuseumMusicLoop_On());
			if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;	//	выключить Control

			Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(4f, 1, 1);
			director[0].Play();
		}	//_ID==1

		// Resumes the museum with the music already running at 0.3 volume. No cutscene is prepared
		// here.
		if(_ID==2)	{		//   Старт Музея после батарей
			PlayerPose(2);
			if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarAutomat = true;
			Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarMusey = true;
			Music[0].volume = 0.3f;
			StartCoroutine(MuseumMusicLoop_On());	
		}	//_ID==2

		// Lower floor: Music[0] is replaced by Music[1] and Music[9], and both level setup methods
		// run after the flashlight flags are set.
		if(_ID==3)	{		//   Ниже
			PlayerPose(3);
			if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
			Music[1].Play();
			Elements_Act[1].SetActive(false);

			Music[0].Stop();
			Musey_3_Podval();
			Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarAutomat = true;
			Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarMusey = true;
			Musey_3_4_Level();
			Music[9].Play();
		}	//_ID==3

		// Lift entry runs both Musey_3_4_Level and Musey_4Level, and sets CloseID 0 on the door
		// held in Elements_Act[8].
		if(_ID==4)	{		//   Lift
			PlayerPose(4);
			if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;

			Elements_Act[9].SetActive(true);		//   Монолог по 4 уровню
			Elements_Act[7].GetComponent<BoxCollider>().enabled = true;		//   Фары на авто в гараже включаются коллайдером
			Elements_Act[1].SetActive(false);

			Elements_Act[2].SetActive(false);	//  Калитка сбоку дома ШТАБа

			Music[0].Stop();
			Elements_Act[2].SetActive(false);
			Music[9].Play();

			Musey_3_4_Level();
			Musey_4Level();
			Elements_Act[8].GetComponent<Base_Door_Script>().CloseID = 0;
		}	//_ID==4
	}
	/// <summary>
	/// Hides the objects at Elements_Act 3 and 5. Nothing else in this class reads them afterwards.
	/// </summary>
	public void MuseyStartEvent()
	{
		Elements_Act[3].SetActive(false);
		Elements_Act[5].SetActive(false);
	}

//============ Катцена Последнего обьекта музея________________ПК--Телефон_______
	public void MuseumFinal_Cut()
	{
		Cut_ID = 1;
		CutScene_ID = 12;
		CutSceneReady_All();         //===== Подготовка катцены
		CutSceneElements[2].SetActive(true);		//  Привязка камеры
		director[2].Play();
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarOff();
		StartCoroutine(MuseumFinal_Cut_Corut());
	}	//	MuseumFinal_Cut

	/// <summary>
	/// The waits add up, so object 10 appears at 0.1 s, and subtitles 3, 4, 5 and 6 appear at about
	/// 22, 34, 46 and 57 seconds after the cutscene starts.
	/// </summary>
	IEnumerator MuseumFinal_Cut_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		Elements_Act[10].SetActive(true);		// Паля
		yield return new WaitForSeconds(2.9f);
		yield return new WaitForSeconds(19f);
		Subtitles_Uni(3, 2);	//   Сообщения Диалог
		yield return new WaitForSeconds(12f);
		Subtitles_Uni(4, 2);	//   Сообщения Диалог
		yield return new WaitForSeconds(12f);
		Subtitles_Uni(5, 2);	//   Сообщения Диалог
		yield return new WaitForSeconds(11f);
		Subtitles_Uni(6, 2);	//   Сообщения Диалог
	}

//====================  БАЗА ============
	public void Baza_Always_Set()
	{
		Elements_Act[1].SetActive(false);
		Elements_Act[27].SetActive(false);	//   StartZakat
	}

	/// <summary>
	/// Runs from Baza_Start_Corut right after cutscene 21 is prepared. Everything before the first
	/// yield happens in the same frame as that preparation. The door at Elements_Act[4] gets
	/// CloseID 1 here, and HermoDoor_Ready later changes it to 2.
	/// </summary>
	IEnumerator CutScene_Zakat_1_Anim()
	{
		CutSceneElements[0].SetActive(true); 	//======  Народ Флэшбек 1 
		CutSceneElements[1].SetActive(false);
		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.6f);	//	DownBlack Глобального Меню
		if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;	//	выключить Control
		Element_On[0].SetActive(false);	//	КПК выключается
		Element_On[1].SetActive(false);	//	Дверь второго ключа выключается
		director[0].Play();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(3f, 2, 2);
		Elements_Act[4].GetComponent<Base_Door_Script>().CloseID = 1;	//  Как у второй двери. Дверь монолога + переход
		Elements_Act[3].SetActive(false);	//	Закрывающиеся реальные двери
	}	//	CutScene_Zakat_1_Anim

	/// <summary>
	/// The black screen end is requested before the first yield. The controller is switched off 0.1
	/// s later, just before director[0] plays.
	/// </summary>
	IEnumerator CutScene_Perehod_1_Anim()
	{
		Elements_Act[0].SetActive(false);	//	Закрывающиеся реальные двери первого прохода
		CutSceneElements[0].SetActive(true); 	//======  Народ Флэшбек 1 
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(3f);	//	DownBlack Глобального Меню
		yield return new WaitForSeconds(0.1f);
		if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;	//	выключить Control
		director[0].Play();
		GenerateCollectorCode();
	}	//	CutScene_Perehod_1_Anim


	public void TalkAbout_GorodokA()
	{
		StartCoroutine(TalkAbout_GorodokA_Corut());
	}
	IEnumerator TalkAbout_GorodokA_Corut()
	{
		yield return new WaitForSeconds(4f);
		Partner_Sound_Play(25);	//Сообщения
		yield return new WaitForSeconds(7f);
		Partner_Sound_Play(26);	//Сообщения
		yield return new WaitForSeconds(7f);
		Partner_Sound_Play(27);	//Сообщения
	}

	public void UziDone()
	{
		Elements_Act[2].SetActive(false);
		Elements_Act[3].SetActive(false);
	}


	/// <summary>
	/// The black screen starts before the coroutine, so the scene changes made in
	/// Perehod_1_Start_Corut happen while the screen is black.
	/// </summary>
	public void Perehod_1_Start()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Perehod_1_Start_Corut());
	}
	/// <summary>
	/// Timeline: setup at 0.1 s, control off at 0.2 s, cutscene 101 prepared with the clocks set to
	/// 06:45, director[0] at 0.5 s, black screen ended at 0.8 s.
	/// </summary>
	IEnumerator Perehod_1_Start_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		Elements_Act[0].SetActive(false);	//	Закрывающиеся реальные двери первого прохода
		CutSceneElements[0].SetActive(true); 	//======  Народ Флэшбек 1 
		yield return new WaitForSeconds(0.1f);
		if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;	//	выключить Control

		City_Time(0);
		Cut_ID = 1;
		CutScene_ID = 101;
		CutSceneReady_All();         //===== Подготовка катцены
		GenerateCollectorCode();
		yield return new WaitForSeconds(0.3f);
		director[0].Play();
		yield return new WaitForSeconds(0.3f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(3f);	//	DownBlack Глобального Меню
	}	//	Perehod_1_Start_Corut
	public void SaveIconOn()
	{
		Scene_Loaded.Menu_Script.Player_Controller.IconAnim(1);
	}


	/// <summary>
	/// Same black-screen-then-coroutine pattern as Perehod_1_Start. Here the coroutine returns
	/// control to the player instead of playing a cutscene.
	/// </summary>
	public void CityToilet()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(CityToilet_Corut());
	}
	/// <summary>
	/// The player is moved to pose 2 and the clocks advance to 06:55 while the screen is black.
	/// Control is re-enabled before the 0.3 s wait, so the player can move as soon as the black
	/// screen ends.
	/// </summary>
	IEnumerator CityToilet_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		// Clearing the tag means any lookup by this object's former tag no longer finds it.
		Elements_Act[9].tag = "Untagged";
		Elements_Act[6].SetActive(false);
		Elements_Act[7].SetActive(true);
		Elements_Act[0].SetActive(false);	//	БЕитые Коллайдеры	
		Elements_Act[10].SetActive(false);	//	Скункс в подъезде не нужен	
		GenerateCollectorCode();
		ElementMode_Perehod_1();	//	Катцена режим
		PlayerPose(2);
		Elements_Act[4].GetComponent<BoxCollider>().enabled = true;	//  Боксколлайдер в подвале
		TalkAbout_GorodokA();
		UziDone();
		City_Time(1);
		if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		yield return new WaitForSeconds(0.3f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
		PerehodCars();	//  Запуск машин
		City_Blur();
	}	//	CityToilet
	public void City_Blur()
	{
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Fast_Fog_Blur_On();
	}	//	stenka tumana
	/// <summary>
	/// Final clock value, one step after City_Time(2). It is written to the same two displays.
	/// </summary>
	public void City_Time_Fin()
	{
		Elements_Act[15].GetComponent<TextMesh>().text = "07:15";
		Elements_Act[16].GetComponent<TextMesh>().text = "07:15";
	}

	/// <summary>
	/// Maps a step number to the two city clocks: 0 gives 06:45, 1 gives 06:55, 2 gives 07:05. Any
	/// other value leaves _Text empty, and that empty text is written to both displays. Perehod_1,
	/// CityToilet and kvartalA use steps 0, 1 and 2 in that order.
	/// </summary>
	public void City_Time(int _Time_Var)
	{
		string _Text = "";
		if(_Time_Var==0)	_Text = "06:45";
		if(_Time_Var==1)	_Text = "06:55";
		if(_Time_Var==2)	_Text = "07:05";

		Elements_Act[15].GetComponent<TextMesh>().text = _Text;
		Elements_Act[16].GetComponent<TextMesh>().text = _Text;	
	}

	public void City_kvartalA()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(City_kvartalA_Corut());
	}
	/// <summary>
	/// Mirrors CityToilet_Corut but with pose 3 and step 2. It does not call TalkAbout_GorodokA,
	/// and it does not deactivate Elements_Act[10].
	/// </summary>
	IEnumerator City_kvartalA_Corut()
	{		
		yield return new WaitForSeconds(0.1f);
		ElementMode_Perehod_1();	//	Катцена режим	
		Elements_Act[6].SetActive(false);
		Elements_Act[7].SetActive(true);
		Elements_Act[0].SetActive(false);	//	БЕитые Коллайдеры	
		GenerateCollectorCode();
		City_Time(2);
		PlayerPose(3);
		Elements_Act[4].GetComponent<BoxCollider>().enabled = true;	//  Боксколлайдер в подвале
		PerehodCars();	//  Запуск машин
		City_Blur();
		UziDone();
		if(Scene_Loaded.Menu_Script) Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
		yield return new WaitForSeconds(0.3f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
	}	//	City_kvartalA_Corut

//==============================  Финал ГОРОДА__-->_--> ____-->____>>._______>>>>
	public void StartCity_Final()
	{
		StartCoroutine(StartCity_Final_Corut());
	}
	/// <summary>
	/// Timeline: black screen starts at 2 s, player control off at 5 s, cutscene 133 on director[2]
	/// at 9 s, black screen ended and clocks set to 07:15 at 9.6 s. Sub_ID is seeded with 20 for
	/// the CityPlan_Text calls during that cutscene.
	/// </summary>
	IEnumerator StartCity_Final_Corut()
	{
		yield return new WaitForSeconds(2f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
		yield return new WaitForSeconds(3f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
		yield return new WaitForSeconds(4f);

		Cut_ID = 1;    CutScene_ID = 133;  CutSceneReady_All(); 
		director[2].Play(); //               КАТЦЕНА  финального начала диалогом
		Sub_ID = 20;

		yield return new WaitForSeconds(0.6f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.5f);		
		City_Time_Fin();
	}

	public void KillerScene()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(KillerScene_Corut());
	}
	IEnumerator KillerScene_Corut()
	{
		yield return new WaitForSeconds(0.5f);
		Sub_ID = 25;    Cut_ID = 1;    CutScene_ID = 134;  CutSceneReady_All(); 
		director[0].Play(); //               КАТЦЕНА  
		yield return new WaitForSeconds(0.3f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.6f);
	}
	public void CityPlan_Text()
	{
		Subtitles_Uni(Sub_ID, 0);
		Sub_ID += 1;
	}
	public void KillerTalk()
	{
		Subtitles_Uni(24, 1);
	}
	/// <summary>
	/// Same counter pattern as CityPlan_Text but on channel 2. It continues from wherever Sub_ID
	/// was left, for example 25 after KillerScene.
	/// </summary>
	public void FatherTalk_AfterKill()
	{
		Subtitles_Uni(Sub_ID, 2);
		Sub_ID += 1;
	}
	/// <summary>
	/// Seeds the counter so the next PartnerTalk_Final call plays partner sound 33.
	/// </summary>
	public void PartnerTalk_ForFinal()
	{
		Sub_ID = 33;
	}

	/// <summary>
	/// Plays the partner sound at Sub_ID and advances it. It shares the counter with the subtitle
	/// methods above, so the last seed decides which clip plays.
	/// </summary>
	public void PartnerTalk_Final()
	{
		Partner_Sound_Play_Baze(Sub_ID);
		Sub_ID += 1;
	}

	public void MedicTalkFinal_1()
	{
		Subtitles_Uni(61, 3);
	}
	public void MedicTalkFinal_2()
	{
		Subtitles_Uni(62, 3);
	}
	public void MedicTalkFinal_3()
	{
		Subtitles_Uni(63, 3);
	}
//=================== FinalChoise ===========
	public void MusicChoise_Loop()
	{
		Music[1].Play();
		Music[1].GetComponent<Sound_FadeLevel>().SoundOn = true;
	}

	public void Choise_NoTakeBatteryMusic()
	{
		StartCoroutine(Choise_NoTakeBatteryMusic_Corut());
	}
	/// <summary>
	/// After 1 s, SoundOn is cleared before SoundOff is set, with a fade speed of 0.08, so the
	/// looping choice music from MusicChoise_Loop is switched to its fade-out.
	/// </summary>
	IEnumerator Choise_NoTakeBatteryMusic_Corut()
	{
		yield return new WaitForSeconds(1f);
		Music[1].GetComponent<Sound_FadeLevel>().SoundOn = false;
		Music[1].GetComponent<Sound_FadeLevel>().Sound_Fade_Speed = 0.08f;
		Music[1].GetComponent<Sound_FadeLevel>().SoundOff = true;
	}
	public void Choise_TakeBatteryMusic()
	{
		StartCoroutine(Choise_NoTakeBatteryMusic_Corut());
	}

	public void FinalChoise()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(FinalChoise_Corut());
	}

	/// <summary>
	/// StartCoroutine runs this body up to the first yield immediately, so the objects are hidden
	/// and the lip sync id is set in the same call that started the black screen. Setup happens 0.1
	/// s later.
	/// </summary>
	IEnumerator FinalChoise_Corut()
	{
		Elements_Act[8].SetActive(false);
		Elements_Act[9].SetActive(false);
		Elements_Act[11].SetActive(false);
		Elements_Act[15].SetActive(false);
		Elements_Act[16].SetActive(false);
		Elements_Act[17].SetActive(false);
		Elements_Act[18].SetActive(false);
		Elements_Act[19].SetActive(false);
		Elements_Act[24].GetComponent<LipSinc>()._ID = 33;

		yield return new WaitForSeconds(0.1f);
		PlayerPose(1);
		FinalTitles_Instance();
		PartnerVoiceToCutCamera();

		// Sub_ID is seeded with 34 for the final dialogue. FastToChouse later moves it to 41 when
		// the dialogue is skipped.
		Sub_ID = 34;
		Cut_ID = 1;    CutScene_ID = 136;  CutSceneReady_All(); 
		director[2].Play(); //               КАТЦЕНА  финального начала диалогом
		// FastSit is set once now and again 0.2 s later. The FastSit2 trigger follows 6 s after
		// the black screen ends, at about 6.5 s.
		Elements_Act[10].GetComponent<Animator>().SetBool("FastSit", true);	// Pacanus Set

		yield return new WaitForSeconds(0.2f);
		Elements_Act[10].GetComponent<Animator>().SetBool("FastSit", true);	// Pacanus Set

		yield return new WaitForSeconds(0.2f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.4f);

		yield return new WaitForSeconds(6f);
		Elements_Act[10].GetComponent<Animator>().SetTrigger("FastSit2");	// Pacanus Set


	}

	/// <summary>
	/// The coroutine is started before BazeSub_Off, the CutScene_ID change and SkipButtonOff. Its
	/// timeline jump runs 0.1 s later, after all three have finished.
	/// </summary>
	public void ToChouse()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(FastToChouse());
		BazeSub_Off();

		CutScene_ID = 137;
		SkipButtonOff();	//	СкипКнопки и Голоса
	}
	/// <summary>
	/// Jumps the final-dialogue timeline. director[2] is paused, all sounds and voices are stopped,
	/// time is set to 86 seconds, then playback resumes, all while the screen is black. Sub_ID 41
	/// makes counter-driven lines continue from the point the jump lands on.
	/// </summary>
	IEnumerator FastToChouse()
	{
		yield return new WaitForSeconds(0.1f);
		director[2].Pause();
		Sub_ID = 41;
		Sound[0].Stop();    Sound[1].Stop();    VoiceSource[0].Stop();    StopVoice_Cut();
		director[2].time = 86;
		director[2].Resume();
		yield return new WaitForSeconds(0.2f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(2f);
	}

	public void Start_FinalChoise_QTE()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Start_FinalChoise_QTE_Corut());
	}
	/// <summary>
	/// Ends the dialogue timeline and swaps which of the two animators runs: 13 is enabled and 14
	/// is disabled. The Dorveno methods swap them back. Choise_Script on this same GameObject gets
	/// CanInteract first, and its scale appears 2 s later.
	/// </summary>
	IEnumerator Start_FinalChoise_QTE_Corut()
	{
		yield return new WaitForSeconds(0.1f);
		director[2].Stop();
		Elements_Act[11].SetActive(false);
		Elements_Act[12].SetActive(true);	// ZeroHand

		Elements_Act[13].GetComponent<Animator>().enabled = true;
		Elements_Act[14].GetComponent<Animator>().enabled = false;
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(4f);
		this.gameObject.GetComponent<Choise_Script>().CanInteract = true;

		yield return new WaitForSeconds(2f);
		this.gameObject.GetComponent<Choise_Script>().Choise_Shkala_On();
	}

	/// <summary>
	/// Sets fog density and colour from slot 5 of the fog tables.
	/// </summary>
	public void FogFinalRoof()
	{
		RenderSettings.fogDensity = Fog_Level[5];
		RenderSettings.fogColor = FogColor[5];
	}

	/// <summary>
	/// Scales only the density. For example, a Fog_Level[5] of 0.05 gives 0.03. The colour is left
	/// as it is.
	/// </summary>
	public void Final_Fog_Small()
	{
		RenderSettings.fogDensity = Fog_Level[5] * 0.6f;
	}

	public void StopVoice_Cut()
	{
		// The check skips the call when no VoicePartner is assigned.
		if (VoicePartner) VoicePartner.Stop();	
	}
	public void Dorveno_NotTakeBattery()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Dorveno_NotTakeBattery_Corut());
	}
	/// <summary>
	/// Hides the hand object, swaps the animators back (13 off, 14 on) and plays director[3].
	/// Dorveno_TakeBattery_Corut does the same with director[4] and a 5 s black-screen end.
	/// </summary>
	IEnumerator Dorveno_NotTakeBattery_Corut()
	{
		yield return new WaitForSeconds(0.2f);
		Elements_Act[12].SetActive(false);	// ZeroHand
		Debug.Log("  Dorveno_NotTakeBattery_Corut !!!!!!!!!!! ");
		Elements_Act[13].GetComponent<Animator>().enabled = false;
		Elements_Act[14].GetComponent<Animator>().enabled = true;

		director[3].Play();

		yield return new WaitForSeconds(0.2f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(2f);
	}
	public void Dorveno_TakeBattery()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Dorveno_TakeBattery_Corut());
	}
	IEnumerator Dorveno_TakeBattery_Corut()
	{
		Debug.Log("Dorveno_Take  Battery_Corut");
		yield return new WaitForSeconds(0.2f);
		Elements_Act[12].SetActive(false);	// ZeroHand
		Elements_Act[13].GetComponent<Animator>().enabled = false;
		Elements_Act[14].GetComponent<Animator>().enabled = true;
		director[4].Play();

		yield return new WaitForSeconds(0.1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(5f);
	}


//==========================================================  ---> __->__ КВАРТИРА FLASHBACK ___->  --> -->
	public void EWM_NewMessage_Cut()
	{		
		// Cutscene 22 uses director[1] and the second CutSceneElements group.
		Cut_ID = 1;		CutScene_ID = 22;	CutSceneReady_All();	//	Подготовка обьектов катцен
		CutSceneElements[1].SetActive(true);	//	Подключение обьектов катцены в инспекторе
		// The player is placed 10 units above PlayerPose[2] on the world Y axis, keeping that
		// pose's X and Z.
		Scene_Loaded.Menu_Script.Loader_Script.PlayerGO.transform.position = new Vector3(Scene_Loaded.PlayerPose[2].position.x , Scene_Loaded.PlayerPose[2].position.y + 10 , Scene_Loaded.PlayerPose[2].position.z);	//	Под пол
		Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarOff();
		director[1].Play();
	}	//	EWM_NewMessage_Cut

	public void HermoDoor_Ready()
	{
		StartCoroutine(HermoDoor_Ready_Corut());
	}
	/// <summary>
	/// The 0.5 s delay places this CloseID change after the call that started the coroutine. It
	/// overwrites the value 1 set in CutScene_Zakat_1_Anim.
	/// </summary>
	IEnumerator HermoDoor_Ready_Corut()
	{
		yield return new WaitForSeconds(0.5f);
		Elements_Act[4].GetComponent<Base_Door_Script>().CloseID = 2;		//	Закрыть вторую дверь после хермо		
	}

	public void Baza_Start()
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		StartCoroutine(Baza_Start_Corut());
	}	//    Baza_Start

	/// <summary>
	/// Cutscene 21 is prepared before CutScene_Zakat_1_Anim is started. That coroutine runs its
	/// first steps in the same frame.
	/// </summary>
	IEnumerator Baza_Start_Corut()
	{		
		yield return new WaitForSeconds(0.4f);		
		Cut_ID = 1;		CutScene_ID = 21;	CutSceneReady_All();	//	Подготовка обьектов катцен
		StartCoroutine(CutScene_Zakat_1_Anim());
	}	//    Baza_Start_Corut

	//========================== Flashback_1  ===========
	public void Flashback_1_Father(int _Var)
	{		
		// SimpleFromBlack_uni starts the black screen before its first yield, so the fog,
		// lighting, clothing and speed changes below are applied while the screen is black. The
		// black screen ends 0.5 s later.
		StartCoroutine(SimpleFromBlack_uni());
		RenderSettings.fogColor = FogColor[0];
		RenderSettings.fogDensity = Fog_Level[0];
		Elements_Act[1].SetActive(true);
		Music[0].Play();
		Elements_Act[27].SetActive(false);		//   StartZakat
		Elements_Act[39].SetActive(false);
		Elements_Act[40].SetActive(false);
		Scene_Loaded.Menu_Script.Player_Controller.Kurtka_Kofta_ID = 1;
		Scene_Loaded.Menu_Script.Player_Controller.Set_Kurtka_Kofta();
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
//====LigtColor
		RenderSettings.ambientSkyColor = Light_Global_Color[3];
		RenderSettings.ambientEquatorColor = Light_Global_Color[4];
		RenderSettings.ambientGroundColor = Light_Global_Color[5];	
		Child_WalkSpeed();
		// Only _Var 0 plays Sound[8]. Any other value runs the same setup silently.
		if (_Var==0)	Sound[8].Play();

		// The VHS effect is applied only when the menu's VHS_Config is 1. FlashBack_VHS_On records
		// that it was switched on here.
		if(Scene_Loaded.Menu_Script.VHS_Config==1) {
			FlashBack_VHS_On = true;
			Scene_Loaded.Menu_Script.VHS_Set();		
		}
		Dorveno_NotCanInventar();
   }	//  Flashback_1_Father

   /// <summary>
   /// Sets the base walk speed to 0.5 for the flashback. Nothing in this class restores the
   /// previous value.
   /// </summary>
   public void Child_WalkSpeed()
   {
   		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.5f;
   }

   private IEnumerator SimpleFromBlack_uni() 
	{		
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
		yield return new WaitForSeconds(0.5f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.4f);
	}  //   SimpleFromBlack_uni


	public void Flashback_1()
	{
		Elements_Act[18].SetActive(false);		//   Революционеры
		StartCoroutine(Flashback_1_End());
	}

//====================   Будильник Катцены===============
	public void Budilnik_WakeUp()
	{
		Elements_Act[33].GetComponent<TextMesh>().text = "07:00";
	}
	public void Budilnik_WakeUp_2()
	{
		Elements_Act[33].GetComponent<TextMesh>().text = "07:01";
	}
	public void Budilnik_WakeUp_Music()
	{
		StartCoroutine(Budilnik_WakeUp_Music_Corut());
	}
	IEnumerator Budilnik_WakeUp_Music_Corut()
	{		
		yield return new WaitForSeconds(2f);
		Music[16].Play();
	}
	public void Budilnik_Tower()
	{
		Elements_Act[33].GetComponent<TextMesh>().text = "12:00";
	}
	public void Budilnik_Garage()
	{
		Elements_Act[33].GetComponent<TextMesh>().text = "16:00";
	}

//=====================    БАЗА +++++++++===========
	public void Basa_TowerPoint()
	{
		// RestartMode is read and then cleared to 0, so the jump to pose 10 happens at most once
		// for each time the flag is set to 1.
		if(PlayerPrefs.GetInt("RestartMode") == 1) PlayerPose(10);	//   Заход из ТОРВЕРА В КВАР
		PlayerPrefs.SetInt("RestartMode" , 0);

	}	//Basa_TowerPoint

	public void Basa_2Glava(int _ID)
	{
		StartCoroutine(Basa_2Glava_Corut(_ID));
	}
	/// <summary>
	/// Every _ID ends the black screen after 0.4 s. Only _ID 3 also enables the drone painter.
	/// </summary>
	IEnumerator Basa_2Glava_Corut(int _ID)
	{
		yield return new WaitForSeconds(0.4f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.6f);

		if (_ID==3) {
			DronPainter_enable();
		}	//	DronPainter_enable
	}	//  Basa_2Glava_Corut
	/// <summary>
	/// Switches fog, skybox and window objects to their dawn variants (slot 1).
	/// Light_Dist_Culling.Outdoor_OFF is a flag set on the type itself, not on an instance.
	/// </summary>
	public void Rassvet()
	{
		RenderSettings.fogColor = FogColor[1];
		RenderSettings.fogDensity = Fog_Level[1];
		RenderSettings.skybox = SkyBox[1];

		Elements_Act[1].SetActive(false);	//   Закатные окна
		Elements_Act[2].SetActive(false);	//   Закатные окна
		Elements_Act[3].SetActive(true);	//   Рассветные окна
		Light_Dist_Culling.Outdoor_OFF = true;	//   Выключение наружу всего
		Elements_Act[36].SetActive(true);	//   Freak
	}

	public void IceDoorText()
	{
		Elements_Act[14].GetComponent<Base_Door_Script>().Subtitles_ID = 35;
	}
//===========================================================================================
//=====================   ГАРАЖ +++++++++===========	

	public void Garage_Cut()
	{
		Elements_Act[7].SetActive(false);		//   Partner
		Elements_Act[16].GetComponent<BoxCollider>().enabled = true;		//   Коллайдер Гаража
		Elements_Act[10].SetActive(false);		//   Наряд
		Elements_Act[11].SetActive(false);		//   Домовой Ключ 692	
		StartCoroutine(CarActivate());
	}
	/// <summary>
	/// Timeline from the call: cutscene 23 prepared at 0.1 s, black screen ended and director[2] at
	/// 1.1 s, siren and partner line at 2.1 s, BlackSkip pulse from 3.1 to 4.1 s, steering at 10.1
	/// s, speed 0.43 at 16.1 s, inputs zeroed at 17.1 and 19.6 s, cutscene exit at 24.1 s, save at
	/// 25.1 s.
	/// </summary>
	IEnumerator CarActivate()
	{
		yield return new WaitForSeconds(0.1f);
		Elements_Act[47].SetActive(true);		//   Машина Катцены
		// CanSkipButton is set false both before and after CutSceneReady_All, so it holds false
		// whatever that call leaves it at.
		CanSkipButton = false;
		Cut_ID = 1;		CutScene_ID = 23;
		CanSkipButton = false;
		CutSceneReady_All();		//   Подготовка обьектов катцен
		CanSkipButton = false;
		yield return new WaitForSeconds(0.2f);
		Elements_Act[8].SetActive(true);		//   Включение авто перекрестка
		Elements_Act[9].SendMessage("Car_Bot_1");		//   Выключение Физики машин и встреча перекрестка
		// VerticalInput_Bot and BaseSpeed drive the scripted car through MSSceneControllerFree.
		// Negative vertical input is applied first, then raised to -0.27 and -0.4 before returning
		// to 0.
		Elements_Act[8].GetComponent<MSSceneControllerFree>().VerticalInput_Bot = -0.15f;
		Elements_Act[8].GetComponent<MSSceneControllerFree>().BaseSpeed = 0.26f;	//   Выжим	

		yield return new WaitForSeconds(0.8f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_End(2f);		
		director[2].Play();
		yield return new WaitForSeconds(1f);
		Ach_Activation(6 , 0f);		//   Просто в дверь	
		Elements_Act[69].GetComponent<Sound_FadeLevel>().SoundOff = false;		//   sirena vrode vishe byla
		Elements_Act[69].GetComponent<Sound_FadeLevel>().SoundOn = true;		//   sirena vrode vishe byla
		Partner_Sound_Play_Baze(21);		//   sirena vrode vishe byla
		Elements_Act[8].GetComponent<MSSceneControllerFree>().VerticalInput_Bot = -0.27f;		//   Dogonka
		yield return new WaitForSeconds(1f);
		// The trigger is cleared one second later so that, if it has not been used by then, it
		// does not stay set and fire again later.
		Scene_Loaded.Menu_Script.BlackScreen_Global.SetTrigger("BlackSkip");
		yield return new WaitForSeconds(1f);
		Scene_Loaded.Menu_Script.BlackScreen_Global.ResetTrigger("BlackSkip");
		yield return new WaitForSeconds(6f);
		Elements_Act[8].GetComponent<MSSceneControllerFree>().HorizontalInput_Bot = -2.2f;
		Elements_Act[8].GetComponent<MSSceneControllerFree>().VerticalInput_Bot = -0.4f;
		yield return new WaitForSeconds(6f);
		Elements_Act[8].GetComponent<MSSceneControllerFree>().BaseSpeed = 0.43f;
		yield return new WaitForSeconds(1f);
		Elements_Act[8].GetComponent<MSSceneControllerFree>().VerticalInput_Bot = 0f;
		yield return new WaitForSeconds(2.5f);
		Elements_Act[8].GetComponent<MSSceneControllerFree>().HorizontalInput_Bot = 0f;
		yield return new WaitForSeconds(4.5f);
		Elements_Act[47].SetActive(false);		//   Машина Катцены 1 уровня
		director[2].Stop();
		Elements_Act[47].SetActive(false);		//   Машина Катцены 1 уровня	
		Elements_Act[65].SetActive(false);		//   Tochki Sveta
		Elements_Act[9].SendMessage("Fast_InCar");	//	В машину	
		Elements_Act[9].SendMessage("CarDefSettings");
		// Cut_ID is reset to 0 before CutScene_End_Standart runs, after the car objects are hidden
		// and the player is put into the car.
		Cut_ID = 0;
		CutScene_End_Standart();	//  Выход из катценового режима
		Budilnik_Garage();	//   Будильник обратно
		Car_ButtonGUI_OnGO();	//	Появление финальных менюшек
		Elements_Act[8].GetComponent<MSSceneControllerFree>().BaseSpeed = 0.8f;

		yield return new WaitForSeconds(1f);		
		// The save runs 1 s after the cutscene exits. Garage_Partner_Text then follows, as it does
		// at the end of GarageScene.
		Save_Trigger_Comp[3].SaveGame();	// SAVE		

		StartCoroutine(Garage_Partner_Text());
	}	//	CarActivate


	public void ElementMode_Basa_Tower()
	{
		Element_Off[0].SetActive(true);		//   Удаление скалы
		Rassvet();
	}	//	ElementMode_Basa_Tower


	/// <summary>
	/// Restores the garage state directly without the cutscene. It mirrors the end of CarActivate:
	/// dawn lighting, car GUI, player put into the car, engine and lights on, gates open.
	/// </summary>
	public void GarageScene()
	{
		// Tasks is set to -1 on both doors at Elements_Act 71 and 72.
		Elements_Act[71].GetComponent<Base_Door_Script>().Tasks = -1;
		Elements_Act[72].GetComponent<Base_Door_Script>().Tasks = -1;
		Rassvet();
		Car_ButtonGUI_OnGO();
		Element_Off[0].SetActive(true);		//   Удаление скалы
		Elements_Act[7].SetActive(false);
		Elements_Act[8].SetActive(true);
		Elements_Act[16].GetComponent<BoxCollider>().enabled = true;		//   Включение коллайдера Гаража
		Elements_Act[8].GetComponent<MSSceneControllerFree>().SystemSet();	    //	Ключи вкл
		Elements_Act[9].transform.position = Elements_Act[12].transform.position;		//	Transform
		Elements_Act[9].transform.eulerAngles = Elements_Act[12].transform.eulerAngles;		//	TransformRotation
		Elements_Act[9].SendMessage("Fast_InCar");		//	В машину	
		Elements_Act[9].SendMessage("CarDefSettings");
		// Two BaseSpeed values are written in a row; 0.8 is the value that stays.
		Elements_Act[8].GetComponent<MSSceneControllerFree>().BaseSpeed = 0.3f;  //   Выжим
		Elements_Act[8].GetComponent<MSSceneControllerFree>().BaseSpeed = 0.8f;  //   Выжим	
		Elements_Act[13].SendMessage("LightTranformFast");
		Elements_Act[9].GetComponent<MSVehicleControllerFree>().currentGear = 0;		// чтобы не двигался при вложении в машину
		Elements_Act[9].GetComponent<MSVehicleControllerFree>().Gear = 0;		// чтобы не двигался при вложении в машину
		Elements_Act[9].GetComponent<MSVehicleControllerFree>().Start_Engine();		//	Двигатель
		Elements_Act[9].GetComponent<MSVehicleControllerFree>().Light_On_Off();		//	ФарыGUI
		Elements_Act[9].GetComponent<MSVehicleControllerFree>().SalonLight.SetActive(true);		//	Освети GUI
		Elements_Act[14].GetComponent<Base_Door_Script>().BaseVorotaOpen();		//	VorotaOpen()
		StartCoroutine(Garage_Partner_Text());
	}	//	GarageScene

	/// <summary>
	/// Used by both CarActivate and GarageScene. It opens the door at index 41 and keeps the
	/// flashlight off: InCar and PhonarGO are set again after 1 s.
	/// </summary>
	IEnumerator Garage_Partner_Text()
	{
		Elements_Act[41].GetComponent<Animator>().SetBool("Open" , true);		//   Дверь в pc bot
		Elements_Act[42].SetActive(false);
		Elements_Act[43].SetActive(false);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar = true;		//   На короткое время отключает Phonar
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);		//Отключить Фонарь	
		yield return new WaitForSeconds(1f);
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar = true;		//   На короткое время отключает Phonar
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarGO.SetActive(false);		//Отключить Фонарь
		yield return new WaitForSeconds(1f);
		Partner_Timer_Text(22 , 0);	//   Партнер говорит
		yield return wfs_01;
		Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CarTransmission_Gide();	//	Автомат ->  на север
		yield return new WaitForSeconds(0.4f);
		Car_ButtonGUI_On_Fin();
		yield return new WaitForSeconds(8f);
		Partner_Timer_Text(34 , 0);	//   Партнер говорит
	}	//	Garage_Partner_Text

	



	/// <summary>
	/// Starts the black screen with 3f instead of the 25f used by most other entry points before
	/// running Final_2_Level_Corut.
	/// </summary>
	public void Final_2_Level()	//	ВЫЕЗД ИЗ БАЗЫ
	{
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(3f);
		StartCoroutine(Final_2_Level_Corut());
	}

}	//	CutScene_Controller
