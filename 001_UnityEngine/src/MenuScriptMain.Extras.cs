using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Input = UnityEngine.Input;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;

public partial class MenuScriptMain : MonoBehaviour
{
	/// <summary>
	/// Resets KeyCategory to 0 and places both glow markers before it switches groups. Settings_ID
	/// 1 to 6 each activate one group: 2 shows SettingsGroup_1_2, and 3 to 6 show SettingsGroup_2
	/// to SettingsGroup_5. Any other value leaves the groups as they are.
	/// </summary>
	public void SettingsGroupSet() {
		KeyCategory = 0;
		// Vector3 is a struct, so the position is copied, one component is edited, and the copy is
		// assigned back. Transform.position.x cannot be set directly.
		SettingsSelect_GlowCash = Settings_Glow.position;
		SettingsSelect_GlowCash.x = Settings_2_List[1].GetChild(0).GetComponent<Transform>().position.x;
		SettingsSelect_Glow.position = SettingsSelect_GlowCash;
		Settings_GlowCash = Settings_Glow.position;
		Settings_GlowCash.z = Settings_3_List[Settings_3_ID].position.z;
		Settings_GlowCash.x = KeyCategoryTarget[0].position.x;
		Settings_Glow.position = Settings_GlowCash;
	    if (Settings_ID == 1) {
			SettingsGroup_1.gameObject.SetActive(true);
			SettingsGroup_2.gameObject.SetActive(false);			
			SettingsGroup_3.gameObject.SetActive(false);
			SettingsGroup_4.gameObject.SetActive(false);
			SettingsGroup_5.gameObject.SetActive(false);
			SettingsGroup_1_2.gameObject.SetActive(false);
			SpriteKeysGlow.enabled = false;
	    }
	    if (Settings_ID == 2) {
			SettingsGroup_1_2.gameObject.SetActive(true);
			SettingsGroup_1.gameObject.SetActive(false);			
			SettingsGroup_2.gameObject.SetActive(false);    		
			SettingsGroup_3.gameObject.SetActive(false);
			SettingsGroup_4.gameObject.SetActive(false);
			SettingsGroup_5.gameObject.SetActive(false);
			SpriteKeysGlow.enabled = false;
			if (Difficult_StrelkaAnim.gameObject.activeInHierarchy) { Difficult_StrelkaAnim.SetTrigger("StrelkaAct"); }
	    }
	    if (Settings_ID == 3) {
			SettingsGroup_2.gameObject.SetActive(true);
			SettingsGroup_1.gameObject.SetActive(false);
			SettingsGroup_3.gameObject.SetActive(false);
			SettingsGroup_4.gameObject.SetActive(false);
			SettingsGroup_5.gameObject.SetActive(false);
			SettingsGroup_1_2.gameObject.SetActive(false);
			SpriteKeysGlow.enabled = false;
	    }
	    if (Settings_ID == 4) {
			SettingsGroup_2.gameObject.SetActive(false);
	    	SettingsGroup_1.gameObject.SetActive(false);			
			SettingsGroup_3.gameObject.SetActive(true);
			SettingsGroup_4.gameObject.SetActive(false);
			SettingsGroup_5.gameObject.SetActive(false);
			SettingsGroup_1_2.gameObject.SetActive(false);
			// Only the key-binding group shows SpriteKeysGlow and refreshes its keys through
			// KeysSet.
			SpriteKeysGlow.enabled = true;
			KeysSet();
	    }
	    if (Settings_ID == 5) {
			SettingsGroup_2.gameObject.SetActive(false);
	    	SettingsGroup_1.gameObject.SetActive(false);			
			SettingsGroup_3.gameObject.SetActive(false);
			SettingsGroup_4.gameObject.SetActive(true);
			SettingsGroup_5.gameObject.SetActive(false);
			SettingsGroup_1_2.gameObject.SetActive(false);
			SpriteKeysGlow.enabled = false;
	    }
	    if (Settings_ID == 6) {
			SettingsGroup_2.gameObject.SetActive(false);
	    	SettingsGroup_1.gameObject.SetActive(false);			
			SettingsGroup_3.gameObject.SetActive(false);
			SettingsGroup_4.gameObject.SetActive(false);
			SettingsGroup_5.gameObject.SetActive(true);
			SettingsGroup_1_2.gameObject.SetActive(false);
			SpriteKeysGlow.enabled = false;
	    }
		// Runs after the groups are switched, so the highlight lines up with the group now
		// visible.
		GlowTransformSettings();
	}

