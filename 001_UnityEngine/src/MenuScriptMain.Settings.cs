/*
 * Applies the options menu's settings and refreshes the value labels next to each option. Most
 * Select methods follow one path: take the highlighted row from one of the Settings_* lists by its
 * current index, write the value for the current ID into that row's first child, then push the
 * value to the engine, shaders, audio mixer, post-process object or input bindings. Several
 * setters depend on each other. SelectQual and SelectFOV both rerun Select_LayerCulling and
 * Set_LOD_Bias, because those read QualID and FovID. Gamepad trigger bindings are applied in
 * coroutines that wait until controlsNew exists.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;

public partial class MenuScriptMain : MonoBehaviour
{
	/// <summary>
	/// Builds the layer-culling distance coefficient from quality and field of view, then pushes it
	/// to the player camera and to the cut-scene camera if it has a Layer_Culling. For example,
	/// QualID 1 and FovID 2 give 0.5 * 1.015 = 0.5075. A QualID outside 0..4 leaves Setting at 0.5
	/// with no FOV scaling.
	/// </summary>
	public void	Select_LayerCulling()
	{
		float  Setting;
		
		Setting = 0.5f; 
		
		float  TempCoeff = 1.0f;
		if(FovID == -1) TempCoeff = 1.0f;
		if(FovID == 0) TempCoeff = 1.0f;
		if(FovID == 1) TempCoeff = 1.008f;
		if(FovID == 2) TempCoeff = 1.015f;
		
		if(QualID == 0) Setting = 0.8f * TempCoeff;
		
		if(QualID == 1) Setting = 0.5f * TempCoeff;
		if(QualID == 2) Setting = 0.48f * TempCoeff;
		if(QualID == 3) Setting = 0.47f * TempCoeff;
		if(QualID == 4) Setting = 0.46f * TempCoeff;
		
		// The player may not exist (for example in the main menu), so the whole push is skipped
		// then. UpdateDistance is called after each coeff write so the new value is applied.
		if(Player_Controller)
		{
			Player_Controller.LayerCulling.coeff = Setting;
			Player_Controller.LayerCulling.UpdateDistance();
			
			if(Player_Controller.CutSceneController && Player_Controller.CutSceneController.CameraCutScene && Player_Controller.CutSceneController.CameraCutScene.gameObject.GetComponent<Layer_Culling>())
			{
			Player_Controller.CutSceneController.CameraCutScene.gameObject.GetComponent<Layer_Culling>().coeff = Setting;
			Player_Controller.CutSceneController.CameraCutScene.gameObject.GetComponent<Layer_Culling>().UpdateDistance();
			}
		}
	}
	
	/// <summary>
	/// Switches the engine quality level and then reapplies every setting that depends on QualID or
	/// that the level change can overwrite.
	/// </summary>
	public void	SelectQual()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = Qual_Name[QualID] + "";
		
		// The true argument asks Unity to apply expensive changes as well. A quality level carries
		// its own vSync value, which is why vSyncCount is set again further down.
		QualitySettings.SetQualityLevel(QualID, true);
		
		if(Scene_Loaded) Scene_Loaded.Light_Quality();
		
		
		
		// Global tessellation distance falls as QualID rises, from 2.0 at QualID 0 down to 0.7 at
		// QualID 4. Any other ID leaves the previous global value in place.
		if(QualID == 0)
		Shader.SetGlobalFloat("_TesselationDist_Global", 2.0f);
		
		if(QualID == 1)
		Shader.SetGlobalFloat("_TesselationDist_Global", 1.8f);
		
		if(QualID == 2)
		Shader.SetGlobalFloat("_TesselationDist_Global", 1.2f);
		
		if(QualID == 3)
		Shader.SetGlobalFloat("_TesselationDist_Global", 0.9f);
		
		if(QualID == 4)
		Shader.SetGlobalFloat("_TesselationDist_Global", 0.7f);
		
		
		QualitySettings.vSyncCount = VsincID;
		
		// These calls run after the level switch so they read the new QualID and are not
		// overridden by the level's defaults.
		Select_LayerCulling();
		Set_LOD_Bias();
		SSAO_Tonk_Set();
		SSAO_Quality();
		Set_TextStreamBudget();
	}
	
	/// <summary>
	/// Reloads the menu text for the new LangID. It then starts coroutines that relocalise the
	/// level subtitles after a delay and relocalise the photo-mode buttons.
	/// </summary>
	public void	SelectLang()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = Lang_Name[LangID] + "";
		
		LocalizationComp.LoadText();
		
		StartCoroutine(Lang_TextForLevel());
		
		StartCoroutine(Photomode_Buttons_Local());
	}
	
	public void SelectLangVoice()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = Lang_Name[LangVoiceID] + "";
	}
	
	public void	SelectVibr()
	{
		ListChild = Settings_5_List[Settings_5_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[VibrID] + "";
		
		// The test vibration only fires when this is row 2 of the settings page with Settings_ID
		// 6. Changing the value from anywhere else only updates the label.
		if(Settings_5_ID == 2 && Settings_ID == 6)
		{
			if(VibrID == 1)	Vibro_Gamepad.Vibro_Check();
			if(VibrID == 0)	Vibro_Gamepad.Vibro_Null();
		}
	}
	
	public void	SelectCentralPoint()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[CPointID] + "";
	}
	
	public void	SelectHUD()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[HudID] + "";
	}
	
	/// <summary>
	/// Besides the label, the row and its value are drawn in ColorText_Off when LangID is 0 and in
	/// ColorText_On otherwise, so the option looks disabled for language 0.
	/// </summary>
	public void	SelectSignTrans()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[SignTransID] + "";
		
		if(LangID == 0)
		{
			Settings_1_2_List[Settings_1_2_ID].gameObject.GetComponent<TextMesh>().color = ColorText_Off;
			ListChild.gameObject.GetComponent<TextMesh>().color = ColorText_Off;
		}
		else
		{
			Settings_1_2_List[Settings_1_2_ID].gameObject.GetComponent<TextMesh>().color = ColorText_On;
			ListChild.gameObject.GetComponent<TextMesh>().color = ColorText_On;
		}
	}

	public void	SelectDif()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off_Dif[DifID] + "";
		
		// localEulerAngles returns a Vector3 copy, so the angles are cached, only z is changed,
		// and the whole vector is written back. DifID 0, 1 and 2 turn the pointer to 0, -90 and
		// -180 degrees.
		Difficult_SpriteRend.sprite = Difficult_Icon[DifID];
		
		Difficult_StrelkaCash = Difficult_Strelka.localEulerAngles;
		
		if(DifID == 0)	Difficult_StrelkaCash.z = 0.0f;
		if(DifID == 1)	Difficult_StrelkaCash.z = -90.0f;
		if(DifID == 2)	Difficult_StrelkaCash.z = -180.0f;
		
		Difficult_Strelka.localEulerAngles = Difficult_StrelkaCash;
		
		// The animation trigger is only set while the animator's object is active in the
		// hierarchy.
		if(Difficult_StrelkaAnim.gameObject.activeInHierarchy)
		Difficult_StrelkaAnim.SetTrigger("StrelkaAct");
	}
	
	
	
	
	
	/// <summary>
	/// _ID 1 shows the subtitle preview and _ID 0 hides it. Any other value leaves its state as it
	/// is.
	/// </summary>
	public void	SubtitleReference_OnOff(int _ID)
	{
		if(_ID == 1)	SubtitleReference.SetActive(true);
		if(_ID == 0)	SubtitleReference.SetActive(false);
	}
	
	/// <summary>
	/// SubID 0 hides the preview text by disabling its renderer. SubID 1 and 2 set font sizes 70
	/// and 84. Higher IDs show the text but keep whatever size it last had.
	/// </summary>
	public void	SubtitleReference_Set()
	{
		if(SubID == 0)	SubtitleReference.GetComponent<MeshRenderer>().enabled = false;
		else			SubtitleReference.GetComponent<MeshRenderer>().enabled = true;
		
		if(SubID == 1)	SubtitleReference.GetComponent<TextMesh>().fontSize = 70;
		if(SubID == 2)	SubtitleReference.GetComponent<TextMesh>().fontSize = 84;
	}
	
	public void SelectSub()
	{
		ListChild = Settings_1_2_List[Settings_1_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off_Sub[SubID] + "";
		
		// The preview is updated first. Then, if a player with a cut-scene controller exists, both
		// in-game subtitle scales are refreshed to match.
		SubtitleReference_Set();
		
		if(Player_Controller && Player_Controller.CutSceneController)
		{
			Player_Controller.CutSceneController.Subtitles_Scale_Set();
			Player_Controller.CutSceneController.Subtitles_Left_Scale_Set();
		}
	}
	
	public void SelectMB()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[MB_ID] + "";
		
		MotionBlur_Set();
	}

    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the two-second delay also passes while the
    /// game is paused. Level text table 1 is loaded only when a loaded scene is in DLC_Mode,
    /// otherwise table 0, and nothing loads unless Subtitles_InGame is set.
    /// </summary>
    IEnumerator Lang_TextForLevel()
	{
		yield return new WaitForSecondsRealtime(2);
		
		if(Subtitles_InGame)
		{
			if(!Scene_Loaded)	LocalizationComp.LoadText_Level(0);
			
			if(Scene_Loaded)
			{
				if(!Scene_Loaded.DLC_Mode)	LocalizationComp.LoadText_Level(0);
				if(Scene_Loaded.DLC_Mode)	LocalizationComp.LoadText_Level(1);
			}
		}
	}
	
	public void	SelectVsinc()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = Vsinc_Name[VsincID] + "";
		
		QualitySettings.vSyncCount = VsincID;
	}
	
	/// <summary>
	/// Maps BrighID -2..5 to brightness 0.4..1.8 in steps of 0.2, with 0 mapping to 0.8. An ID
	/// outside that range keeps the previous BrighFloat. SendMessage calls Brigh_Set on the
	/// components of the post-process object.
	/// </summary>
	public void	SelectBrigh()
	{
		if(BrighID == 1)		BrighFloat = 1.0f;
		if(BrighID == 2)		BrighFloat = 1.2f;
		if(BrighID == 3)		BrighFloat = 1.4f;
		if(BrighID == 4)		BrighFloat = 1.6f;
		if(BrighID == 5)		BrighFloat = 1.8f;
		if(BrighID == 0)		BrighFloat = 0.8f;
		if(BrighID == -1)		BrighFloat = 0.6f;
		if(BrighID == -2)		BrighFloat = 0.4f;
		
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = BrighFloat.ToString();
		
		PostProcessController.SendMessage("Brigh_Set", BrighFloat);
	}
	
	/// <summary>
	/// VolID is stored in tenths (7 becomes 0.7), then placed in a band that sets a listener volume
	/// lower than the slider value. For example, 0.7 falls in 0.65..0.74 and gives 0.62. Every
	/// whole-tenth value lands in exactly one band. 0 or less gives 0.01, and 1.0 or more gives
	/// 1.0.
	/// </summary>
	public void	SelectVol()
	{
		VolFloat = VolID / 10.0f;
		
		ListChild = Settings_4_List[Settings_4_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = VolFloat.ToString();
		
		if(VolFloat >= 0.95f)														AudioListener.volume = 1.0f;
		if(VolFloat >= 0.85f && VolFloat <= 0.94f)									AudioListener.volume = 0.88f;
		if(VolFloat >= 0.75f && VolFloat <= 0.84f)									AudioListener.volume = 0.75f;
		if(VolFloat >= 0.65f && VolFloat <= 0.74f)									AudioListener.volume = 0.62f;
		if(VolFloat >= 0.55f && VolFloat <= 0.64f)									AudioListener.volume = 0.48f;
		if(VolFloat >= 0.45f && VolFloat <= 0.54f)									AudioListener.volume = 0.35f;
		if(VolFloat >= 0.35f && VolFloat <= 0.44f)									AudioListener.volume = 0.23f;
		if(VolFloat >= 0.25f && VolFloat <= 0.34f)									AudioListener.volume = 0.16f;
		if(VolFloat >= 0.15f && VolFloat <= 0.24f)									AudioListener.volume = 0.10f;
		if(VolFloat >= 0.05f && VolFloat <= 0.14f)									AudioListener.volume = 0.05f;
		if(VolFloat <= 0.04f)														AudioListener.volume = 0.01f;

	}
	
	public void	SelectVolMusic()
	{
		VolMusicFloat = VolMusicID / 10.0f;
		
		ListChild = Settings_4_List[Settings_4_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = VolMusicFloat.ToString();
		
		// The 0..1 slider maps linearly onto the mixer parameter range -30..0. For example,
		// VolMusicID 5 gives 0.5 and -15. The same value drives the in-game and menu music
		// parameters and the background music setter.
		MixerVoice.SetFloat("Music_Volume", -30.0f + (VolMusicFloat * 30.0f));
		
		MixerVoice.SetFloat("MusicMenuVolume", -30.0f + (VolMusicFloat * 30.0f));

		Music_Back_VolumeSet(VolMusicFloat);
	}
	
	/// <summary>
	/// FovID -1..2 gives 50..80 in steps of 10. Culling and LOD are recomputed because both read
	/// FovID.
	/// </summary>
	public void	SelectFOV()
	{
		if(FovID == -1)	FOVFloat = 50.0f;
		if(FovID == 0)	FOVFloat = 60.0f;
		if(FovID == 1)	FOVFloat = 70.0f;
		if(FovID == 2)	FOVFloat = 80.0f;
		
		Select_LayerCulling();
		Set_LOD_Bias();
		
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = FOVFloat.ToString();
	}

	public void	SelectColorCor()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = ColorCor_Name[ColorCorID] + "";
		
		
		// All three keywords are turned off before one is turned on, so at most one colour mode
		// stays active. ColorCorID 0 leaves them all off.
		Shader.DisableKeyword("_ENABLE_RBW_ON");
		Shader.DisableKeyword("_ENABLE_RETRO_ON");
		Shader.DisableKeyword("_ENABLE_CYBER_ON");
		
		if(ColorCorID == 1)
		Shader.EnableKeyword("_ENABLE_RBW_ON");
		
		if(ColorCorID == 2)
		Shader.EnableKeyword("_ENABLE_RETRO_ON");
		
		if(ColorCorID == 3)
		Shader.EnableKeyword("_ENABLE_CYBER_ON");
	}
	
	public void	SelectVolVoice()
	{
		VolVoiceFloat = VolVoiceID / 10.0f;
		
		ListChild = Settings_4_List[Settings_4_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = VolVoiceFloat.ToString();
		
		MixerVoice.SetFloat("Voice_Volume", -30.0f + (VolVoiceFloat * 30.0f));
	}
	
	public void	SelectVolEffect()
	{
		VolEffectFloat = VolEffectID / 10.0f;
		
		ListChild = Settings_4_List[Settings_4_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = VolEffectFloat.ToString();
		
		MixerVoice.SetFloat("Effect_Volume", -30.0f + (VolEffectFloat * 30.0f));
	}
	
	public void	SelectMenuMusic()
	{
		ListChild = Settings_4_List[Settings_4_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[MenuMusicID] + "";
		
		if(MenuMusicID == 0)	Audio_Source_Music.mute = true;
		if(MenuMusicID == 1)	Audio_Source_Music.mute = false;
	}

	public void	SelectSSAO()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[SSAOID] + "";
		
		PostProcessController.SendMessage("SSAO_Set", SSAOID);
	}
	
	public void	SelectSSR()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off_SSR[SSRID] + "";
		
		// The SSR_ON keyword and the _Global_SSR float are kept in step, off together for 0 and on
		// for any other ID, before the post-process object gets the ID itself.
		if(SSRID == 0)
		{
		Shader.DisableKeyword("SSR_ON");
		Shader.SetGlobalFloat("_Global_SSR", 0.0f);
		}
		else
		{
		Shader.EnableKeyword("SSR_ON");
		Shader.SetGlobalFloat("_Global_SSR", 1.0f);
		}
		
		PostProcessController.SendMessage("SSR_Set", SSRID);
	}
	
	public void	SelectAntial()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off_SSR[AntialID] + "";
		
		PostProcessController.SendMessage("Antial_Set", AntialID);
	}
	
	public void	SelectAbber()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[AbberID] + "";
		
		if(AbberID == 0)	Shader.SetGlobalFloat("_Aberration_GlobalSetting", 0.0f);
		if(AbberID == 1)	Shader.SetGlobalFloat("_Aberration_GlobalSetting", 1.0f);
	}
	
	public void	SelectVHS()
	{
		ListChild = Settings_1_List[Settings_1_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[VHSID] + "";
		
		// The VHS component is enabled or disabled first, and then VHS_Set runs for the new state.
		if(VHSID == 1)		VHS_Effect_New.enabled = true;
		if(VHSID == 0)		VHS_Effect_New.enabled = false;
		
		VHS_Set();
	}
	
	public void	SelectMSoft()
	{
		ListChild = Settings_2_List[Settings_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[MSoftID] + "";
	}
	
	public void	SelectMNaklon()
	{
		ListChild = Settings_2_List[Settings_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[MNaklonID] + "";
	}
	
	public void	SelectYInvert()
	{
		ListChild = Settings_2_List[Settings_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = On_Off[YInvertID] + "";
	}
	
	public void	SelectHeadBob()
	{
		ListChild = Settings_2_List[Settings_2_ID].gameObject.transform.GetChild(0);
		
		// HeadBobID 0..2 is shown as fixed strings, with "0,5" written with a comma. Other IDs
		// leave the label unchanged.
		if(HeadBobID == 0)	ListChild.gameObject.GetComponent<TextMesh>().text = "0";
		if(HeadBobID == 1)	ListChild.gameObject.GetComponent<TextMesh>().text = "0,5";
		if(HeadBobID == 2)	ListChild.gameObject.GetComponent<TextMesh>().text = "1";
	}
	
	public void	SelectGamepad()
	{
		ListChild = Settings_5_List[Settings_5_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = GamepadName[GamepadID] + "";
		
		// KeyManager gets the new pad type before the icons are rebuilt. SelectGaz(3) and
		// SelectRev(4) are rerun so the trigger icons on rows 3 and 4 switch to the matching set.
		KeyManager.GamepadID = GamepadID;
		KeyManager.SetButtonsIcon_Menu();
		
		if(GamepadID == 2)
		Vibro_Gamepad.Dual_ColorRed();
		
		SelectGaz(3);
		SelectRev(4);
	}
	
	
	/// <summary>
	/// CarGaz 0 binds throttle to the right trigger, with icon index 11 and CAxis.RT. CarGaz 1
	/// binds it to the left trigger, with icon 10 and CAxis.LT. GamepadID 0 and 1 use the XBOX
	/// icons and 2 uses the PS icons. Any other pad type leaves the icon unchanged.
	/// </summary>
	public void	SelectGaz(int _ID)
	{
		ListChild = Settings_5_List[_ID].gameObject.transform.GetChild(0);
		
		if(CarGaz == 0)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[11];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[11];
			
			KeyManager.GP_CarGaz = CAxis.RT;
			
			StartCoroutine(ApplyGaz(0));
		}
		
		if(CarGaz == 1)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[10];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[10];
			
			KeyManager.GP_CarGaz = CAxis.LT;
			
			StartCoroutine(ApplyGaz(1));
		}
		
		GamepadActions_Local();
	}
	
	/// <summary>
	/// Mirrors SelectGaz. CarGazReverse 0 puts reverse on the left trigger and 1 on the right
	/// trigger, setting the icon, the KeyManager axis and the input-system override.
	/// </summary>
	public void	SelectRev(int _ID)
	{
		ListChild = Settings_5_List[_ID].gameObject.transform.GetChild(0);
		
		if(CarGazReverse == 0)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[10];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[10];
			KeyManager.GP_CarGazReverse = CAxis.LT;
			
			StartCoroutine(ApplyReverse(0));
		}
		
		if(CarGazReverse == 1)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[11];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[11];
			KeyManager.GP_CarGazReverse = CAxis.RT;
			
			StartCoroutine(ApplyReverse(1));
		}
		
		GamepadActions_Local();
	}
	
	/// <summary>
	/// Yields one frame at a time until controlsNew is assigned, so a binding chosen before the
	/// input actions exist is still applied. _ID 0 overrides CarGaz with the right trigger and 1
	/// with the left trigger.
	/// </summary>
	IEnumerator ApplyGaz(int _ID)
	{
		while (controlsNew == null)
        {
            yield return null;
        }
		
		if(_ID == 0)
		{
		controlsNew.CarInput.CarGaz.ApplyBindingOverride("<Gamepad>/rightTrigger");
		}
		
		if(_ID == 1)
		{
		controlsNew.CarInput.CarGaz.ApplyBindingOverride("<Gamepad>/leftTrigger");
		}
	}
	
	IEnumerator ApplyReverse(int _ID)
	{
		while (controlsNew == null)
        {
            yield return null;
        }
		
		if(_ID == 0)
		{
		controlsNew.CarInput.CarReverse.ApplyBindingOverride("<Gamepad>/leftTrigger");
		}
		
		if(_ID == 1)
		{
		controlsNew.CarInput.CarReverse.ApplyBindingOverride("<Gamepad>/rightTrigger");
		}
	}
	
	
	/// <summary>
	/// CarTormoz 0, 1 and 2 show icon indices 10, 11 and 4 and set KeyManager.GP_CarGazReverse to
	/// LT, RT and RT. After that, the gamepad action labels are refreshed.
	/// </summary>
	public void	SelectTormoz(int _ID)
	{
		ListChild = Settings_5_List[_ID].gameObject.transform.GetChild(0);
		
		if(CarTormoz == 0)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[10];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[10];
			KeyManager.GP_CarGazReverse = CAxis.LT;
		}
		
		if(CarTormoz == 1)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[11];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[11];
			KeyManager.GP_CarGazReverse = CAxis.RT;
		}
		
		if(CarTormoz == 2)
		{
			if(KeyManager.GamepadID == 0 || KeyManager.GamepadID == 1)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.XBOX_ButtonImageFin[4];
			if(KeyManager.GamepadID == 2)	ListChild.gameObject.GetComponent<SpriteRenderer>().sprite = Buttons_Controller.PS_ButtonImageFin[4];
			KeyManager.GP_CarGazReverse = CAxis.RT;
		}
		
		GamepadActions_Local();
	}
	
	
	/// <summary>
	/// DronSensID is added in tenths to a base of 1, so 5 gives 1.5 and negative IDs give values
	/// below 1.
	/// </summary>
	public void	SelectDronSens()
	{
		DronSensFloat = 1.0f + (DronSensID / 10.0f);
		
		ListChild = Settings_2_List[Settings_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = DronSensFloat.ToString();
	}
	
	public void	SelectGamepad_Automat()
	{
	}
	
	/// <summary>
	/// Same mapping as drone sensitivity, with MSensID 3 giving 1.3.
	/// </summary>
	public void	SelectMSens()
	{
		MSensFloat = 1.0f + (MSensID / 10.0f);
		
		ListChild = Settings_2_List[Settings_2_ID].gameObject.transform.GetChild(0);
		ListChild.gameObject.GetComponent<TextMesh>().text = MSensFloat.ToString();
	}
	
	
	/// <summary>
	/// Applies the side-menu layout for one of four fixed aspect ratios chosen by _Var, using the
	/// same formula as CheckResolution. A _Var outside 1..4 reuses the previous Proportion.
	/// </summary>
	void	CheckResolutionTest(int _Var)
	{
		if(_Var == 1)	Proportion = 1.7777778f;
		if(_Var == 2)	Proportion = 1.3333334f;
		if(_Var == 3)	Proportion = 2.3703704f;
		if(_Var == 4)	Proportion = 3.5555556f;
		
		// The left offset is -2 * Proportion^4, clamped at -70. For example, 2.0 gives -32, while
		// 2.5 gives -78.125 and is clamped to -70.
		MenuLeftBlockOffset = (((-1.0f * (Proportion * Proportion * Proportion * Proportion)) * 2.0f));
		
		if(MenuLeftBlockOffset <= -70.0f)	MenuLeftBlockOffset = -70.0f;
		
		LeftBlockMenu.localPosition = new Vector3(MenuLeftBlockOffset, 0.0f, 0.0f);
		
		// The right block moves out by Proportion^3 * 0.1, for example 0.8 for a proportion of 2.
		RightBlockMenu.localPosition = new Vector3(Proportion * Proportion * Proportion * 0.1f, 0.0f, 0.0f);
		
		// Deactivating and reactivating each block makes its components run OnDisable and
		// OnEnable, so they pick up the new position.
		LeftBlockMenu.gameObject.SetActive(false);
		LeftBlockMenu.gameObject.SetActive(true);
		
		RightBlockMenu.gameObject.SetActive(false);
		RightBlockMenu.gameObject.SetActive(true);
	}
	

	/// <summary>
	/// Computes the proportion as Res_Fact[0] / Res_Fact[1] and lays out the left and right menu
	/// blocks from it, exactly as CheckResolutionTest does.
	/// </summary>
	void	CheckResolution()
	{
		Resol_X_Proport = Res_Fact[0];
		Resol_Y_Proport = Res_Fact[1];
		
		Proportion = Resol_X_Proport / Resol_Y_Proport;
		
		MenuLeftBlockOffset = (((-1.0f * (Proportion * Proportion * Proportion * Proportion)) * 2.0f));
		
		if(MenuLeftBlockOffset <= -70.0f)	MenuLeftBlockOffset = -70.0f;
		
		LeftBlockMenu.localPosition = new Vector3(MenuLeftBlockOffset, 0.0f, 0.0f);
		
		RightBlockMenu.localPosition = new Vector3(Proportion * Proportion * Proportion * 0.1f, 0.0f, 0.0f);
		
		LeftBlockMenu.gameObject.SetActive(false);
		LeftBlockMenu.gameObject.SetActive(true);
		
		RightBlockMenu.gameObject.SetActive(false);
		RightBlockMenu.gameObject.SetActive(true);
	}


	/// <summary>
	/// Refreshes KeyManager's key codes first and then writes their names into the key-binding
	/// rows.
	/// </summary>
	public void	KeysSet()
	{
		KeyManager.FactKeyCodeSet();
		
		for(int i = 0; i < Settings_3_List.Length; i++)
		{
			// The first and last rows of Settings_3_List hold no key, so row i shows FactKeyCode[i
			// - 1]. With 10 rows, rows 1..8 show codes 0..7.
			if(i != 0 && i != Settings_3_List.Length - 1)
			{
			ListKeyChild = Settings_3_List[i].gameObject.transform.GetChild(0);
			ListKeyChild.gameObject.GetComponent<TextMesh>().text = KeyManager.GetKeyName(KeyManager.FactKeyCode[i - 1].ToString(), 0);
			}
		}
		
		// Every row of the second key list maps straight to FactKeyCode2 at the same index.
		for(int i = 0; i < Settings_3_2_List.Length; i++)
		{
			ListKeyChild = Settings_3_2_List[i].gameObject.transform.GetChild(0);
			ListKeyChild.gameObject.GetComponent<TextMesh>().text = KeyManager.GetKeyName(KeyManager.FactKeyCode2[i].ToString(), 0);
		}
	}
}
