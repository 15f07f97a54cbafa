/*
 * A level trigger that either saves progress or plays a scripted scene when the object named
 * TargetName enters its collider. With Act_ID below zero, entry runs SaveGame, SaveGame_DLC or a
 * delayed SaveGame. With Act_ID zero or more, the collider switches off and Action starts one
 * cutscene coroutine, and several of those end by calling SaveGame. SaveGame writes chapter and
 * level progress into Menu_Script, sets SaveController flags and calls its save methods. When
 * Open_Level is one or more, SaveGame also moves on to the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Save_Trigger : MonoBehaviour
{
	/// <summary>
	/// Switched off once the trigger starts a level change or a cutscene, so that entry cannot fire
	/// it again. Awake replaces it with this object's BoxCollider when there is one.
	/// </summary>
	public BoxCollider Collid;
	public string TargetName = "PlayerPrefab";
	public SceneLoaded Scene_Loaded;
	public Save_Controller SaveController;
	public MenuScriptMain Menu_Script;
	/// <summary>
	/// Index into Menu_Script.Level_ID_DLC that SaveGame_DLC writes. It is used only when DLC_Mode
	/// sends entry to SaveGame_DLC.
	/// </summary>
	public int DLC_Glava=1;
	public bool DLC_Mode;
	/// <summary>
	/// Chapter and level this trigger saves as. SaveGame combines them as chapter*100+level to
	/// compare against the menu's furthest point.
	/// </summary>
	public int FactGlavaNumber=1;
	public int Level_ID = 1;
	/// <summary>
	/// One or more makes SaveGame open the next level instead of writing the regular player and
	/// world saves. Zero or less keeps the regular save.
	/// </summary>
	public int Open_Level=0;
	public bool FastLevel_Open;
	/// <summary>
	/// Argument passed to Menu_Script.Open_Next_Level_Fast when FastLevel_Open is set and
	/// Open_Level is one or more.
	/// </summary>
	public int Open_Level_Fast=0;
	/// <summary>
	/// Delays the save by Save_Timer_Time seconds. The delayed path calls SaveGame even when
	/// DLC_Mode is set.
	/// </summary>
	public bool Save_Timer;
	public float Save_Timer_Time = 1f;
	[Header("  _____________________________________________________________")]
	public int Act_ID=-1;
	public CutScene_Controller CutScene_ContComp;
	/// <summary>
	/// Targets and lerp speeds copied into the player controller by CameraControl_Off_Uni and by
	/// the inline copies in Mom_Attack1 and Basa_Night_Final. The cutscenes then multiply the
	/// speeds the controller holds.
	/// </summary>
	public Transform PlayerPoseTarget;
	public Transform CameraTarget;
	public float PoseLerpSpeed=1f;
	public float CameraLerpSpeed=1f;
	[Header("  Car _____________________________________________________________")]
	public bool CarPoseSave = true;
	/// <summary>
	/// Unless this is set, SaveGame clears the player's InCar flag before saving. A task reset or a
	/// level change also forces it off.
	/// </summary>
	public bool SaveInCar;
	[Header("  Task _____________________________________________________________")]
	public bool TaskNull;
	[Header("  Boat Pose _____________________________________________________________")]
	public ToolAction Prichal;
	[Header("  SaveMultyPoint _____________________________________________________________")]
	public bool SaveMultyPoint;
	/// <summary>
	/// Candidate spawn points. SaveMultyPoint_Func stores the index of one that is within 4 units
	/// of the player.
	/// </summary>
	public Transform[] MultyPoint;
	public Boat_Script BoatScript_Comp;
	
	/// <summary>
	/// Cached waits reused by the coroutines, so a yield does not allocate a new WaitForSeconds.
	/// </summary>
	private readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
	private readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
	private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
	private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2f);
	private readonly WaitForSeconds wfs_08 = new WaitForSeconds(0.8f);
	private readonly WaitForSeconds wfs_4 = new WaitForSeconds(6f);
	
	/// <summary>
	/// Prefers the BoxCollider on this object over whatever was assigned in the inspector. Without
	/// one, Collid keeps its assigned value.
	/// </summary>
	void Awake()
	{
		if(gameObject.GetComponent<BoxCollider>())
		{
			Collid = gameObject.GetComponent<BoxCollider>();
		}
	}
	/// <summary>
	/// Clears two save marker flags on the player's damage controller. It does nothing when the
	/// player or its damage controller is missing.
	/// </summary>
	public void MetkaSave_Off()
	{
		if(Menu_Script.Player_Controller && Menu_Script.Player_Controller.DamageController)
		{
			Menu_Script.Player_Controller.DamageController.MetkaFrozenCity_Save = false;
			Menu_Script.Player_Controller.DamageController.MetkaCascade_Save = false;
		}
		
	}
	/// <summary>
	/// Does not look at Act_ID, which lets the cutscene coroutines reuse it as their final step.
	/// </summary>
	public void SaveGame()
	{
		// A task reset also forces SaveInCar off, so the next check clears the player's InCar
		// flag.
		if(TaskNull || Open_Level>=1)
		{
			TaskNullFunc();
			SaveInCar = false;
		}
		
		if(!SaveInCar && Menu_Script)
		{
			Menu_Script.Player_Controller.InCar = false;
		}
		
		// Three fixed chapter and level pairs also store a level marker numbered by their chapter.
		if(FactGlavaNumber == 3 && Level_ID==2 ) {SaveController.Level_Metka_Save(3);}
		
		if(FactGlavaNumber ==12 && Level_ID==1 ) {SaveController.Level_Metka_Save(12);}
		
		if(FactGlavaNumber == 13 && Level_ID==7 ) {SaveController.Level_Metka_Save(13);}
		
		// Progress is written only when this trigger is the level right after the current one, or
		// belongs to a later chapter than Glava_ID. Example: FactLevelNumber 4 with Level_ID 5
		// passes, while re-entering a level-4 trigger fails unless the chapter test holds.
		if(Level_ID == Menu_Script.FactLevelNumber+1 || FactGlavaNumber>=Menu_Script.Glava_ID+1)
		{
			Menu_Script.FactGlavaNumber = FactGlavaNumber;
			Menu_Script.FactLevelNumber = Level_ID;
			
			// Packs chapter and level into one number so both compare at once. Chapter 3 level 2
			// gives 302, which beats a menu at 301 but not one at 401, so the furthest point only
			// moves forward. This order holds while level IDs stay below 100.
			int TotalFactLvlId = FactGlavaNumber*100 + Level_ID;
			int TotalMenuLvlId = Menu_Script.Glava_ID*100 + Menu_Script.Level_ID;
			
			if(TotalFactLvlId>=TotalMenuLvlId)
			{
				Menu_Script.Glava_ID=FactGlavaNumber;
				Menu_Script.Level_ID=Level_ID;
			Debug.Log(" ______________________________________________________________________________ Save New Varian    1  !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!  ");
			}
			// The save icon and marker reset run only for ordinary saves. Level changes show the
			// menu save icon further down.
			if(Open_Level<1){Menu_Script.Player_Controller.IconAnim(1);MetkaSave_Off();}
			
			// The car pose is saved by default. It is dropped when this trigger disallows it or
			// when the save leads into the next level.
			SaveController.CarPoseSave = true;
			
			if(!CarPoseSave)
			{
				SaveController.CarPoseSave = false;
			}
			
			if(Open_Level>=1)
			{
				SaveController.CarPoseSave = false;
			}
			
			// Runs for every save that passes the progress check. The player save with the true
			// flag and the world save follow only when no level change is pending.
			SaveController.SaveGame();
			
			if(Open_Level<=0)
			{
				SaveController.SaveGame_Player(Menu_Script.FactGlavaNumber,Menu_Script.FactLevelNumber,Open_Level,true);
			}
			if(Open_Level<=0)
			{
				SaveController.SaveWorld(Menu_Script.FactGlavaNumber,Menu_Script.FactLevelNumber,Open_Level);
			}
		}
		
		// The level change runs even when the progress check above failed.
		if(Open_Level>=1)
		{
			if(!FastLevel_Open)
			{
				// Switching the collider off first means the trigger cannot fire twice before the
				// next level opens.
				Collid.enabled=false;
				
				Menu_Script.FactGlavaNumber = FactGlavaNumber;
				Menu_Script.FactLevelNumber = Level_ID;
				
				// This player save passes false, unlike the true used for ordinary saves. The next
				// level then opens 0.3 s later through Open_Next_Level_Corut.
				SaveController.SaveGame_Player(Menu_Script.FactGlavaNumber,Menu_Script.FactLevelNumber,Open_Level,false);
				
				Menu_Script.SaveIconMenu_On();
				MetkaSave_Off();
				
				StartCoroutine(Open_Next_Level_Corut());
				
			}
			// The fast path skips the collider switch-off and the player save, and calls
			// Open_Next_Level_Fast after 0.1 s.
			if(FastLevel_Open)
			{
				Debug.Log(" FastLevel_Open !!!!!!  ");
				StartCoroutine(Open_Next_Level_Fast_Corut());
				
			}
		}
		
		// Runs last, so the spawn index is stored with whatever chapter and level Menu_Script
		// holds at this point.
		if(SaveMultyPoint)
		{
			SaveMultyPoint_Func();
		}
		
	}
	
	/// <summary>
	/// DLC counterpart of SaveGame. It always clears InCar and saves only when Level_ID is exactly
	/// one past FactLevelNumber_DLC (for example 2 after 1). It never saves the car pose and has no
	/// level-opening step.
	/// </summary>
	public void SaveGame_DLC()
	{
		Menu_Script.Player_Controller.InCar = false;
		if(Level_ID == Menu_Script.FactLevelNumber_DLC+1)
		{
			Menu_Script.FactLevelNumber_DLC = Level_ID;
			Menu_Script.Level_ID_DLC[DLC_Glava] = Level_ID;
			Debug.Log(" ______________________________________________________________________________ Save New Varian    1  !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!  ");
			Menu_Script.Player_Controller.IconAnim(1);
			MetkaSave_Off();
			
			SaveController.CarPoseSave = false;
			
			SaveController.SaveGame_DLC();
			
		}
	}
	
	private IEnumerator Open_Next_Level_Corut()
	{
		yield return wfs_03;
		Menu_Script.Open_Next_Level(FactGlavaNumber,Level_ID);
	}
	
	private IEnumerator Open_Next_Level_Fast_Corut()
	{
		yield return wfs_01;
		Menu_Script.Open_Next_Level_Fast(Open_Level_Fast);
	}
	/// <summary>
	/// Waits Save_Timer_Time, as read when the coroutine starts, then runs SaveGame.
	/// </summary>
	private IEnumerator SaveGame_Timer()
	{
		yield return new WaitForSeconds(Save_Timer_Time);
		SaveGame();
	}
	

	void OnTriggerEnter(Collider other) 
	{
        // The match is by exact GameObject name, not by tag or component.
        if(other.gameObject.name == TargetName)
		{
			if(Act_ID<=-1)
			{
				if(!Save_Timer)
				{
					if(!DLC_Mode)
					{
						SaveGame();
					}
					if(DLC_Mode)
					{
						SaveGame_DLC();
					}
				}
				if(Save_Timer)
				{
					StartCoroutine(SaveGame_Timer());
				}
			}
			// Switching the collider off before the scene starts makes it play once.
			if(Act_ID>=0)
			{
				Collid.enabled=false;
				Action();
			}
		}
    }
	/// <summary>
	/// Ids 0 and 2 also hand the camera over at once, while 3 and 6 do it inside their coroutine.
	/// An id with no branch, such as 1, starts nothing.
	/// </summary>
	public void Action()
	{
		if(Act_ID==0)
		{
			StartCoroutine(MuseumFinal());
			CameraControl_Off_Uni();
		}
		if(Act_ID==2)
		{
			StartCoroutine(Flashback_1());
			CameraControl_Off_Uni();
		}
		if(Act_ID==3)
		{
			StartCoroutine(Flashback_2());
		}
		if(Act_ID==4)
		{
			StartCoroutine(Mom_Attack1());
			// Inventory is closed and locked for the attack scene.
			Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI();
			Menu_Script.Player_Controller.InventarController.CanInventar = false;
		}
		if(Act_ID==5)
		{
			StartCoroutine(Basa_Night_Final());
		}
		if(Act_ID==6)
		{
			StartCoroutine(Babka_Meet());
		}
		if(Act_ID==10)
		{
			StartCoroutine(ToSCP());
		}
		if(Act_ID==7)
		{
			StartCoroutine(ToFlashback_Gram());
		}
		if(Act_ID==8)
		{
			StartCoroutine(ToBigRiver());
		}
		if(Act_ID==9)
		{
			StartCoroutine(ToScool());
		}
		if(Act_ID==11)
		{
			StartCoroutine(ToRAN());
		}
		if(Act_ID==12)
		{
			StartCoroutine(JumpToTube());
		}
	}
    
	/// <summary>
	/// Copies this trigger's targets and lerp speeds into the player controller. It then turns off
	/// the character controller, the free camera and pose control, clears sitting and marks the
	/// inventory busy. Nothing here turns them back on.
	/// </summary>
	public void CameraControl_Off_Uni()
	{
		Menu_Script.Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		Menu_Script.Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
		Menu_Script.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Menu_Script.Player_Controller.CameraTarget = CameraTarget;
		Menu_Script.Player_Controller.InventarController.PlayerBusy=true;
		Menu_Script.Player_Controller.controller.enabled =false;
		Menu_Script.Player_Controller.CameraControl = false;
		Menu_Script.Player_Controller.PlayerPoseControl = false;
		Menu_Script.Player_Controller.SitState = false;
	}
	/// <summary>
	/// Plays a sound, starts the projector camera after 0.5 s, soft-fades at 3 s and starts the
	/// museum final cut at 5 s.
	/// </summary>
	private IEnumerator MuseumFinal()
	{
		Menu_Script.Player_Controller.InventarController.CanInventar = false;
		Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI();
		Menu_Script.Player_Controller.InventarController.PlayerBusy = true;
		CutScene_ContComp.Sound[5].Play();
		yield return new WaitForSeconds(0.5f);
		Menu_Script.Player_Controller.CameraAnimator.SetBool("CameraProjector",true);
		yield return new WaitForSeconds(2.5f);
		Menu_Script.BlackScreen_Global_SoftBlend(0.6f);
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.MuseumFinal_Cut();
	}
	
	/// <summary>
	/// Speeds double 14.1 s in, together with the first of four snow bursts at 14.1, 18.1, 23.1 and
	/// 24.1 s.
	/// </summary>
	private IEnumerator Flashback_1()
	{
		CutScene_ContComp.CameraInTimeline_On();
		CutScene_ContComp.director[5].Play();
		Menu_Script.Player_Controller.AnimatorCamera.enabled = false;
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Elements_Act[26].GetComponent<Animator>().SetTrigger("Stay_2");
		CutScene_ContComp.Dorveno_Sound_Play_Baze(8,1f);
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Elements_Act[30].SetActive(true);
		CutScene_ContComp.Elements_Act[31].SetActive(false);
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Subtitles_Uni(2,2);
		CutScene_ContComp.Music[8].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = false;
		CutScene_ContComp.Music[8].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		CutScene_ContComp.Music[4].Play();
		
		yield return new WaitForSeconds(0.1f);
		CutScene_ContComp.Elements_Act[29].GetComponent<Animator>().SetTrigger("Crush");
		
		yield return new WaitForSeconds(8f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 2f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 2f;
		
		Menu_Script.Player_Controller.SnowEffect_Part_Play_Func();
		
		yield return new WaitForSeconds(4f);
		Menu_Script.Player_Controller.SnowEffect_Part_Play_Func();
		yield return new WaitForSeconds(5f);
		Menu_Script.Player_Controller.SnowEffect_Part_Play_Func();
		yield return new WaitForSeconds(1f);
		Menu_Script.Player_Controller.SnowEffect_Part_Play_Func();
		yield return new WaitForSeconds(4f);
		yield return new WaitForSeconds(15f);
		
	}
	/// <summary>
	/// The camera is handed over 0.1 s after the timeline starts. The speeds set there then grow by
	/// 2, 2 and 8 at 2 s steps, 32 times in all, so 1 becomes 32 at 6.1 s.
	/// </summary>
	private IEnumerator Flashback_2()
	{
		CutScene_ContComp.CameraInTimeline_On();
		CutScene_ContComp.director[0].Play();
		yield return new WaitForSeconds(0.1f);
		CameraControl_Off_Uni();
		Menu_Script.Player_Controller.CameraAnimator.enabled = false;
		CutScene_ContComp.Music[0].GetComponent<Sound_FadeLevel>().SoundOff = true;
		CutScene_ContComp.Sound[0].Play();
		yield return new WaitForSeconds(2f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 2f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 2f;
		
		yield return new WaitForSeconds(2f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 2f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 2f;
		yield return new WaitForSeconds(2f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 8f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 8f;
	}
	/// <summary>
	/// Repeats the CameraControl_Off_Uni handover inline. It then scales camera speed by 2, 3, 3
	/// (18 times) and pose speed by 3, 3, 3 (27 times) at 7, 10 and 13 s.
	/// </summary>
	private IEnumerator Mom_Attack1()
	{
		Menu_Script.Player_Controller.controller.enabled =false;
		Menu_Script.Player_Controller.CameraControl = false;
		Menu_Script.Player_Controller.PlayerPoseControl = false;
		Menu_Script.Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		Menu_Script.Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
		Menu_Script.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Menu_Script.Player_Controller.CameraTarget = CameraTarget;
		Menu_Script.Player_Controller.InventarController.PlayerBusy=true;
		Menu_Script.Player_Controller.SitState=false;
		CutScene_ContComp.Baza_MomAttack();
		yield return new WaitForSeconds(7f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 2f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 3f;
		yield return new WaitForSeconds(3f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 3f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 3f;
		yield return new WaitForSeconds(3f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 3f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 3f;
	}
	/// <summary>
	/// After the inline handover, camera speed doubles at 1 s. The door opens at 7 s, the fade
	/// starts at 8 s, the final runs at 8.4 s and the partner line plays at 12.4 s.
	/// </summary>
	private IEnumerator Basa_Night_Final()
	{
		Menu_Script.Player_Controller.controller.enabled =false;
		Menu_Script.Player_Controller.CameraControl = false;
		Menu_Script.Player_Controller.PlayerPoseControl = false;
		Menu_Script.Player_Controller.CameraLerpSpeed = CameraLerpSpeed;
		Menu_Script.Player_Controller.PoseLerpSpeed = PoseLerpSpeed;
		Menu_Script.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
		Menu_Script.Player_Controller.CameraTarget = CameraTarget;
		Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI();
		Menu_Script.Player_Controller.InventarController.PlayerBusy=true;
		Menu_Script.Player_Controller.SitState=false;
		CutScene_ContComp.Sound[8].Play();
		PlayerPoseTarget.GetComponent<Animator>().SetTrigger("StartAnim");
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.NightRobotsOff();
		Menu_Script.Player_Controller.CameraLerpSpeed *= 2f;
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Elements_Act[52].GetComponent<Animator>().SetTrigger("Door_Open");
		CutScene_ContComp.Sound[9].Play();
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Baza_Night_Fin_Black();
		yield return new WaitForSeconds(0.4f);
		CutScene_ContComp.Baza_Night_Fin();
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Partner_Sound_Play_Baze(6);
	}
	
	/// <summary>
	/// Speeds triple at 8 s and the save runs at 13 s. Light analysis and the opening of element 8
	/// come after that save.
	/// </summary>
	private IEnumerator Babka_Meet()
	{
		CutScene_ContComp.Music[9].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = false;
		CutScene_ContComp.Music[9].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		CutScene_ContComp.Sound[0].loop=false;
		CutScene_ContComp.Elements_Act[58].GetComponent<BoxCollider>().enabled=true;
		CutScene_ContComp.Elements_Act[12].SetActive(true);
		CutScene_ContComp.Elements_Act[15].SetActive(false);
		CutScene_ContComp.director[0].Play();
		Debug.Log("director[0].Play");
		CameraControl_Off_Uni();
		
		yield return new WaitForSeconds(8f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 3f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 3f;
		
		yield return new WaitForSeconds(5f);
		SaveGame();
		Menu_Script.Player_Controller.Can_LightAnalize = true;
		CutScene_ContComp.Elements_Act[5].SetActive(true);
		CutScene_ContComp.Elements_Act[8].GetComponent<Animator>().SetBool("Open",true);
		CutScene_ContComp.Elements_Act[8].GetComponent<Animator>().SetBool("CloseIdle",false);
	}
	/// <summary>
	/// Public entry that shows element 12 before the end sequence starts.
	/// </summary>
	public void Babka_End()
	{
		CutScene_ContComp.Elements_Act[12].SetActive(true);
		StartCoroutine(Babka_End_Cor());
	}
	private IEnumerator Babka_End_Cor()
	{
		yield return new WaitForSeconds(0.1f);
		CameraControl_Off_Uni();
		
		yield return new WaitForSeconds(0.5f);
		Menu_Script.Player_Controller.CameraLerpSpeed *= 8f;
		Menu_Script.Player_Controller.PoseLerpSpeed *= 8f;
		
		yield return new WaitForSeconds(6.5f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1.5f);
		Debug.Log("BlackScreen_Global_Start!!!!!!!!!!!!!");
		yield return new WaitForSeconds(4f);
		
		// With the demo menu object active, the demo continuation runs instead of the save.
		if(!Menu_Script.DemoMenuGO.gameObject.activeSelf)
		{
			SaveGame();
		}
		else
		{
			CutScene_ContComp.DemoSceneAfterBabka();
		}
	}
	
	/// <summary>
	/// Calls methods by name through SendMessage on the vehicle. A 15 s fade starts while the
	/// engine fades, and 1 s later the sound stops and the SCP cut begins, with no save.
	/// </summary>
	private IEnumerator ToFlashback_Gram()
	{
		CutScene_ContComp.Elements_Act[1].SendMessage("CanDamage_OFF");
		CutScene_ContComp.Elements_Act[1].SendMessage("EngineSoundFadeOff_Func",0.6f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15f);
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Elements_Act[1].SendMessage("SoundOff");
		CutScene_ContComp.Elements_Act[1].GetComponent<MSVehicleControllerFree>().Light_On_Fast();
		CutScene_ContComp.ScpCut();
	}
	/// <summary>
	/// The fade starts at 7.5 s, escape pause is set with it, and the save follows at 10.5 s.
	/// </summary>
	private IEnumerator ToSCP()
	{
		CutScene_ContComp.ToScpCut();
		CutScene_ContComp.Elements_Act[5].SendMessage("CanDamage_OFF");
		CutScene_ContComp.Elements_Act[5].SendMessage("EngineSoundFadeOff_Func",0.4f);
		Scene_Loaded.Menu_Script.Music_ToSCP.Play();
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Elements_Act[5].SendMessage("SoundOff");
		yield return new WaitForSeconds(1.5f);
		CutScene_ContComp.Partner_Sound_Play_Baze(43);
		yield return new WaitForSeconds(4f);
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
		Scene_Loaded.Menu_Script.PauseEscape = true;
		yield return new WaitForSeconds(3f);
		SaveGame();
	}
	/// <summary>
	/// Fades the music and boat sound, then hard-stops the boat and saves after 2 s.
	/// </summary>
	private IEnumerator ToBigRiver()
	{
		CutScene_ContComp.Sound[3].GetComponent<Sound_FadeLevel>().SoundOff=true;
		CutScene_ContComp.Sound[4].GetComponent<Sound_FadeLevel>().SoundOff=true;
		Scene_Loaded.Menu_Script.GitarToRiver.Play();
		CutScene_ContComp.Elements_Act[43].GetComponent<Boat_Script>().SoundOffFade=true;
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(0.5f);
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Elements_Act[43].GetComponent<Boat_Script>().BoatSoundOff_Hard();
		SaveGame();
	}
	/// <summary>
	/// Starts the music, fades the boat and screen at 2 s, stops the boat at 5 s and saves at 5.6
	/// s.
	/// </summary>
	private IEnumerator ToScool()
	{
		Scene_Loaded.Menu_Script.Music_GitalAfterRAN.Play();
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Elements_Act[1].GetComponent<Boat_Script>().SoundOffFade=true;
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(1f);
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Elements_Act[1].GetComponent<Boat_Script>().BoatSoundOff_Hard();
		yield return new WaitForSeconds(0.6f);
		SaveGame();
	}
	
	/// <summary>
	/// Stops the boat at 3 s and saves at 3.5 s.
	/// </summary>
	private IEnumerator ToRAN()
	{
		CutScene_ContComp.Elements_Act[1].GetComponent<Boat_Script>().SoundOffFade=true;
		CutScene_ContComp.Sound[2].gameObject.GetComponent<Sound_FadeLevel>().SoundOff=true;
		Scene_Loaded.Menu_Script.MusicTransferToRan.Play();
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(0.7f);
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Elements_Act[1].GetComponent<Boat_Script>().BoatSoundOff_Hard();
		yield return new WaitForSeconds(0.5f);
		SaveGame();
	}
	
	/// <summary>
	/// Disables the character controller at 0.2 s and the tube-area colliders and tool at 1.7 s,
	/// then saves at 3.2 s.
	/// </summary>
	private IEnumerator JumpToTube()
	{
		CutScene_ContComp.Elements_Act[30].GetComponent<MeshCollider>().enabled = false;
		Scene_Loaded.Menu_Script.BlackScreen_Global_Start(3f);
		CutScene_ContComp.Sound[10].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
		CutScene_ContComp.Sound[11].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
		CutScene_ContComp.Sound[12].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
		CutScene_ContComp.Sound[13].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		Menu_Script.Player_Controller.controller.enabled =false;
		yield return new WaitForSeconds(1.5f);
		CutScene_ContComp.Elements_Act[75].GetComponent<BoxCollider>().enabled = false;
		CutScene_ContComp.Elements_Act[76].GetComponent<BoxCollider>().enabled = false;
		CutScene_ContComp.Elements_Act[77].GetComponent<ToolAction>().enabled = false;
		
		yield return new WaitForSeconds(1.5f);
		SaveGame();
	}
	
	/// <summary>
	/// Keeps the last index within 4 units, not the nearest. Distances 6, 3, 2 give index 2, and 2,
	/// 3 give index 1. With no point in range, index 0 is stored.
	/// </summary>
	public void SaveMultyPoint_Func()
	{
		int MoveValueInt = 0;
		for(int i=0;i<MultyPoint.Length;i++)
		{
			float SoundDist = Vector3.Distance(Menu_Script.Player_Controller.gameObject.transform.position,MultyPoint[i].position);
			if(SoundDist<=4f)
			{
				MoveValueInt = i;
			}
		}
		SaveController.MultyPoint_Save(Menu_Script.FactGlavaNumber,Menu_Script.FactLevelNumber,MoveValueInt);
	}
	/// <summary>
	/// Zeroes each entry of both task arrays and leaves their lengths unchanged.
	/// </summary>
	public void TaskNullFunc()
	{
		for(int i=0;i<Menu_Script.Player_Controller.InventarController.Tasks_Add_State.Length;i++)
		{
			Menu_Script.Player_Controller.InventarController.Tasks_Add_State[i] = 0;
		}
		for(int j=0;j<Menu_Script.Player_Controller.InventarController.Tasks_Main_State.Length;j++)
		{
			Menu_Script.Player_Controller.InventarController.Tasks_Main_State[j] = 0;
		}
		Debug.Log("TaskNullFunc");
	}
	/// <summary>
	/// Saves at Menu_Script's current chapter and level rather than this trigger's. The world save
	/// follows 0.3 s after the player save.
	/// </summary>
	public void SaveGame_RestartMode(bool _CarSave)
	{
		StartCoroutine(SaveGame_RestartMode_Corut(_CarSave));
		Debug.Log("SaveGame_RestartMode   Name - "+gameObject.name);
	}
	private IEnumerator SaveGame_RestartMode_Corut(bool _CarSave)
	{
		// CarPoseSave is only ever set here, so a false argument keeps whatever value the last
		// save left.
		if(_CarSave)
		{
			SaveController.CarPoseSave = true;
		}
		
		SaveController.Rest_Mode = true;
		SaveController.SaveGame_Player(Menu_Script.FactGlavaNumber,Menu_Script.FactLevelNumber,Open_Level,true);
		yield return wfs_03;
		SaveController.SaveWorld(Menu_Script.FactGlavaNumber,Menu_Script.FactLevelNumber,Open_Level);
	}
}
