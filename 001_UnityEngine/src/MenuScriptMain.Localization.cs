/*
 * Localizes the main menu and drives level transitions, music and the black-screen fade for
 * MenuScriptMain. SetMenuLocalization copies strings from the SubtitlesInterface arrays into
 * TextMesh labels by fixed index, then calls GamepadActions_Local, ShowStats and
 * SettingsElementLocal so the derived labels use the same language. Each level-loading path
 * (RestartMenu, Open_Next_Level, Open_Alternative_Level) first turns photo mode off, zeroes the
 * _BlackStartScreen_Glob shader value and clears ButtonControl. The music helpers share two
 * 20-slot arrays, Music_Perehod_Volume and Music_Perehod_Pitch, whose slot order is the same in
 * every helper. Music_Back_PitchSave must run before Music_Back_Pause, because Music_Back_PauseOff
 * restores from the saved pitches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class MenuScriptMain : MonoBehaviour {
	/// <summary>
	/// Text is applied by position: label i takes string i of the matching array, so labels and
	/// string tables must stay in the same order.
	/// </summary>
	public void SetMenuLocalization() {
		// Menu Left
		for (var i = 0; i < MenuMain_List.Length; i++)
			MenuMain_List[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuInterfaceLeft[i];

		// Once Glava_ID is 1 or higher, the first left-menu entry is replaced by MenuAnyKeys[31].
		if (Glava_ID >= 1)
			MenuMain_List[0].gameObject.GetComponent<TextMesh>().text =
				SubtitlesInterface.MenuAnyKeys[31]; //Лаборатория Ливеля

		// Menu Settings List 1
		for (var i = 0; i < Settings_1_List.Length; i++)
			Settings_1_List[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuBaseSettings[i];
		// Items 11 and 12 are overwritten after the loop, so Settings_1_List needs at least 13
		// entries.
		Settings_1_List[11].gameObject.GetComponent<TextMesh>().text = "FOV";
		Settings_1_List[12].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAnyKeys[51] + "";

		// Menu Settings List 1.2
		for (var i = 0; i < Settings_1_2_List.Length; i++)
			Settings_1_2_List[i].gameObject.GetComponent<TextMesh>().text =
				SubtitlesInterface.MenuBaseSettings[i + Settings_1_List.Length - 2];

		// Menu Settings List 2
		for (var i = 0; i < Settings_2_List.Length; i++)
			Settings_2_List[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAddSettings[i];

		// Menu Settings List 3
		for (var i = 0; i < Settings_3_List.Length; i++)
			Settings_3_List[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuKeys[i];
		// Item 18 skips ahead to MenuKeys[19], so Settings_3_List needs at least 19 entries.
		Settings_3_List[18].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuKeys[19];

		// Menu Settings List 4
		for (var i = 0; i < Settings_4_List.Length; i++)
			Settings_4_List[i].gameObject.GetComponent<TextMesh>().text =
				SubtitlesInterface.MenuAddSettings[i + Settings_2_List.Length];

		// Menu Settings List 5
		for (var i = 0; i < 3; i++)
			Settings_5_List[i].gameObject.GetComponent<TextMesh>().text =
				SubtitlesInterface.MenuAddSettings[i + Settings_2_List.Length + Settings_4_List.Length];

		// The last two Settings_5 rows reuse the gamepad captions 15 and 16, the same strings
		// GamepadActions_Local appends to the pedal labels.
		Settings_5_List[3].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.GamepadMap[15];
		Settings_5_List[4].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.GamepadMap[16];

		for (var i = 0; i < 7; i++)
			MenuAnyWords[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAnyKeys[i];

		// For LangID 3, entry 4 is replaced with a fixed literal instead of the table string.
		if (LangID == 3)
			MenuAnyWords[4].gameObject.GetComponent<TextMesh>().text = "いいえ";
		
		GamepadActions_Local();

		// Quality
		Qual_Name[0] = SubtitlesInterface.MenuAnyKeys[7] + "+";
		// Qual_Name slots 0 and 1 share key 7; slot 0 only adds "+", so there are five quality
		// names built from four keys.
		Qual_Name[1] = SubtitlesInterface.MenuAnyKeys[7];
		Qual_Name[2] = SubtitlesInterface.MenuAnyKeys[8];
		Qual_Name[3] = SubtitlesInterface.MenuAnyKeys[9];
		Qual_Name[4] = SubtitlesInterface.MenuAnyKeys[10];
		// The current quality name goes into the first child of row 2. QualID must be in 0..4.
		ListChild = Settings_1_List[2].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = Qual_Name[QualID] + "";

		LevelNumber = 1;
		// Words 11 to 23 become the key 11 caption plus a running number: i = 11 shows 1 and i =
		// 23 shows 13.
		for (var i = 11; i < 24; i++) {
			MenuAnyWords[i].gameObject.GetComponent<TextMesh>().text =
				SubtitlesInterface.MenuAnyKeys[11] + " " + LevelNumber;
			LevelNumber++;
		}

		LoadText.text = SubtitlesInterface.UI_Comment[0];

		Addition_List[0].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[33]; //Оригинальные комментарии
		Addition_List[1].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[34]; //Первоисточник комментариев
		Addition_List[2].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[53]; //Градиентный затемнитель субтитров
		MenuAnyWords[26].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAnyKeys[32];
		MenuAnyWords[27].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuInterfaceLeft[6];
		MenuAnyWords[28].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[33]; //Оригинальные комментарии
		MenuAnyWords[35].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[34]; //Первоисточник комментариев
		MenuAnyWords[34].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[53]; //Градиентный затемнитель субтитров
		MenuAnyWords[36].gameObject.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuInterfaceLeft[4]; //Сохранение
		SubtitleReference.GetComponent<TextMesh>().text =
			SubtitlesInterface.MenuAnyKeys[54]; //Показать в субтитрах спрятанное в других языках

		for (var i = 0; i < Models_List.Length; i++)
			Models_List[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAnyKeys[36 + i];
		//Menu Stats 
		ShowStats();
		SettingsElementLocal();

		MenuAnyWords[29].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuAnyKeys[52];
		MenuAnyWords[30].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.DLCName[1];
		MenuAnyWords[31].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.DLCName[2];
		MenuAnyWords[32].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.DLCName[3];
		MenuAnyWords[33].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.DLCName[4];
		// A leading newline is prepended to these two button captions.
		AddKeysButton[0].text = "\n" + SubtitlesInterface.UI_Comment[40];
		AddKeysButton[1].text = "\n" + SubtitlesInterface.UI_Comment[41];

		var str1 = SubtitlesInterface.UI_Comment[42] + " +";
		var str2 = SubtitlesInterface.UI_Comment[42] + " -";

		// Adding "\n" and then removing every "\n" leaves str1 and str2 with no line breaks at
		// all, including any that were inside UI_Comment[42].
		AddKeysButton[4].text = "\n" + str1; //+
		AddKeysButton[5].text = "\n" + str2; //-
		AddKeysButton[4].text = AddKeysButton[4].text.Replace("\n", "");
		AddKeysButton[5].text = AddKeysButton[5].text.Replace("\n", "");

		Settings_3_2_List[0].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.MenuKeys[18];
		// This label is given a leading line break, like the button captions above.
		Settings_3_2_List[1].gameObject.GetComponent<TextMesh>().text = "\n" + SubtitlesInterface.UI_Comment[43];
		AddKeysButton[2].text = "LMB";
		AddKeysButton[3].text = "RMB";
		// Slot 8 is filled from the inventory settings table, not from the menu tables.
		AddKeysButton[8].text = "\n" + SubtitlesInterface.Subtitles_Inventar_Item_Settings[7];

		// The glow transforms run last, after every label in the menu has its text.
		GlowTransformMain();
		GlowTransformSettings();
	}

	/// <summary>
	/// Every gamepad label is reset from the table first, so repeated calls don't stack the
	/// suffixes added below.
	/// </summary>
	public void GamepadActions_Local() {
		// Gamepad
		for (var i = 0; i < GamepadMap.Length; i++)
			GamepadMap[i].gameObject.GetComponent<TextMesh>().text = SubtitlesInterface.GamepadMap[i];

		// CarGaz and CarGazReverse choose which of labels 9 and 14 get the caption 15 and caption
		// 16 suffixes. For example, CarGaz 0 with CarGazReverse 0 adds caption 15 to label 9 and
		// caption 16 to label 14. CarGaz 0 with CarGazReverse 1 adds both suffixes to label 9.
		if (CarGaz == 0)
		{
			var t = GamepadMap[9].gameObject.GetComponent<TextMesh>();
			t.text = t.text + "/ " + SubtitlesInterface.GamepadMap[15];
		}
		if (CarGaz == 1)
		{
			var t = GamepadMap[14].gameObject.GetComponent<TextMesh>();
			t.text = t.text + "/ " + SubtitlesInterface.GamepadMap[15];
		}
		// The CarGaz check keeps caption 16 off label 14 when caption 15 was already added there
		// for CarGaz 1.
		if (CarGazReverse == 0 && CarGaz != 1)
		{
			var t = GamepadMap[14].gameObject.GetComponent<TextMesh>();
			t.text = t.text + "/ " + SubtitlesInterface.GamepadMap[16];
		}
		if (CarGazReverse == 1 && CarGaz != 0)
		{
			var t = GamepadMap[9].gameObject.GetComponent<TextMesh>();
			t.text = t.text + "/ " + SubtitlesInterface.GamepadMap[16];
		}
	}

	/// <summary>
	/// Shows the voice and text language names, rebuilds the option-name arrays from the current
	/// language, and then refreshes every option row.
	/// </summary>
	public void SettingsElementLocal() {
		ListChild = Settings_1_2_List[1].gameObject.transform.GetChild(0);
		// LangID and LangVoiceID index Lang_Name directly, so both must be valid indices into it.
		ListChild.gameObject.GetComponent<TextMesh>().text = Lang_Name[LangID] + "";
		ListChild = Settings_1_2_List[2].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = Lang_Name[LangVoiceID] + "";

		ColorCor_Name[0] = SubtitlesInterface.MenuAnyKeys[17];
		ColorCor_Name[1] = "RBW";
		ColorCor_Name[2] = "RETRO";

		On_Off_Dif[0] = SubtitlesInterface.MenuAnyKeys[13];
		On_Off_Dif[1] = SubtitlesInterface.MenuAnyKeys[14];
		On_Off_Dif[2] = SubtitlesInterface.MenuAnyKeys[15];
		On_Off_Sub[0] = SubtitlesInterface.MenuAnyKeys[17];
		On_Off_Sub[1] = SubtitlesInterface.MenuAnyKeys[16];
		// The third subtitle option is the second one plus a "+" mark, in the same way as the
		// quality names.
		On_Off_Sub[2] = SubtitlesInterface.MenuAnyKeys[16] + "+";
		On_Off_SSR[0] = SubtitlesInterface.MenuAnyKeys[17];
		On_Off_SSR[1] = SubtitlesInterface.MenuAnyKeys[18];
		On_Off_SSR[2] = SubtitlesInterface.MenuAnyKeys[19];
		Vsinc_Name[0] = SubtitlesInterface.MenuAnyKeys[17];
		On_Off[0] = SubtitlesInterface.MenuAnyKeys[17];
		On_Off[1] = SubtitlesInterface.MenuAnyKeys[16];
		GamepadName[0] = SubtitlesInterface.MenuAnyKeys[4];
		
		// The current Settings_1_2 row is kept so it can be put back after the refresh loop below.
		var _Settings_1_2_ID = Settings_1_2_ID;
		
		// Before each Select call the matching row ID is set, so each call runs with that row
		// selected. Settings_5_ID takes 2 for vibration and 1 for the gamepad.
		Settings_1_ID = 3;
		SelectMB();
		Settings_1_ID = 4;
		SelectVsinc();
		Settings_1_ID = 6;
		SelectSSAO();
		Settings_1_ID = 7;
		SelectSSR();
		Settings_1_ID = 8;
		SelectAntial();
		Settings_1_ID = 9;
		SelectAbber();
		Settings_1_ID = 10;
		SelectVHS();
		Settings_1_ID = 11;
		SelectFOV();
		Settings_1_ID = 12;
		SelectColorCor();
		Settings_5_ID = 2;
		SelectVibr();
		Settings_1_2_ID = 4;
		SelectSub();
		Settings_1_2_ID = 5;
		SelectCentralPoint();
		Settings_1_2_ID = 6;
		SelectHUD();
		Settings_1_2_ID = 7;
		SelectSignTrans();
		Settings_1_2_ID = 8;
		SelectDif();
		Settings_2_ID = 2;
		SelectMSoft();
		Settings_2_ID = 3;
		SelectYInvert();
		Settings_2_ID = 4;
		SelectHeadBob();
		Settings_2_ID = 5;
		SelectMNaklon();
		Settings_2_ID = 6;
		SelectDronSens();
		Settings_4_ID = 5;
		SelectMenuMusic();
		Settings_5_ID = 1;
		SelectGamepad();
		// Only Settings_1_2_ID is restored. The other row IDs end at 0 whatever they were before
		// the call.
		Settings_1_ID = 0;
		Settings_1_2_ID = _Settings_1_2_ID;
		Settings_2_ID = 0;
		Settings_4_ID = 0;
		Settings_5_ID = 0;

		// Each caption gets a fixed dotted prefix.
		SettingsOther[0].text = ". . . . " + SubtitlesInterface.MenuBaseSettings[11]; //GAMMA
		SettingsOther[1].text = ". . . . " + SubtitlesInterface.MenuAddSettings[0]; //Убрать платформу Player в режиме камеры
		SettingsOther[2].text =
			". . . . " + SubtitlesInterface.MenuKeys[0]; //Изменить положение камеры во время диалогов
		SettingsOther[3].text = ". . . . " + SubtitlesInterface.MenuAddSettings[8]; //Взаимодействие
	}

	/// <summary>
	/// Places each gamepad label on the Xbox anchor with the same index. Gamepad_ButtonPoints_Xbox
	/// needs at least as many entries as GamepadMap.
	/// </summary>
	public void GamepadButtonMap_Set() {
		// Gamepad
		for (var i = 0; i < GamepadMap.Length; i++)
			GamepadMap[i].position = Gamepad_ButtonPoints_Xbox[i].position;
	}

	/// <summary>
	/// The score fields are clamped here, so the change persists: a BookScore of 5 with a maximum
	/// of 4 is stored and shown as 4/4.
	/// </summary>
	public void ShowStats() {
		if (BookScore >= BookScore_MaxForAch) BookScore = BookScore_MaxForAch;
		if (VideoScore >= VideoScore_MaxForAch) VideoScore = VideoScore_MaxForAch;
		if (TerminalScore >= TerminalScore_MaxForAch) TerminalScore = TerminalScore_MaxForAch;
		BookStats.text = SubtitlesInterface.MenuAnyKeys[62] + " " + BookScore + "/" +
		                 BookScore_MaxForAch; //Книги = 2/4
		VideoStats.text = SubtitlesInterface.MenuAnyKeys[63] + " " + VideoScore + "/" +
		                  VideoScore_MaxForAch; //Видео = 2/4
		TerminalStats.text = SubtitlesInterface.MenuAnyKeys[64] + " " + TerminalScore + "/" +
		                     TerminalScore_MaxForAch; //Терминал = 2/4
	}

	/// <summary>
	/// The object is renamed before the synchronous load of the first scene of chapter 0 in
	/// Levels_Name_List_Glava.
	/// </summary>
	public void RestartMenu() {
		gameObject.name = "MenuForDestroy";
		Photomode_OFF_toNewLevel();
		Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0);
		ButtonControl = false;
		SceneManager.LoadScene(Levels_Name_List_Glava[0].Levels_Name_List[0]);
	}

	/// <summary>
	/// Builds a list of resolutions, merging runs of the same width and height.
	/// </summary>
	public void ReadResolutions() //Считываем список доступных разрешений
	{
		var resolutions = Screen.resolutions;
		// With no resolutions, the method logs an error and leaves the earlier lists unchanged.
		if (resolutions.Length == 0) {
			Debug.LogError("No available screen resolutions.");
			return;
		}

		Res_X_List = new int[resolutions.Length];
		Res_Y_List = new int[resolutions.Length];
		Herz = new float[resolutions.Length];

		// Выводим доступные разрешения в консоль
		ResIntList = 0;

		// Entry 0 is always kept, whatever its refresh rate. The 30 Hz floor applies only to later
		// entries.
		Res_X_List[0] = resolutions[0].width;
		Res_Y_List[0] = resolutions[0].height;
		Herz[0] = resolutions[0].refreshRate;
		ResIntList = 1;
		Debug.Log("Minimal Res " + Res_X_List[0] + " " + Res_Y_List[0]);

		// Each entry is compared only with the last kept entry, and a duplicate keeps the first
		// refresh rate seen. For example, 1280x720@60, 1280x720@75, 1920x1080@24 and 1920x1080@60
		// become 1280x720@60 and 1920x1080@60.
		for (var i = 1; i < resolutions.Length; i++)
			if (resolutions[i].width != Res_X_List[ResIntList - 1] ||
			    resolutions[i].height != Res_Y_List[ResIntList - 1])
				if (resolutions[i].refreshRate >= 30) //Убираем низкий Херц
				{
					Debug.Log("Res " + resolutions[i].width + " " + resolutions[i].height + " " + i);

					Res_X_List[ResIntList] = resolutions[i].width;
					Res_Y_List[ResIntList] = resolutions[i].height;
					Herz[ResIntList] = resolutions[i].refreshRate;
					ResIntList++;
				}

		Debug.Log("Max Resolution " + Res_X_List[ResIntList - 1] + " " + Res_Y_List[ResIntList - 1]);
		AllResInt = ResIntList;
		Debug.Log("All Resolutions - " + AllResInt);

		// The full-length arrays are copied into arrays of length AllResInt, which drops the
		// unused tail slots.
		var Res_X_List_2 = Res_X_List;
		var Res_Y_List_2 = Res_Y_List;
		var Herz_2 = Herz;

		Res_X_List = new int[AllResInt];
		Res_Y_List = new int[AllResInt];
		Herz = new float[AllResInt];

		for (var i = 0; i < Res_X_List.Length; i++) {
			Res_X_List[i] = Res_X_List_2[i];
			Res_Y_List[i] = Res_Y_List_2[i];
			Herz[i] = Herz_2[i];
		}
	}

	// Метод для загрузки уровня (БЕЗ асинхронного зацикливания)
	public void Open_Next_Level(int Glava, int Level) {
		// Glava and Level index Levels_Name_List_Glava and then Levels_Name_List, so both must be
		// in range.
		Streaming_Textures.Set_PreloadBudget();
		
		// The low-pass filter is applied only when the mode is on and a player controller exists.
		if (AudioLowPass_Mode)
			if (Player_Controller)
				Player_Controller.AudioListener_LowPass_On();
		Photomode_OFF_toNewLevel();
		Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0);
		ButtonControl = false;
		Debug.Log(" Open_Next_Level START  !!!!!!!!!!!!!!!!!!!!!!!!!!!  -  " + Glava + " " + Level + " Time  " +
		          System.DateTime.Now.ToString("HH:mm:ss"));
		// Unlike RestartMenu, this load is asynchronous.
		SceneManager.LoadSceneAsync(Levels_Name_List_Glava[Glava].Levels_Name_List[Level]);
	}

	public void Open_Next_Level_Fast(int LevelName) {
	}

   
	/// <summary>
	/// Loads a scene by name, without the low-pass step that Open_Next_Level performs.
	/// </summary>
	public void Open_Alternative_Level(string LevelName) {
		Streaming_Textures.Set_PreloadBudget();
		Photomode_OFF_toNewLevel();
		Shader.SetGlobalFloat("_BlackStartScreen_Glob", 0);
		ButtonControl = false;
		SceneManager.LoadSceneAsync(LevelName);
	}

	/// <summary>
	/// Animator parameter "speed" is set before each trigger or bool so the transition uses it.
	/// </summary>
	public void BlackScreen_Global_SoftBlend(float speed) {
		BlackScreen_Global.SetFloat("speed", speed);
		BlackScreen_Global.SetTrigger("SoftBlend_Black");
	}

	public void BlackScreen_Global_Start(float speed) {
		BlackScreen_Global.SetFloat("speed", speed);
		BlackScreen_Global.SetBool("BlackStart", true);
	}

	public void BlackScreen_FastBlack() {
		BlackScreen_Global.SetTrigger("Black_Fast");
	}

	/// <summary>
	/// BlackFastForSkip is cleared before BlackStart is turned off.
	/// </summary>
	public void BlackScreen_Global_End(float speed) {
		BlackScreen_Global.SetBool("BlackFastForSkip", false);
		Garbage_Clear();

		BlackScreen_Global.SetFloat("speed", speed);
		BlackScreen_Global.SetBool("BlackStart", false);
	}

	public void Back_BlackCamera_On() {
		Back_BlackCamera.enabled = true;
	}

	public void Back_BlackCamera_Off() {
		Back_BlackCamera.enabled = false;
	}

	/// <summary>
	/// Decides what the next load of the current level reads from PlayerPrefs. "RestartMode" is 1
	/// for the listed chapter and level pairs, usually only while a matching flag is set. Chapter 6
	/// level 3 after the battle stores 63 instead. Every other pair stores 0.
	/// </summary>
	public void RestartLastLevel() {
		// The && operator binds tighter than ||, so each chapter/level/flag group is a single
		// case. Pairs 6/4, 6/5, 7/3 and 12/4 need no flag.
		if (FactGlavaNumber == 6 && FactLevelNumber == 3 &&
		    RestartMode_HomeBabka
		    || (FactGlavaNumber == 6 && FactLevelNumber == 3 && RestartMode_AfterBabkaBattle)
		    || (FactGlavaNumber == 5 && FactLevelNumber == 2 && RestartMode_BabkaFlash)
		    || (FactGlavaNumber == 2 && FactLevelNumber == 3 && RestartMode_Tower)
		    || (FactGlavaNumber == 5 && FactLevelNumber == 4 && RestartMode_Railstation)
		    || (FactGlavaNumber == 6 && FactLevelNumber == 4)
		    || (FactGlavaNumber == 6 && FactLevelNumber == 5)
		    || (FactGlavaNumber == 7 && FactLevelNumber == 3)
		    || (FactGlavaNumber == 7 && FactLevelNumber == 7 && RestartMode_Biblio)
		    || (FactGlavaNumber == 8 && FactLevelNumber == 5 && RestartMode_BeforePlotina)
		    || (FactGlavaNumber == 9 && FactLevelNumber == 2 && RestartMode_NightForest1)
		    || (FactGlavaNumber == 9 && FactLevelNumber == 3 && RestartMode_NightForest2)
		    || (FactGlavaNumber == 10 && FactLevelNumber == 8 && RestartMode_RiverLebedka)
		    || (FactGlavaNumber == 12 && FactLevelNumber == 4))
		{
			Debug.Log("RestartMode _ After Dead!!!!!!");
			PlayerPrefs.SetInt("RestartMode", 1);
			if (FactGlavaNumber == 6 && FactLevelNumber == 3 && RestartMode_AfterBabkaBattle)
				PlayerPrefs.SetInt("RestartMode", 63);
		}
		else {
			PlayerPrefs.SetInt("RestartMode", 0);
		}

		// "Phrase_Talk" is 1 only for chapter 4 level 6 and chapter 11 level 12.
		if ((FactGlavaNumber == 4 && FactLevelNumber == 6) || (FactGlavaNumber == 11 && FactLevelNumber == 12))
			PlayerPrefs.SetInt("Phrase_Talk", 1);
		else
			PlayerPrefs.SetInt("Phrase_Talk", 0);
		// The current chapter and level become the selected list position that LoadLevel_FromList
		// loads.
		Levels_Vertical_ID = FactGlavaNumber;
		Levels_Horizontal_ID = FactLevelNumber;
		GlowTransformLoadLevel();
		// The coroutine yields on wfs_02 before it ends the fade at speed 2, so the fade-out is
		// not finished when LoadLevel_FromList starts below.
		StartCoroutine(BlackScreen_Global_End_Corut());
		LoadLevel_FromList();
	}

	/// <summary>
	/// Clears all ten flags that RestartLastLevel tests and zeroes the level markers.
	/// </summary>
	public void RestartModes_Off() {
		RestartMode_Biblio = false;
		RestartMode_HomeBabka = false;
		RestartMode_Tower = false;
		RestartMode_Railstation = false;
		RestartMode_AfterBabkaBattle = false;
		RestartMode_RiverLebedka = false;
		RestartMode_NightForest1 = false;
		RestartMode_NightForest2 = false;
		RestartMode_BabkaFlash = false;
		RestartMode_BeforePlotina = false;

		Tunnel_Robot_metka = 0;
		Home_Roof_LookBot_metka = 0;
		Home_Roof_FastStairs = 0;
		SCP_BattleScene = 0;
		Pogonya_metka = 0;
		Reka_metka = 0;
	}

	private IEnumerator BlackScreen_Global_End_Corut() {
		yield return wfs_02;
		BlackScreen_Global_End(2);
	}

	public void Garbage_Clear() {
	}

	/// <summary>
	/// Stops every background track. Music_ToTranslator also gets its volume set back to 0.3 and
	/// its Sound_FadeLevel SoundOff flag cleared.
	/// </summary>
	public void Music_Back_Off() {
		Music_HorrorAstral_1.Stop();
		Music_Stranger_Long.Stop();
		Music_Stranger_Small.Stop();
		Music_HomeCold.Stop();
		Music_HomeCold_Car.Stop();
		Music_Glava.Stop();
		Music_ToTranslator.Stop();
		Music_ToTranslator.volume = 0.3f;
		Music_ToTranslator.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = false;
		Music_TrevogaAfterCrush.Stop();
		SoundCarFinishDoor.Stop();
		MusicToHospital.Stop();
		MusicPoligon.Stop();
		MusicToPepelac.Stop();
		MusicAfterNightBaza.Stop();
		Ultrasound.Stop();
		UltrasoundSmall.Stop();
		GitarToRiver.Stop();
		MusicTransferToRan.Stop();
		Music_GitalAfterRAN.Stop();
		Music_ScoolRadio.Stop();
		Music_ToSCP.Stop();
	}

	/// <summary>
	/// Slot order (0 = Music_HorrorAstral_1 … 19 = Music_ToSCP) must match Music_Back_PitchSave,
	/// Music_Back_PauseOff and Music_Back_VolumeSet.
	/// </summary>
	public void Music_Back_VolumeSave() {
		Music_Perehod_Volume[0] = Music_HorrorAstral_1.volume;
		Music_Perehod_Volume[1] = Music_Stranger_Long.volume;
		Music_Perehod_Volume[2] = Music_Stranger_Small.volume;
		Music_Perehod_Volume[3] = Music_HomeCold.volume;
		Music_Perehod_Volume[4] = Music_HomeCold_Car.volume;
		Music_Perehod_Volume[5] = Music_Glava.volume;
		Music_Perehod_Volume[6] = Music_ToTranslator.volume;
		Music_Perehod_Volume[7] = Music_TrevogaAfterCrush.volume;
		Music_Perehod_Volume[8] = SoundCarFinishDoor.volume;
		Music_Perehod_Volume[9] = MusicToHospital.volume;
		Music_Perehod_Volume[10] = MusicPoligon.volume;
		Music_Perehod_Volume[11] = MusicToPepelac.volume;
		Music_Perehod_Volume[12] = MusicAfterNightBaza.volume;
		Music_Perehod_Volume[13] = Ultrasound.volume;
		Music_Perehod_Volume[14] = UltrasoundSmall.volume;
		Music_Perehod_Volume[15] = GitarToRiver.volume;
		Music_Perehod_Volume[16] = MusicTransferToRan.volume;
		Music_Perehod_Volume[17] = Music_GitalAfterRAN.volume;
		Music_Perehod_Volume[18] = Music_ScoolRadio.volume;
		Music_Perehod_Volume[19] = Music_ToSCP.volume;
	}

	public void Music_Back_PitchSave() {
		Music_Perehod_Pitch[0] = Music_HorrorAstral_1.pitch;
		Music_Perehod_Pitch[1] = Music_Stranger_Long.pitch;
		Music_Perehod_Pitch[2] = Music_Stranger_Small.pitch;
		Music_Perehod_Pitch[3] = Music_HomeCold.pitch;
		Music_Perehod_Pitch[4] = Music_HomeCold_Car.pitch;
		Music_Perehod_Pitch[5] = Music_Glava.pitch;
		Music_Perehod_Pitch[6] = Music_ToTranslator.pitch;
		Music_Perehod_Pitch[7] = Music_TrevogaAfterCrush.pitch;
		Music_Perehod_Pitch[8] = SoundCarFinishDoor.pitch;
		Music_Perehod_Pitch[9] = MusicToHospital.pitch;
		Music_Perehod_Pitch[10] = MusicPoligon.pitch;
		Music_Perehod_Pitch[11] = MusicToPepelac.pitch;
		Music_Perehod_Pitch[12] = MusicAfterNightBaza.pitch;
		Music_Perehod_Pitch[13] = Ultrasound.pitch;
		Music_Perehod_Pitch[14] = UltrasoundSmall.pitch;
		Music_Perehod_Pitch[15] = GitarToRiver.pitch;
		Music_Perehod_Pitch[16] = MusicTransferToRan.pitch;
		Music_Perehod_Pitch[17] = Music_GitalAfterRAN.pitch;
		Music_Perehod_Pitch[18] = Music_ScoolRadio.pitch;
		Music_Perehod_Pitch[19] = Music_ToSCP.pitch;
	}

	/// <summary>
	/// The tracks are paused by setting pitch to 0. Music_Back_PauseOff restores the pitches from
	/// Music_Perehod_Pitch, so Music_Back_PitchSave must run first.
	/// </summary>
	public void Music_Back_Pause() {
		Music_HorrorAstral_1.pitch = 0;
		Music_Stranger_Long.pitch = 0;
		Music_Stranger_Small.pitch = 0;
		Music_HomeCold.pitch = 0;
		Music_HomeCold_Car.pitch = 0;
		Music_Glava.pitch = 0;
		Music_ToTranslator.pitch = 0;
		Music_TrevogaAfterCrush.pitch = 0;
		SoundCarFinishDoor.pitch = 0;
		MusicToHospital.pitch = 0;
		MusicPoligon.pitch = 0;
		MusicToPepelac.pitch = 0;
		MusicAfterNightBaza.pitch = 0;
		Ultrasound.pitch = 0;
		UltrasoundSmall.pitch = 0;
		GitarToRiver.pitch = 0;
		MusicTransferToRan.pitch = 0;
		Music_GitalAfterRAN.pitch = 0;
		Music_ScoolRadio.pitch = 0;
		Music_ToSCP.pitch = 0;
	}

	public void Music_Back_PauseOff() {
		Music_HorrorAstral_1.pitch = Music_Perehod_Pitch[0];
		Music_Stranger_Long.pitch = Music_Perehod_Pitch[1];
		Music_Stranger_Small.pitch = Music_Perehod_Pitch[2];
		Music_HomeCold.pitch = Music_Perehod_Pitch[3];
		Music_HomeCold_Car.pitch = Music_Perehod_Pitch[4];
		Music_Glava.pitch = Music_Perehod_Pitch[5];
		Music_ToTranslator.pitch = Music_Perehod_Pitch[6];
		Music_TrevogaAfterCrush.pitch = Music_Perehod_Pitch[7];
		SoundCarFinishDoor.pitch = Music_Perehod_Pitch[8];
		MusicToHospital.pitch = Music_Perehod_Pitch[9];
		MusicPoligon.pitch = Music_Perehod_Pitch[10];
		MusicToPepelac.pitch = Music_Perehod_Pitch[11];
		MusicAfterNightBaza.pitch = Music_Perehod_Pitch[12];
		Ultrasound.pitch = Music_Perehod_Pitch[13];
		UltrasoundSmall.pitch = Music_Perehod_Pitch[14];
		GitarToRiver.pitch = Music_Perehod_Pitch[15];
		MusicTransferToRan.pitch = Music_Perehod_Pitch[16];
		Music_GitalAfterRAN.pitch = Music_Perehod_Pitch[17];
		Music_ScoolRadio.pitch = Music_Perehod_Pitch[18];
		Music_ToSCP.pitch = Music_Perehod_Pitch[19];
	}

	/// <summary>
	/// Each track is scaled from its saved volume, not its current one, so repeated calls don't
	/// compound. A saved 0.6 with _VolumeLevel 0.5 gives 0.3.
	/// </summary>
	public void Music_Back_VolumeSet(float _VolumeLevel) {
		Music_HorrorAstral_1.volume = Music_Perehod_Volume[0] * _VolumeLevel;
		Music_Stranger_Long.volume = Music_Perehod_Volume[1] * _VolumeLevel;
		Music_Stranger_Small.volume = Music_Perehod_Volume[2] * _VolumeLevel;
		Music_HomeCold.volume = Music_Perehod_Volume[3] * _VolumeLevel;
		Music_HomeCold_Car.volume = Music_Perehod_Volume[4] * _VolumeLevel;
		Music_Glava.volume = Music_Perehod_Volume[5] * _VolumeLevel;
		Music_ToTranslator.volume = Music_Perehod_Volume[6] * _VolumeLevel;
		Music_TrevogaAfterCrush.volume = Music_Perehod_Volume[7] * _VolumeLevel;
		SoundCarFinishDoor.volume = Music_Perehod_Volume[8] * _VolumeLevel;
		MusicToHospital.volume = Music_Perehod_Volume[9] * _VolumeLevel;
		MusicPoligon.volume = Music_Perehod_Volume[10] * _VolumeLevel;
		MusicToPepelac.volume = Music_Perehod_Volume[11] * _VolumeLevel;
		MusicAfterNightBaza.volume = Music_Perehod_Volume[12] * _VolumeLevel;
		Ultrasound.volume = Music_Perehod_Volume[13] * _VolumeLevel;
		UltrasoundSmall.volume = Music_Perehod_Volume[14] * _VolumeLevel;
		GitarToRiver.volume = Music_Perehod_Volume[15] * _VolumeLevel;
		MusicTransferToRan.volume = Music_Perehod_Volume[16] * _VolumeLevel;
		Music_GitalAfterRAN.volume = Music_Perehod_Volume[17] * _VolumeLevel;
		Music_ScoolRadio.volume = Music_Perehod_Volume[18] * _VolumeLevel;
		Music_ToSCP.volume = Music_Perehod_Volume[19] * _VolumeLevel;
	}

	public void SaveIconMenu_On() {
		SaveIconMenu.SetActive(true);
	}

	public void SaveIconMenu_Off() {
		SaveIconMenu.SetActive(false);
	}

	/// <summary>
	/// Each level-loading method calls this first, so photo mode is closed before the scene
	/// changes.
	/// </summary>
	public void Photomode_OFF_toNewLevel() {
		PhotoMode_Comp.Canvas_MenuOff_Func_Off();
		Photomode_GO.SetActive(false);
	}
}