	public void AdditionBlock_On() {
		ShowStats();
		// The enter sound plays only when the block is not already open. Calling this again while
		// Menu_ID is 6 stays silent.
		if (Menu_ID != 6) { MenuShaderUpdate.Enter_Sound(); }
		Menu_ID = 6;		
		// Moves the block forward to local z 12.7. AdditionBlock_Off moves it back to 0.
		Addition_Block.localPosition = new Vector3(0, 0, 12.7f);
		Addition_Block.gameObject.SetActive(true);
		BackButton.gameObject.SetActive(true);
		Baze_Add_Block.gameObject.SetActive(true);
	    Models_Block.gameObject.SetActive(false);
	    Gallery_Block.gameObject.SetActive(false);
	    Audio_Block.gameObject.SetActive(false);
		Addition_ID = 0;
		GlowTransformAddition();
		// Holds AddElement_Pause true for 0.1 real seconds, whatever the value of Time.timeScale.
		StartCoroutine(AddElement_PauseStart());
		BlackTone_When_Options.SetActive(true);
		PostProcessController.SendMessage("Menu_Dof_Dist_1");	
	}

	public void ModelsBlock_On() {
		// Recolours the entries from the current unlock state before the glow and the model
		// preview read it.
		Check_ModelsState();
		if (Menu_ID != 60) { MenuShaderUpdate.Enter_Sound(); }
		Menu_ID = 60;
		Baze_Add_Block.gameObject.SetActive(false);
	    Gallery_Block.gameObject.SetActive(false);
	    Audio_Block.gameObject.SetActive(false);
	    Models_Block.gameObject.SetActive(true);
		Addition_ID = 0;	
		// Addition_ID is 0 here, so GlowTransformAddition in mode 60 sizes the glow and shows
		// model 0 through Rotation_Models.SetModel.
		Addition_Glow_Base_Set();
		Rotation_Models.ScaleDef();		
		GlowTransformAddition();	
		// Swaps the model scene in for the main menu scene. ModelsBlock_Off swaps them back.
		ModelsScene.SetActive(true);
		MainMenuScene.SetActive(false);
		Addition_Glow_Mouse.gameObject.SetActive(true);
		BlackTone_When_Options.SetActive(false);
		CameraAnimModel();
		PostProcessController.SendMessage("Menu_Dof_Off");		
	}

    /// <summary>
    /// Rebuilds Models_State from progress. All entries are cleared first. An entry is then set
    /// when Glava_ID is past its threshold, or equal to it with Level_ID high enough. &amp;&amp;
    /// binds tighter than ||. Example: Glava_ID 5 with Level_ID 1 unlocks entries 0 and 1 but not
    /// 2, which needs Level_ID 2 or Glava_ID 6. Entries 10 and 11 need Glava_ID to be exactly 13.
    /// The fixed indexes require Models_State to have at least 12 entries.
    /// </summary>
    public void Check_ModelsState_FromLevels() {
	    for (int i = 0; i < Models_State.Length; i++) { Models_State[i] = false; }
	    if (Glava_ID >= 4) { Models_State[0] = true; }
	    if (Glava_ID == 4 && Level_ID >=3 || Glava_ID >= 5) { Models_State[1] = true; }
	    if (Glava_ID == 5 && Level_ID >=2 || Glava_ID >= 6) { Models_State[2] = true; }
	    if (Glava_ID == 7 && Level_ID >=5 || Glava_ID >= 8) { Models_State[3] = true; }
	    if (Glava_ID == 7 && Level_ID >=8 || Glava_ID >= 8) { Models_State[4] = true; }
	    if (Glava_ID == 8 && Level_ID >=4 || Glava_ID >= 9) { Models_State[5] = true; }
	    if (Glava_ID == 10 && Level_ID >=5 || Glava_ID >= 11) { Models_State[6] = true; }
	    if (Glava_ID == 11 && Level_ID >=4 || Glava_ID >= 12) { Models_State[7] = true; }
	    if (Glava_ID == 11 && Level_ID >=9 || Glava_ID >= 12) { Models_State[8] = true; }
	    if (Glava_ID == 11 && Level_ID >=12 || Glava_ID >= 12) { Models_State[9] = true; }
	    if (Glava_ID == 13 && Level_ID >=3) { Models_State[10] = true; }
	    if (Glava_ID == 13 && Level_ID >=7) { Models_State[11] = true; }
	    // The _RobotsMuseum_All flag overrides progress and unlocks every entry.
	    if (_RobotsMuseum_All) { for (int i = 0; i < Models_State.Length; i++) { Models_State[i] = true; } }
    	}

    	    public void Check_ModelsZnak() {
    	    	// Only turns the marker on. Nothing here hides it when the flag is false.
    	    	if (_RobotsMuseum_All) { ModelsZnak.SetActive(true); }
    	    }

    	/// <summary>
    	/// Unlocked entries are white. Locked entries use Color.gray * 0.5, and because that also
    	/// scales alpha the result is (0.25, 0.25, 0.25, 0.5). Models_List must be at least as long
    	/// as Models_State.
    	/// </summary>
    	public void Check_ModelsState() {
        Check_ModelsState_FromLevels();
	    for (int i = 0; i < Models_State.Length; i++) {
	        if (Models_State[i]) { Models_List[i].GetComponent<TextMesh>().color = Color.white; }
	        if (!Models_State[i]) { Models_List[i].GetComponent<TextMesh>().color = Color.gray * 0.5f; }
	    }
    	}

		/// <summary>
		/// Labels are "0" + index, which gives "00" to "09". Index 10 would print "010". Locked
		/// tracks show the text at SubtitlesInterface.MenuAnyKeys[61] in place of the track name.
		/// </summary>
		public void Check_AudioState() {
  		    for (int i = 0; i < Audio_State.Length; i++) {
  		        if (Audio_State[i]) { 
					Audio_List[i].GetComponent<TextMesh>().color = Color.white;
					Audio_List[i].gameObject.GetComponent<TextMesh>().text = "0" + i + "        " + Track_List_Name[i];
				}
  		        if (!Audio_State[i]) { 
					Audio_List[i].GetComponent<TextMesh>().color = Color.gray * 0.5f;
					Audio_List[i].gameObject.GetComponent<TextMesh>().text = "0" + i + "        " + SubtitlesInterface.MenuAnyKeys[61];
				}
  		    }
    		}

    	/// <summary>
    	/// Uses each entry's first child as an overlay sprite. Alpha 0 hides it for unlocked
    	/// entries and alpha 1 shows it for locked ones. The Vector4 converts implicitly to Color.
    	/// </summary>
    	public void Check_GalleryState() {
  		    for (int i = 0; i < Gallery_State.Length; i++) {
  		        if (Gallery_State[i]) {
					Gallery_List_Child = Gallery_List[i].GetChild(0);
					Gallery_List_Child.gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0);
  		        }
  		        if (!Gallery_State[i]) {
					Gallery_List_Child = Gallery_List[i].GetChild(0);
					Gallery_List_Child.gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
  		        }   		        
  		    }
    		}


    /// <summary>
    /// Exactly one of the two glow objects stays active. Addition_Glow_Gallery_Set is the mirror
    /// case.
    /// </summary>
    public void Addition_Glow_Base_Set() {
    		Addition_Glow_Base.SetActive(true);
    		Addition_Glow_Gallery.SetActive(false);
    	}

    public void Addition_Glow_Gallery_Set() {
    		Addition_Glow_Base.SetActive(false);
    		Addition_Glow_Gallery.SetActive(true);    		
    	}

    public void GalleryBlock_On() {
		Check_GalleryState();
		if (Menu_ID != 61) { MenuShaderUpdate.Enter_Sound(); }
		Menu_ID = 61;
		Baze_Add_Block.gameObject.SetActive(false);
	    Gallery_Block.gameObject.SetActive(true);
	    Audio_Block.gameObject.SetActive(false);
	    Models_Block.gameObject.SetActive(false);	
		Addition_Glow_Gallery_Set();		
		Addition_ID = 0;		
		GlowTransformAddition();	
		Addition_Glow_Mouse.gameObject.SetActive(true);
		Gallery_Image_Set();
		PostProcessController.SendMessage("Menu_Dof_Dist_1");
    	}

    		/// <summary>
    		/// Loads the picture only when the entry is unlocked, from Resources at "Gallery_Pics/"
    		/// plus its name, and keeps it in Gallery_Image until GalleryBlock_Off clears it.
    		/// Locked entries show Gallery_None at a smaller scale.
    		/// </summary>
    		public void Gallery_Image_Set() {
    			if (Gallery_State[Addition_ID]) { 
    				Gallery_Image[Addition_ID] = Resources.Load<Sprite>("Gallery_Pics/" + Gallery_Image_Name[Addition_ID]);
    				Gallery_Image_Main.sprite = Gallery_Image[Addition_ID];
    				Gallery_Image_Main.gameObject.transform.localScale = new Vector3(0.57f, 0.7f, 0.1f);
    			}
    			if (!Gallery_State[Addition_ID]) {
    				Gallery_Image_Main.sprite = Gallery_None;
    				Gallery_Image_Main.gameObject.transform.localScale = new Vector3(0.36f, 0.45f, 0.1f);
    			}
    		}

    public void AudioBlock_On() {
		Check_AudioState();
		if (Menu_ID != 63) { MenuShaderUpdate.Enter_Sound(); }
		// PlayMusicCassete ignores requests while CassetePause is true, which lasts 0.1 real
		// seconds after the block opens.
		StartCoroutine(CassetePauseCorut());
		Menu_ID = 62;
		Baze_Add_Block.gameObject.SetActive(false);
	    Gallery_Block.gameObject.SetActive(false);
	    Audio_Block.gameObject.SetActive(true);
	    Models_Block.gameObject.SetActive(false);	
		// While a track is playing, the selection goes back to the track saved in
		// Addition_ID_Cash. Otherwise it starts at 0.
		if (!Audio_Source_Music_Cassete.isPlaying) { Addition_ID = 0;  }
		if (Audio_Source_Music_Cassete.isPlaying) { Addition_ID = Addition_ID_Cash;  }
		Addition_Glow_Base_Set();
		GlowTransformAddition();
		Addition_Glow_Mouse.gameObject.SetActive(true);
		GlowForAudioTrack_05();
		PostProcessController.SendMessage("Menu_Dof_Dist_1");
    	}

    /// <summary>
    /// Both coroutines wait with WaitForSecondsRealtime, so a paused or scaled timeScale does not
    /// stretch the 0.1 s window.
    /// </summary>
    private IEnumerator CassetePauseCorut() { CassetePause = true;  yield return new WaitForSecondsRealtime(0.1f);   CassetePause = false; }
    private IEnumerator AddElement_PauseStart() { AddElement_Pause = true;  yield return new WaitForSecondsRealtime(0.1f);   AddElement_Pause = false; }

	public void AdditionBlock_Off() {
		Menu_ID = 0;
		Addition_Block.localPosition = new Vector3(0, 0, 0);
		Addition_Block.gameObject.SetActive(false);
		BackButton.gameObject.SetActive(false);
		Addition_ID = 0;
		BlackTone_When_Options.SetActive(false);
		PostProcessController.SendMessage("Menu_Dof_Dist_8");				
	}

	/// <summary>
	/// Menu_Dof_On is sent before the distance message because ModelsBlock_On sent Menu_Dof_Off.
	/// The glow scale is reset to 1 because models mode changed its width.
	/// </summary>
	public void ModelsBlock_Off() {
		Menu_ID = 6;
		Baze_Add_Block.gameObject.SetActive(true);
	    Gallery_Block.gameObject.SetActive(false);
	    Models_Block.gameObject.SetActive(false);
	    Audio_Block.gameObject.SetActive(false);
		Addition_ID = 0;		
		Addition_Glow_Base_Set();
		ModelsScene.SetActive(false);
		MainMenuScene.SetActive(true);		
		GlowTransformAddition();
		Addition_Glow_Mouse.gameObject.SetActive(false);
		Rotation_Models.Destroy_Prefabs();
		BlackTone_When_Options.SetActive(true);
		PostProcessController.SendMessage("Menu_Dof_On");
		PostProcessController.SendMessage("Menu_Dof_Dist_1");				
		Addition_Glow.localScale = new Vector3(1, 1, 1);
		CameraAnimDef();
	}

	/// <summary>
	/// The main sprite and every cached Gallery_Image entry are set to null first.
	/// Resources.UnloadUnusedAssets can free the loaded pictures only once no references to them
	/// remain.
	/// </summary>
	public void GalleryBlock_Off() {
		Menu_ID = 6;
		Baze_Add_Block.gameObject.SetActive(true);
	    Gallery_Block.gameObject.SetActive(false);
	    Models_Block.gameObject.SetActive(false);
	    Audio_Block.gameObject.SetActive(false);
		Addition_ID = 0;		
		Addition_Glow_Base_Set();
		GlowTransformAddition();
		Addition_Glow_Mouse.gameObject.SetActive(false);
		BlackTone_When_Options.SetActive(true);
		PostProcessController.SendMessage("Menu_Dof_On");
		PostProcessController.SendMessage("Menu_Dof_Dist_1");
		Addition_Glow.localScale = new Vector3(1, 1, 1);
		Gallery_Image_Main.sprite = null;
		for (int i = 0; i < Gallery_Image.Length; i++) {
				if (Gallery_Image[i] != null) { Gallery_Image[i] = null; }
			}
			Resources.UnloadUnusedAssets();
			GC.Collect();
		}

		public void PhotomodeStats() { Achievment_Controller.Stats_Activation(2); }
		/// <summary>
		/// Counts unlocked gallery entries and activates achievement 32 when 11 or more are
		/// unlocked.
		/// </summary>
		public void Check_Ach_Gallery() {
		    int cash = 0;
		    for (int i = 0; i < Gallery_State.Length; i++) {
		        if (Gallery_State[i]) { cash++; }
		    }
		    if (cash >= 11) { Achievment_Controller.Ach_Activation(32); }
		}

	public void AudioBlock_Off() {
				// The menu music is restored only if no cassette track is playing. A playing track
				// keeps the music lowered after the block is left.
				if (!Audio_Source_Music_Cassete.isPlaying) { MenuMusic_Norm(); }
		Menu_ID = 6;
		Baze_Add_Block.gameObject.SetActive(true);
	    Gallery_Block.gameObject.SetActive(false);
	    Models_Block.gameObject.SetActive(false);
	    Audio_Block.gameObject.SetActive(false);
		Addition_ID = 0;		
		Addition_Glow_Base_Set();
		GlowTransformAddition();
		Addition_Glow_Mouse.gameObject.SetActive(false);
		BlackTone_When_Options.SetActive(true);
		PostProcessController.SendMessage("Menu_Dof_On");
		PostProcessController.SendMessage("Menu_Dof_Dist_1");
		Addition_Glow.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Moves the main glow to the z of the selected entry in the list for the current Menu_ID, with
	/// x fixed at glow_X. In mode 60 the width is 0.5 plus the text length times a factor: 0.1 for
	/// LangID 3 or 4, otherwise 0.05. Example: a 10-character name gives 1.0, or 1.5 for LangID 3.
	/// Modes 60 to 62 also move the mouse glow and play the enter sound.
	/// </summary>
	public void GlowTransformAddition() {
	    if (Menu_ID == 6) {
	    Addition_Glow.localPosition = new Vector3(glow_X, 0, Addition_List[Addition_ID].localPosition.z);
		}
	    if (Menu_ID == 60) {
	    Addition_Glow.localPosition = new Vector3(glow_X, 0, Models_List[Addition_ID].localPosition.z);
		int _ModelText = Models_List[Addition_ID].GetComponent<TextMesh>().text.Length;
		float _ModelSize = 0;
		if (LangID == 3 || LangID == 4) { _ModelSize = _ModelText * 0.1f; } else { _ModelSize = _ModelText * 0.05f; }
		Addition_Glow.localScale = new Vector3(0.5f + _ModelSize, 1, 1);
		GlowTransformAddition_Mouse(0);
		Rotation_Models.SetModel(Addition_ID, Models_State[Addition_ID]);
		MenuShaderUpdate.Enter_Sound();
		}
	    if (Menu_ID == 61) {
	    Addition_Glow.localPosition = new Vector3(glow_X, 0, Gallery_List[Addition_ID].localPosition.z);
		Addition_Glow.localScale = new Vector3(1, 1, 1);
		GlowTransformAddition_Mouse(1);
		Gallery_Image_Set();
		MenuShaderUpdate.Enter_Sound();
		}
	    if (Menu_ID == 62) {
	    Addition_Glow.localPosition = new Vector3(glow_X, 0, Audio_List[Addition_ID].localPosition.z);
		GlowForAudioTrack_05();	    
		GlowTransformAddition_Mouse(2);
		MenuShaderUpdate.Enter_Sound();
		}


		}

	public void MusicCasseteOff_Indikaciya() {
		Track_Fact_Name.text = Track_Null_Name;
		PlayIcon.color = PlayIconColor[0];
		PlayIconGlow.SetActive(false);
	}	

	/// <summary>
	/// Acts only while a track is playing. It clears all cassette flags, restores the music, stops
	/// the source and resets the saved index to 0.
	/// </summary>
	public void MusicCasseteOff() {
		if (Audio_Source_Music_Cassete.isPlaying) {
			for (int i = 0; i < Audio_CassetteState.Length; i++) { Audio_CassetteState[i] = false; }
			MenuMusic_Norm();
			Audio_Source_Music_Cassete.Stop();
			Addition_ID_Cash = 00;
			MusicCasseteOff_Indikaciya();
		}
	}

	/// <summary>
	/// The highlight moves first, even during the pause. For an unlocked entry, every other track's
	/// flag is cleared and the selected flag is flipped. True starts the clip from the beginning
	/// and lowers the menu music; false stops it. Example: pressing on track 2 while it plays flips
	/// its flag to false and stops it. Pressing on track 3 instead sets flag 3 and plays the new
	/// clip. A locked entry stops any playback.
	/// </summary>
	public void PlayMusicCassete() {
		GlowTransformAddition();
		if (!CassetePause) {
		if (Audio_State[Addition_ID]) {
			Audio_Source_Music_Cassete.clip = Audio_Clip_Music[Addition_ID];
			Addition_ID_Cash = Addition_ID;
			Track_Fact_Name.text = Track_Null_Name;
			PlayIcon.color = PlayIconColor[0];
			PlayIconGlow.SetActive(false);
			for (int i = 0; i < Audio_CassetteState.Length; i++) { if (i != Addition_ID) { Audio_CassetteState[i] = false;  } }
			Audio_CassetteState[Addition_ID] = !Audio_CassetteState[Addition_ID];
			if (Audio_CassetteState[Addition_ID]) {
				// Both values come from the clip length in seconds.
				_clipDuration = TimeSpan.FromSeconds(Audio_Source_Music_Cassete.clip.length);
				_timeLeft = Audio_Source_Music_Cassete.clip.length;
				Track_List_Name_Cash = Track_List_Name[Addition_ID];
				Audio_Source_Music_Cassete.Play();
				MenuMusic_Min();
				Track_Fact_Name.text = Track_List_Name[Addition_ID] ?? "";
				PlayIcon.color = PlayIconColor[1];
				PlayIconGlow.SetActive(true);
			}
			if (!Audio_CassetteState[Addition_ID]) {
				MenuMusic_Norm();
				Audio_Source_Music_Cassete.Stop();
				Track_Fact_Name.text = Track_Null_Name;
				PlayIcon.color = PlayIconColor[0];
				PlayIconGlow.SetActive(false);
			}
		}
		if (!Audio_State[Addition_ID]) { MusicCasseteOff(); }	
		}
	}

	public void GlowForAudioTrack_05() {
		// The audio list uses a fixed width of 0.4 instead of a width sized to the text.
		Addition_Glow.localScale = new Vector3(0.4f, 1, 1);
	}	
	/// <summary>
	/// _ID 0, 1 and 2 pick the models, gallery or audio list. Only z changes; the current x is
	/// kept.
	/// </summary>
	public void GlowTransformAddition_Mouse(int _ID) {
		if (_ID == 0) { Addition_Glow_Mouse.localPosition = new Vector3(Addition_Glow_Mouse.localPosition.x, 0, Models_List[Addition_ID].localPosition.z); }
		if (_ID == 1) { Addition_Glow_Mouse.localPosition = new Vector3(Addition_Glow_Mouse.localPosition.x, 0, Gallery_List[Addition_ID].localPosition.z); }
		if (_ID == 2) { Addition_Glow_Mouse.localPosition = new Vector3(Addition_Glow_Mouse.localPosition.x, 0, Audio_List[Addition_ID].localPosition.z); }
	}

	/// <summary>
	/// Scans the current row from button 1 and returns the index just before the first inactive
	/// button. Example: buttons 0 to 3 active and 4 inactive gives 3. If every button is active, it
	/// returns the last index. A row with no buttons returns -1.
	/// </summary>
	private int GetLastActiveButton()
	{
	    for (int i = 1; i < Levels_List[Levels_Vertical_ID].LevelButton.Length; i++)
	    {
	        if(!Levels_List[Levels_Vertical_ID].LevelButton[i].gameObject.activeSelf)
	            return i - 1;
	    }

	    return Levels_List[Levels_Vertical_ID].LevelButton.Length - 1;
	}

	/// <summary>
	/// Each Menu_ID branch decrements its own index, wraps it and repositions a glow. The select
	/// sound plays at the end for any Menu_ID, handled or not.
	/// </summary>
	public void Up() {
		LockCursore_On();
		if (Menu_ID == 1) {
			Levels_Vertical_ID--;

			// In this case rows 3 and below are skipped. Moving past them wraps to the lower of
			// Glava_ID and the last row, and the column is set by that row.
			if (DemoMenuGO.gameObject.activeSelf && DemoMenuGO.Levels_Off)
			{
				Levels_Horizontal_ID = 4;
				if (Levels_Vertical_ID <= 3)
				{
					Levels_Vertical_ID = Mathf.Min(Glava_ID, Levels_List.Length - 1);
					if (Levels_Vertical_ID == 4)
						Levels_Horizontal_ID = 4;
					if (Levels_Vertical_ID == 5)
						Levels_Horizontal_ID = 1;
				}
			}
			else
			{
				// Row 0 is never selected when moving up. Example: with Glava_ID 7 and 10 rows, Up
				// from row 1 wraps to row 7.
				if (Levels_Vertical_ID <= 0)
					Levels_Vertical_ID = Mathf.Min(Glava_ID, Levels_List.Length - 1);

				// If the column is out of range or its button is hidden, it is clamped to the last
				// active button. || short-circuits, so the array is not indexed out of range.
				if (Levels_List[Levels_Vertical_ID].LevelButton.Length - 1 < Levels_Horizontal_ID || !Levels_List[Levels_Vertical_ID].LevelButton[Levels_Horizontal_ID].gameObject.activeSelf)
				{
					Levels_Horizontal_ID = GetLastActiveButton();
				}
			}

			GlowTransformLoadLevel();
		}
		if (Menu_ID == 7) {
			DLC_Vertical_ID--;
			// DLC rows 2 and 1 are skipped when their Glava_ID_DLC entry is 0. Checking 2 before 1
			// lets one press skip both.
			if (DLC_Vertical_ID == 2 && Glava_ID_DLC[2] == 0) { DLC_Vertical_ID--; }
			if (DLC_Vertical_ID == 1 && Glava_ID_DLC[1] == 0) { DLC_Vertical_ID--; }            
			if (DLC_Vertical_ID <= 0) { Check_Up_Glava_ID(); }
			DLC_Horizontal_ID = 1;
			GlowTransformLoadDLC();
		}
		if (Menu_ID == 0) {
			MenuMain_ID--;
			// Entry 4 is skipped when the demo object is inactive. Wrapping goes to the last entry
			// if entry 7 is active, otherwise to the second-to-last; with 8 entries that is 7 or
			// 6.
			if (MenuMain_ID == 4  && !DemoMenuGO.gameObject.activeSelf) { MenuMain_ID = 3; }
			if (MenuMain_ID <= -1) {
				if (MenuMain_List[7].gameObject.activeSelf) { MenuMain_ID = MenuMain_List.Length - 1; } else { MenuMain_ID = MenuMain_List.Length - 2; }
			}
			GlowTransformMain();
		}
		if (Menu_ID == 3) {
		  if (Settings_ID == 1) {
				Settings_1_ID --;
				// Wraps to the last item only when that item is active. Otherwise wrapping stops
				// at the one before it.
				if (Settings_1_List[Settings_1_List.Length - 1].gameObject.activeSelf) {
					if (Settings_1_ID <= -1) { Settings_1_ID = Settings_1_List.Length - 1; }	
				}	
				if (Settings_1_ID <= -1 && !Settings_1_List[Settings_1_List.Length - 1].gameObject.activeSelf) { Settings_1_ID = Settings_1_List.Length - 2; }
			}
		  if (Settings_ID == 2) {
				Settings_1_2_ID --;
				// Index 3 is skipped when moving up.
				if (Settings_1_2_ID == 3) { Settings_1_2_ID = 2; }
				if (Settings_1_2_ID <= -1) { Settings_1_2_ID = Settings_1_2_List.Length - 1; }					
			}

		  if (Settings_ID == 3) {
				Settings_2_ID --;				
				if (Settings_2_ID <= -1) { Settings_2_ID = Settings_2_List.Length - 1; }				
			}	
		  if (Settings_ID == 4) {
		  	// KeyCategory picks which key list the index moves through.
		  	if (KeyCategory == 0) {
				Settings_3_ID --;				
				if (Settings_3_ID <= -1) { Settings_3_ID = Settings_3_List.Length - 1; }				
		  	}
		  	if (KeyCategory == 1) {
				Settings_3_2_ID --;				
				if (Settings_3_2_ID <= -1) { Settings_3_2_ID = Settings_3_2_List.Length - 1; }				
		  	}
			}	
		  if (Settings_ID == 5) {
				Settings_4_ID --;				
				if (Settings_4_ID <= -1) { Settings_4_ID = Settings_4_List.Length - 1; }				
			}	
		  if (Settings_ID == 6) {
				Settings_5_ID --;				
				if (Settings_5_ID <= -1) { Settings_5_ID = Settings_5_List.Length - 1; }				
			}	
			GlowTransformSettings();


		}
		// In modes 60 to 62 the wrap bound is the length of the state array, not the length of the
		// text list.
		if (Menu_ID == 6 || Menu_ID == 60 || Menu_ID == 61 || Menu_ID == 62) {
			Addition_ID --;
		  if (Menu_ID == 6 && Addition_ID <= -1) { Addition_ID = Addition_List.Length - 1; }
		  if (Menu_ID == 60 && Addition_ID <= -1) { Addition_ID = Models_State.Length - 1; }
		  if (Menu_ID == 61 && Addition_ID <= -1) { Addition_ID = Gallery_State.Length - 1; }
		  if (Menu_ID == 62 && Addition_ID <= -1) { Addition_ID = Audio_State.Length - 1; }
			// In audio mode only the mouse glow follows the selection. The main glow, and the
			// enter sound GlowTransformAddition would play, stay unchanged until a track is
			// played.
			if (Menu_ID == 62) {
				Addition_Glow_Mouse.localPosition = new Vector3(Addition_Glow_Mouse.localPosition.x, 0, Audio_List[Addition_ID].localPosition.z);
			} else {
				GlowTransformAddition();
			}
		}
		if (Menu_ID == 4) {
			CreatorsBlock_ID_Y --;
		  // The wrap bound is the length of whichever list CreatorsBlock_ID_X selects.
		  if (CreatorsBlock_ID_Y <= -1) {
			  if (CreatorsBlock_ID_X == 0) { CreatorsBlock_ID_Y = CreatorsBlock_Project.Length - 1; }
			  if (CreatorsBlock_ID_X == 1) { CreatorsBlock_ID_Y = CreatorsBlock_Nets.Length - 1; }
		  }
		  CreatorsBlockGlow_Set();
		}
		MenuShaderUpdate.Select_Sound();
	}	
} 
