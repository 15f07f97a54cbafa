/*
 * Runs one scripted game event when a matching collider enters this trigger. OnTriggerEnter
 * filters the collider by name, tag or layer, captures the player, boat or NPC reference it needs,
 * and calls Action. Action dispatches on the integer ID, sometimes combined with Level_ID,
 * Dialoge_ID and the block flags, to calls, coroutines and property changes on the cut-scene
 * controller, the player controller and the objects in GO and AnimObject. Most branches end with
 * TriggerOff, which disables this object's colliders so the event fires once; branches without it
 * fire again on every entry. Update drives the ongoing effects through shared flags
 * (LightPose_Lerp, Fog_Lerp, CarLerp, Sound_Low) that coroutines switch on and later off.
 * LoadState rebuilds the finished state for a saved LoadID, and OnTriggerExit with ActionExit
 * undoes the few branches (IDs 5, 222, 234, 249) that last only while the target stays inside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;
using UnityEngine.Audio;

public class Action_Trigger : MonoBehaviour {

	/// <summary>
	/// Name that an entering collider's GameObject must have for Action to run. The default value
	/// also turns on the tag and layer filter at the top of OnTriggerEnter. The names Boat_Rigid
	/// and PlayerPrefab also make the trigger capture the boat script or player controller from
	/// that collider.
	/// </summary>
	public string TargetName = "PlayerPrefab";
	/// <summary>
	/// Selects what LoadState applies. 0 disables this trigger and rebuilds the scene objects of an
	/// event that has already happened, 1 turns the box collider back on, and any other value
	/// changes nothing.
	/// </summary>
	public int LoadID;
	public bool CanSave = true;
	/// <summary>
	/// Filled from the entering collider when TargetName is Boat_Rigid. ID 257 writes BoatSpeed_New
	/// into it, so that branch needs the boat to have entered this trigger, or the field to be set
	/// in the inspector.
	/// </summary>
	public Boat_Script boatScript;
	/// <summary>
	/// Captured in OnTriggerEnter or OnTriggerExit, or taken from the cut-scene controller or an
	/// NPC connector. Most branches dereference it without a check, so they rely on a player having
	/// been captured before Action runs. TryGetComponent with an out field writes null here when
	/// the collider has no PlayerController.
	/// </summary>
	public PlayerController Player_Controller;
	
	/// <summary>
	/// When set, LoadState with LoadID 0 also disables this object's SphereCollider, next to the
	/// box collider it always disables.
	/// </summary>
	public bool SphereLoadOff;
	[Header (" ____________________________________________________________")]
	public bool WaterMina; 
	/// <summary>
	/// Makes LoadState with LoadID 0 hide GO[0].
	/// </summary>
	public bool GazBallon; 
	/// <summary>
	/// Makes LoadState with LoadID 0 disable the box colliders on this object and GO[0], enable
	/// AnimObject[0] with the Escalator_Vnizu trigger, and hide GO[1] and GO[2].
	/// </summary>
	public bool EscalatorCascade;
	/// <summary>
	/// Set the first time SweetHome_Final runs, so the controller's SweetHome_Final call happens
	/// only once per component even if ID 37 fires again.
	/// </summary>
	public bool SweetHome_Final_Cut;
	/// <summary>
	/// With SaveAgain set, Action first lowers Menu_Script.FactLevelNumber by one when it equals
	/// CheckSaveLevel, before any ID branch runs.
	/// </summary>
	public bool SaveAgain;
	public int CheckSaveLevel;
	[Header (" ____________________________________________________________")]
	public bool JumpNullForces = true;
	
	/// <summary>
	/// Cut-scene controller that most branches call and whose Elements_Act, Music, Sound, director
	/// and SpawnController arrays they index. The indexes are fixed per branch, so each scene's
	/// controller must hold the expected objects in those slots.
	/// </summary>
	public CutScene_Controller CutScene_ContComp;
	/// <summary>
	/// Picks which group of Dialoge_ID cases Dialoge checks: 2, 4, 6, 8, 10 or 13. The default 10
	/// has only Dialoge_ID 0.
	/// </summary>
	public int Level_ID = 10;
	/// <summary>
	/// Selects the event that Action, ActionExit, Update, Start and LoadState run. Some IDs are
	/// reached only when a block flag has the right value, and Meet_Girl_1 rewrites this field to
	/// 39 while the game runs.
	/// </summary>
	public int ID;
	public int ID_2 = -1;
	public bool ForestDark;
	public bool JumpNoDamage;
	/// <summary>
	/// Lets an NPC set off a mine. OnTriggerEnter then skips the player filter, takes the player
	/// from the NPC's connector and records the player's distance, which MinaExplode_Corut uses to
	/// decide shake and damage.
	/// </summary>
	public bool MinaForBot; 
	public Explode_Script ExplodeScript;
	/// <summary>
	/// True means the player set off the mine, so the full camera shake and damage apply. The
	/// MinaForBot path sets it to false before calling Action.
	/// </summary>
	private bool MinaExplodePlayer = true;
	/// <summary>
	/// Player's distance from this trigger, recorded when an NPC sets off the mine. The starting
	/// 1000 fails the 10-unit and 3-unit checks until a real distance is recorded.
	/// </summary>
	private float MinaExplodPlayer_Dist = 1000;
	
	/// <summary>
	/// Case number that Dialoge looks up for the current Level_ID. DialogeSimple also passes it on
	/// as the partner text index.
	/// </summary>
	public int Dialoge_ID = -1;
	public int Dorveno_Sub = -1;
	/// <summary>
	/// With ID 3, chooses DialogeSimple, a single partner text, over the Level_ID and Dialoge_ID
	/// table in Dialoge.
	/// </summary>
	public bool SimpleDialog;
	/// <summary>
	/// Animators used by single branches. Most use index 0, which is enabled or given an animation
	/// trigger when the event starts.
	/// </summary>
	public Animator[] AnimObject;
	/// <summary>
	/// Scene objects that branches read by index. What each slot holds depends on the ID (door,
	/// mine prefab, partner, camera or pose targets), so the array must be filled up to the highest
	/// index the chosen branch reads.
	/// </summary>
	public GameObject[] GO;
	private GameObject MinaExplode_GO;
	[Header (" __________________")]
	public float IntervalTimer = 1f;
	/// <summary>
	/// Colliders that ID 258 disables together once its conditions pass.
	/// </summary>
	public BoxCollider[] GroupColliders;
	
	/// <summary>
	/// DoorCloseCorut plays its speech line only when this is 0 or more, so the default -1 keeps
	/// the door sequence silent.
	/// </summary>
	public int Sub = -1;
	/// <summary>
	/// Set to false for seven seconds by TalkAbout_StationExit and then back to true.
	/// </summary>
	public bool Text_ID = true;
	
	/// <summary>
	/// When set, ID 231 waits for MuhomorVibros on the cut-scene controller before the crow falls.
	/// When clear, the crow falls on the first entry.
	/// </summary>
	public bool CrowUslovie;
	[Header (" __________________")]
	public bool AutoOff = true;
	/// <summary>
	/// For IDs 100, 101 and 102, decides whether the partner-move trigger switches itself off after
	/// use or keeps firing on each entry.
	/// </summary>
	public bool OffTrigger = true;
	/// <summary>
	/// Lets TriggerOff disable this object's BoxCollider. When clear, the box trigger stays active
	/// even after branches that call TriggerOff.
	/// </summary>
	public bool CanOffBoxCollider = true;
	[Header (" Blocks __________________")]
	
	public bool Museum; 
	/// <summary>
	/// The block flags gate groups of IDs in Action. An ID inside a block runs only when its flag
	/// has the required value, and ID 176 sits in two blocks with different effects.
	/// </summary>
	public bool Translator; 
	/// <summary>
	/// IDs 136 to 139, 143 to 145 and 154 to 171 run only when this is false. IDs 140 to 142, 146
	/// to 153, 172 to 176, 178 and 180 run only when it is true.
	/// </summary>
	public bool SCPBlock;
	public bool BabkaBlock;
	public bool Railstation_Block;
	public bool HomeBlock; 
	public bool Road8;
	/// <summary>
	/// Lets TriggerOff also disable a SphereCollider on this object.
	/// </summary>
	public bool SphereColOff;
	
	/// <summary>
	/// Flips on every Level 2, Dialoge_ID 3 dialogue. It is flipped before it is read, so from the
	/// starting true the first dialogue plays Baza_Partner_Detaly_4 and the next plays Detaly_3.
	/// </summary>
	private bool DialogVar_Bool = true;
	/// <summary>
	/// Walk speed that ID 216 gives the player on each entry.
	/// </summary>
	public float Player_Walk_Speed_Base = 1f;
	/// <summary>
	/// True until the first ID 53 entry. That entry opens the choice after 2 s and sets this to
	/// false, so later entries open it after 1 s.
	/// </summary>
	public bool Blue_Room_Fin_First = true;

	[Header (" Light Pose Lerp  ____________________________________________________________")]
	public bool LightPose_Lerp;
	/// <summary>
	/// Light transform that Update turns toward LightTR_Target while LightPose_Lerp is set. Start
	/// caches its Light component, if it has one, for the colour and intensity blend.
	/// </summary>
	public Transform LightTR;
	public Transform LightTR_Target;
	Light Light_Light;
	Light Light_Light_Target;
	
	[Header (" Jump  ____________________________________________________________")]
	public float JumpTimer = 1f;
	/// <summary>
	/// A value of 1 makes the next JumpEffect start Jump_Damage_Dialog, then sets this to 0, so the
	/// dialogue plays once.
	/// </summary>
	public int Jump_ID = -1;
	
	[Header (" MinaDrone  ____________________________________________________________")]
	public bool MinaDrone_First;
	/// <summary>
	/// Optional music that MinaDrone plays if it is assigned.
	/// </summary>
	public AudioSource MinaDrone_Music;
	

	/// <summary>
	/// Seconds that SunDay_Light keeps LightPose_Lerp on and that ChangeFog keeps Fog_Lerp on.
	/// </summary>
	public float LightPose_Lerp_Timer = 5f;
	/// <summary>
	/// Rate per second for the light blend and the fog blend. With rate 1 at 60 frames per second,
	/// each frame covers about 1/60 of the remaining gap, so the value approaches its target
	/// without reaching it exactly.
	/// </summary>
	public float LightPose_Lerp_Speed = 1f;
	
	/// <summary>
	/// Makes ID 217 call BlurFogOff on the player before the mine drone starts.
	/// </summary>
	public bool PlayerBlurFogOff;
	[Header (" Fog ____________________________________________________________")]
	public bool Fog_Lerp;
	/// <summary>
	/// Fog colour and density that Update moves toward while Fog_Lerp is on.
	/// </summary>
	public Color NewFog_Color;
	public float NewFog_Dens;
	/// <summary>
	/// Another trigger whose fog blend is stopped when this one's ChangeFog starts, so two triggers
	/// do not pull RenderSettings toward different targets in the same frames.
	/// </summary>
	public Action_Trigger SecondTrigger;
	Coroutine StopFogLerp;
	/// <summary>
	/// Skybox material whose _Exposure Update moves toward MaterialSky_Level during a fog change.
	/// </summary>
	public Material MaterialSky;
	public float MaterialSky_Level;
	/// <summary>
	/// Running exposure value written to the material each frame. It starts from its serialized
	/// value, not from the material's current exposure, so it should match the sky's exposure when
	/// the change begins.
	/// </summary>
	public float MaterialSky_Level_Cash;
	
	/// <summary>
	/// If set, ChangeFog gives it SnowParticleColor when the fog change begins.
	/// </summary>
	public Snow_Connector_Particle SnowConnectorParticle;
	public Color SnowParticleColor;
	
	/// <summary>
	/// Pause flag for ID 37. MagnitolaEnergy_PauseCorut holds it true for 5 s, so the low-power
	/// hint cannot repeat during that time.
	/// </summary>
	public bool MagnitolaEnergy_Pause;
	
	/// <summary>
	/// Set by ID 71 and cleared 0.5 s later by CarLerp_Corut. While it is set, Update pulls GO[0]
	/// toward GO[1].
	/// </summary>
	bool CarLerp;
	/// <summary>
	/// Copy of GO[0]'s Euler angles, so that Update can change only the Y value and write all three
	/// back.
	/// </summary>
	Vector3 CarLerpCash;
	
	/// <summary>
	/// Copy of a light's local Euler angles, so that ID 158 can set only its Y value.
	/// </summary>
	Vector3 CashLight_Rotate;
	
	
	[Header (" SimpleGO  ____________________________________________________________")]
	public int SimpleGO_ID = -1;
	/// <summary>
	/// Partner voice line that MinaDrone plays once when it is 1 or more. After that it is set to
	/// -1, so a later drone stays silent.
	/// </summary>
	public int MinaPartnerComment = -1;
	
	[Header (" Partner_Speed ____________________________________________________________")]
	public float Partner_Speed = 5f;
	/// <summary>
	/// Partner_Speed and this flag are copied into the Partner_Dron on GO[1] by Partner_Move_Hard,
	/// Partner_Move_Wait and Partner_Move_Player.
	/// </summary>
	public bool Partner_Can_UpRay = true;
	public float Target_PlayerRazbros = 15f;
	/// <summary>
	/// The value -1 tells Partner_Move_Razbros to leave the partner's Target_Player_Y unchanged.
	/// </summary>
	public float Partner_Y_Level = -1f;
	/// <summary>
	/// Distance from the player beyond which ID 246 moves the partner GO[1] to GO[0].
	/// </summary>
	public float Partner_Dist = 5f;
	
	/// <summary>
	/// Base speed that ID 257 gives the captured boat.
	/// </summary>
	public float BoatSpeed_New = 1f;
	/// <summary>
	/// Lets ID 7 switch the trigger off once a fog change starts. When false, the trigger stays
	/// active and new entries are ignored only while Fog_Lerp is still on.
	/// </summary>
	public bool AutoOff_Fog = true;
	/// <summary>
	/// Extra factor on the fog colour rate only. The density rate uses LightPose_Lerp_Speed alone.
	/// </summary>
	public float FogColorSpeed = 1f;
	/// <summary>
	/// Rate for the sky exposure blend, set apart from the fog rates. The default 0.3 makes the sky
	/// change more slowly than fog at rate 1.
	/// </summary>
	public float MaterialSky_Level_Speed = 0.3f;
	/// <summary>
	/// When this is 1, ID 7 calls Forest_Black_Ambient and sets it to -1, so the ambient change
	/// happens once even if the trigger stays active.
	/// </summary>
	public int ChangeAmbientColor = -1;
	
	/// <summary>
	/// Phase for ID 45. At 0 the first gate comment plays and the phase moves to 1; at 1 the second
	/// comment plays on each later entry.
	/// </summary>
	public int CascadeGatePhasa;
	/// <summary>
	/// True while either gate comment coroutine runs, so ID 45 ignores entries until the comment
	/// has finished.
	/// </summary>
	public bool CascadeGatePhasa_Pause;
	
	/// <summary>
	/// Makes MinaExplode save the pyramid state before it spawns the explosion.
	/// </summary>
	public bool PiramidSave = false;

	[Header (" CarCrushScene ____________________________________________________________")]
	public bool CarCrushLongScene;
	/// <summary>
	/// True while the player is inside the ID 5 trigger. The ID 12 dialogue trigger reads it
	/// through GO[3] to choose between a hint and ending the level.
	/// </summary>
	public bool CarParking;

	[Header (" Sound ____________________________________________________________")]
	public bool SoundFade_Off;
	/// <summary>
	/// Objects whose Sound_FadeLevel gets SoundOff when SoundFade_Off is set. Entry 0 also supplies
	/// the AudioSource for several one-shot sounds in the coroutines.
	/// </summary>
	public GameObject[] Sound_GO;
	/// <summary>
	/// AudioSource played by several branches. It is also the source the ID 167 volume drop in
	/// Update lowers.
	/// </summary>
	public AudioSource Sound_GO_Simple;
	[Header (" Sound Low ____________________________________________________________")]
	public bool Sound_Low;
	/// <summary>
	/// ID 167 lowers Sound_GO_Simple's volume by Sound_Low_Speed per second until it reaches
	/// Sound_Low_Level. With the defaults, going from 1.0 to 0.5 at 0.2 per second takes 2.5 s.
	/// </summary>
	public float Sound_Low_Level = 0.5f;
	public float Sound_Low_Speed = 0.2f;
	[Header ("  Play Sound ID__________________________")]
	public int Play_Sound_ID = -1;
	
	//--------------------------------------------------------------
	
	void Start () 
	{
		// Cache the Light components so that Update can blend colour and intensity. Either one
		// stays null if its transform is unassigned or has no Light.
		if (LightTR) 
		{
			Light_Light = LightTR.gameObject.GetComponent <Light>();
		}
		if (LightTR_Target) 
		{
			Light_Light_Target = LightTR_Target.gameObject.GetComponent <Light>();
		}
		
		// The ID 6 trigger hides GO[4] and GO[5] at start, and Flashback_Koridor_Off shows them
		// again when the trigger fires.
		if (ID == 6) 
		{
			GO[4].SetActive(false);
			GO[5].SetActive(false);
		}
		
	}
	//--------------------------------------------------------------
	
	public void LoadState () 
	{
		// LoadID 0 rebuilds, on load, the state left after this event has already happened. The
		// trigger's box collider is disabled, and each flag below restores its own objects.
		if (LoadID == 0)
		{
			gameObject.GetComponent <BoxCollider>().enabled = false;
			
			if (SphereLoadOff) 
			{
				gameObject.GetComponent <SphereCollider>().enabled = false;
			}
			
			// WaterMina keeps GO[2] active with its AudioSource disabled, hides GO[0] and GO[4],
			// shows GO[3] and disables GO[1]'s sphere collider.
			if (WaterMina) 
			{
				GO[2].GetComponent <AudioSource>().enabled = false;
				GO[0].SetActive(false);
				GO[1].GetComponent <SphereCollider>().enabled = false;
				GO[2].SetActive(true);
				GO[3].SetActive(true);
				GO[4].SetActive(false);
			}

			if (GazBallon) 
			{
				GO[0].SetActive(false);
			}
			
			if (EscalatorCascade) 
			{
				gameObject.GetComponent <BoxCollider>().enabled = false;
				GO[0].GetComponent <BoxCollider>().enabled = false;
				
				AnimObject[0].enabled = true;
				AnimObject[0].SetTrigger ("Escalator_Vnizu");
				GO[1].SetActive(false);
				GO[2].SetActive(false);
			}
			
			
			// On a finished load, the ID 217 trigger hides GO[1].
			if (ID == 217) 
			{
				GO[1].SetActive(false);
			}
			
		}
		
		// LoadID 1 makes the trigger fire again.
		if (LoadID == 1)
		{
			gameObject.GetComponent <BoxCollider>().enabled = true;
		}

	}
	//--------------------------------------------------------------
	
	void  Update()
	{
		// Only the ID 167 trigger applies the volume drop. Sound_Low becomes false on the first
		// frame where the volume is at or below the level, which ends the fade.
		if (ID == 167) 
		{
			if (Sound_Low) 
			{
				Sound_GO_Simple.volume -= Time.deltaTime * Sound_Low_Speed;
				
				if (Sound_GO_Simple.volume <= Sound_Low_Level) 
				{
					Sound_Low = false;
				}
			}
		}
		
		// Each frame covers a share of the remaining gap equal to deltaTime times the rate, so the
		// light slows as it nears the target. It stops when SunDay_Light clears the flag.
		if (LightPose_Lerp) 
		{
			LightTR.eulerAngles = Vector3.Lerp(LightTR.eulerAngles, LightTR_Target.eulerAngles, Time.deltaTime * LightPose_Lerp_Speed);
			
			// Light_Light_Target is read without a null check, so LightTR_Target must carry a
			// Light whenever LightTR does.
			if (Light_Light) 
			{
				Light_Light.color = Color.Lerp(Light_Light.color, Light_Light_Target.color, Time.deltaTime * LightPose_Lerp_Speed);
				Light_Light.intensity = Mathf.Lerp(Light_Light.intensity, Light_Light_Target.intensity, Time.deltaTime * LightPose_Lerp_Speed);
			}
		}
		
		// Fog colour moves at LightPose_Lerp_Speed times FogColorSpeed and density at
		// LightPose_Lerp_Speed alone. Both continue until ChangeFog clears Fog_Lerp.
		if (Fog_Lerp) 
		{
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, NewFog_Color, Time.deltaTime * LightPose_Lerp_Speed * FogColorSpeed);
			RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, NewFog_Dens, Time.deltaTime * LightPose_Lerp_Speed);
			
			// The sky uses its own rate, MaterialSky_Level_Speed, and only when a skybox material
			// is assigned.
			if (MaterialSky) 
			{
				MaterialSky_Level_Cash = Mathf.Lerp (MaterialSky_Level_Cash, MaterialSky_Level, Time.deltaTime * MaterialSky_Level_Speed);
				MaterialSky.SetFloat ("_Exposure", MaterialSky_Level_Cash);
			}
			
		}
		
		// For ID 71, GO[0] follows GO[1] at rate 7 for position and 5 for yaw while CarLerp is on.
		// Only the Y angle is blended; X and Z keep GO[0]'s current values.
		if (ID == 71) 
		{
			if (CarLerp) 
			{
				GO[0].transform.position = Vector3.Lerp(GO[0].transform.position, GO[1].transform.position, Time.deltaTime * 7);
				
				CarLerpCash = GO[0].transform.eulerAngles;
				CarLerpCash.y = Mathf.Lerp(CarLerpCash.y, GO[1].transform.eulerAngles.y, Time.deltaTime * 5);
				GO[0].transform.eulerAngles = CarLerpCash;
			}
		}
	}
	//--------------------------------------------------------------
	
	public void TriggerOff () 
	{
		// Disabling the trigger colliders is what makes a branch fire once, because OnTriggerEnter
		// no longer runs after that. TryGetComponent turns a missing collider into no action.
		if (CanOffBoxCollider) 
		{
			if (gameObject.TryGetComponent (out BoxCollider _BoxCollider)) 
			{
				_BoxCollider.enabled = false;
			}
		}
		
		if (SphereColOff) 
		{
			if (gameObject.TryGetComponent (out SphereCollider _SphereCollider)) 
			{
				_SphereCollider.enabled = false;
			}
		}
	
	}
	//--------------------------------------------------------------
	
	public void ActionCar () 
	{
		// Vehicle entry for the ID 54 mine. It explodes unless a captured player has GodMode on,
		// and it also explodes when no player is captured.
		if (ID == 54) 
		{
			if (!Player_Controller || (Player_Controller && !Player_Controller.GodMode)) 
			{
				MinaExplode ();
				TriggerOff();
			}
		}
	}
	//--------------------------------------------------------------
	
	public void Action_Fake () 
	{
		// Lets ID 134 be switched off without playing its dialogue.
		if (ID == 134) 
		{
			TriggerOff();
		}
	}
	//--------------------------------------------------------------
	
	public void Action () 
	{
		//Save
		if (SaveAgain)
		{
			// Runs before the ID dispatch. Lowering FactLevelNumber by one when it equals
			// CheckSaveLevel (for example 5 becomes 4) lets the save at that level happen again.
			// Level 6 also requires BattleSCPDone to be false.
			if (CheckSaveLevel == 6)
			{
				if (!Player_Controller.CutSceneController.BattleSCPDone && Player_Controller.Menu_Script.FactLevelNumber == CheckSaveLevel)
				{
					Player_Controller.Menu_Script.FactLevelNumber -=1;
				}
			}
			else
			{
				if (Player_Controller.Menu_Script.FactLevelNumber == CheckSaveLevel)
				{
					Player_Controller.Menu_Script.FactLevelNumber -=1;
				}
			}
				
		}
	
		// Each ID has its own if, not else-if, so every test below runs on each call. The branches
		// change ID only inside coroutines after their first wait, so one call reaches one ID
		// branch.
		if (ID == 1)
		{
			DronMuseum_1 ();
			TriggerOff();
		}
		
		if (ID == 2)
		{
			JumpEffect();
			TriggerOff();
		}
		
		// ID 3 dialogues decide for themselves when to switch the trigger off, because some cases
		// wait for quest state.
		if (ID == 3)
		{
			if (!SimpleDialog) 
			{
				Dialoge();
			}
			
			if (SimpleDialog) 
			{
				DialogeSimple();
			}
		}
		
		if (ID == 4)
		{
			StartCoroutine (SunDay_Light());
			TriggerOff();
		}
		
		// ID 5 marks the car as parked while the player is inside. If the player is in the car, it
		// sets the GO[0] door's CloseID to 0 and ends level 2 through GO[1]'s controller.
		// ActionExit resets both on leaving.
		if (ID == 5)
		{
			CarParking = true;
			
			if (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar) 
			{
				Debug.Log ("Car Parking!!!!");
				
				GO[0].GetComponent <Base_Door_Script>().CloseID = 0;
				GO[1].GetComponent <CutScene_Controller>().Final_2_Level();
				TriggerOff();
			}
		}
		
		if (ID == 6)
		{
			Flashback_Koridor_Off();
			TriggerOff();
		}
		
		// ID 7 starts a fog change only when none is running on this trigger. AutoOff_Fog decides
		// whether the trigger then switches off.
		if (ID == 7)
		{
			if (!Fog_Lerp) 
			{
				StartCoroutine (ChangeFog());
				
				if (AutoOff_Fog) 
				{
					TriggerOff();
				}
			}
			
			// Only the value 1 is handled. Setting it to -1 afterwards makes the ambient change
			// happen once even while the trigger stays active.
			if (ChangeAmbientColor >= 1) 
			{
				if (ChangeAmbientColor == 1) 
				{
					Player_Controller.CutSceneController.Forest_Black_Ambient ();
					
					ChangeAmbientColor = -1;
				}
			}
		}
		
		if (ID == 8)
		{
			StartCoroutine (DoorCloseCorut());
			TriggerOff();
		}
		
		// ID 9 starts the translator cut-scene through GO[1]'s controller only while the player is
		// alive. A dead player leaves the trigger active.
		if (ID == 9)
		{
			if (!GO[1].GetComponent <CutScene_Controller>().Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Dead) 
			{
				GO[1].GetComponent <CutScene_Controller>().CutScene_To_Translator();
				TriggerOff();
			}
		}
		
		if (ID == 10)
		{
			DorvenoTalk ();
			TriggerOff();
		}
		
		// OnTriggerEnter also fires ID 11 for an object named Drone. TunnelRobot_Act1 switches the
		// trigger off itself.
		if (ID == 11)
		{
			StartCoroutine (TunnelRobot_Act1());
			
			CutScene_ContComp.Elements_Act[56].SetActive(false);
		}
		
		// TunnelRobot_Act2 switches the trigger off. The walk speed goes back to 1 here, at once.
		if (ID == 12)
		{
			StartCoroutine (TunnelRobot_Act2());
			
			Player_Controller.Walk_Speed_Base = 1f;
		}
		
		if (ID == 13)
		{
			CutScene_ContComp.Spider_Knock();
			TriggerOff();
		}
		
		if (ID == 14)
		{
			StartCoroutine (TunnelRobot_Act3());
		}
		
		if (ID == 15)
		{
			StartCoroutine (TunnelRobot_Act4());
		}
		
		if (ID == 16)
		{
			FogAfter_Tunnel ();
			
			CutScene_ContComp.Elements_Act[61].SetActive(true);
			
			TriggerOff();
		}
		
		if (ID == 17)
		{
			Robot_Fall ();
			TriggerOff();
		}
		
		// BabkaBlock gates IDs 18, 19, 21, 28, 29, 176 and 186.
		if (BabkaBlock) 
		{
			if (ID == 18)
			{
				StartCoroutine (Babka_Run());
				TriggerOff();
			}
			
			// ID 19 switches off whether or not Elements_Act[3] is active, so the search runs only
			// if that element is active on the first entry.
			if (ID == 19)
			{
				if (CutScene_ContComp.Elements_Act[3].activeSelf) 
				{
					Babka_Find_Us ();
				}
				
				TriggerOff();
			}
			
			
			if (ID == 21)
			{
				Babka_Monitor ();
				TriggerOff();
			}
			
			// A dead player leaves ID 28 active, so it can fire on a later entry.
			if (ID == 28)
			{
				if (!Player_Controller.DamageController.Dead) 
				{
					StartCoroutine (HideFromBabka());
					TriggerOff();
				}
			}
			
			if (ID == 29)
			{
				In_ParentRoom ();
				TriggerOff();
			}
			
			// This ID 176 starts music 9 with its fade-in and the Groza flash. The ID 176 in the
			// SCPBlock runs a different scene.
			if (ID == 176) 
			{
				CutScene_ContComp.Music[9].gameObject.GetComponent <Sound_FadeLevel>().SoundOn = true;
				
				CutScene_ContComp.Music[9].Play();
				
				StartCoroutine (Groza());
				TriggerOff();
			}
			
			// ID 186 plays Dorveno_Mind 8 only when quest item 3 is missing, and switches off in
			// both cases.
			if (ID == 186) 
			{
				if (!Player_Controller.InventarController.Items_Quest [3])
					Player_Controller.CutSceneController.Dorveno_Mind (8, 0);
				TriggerOff();
			}
			
		}


		
		if (ID == 20)
		{
			Simple_On ();
			TriggerOff();
		}
		
		if (ID == 22)
		{
			StartCoroutine (FatherDialog ());
			TriggerOff();
		}
		
		//Railstation
		
		if (Railstation_Block) 
		{
			// Railstation_Block gates IDs 23 to 26. ID 177 has its own Railstation_Block check
			// further down.
			if (ID == 23)
			{
				StartCoroutine (On_Robots ());
				
				// Starting the robot fight clears the railstation restart mode on the menu.
				Player_Controller.Menu_Script.RestartMode_Railstation = false;
				
				TriggerOff();
			}
			
			if (ID == 24)
			{
				Container_Scene ();
				TriggerOff();
			}
			
			if (ID == 25)
			{
				RailsGate ();
				TriggerOff();
			}
			
			if (ID == 26)
			{
				BattleMusic_Off ();
				
				TriggerOff();
			}
		}
		

		if (ID == 27)
		{
			CutScene_ContComp.Megafon_Play ();
			TriggerOff();
		}
		
		// ID 30 stays active until quest item 2 is held.
		if (ID == 30)
		{
			if (Player_Controller.InventarController.Items_Quest [2]) 
			{
				Aircraft_Play ();
				TriggerOff();
			}
		}
		
		if (ID == 31)
		{
			StartCoroutine (On_Robots_Home0 ());
			TriggerOff();
		}
		
		if (ID == 32)
		{
			StartCoroutine (On_Robots_Home1 ());
			TriggerOff();
		}
		
		if (ID == 33)
		{
			// ID 33 enables save trigger 1 when item 5 is held together with any one of: item 3,
			// an active element 52, or tool upgrade 1. It has no TriggerOff and checks again on
			// each entry.
			if (
			(Player_Controller.InventarController.Items_Quest [5] && Player_Controller.InventarController.Items_Quest [3]) || 
			(Player_Controller.CutSceneController.Elements_Act [52].activeSelf && Player_Controller.InventarController.Items_Quest [5]) || 
			(Player_Controller.InventarController.ToolUpgrade == 1 && Player_Controller.InventarController.Items_Quest [5])) 
			{
				Player_Controller.CutSceneController.Save_Trigger_Comp[1].gameObject.SetActive(true);
			}
		}
		
		if (ID == 34)
		{
			StartCoroutine (Spider_Fall ());
			TriggerOff();
		}
		
		if (ID == 35)
		{
			StartCoroutine (On_Robots_Home2 ());
			TriggerOff();
		}
		
		if (ID == 36)
		{
			StartCoroutine (Look_Robots ());
			TriggerOff();
		}
		
		// ID 37 tests CondensatorPower. At 1 or more the final scene starts and the trigger
		// switches off. At 0.99 or less a hint plays and MagnitolaEnergy_Pause blocks repeats for
		// 5 s, with the trigger still active.
		if (ID == 37)
		{
			if (Player_Controller.InventarController.CondensatorPower >= 1f) 
			{
				StartCoroutine (SweetHome_Final());
				TriggerOff();
			}
			
			if (Player_Controller.InventarController.CondensatorPower <= 0.99f) 
			{
				if (!MagnitolaEnergy_Pause) 
				{
					Player_Controller.CutSceneController.Dorveno_Mind (7, 0);
					
					StartCoroutine (MagnitolaEnergy_PauseCorut());
				}
			}
		}
		
		// IDs 38 to 41 have no TriggerOff here. Meet_Girl_1, Meet_Girl_2, Shitok_MonumentOff and
		// GirlWalk disable this object's BoxCollider themselves.
		if (ID == 38)
		{
			StartCoroutine (Meet_Girl_1());
		}
		
		if (ID == 39)
		{
			StartCoroutine (Meet_Girl_2());
		}
		
		if (ID == 40)
		{
			StartCoroutine (Shitok_MonumentOff());
		}
		
		if (ID == 41)
		{
			GirlWalk();
		}
		
		if (ID == 42)
		{
			StartCoroutine (PoligonStart());
			TriggerOff();
		}
		
		if (ID == 43)
		{
			StartCoroutine (Shkaf_Fall());
			TriggerOff();
		}
		
		if (ID == 44)
		{
			StartCoroutine (Dorveno_LookToFontan ());
			TriggerOff();
		}
		
		if (ID == 45) 
		{
			if (!CascadeGatePhasa_Pause) 
			{
				// The phase 1 test comes before the phase 0 test, so an entry that moves the phase
				// from 0 to 1 does not also start the second comment. Both coroutines set the
				// pause flag before their first wait.
				if (CascadeGatePhasa == 1) 
				{
					StartCoroutine (Dorveno_LookVorota_Cascade2());
				}
				
				if (CascadeGatePhasa == 0) 
				{
					StartCoroutine (Dorveno_LookVorota_Cascade());
					
					CascadeGatePhasa = 1;
				}
			}
		}
		
		if (ID == 46)
		{
			Cascade_Robot_1_On ();
			
			TriggerOff();
		}
		
		if (ID == 47)
		{
			Robot_Goone ();
		}
		
		if (ID == 48)
		{
			StartCoroutine (Start_Teacher_Scene ());
			
			TriggerOff();
		}
		
		if (ID == 49)
		{
			StartCoroutine (Teacher_Battle ());
			
			TriggerOff();
		}
		
		if (ID == 50)
		{
			StartCoroutine (Hide_To_Sphere ());
			TriggerOff();
		}
		
			if (ID == 51)
			{
				StartCoroutine (Look_To_Muhomor ());
				TriggerOff();
			}
			
			if (ID == 52)
			{
				StartCoroutine (Blue_Room_1 ());
				TriggerOff();
			}
			
			if (ID == 53)
			{
				// The !First test runs before the First test, so the first entry gets only the 2 s
				// version. Later entries get the 1 s version.
				if (!Blue_Room_Fin_First) 
				{
					StartCoroutine (Blue_Room_Fin_Choise (1f));
				}
				
				if (Blue_Room_Fin_First) 
				{
					StartCoroutine (Blue_Room_Fin_Choise (2f));
					
					Blue_Room_Fin_First = false;
				}
				
				TriggerOff();
			}
		
		
		if (ID == 54)
		{
			// ID 54 on foot explodes unless the captured player has GodMode. With GodMode on, the
			// trigger stays armed.
			if (!Player_Controller || (Player_Controller && !Player_Controller.GodMode)) 
			{
				MinaExplode ();
				TriggerOff();
			}
		}
		
		if (Road8) 
		{
			if (ID == 55)
			{
				StartCoroutine (Drones_Road8());
				TriggerOff();
			}
		}
		
		if (ID == 56)
		{
			SpiderAfterStadion ();
			TriggerOff();
		}
		
		if (ID == 57)
		{
			Spider_Forest_On ();
			TriggerOff();
		}
		if (ID == 58)
		{
			CutScene_ContComp.Spider_Forest_On2 ();
			TriggerOff();
		}

		if (ID == 59)
		{
			LookToDrone(1);
			TriggerOff();
		}
		
		if (ID == 60)
		{
			// ID 60 makes the controller on element 0 hear the player's position and, if that
			// element is active, starts its timed search.
			CutScene_ContComp.Elements_Act[0].GetComponent <Buratino_Controller>().BotHear (Player_Controller.gameObject.transform.position);
			
			if (CutScene_ContComp.Elements_Act[0].activeSelf) 
			{
				CutScene_ContComp.Elements_Act[0].GetComponent <Buratino_Controller>().FindDorvenoOnTimer ();
			}
			
			TriggerOff();
		}
		
		if (ID == 71)
		{
			// ID 71 starts the GO[0] car pull in Update, turns off car damage, points the grass
			// trail at element 19, clears main task 23 and turns on GodMode, then starts the crash
			// cut-scene.
			CarLerp = true;
			
			CutScene_ContComp.Car_Component_2.CanDamage = false;
			CutScene_ContComp.Elements_Act[20].GetComponent <Terrain_GrassSimple>().HardCamerTrailTarget = CutScene_ContComp.Elements_Act[19].transform;
			CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[23] = 0;
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.GodMode = true;
			StartCoroutine (CarLerp_Corut());
			CutScene_ContComp.CarCrush();
			TriggerOff();
		}
		
		if (ID == 72)
		{
			CutScene_ContComp.Elements_Act[15].SetActive(false);
			
			CutScene_ContComp.Elements_Act[3].SetActive(false);
			CutScene_ContComp.Music[3].gameObject.GetComponent <Sound_FadeLevel>().Sound_Fade_Speed = 0.05f;
			CutScene_ContComp.Music[3].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
			CutScene_ContComp.Partner_Sound_Play (37);
			
			
			CutScene_ContComp.Elements_Act[17].SetActive(false);
			CutScene_ContComp.Elements_Act[18].SetActive(true);
			TriggerOff();
		}
		
		if (ID == 73)
		{
			LookToDrone(2);
			TriggerOff();
		}
		
		if (ID == 74)
		{
			StartCoroutine (MuhomorParnterComment());
			TriggerOff();
		}
		
		if (ID == 75)
		{
			StartCoroutine (Hide_To_Sphere_Field());
			TriggerOff();
		}
		
		if (ID == 76)
		{
			CutScene_ContComp.Sphere_Damage_1();
			
			StartCoroutine (Sphere_Damage_1());
			TriggerOff();
		}
		
		if (ID == 77)
		{
			CutScene_ContComp.Backroom_FogDark_DoorClose();
			TriggerOff();
		}
		
		if (ID == 78)
		{
			CutScene_ContComp.Backroom_OpenProhod ();
			
			GO[1].SetActive(true);
			
			TriggerOff();
		}
		if (ID == 79)
		{
			Backroom_End ();
			TriggerOff();
		}
		
		if (ID == 80)
		{
			DorvenoTalk ();
			TriggerOff();
		}
		
		if (ID == 81)
		{
			CutScene_ContComp.PlasticOkna ();
			TriggerOff();
		}
		
		
		if (ID == 82)
		{
			// ID 82 stays active until the gravity puzzle on GO[2] reports Done.
			if (GO[2].GetComponent <Gravi_Puzzle>().Done) 
			{
				StartCoroutine (GrobScene());
				
				TriggerOff();
			}
		}
		
		if (ID == 83)
		{
			CutScene_ContComp.Spaw_Drones_River1 ();
			TriggerOff();
		}
		
		if (ID == 84)
		{
			CutScene_ContComp.Spawn_Kid_River ();
			TriggerOff();
		}
		
		if (ID == 85)
		{
			StartCoroutine (PlotinaStairs());
			TriggerOff();
		}
		if (ID == 86)
		{
			CutScene_ContComp.Dialog_Mirrors ();
			TriggerOff();
		}
		
		if (ID == 87)
		{
			CutScene_ContComp.PodvalFX_Off ();
			CutScene_ContComp.ClearVentFX();
			
			CutScene_ContComp.Muravey_On (0);
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [11] = 1;
			TriggerOff();
		}
		
		if (ID == 88)
		{
			StartCoroutine (LookSpider_1());
			TriggerOff();
		}
		
		if (ID == 89)
		{
			CutScene_ContComp.Dialog_BadWater();
			TriggerOff();
		}
		
		if (ID == 90)
		{
			Muravey_Scene();
			TriggerOff();
		}
		
		if (ID == 91)
		{
			StartCoroutine (Muravey_Kill_Scene ());
			
			TriggerOff();
		}
		
		if (ID == 92)
		{
			CutScene_ContComp.Elements_Act [44].SetActive(true);
			TriggerOff();
		}
		
		if (ID == 93)
		{
			StartCoroutine (MusicSpiders ());
			CutScene_ContComp.Music[14].Play();
			CutScene_ContComp.Spider_Spawn(0);
			TriggerOff();
		}

		if (ID == 94)
		{
			CutScene_ContComp.Spider_Spawn(1);
			
			TriggerOff();
			
		}
		
		if (ID == 95)
		{
			CutScene_ContComp.Podval_MedicOn ();
			// Music 13 is cut to 60% volume only when this branch starts it. If it is already
			// playing, its volume stays as it is.
			if (!CutScene_ContComp.Music[13].isPlaying) 
			{
				CutScene_ContComp.Music[13].volume = CutScene_ContComp.Music[13].volume * 0.6f;
				
				CutScene_ContComp.Music[13].Play();
			}
			
			StartCoroutine (Spider_Spawn_Dual ());
			
			CutScene_ContComp.SoundsLabOff ();
			CutScene_ContComp.PodvalFX_On ();
			TriggerOff();
			
		}
		
			if (ID == 96)
			{
				CutScene_ContComp.Sound[14].Play();
				
				StartCoroutine (Spider_Spawn_Podval ());
				
				GO[0].GetComponent <BoxCollider>().enabled = true;
				
				TriggerOff();
			}
		
		if (ID == 97)
		{
			CutScene_ContComp.RAN_Fabric_Dialog_2();
			TriggerOff();
		}
		
		if (ID == 98)
		{
			CutScene_ContComp.Start_Fight_Spiders();
			TriggerOff();
		}
		
		if (ID == 99)
		{
			EnterToZal_Ran ();
			TriggerOff();
		}
		
		// IDs 100 to 102 put the partner on GO[1] into hard-target, waiting or follow mode.
		// OffTrigger decides whether they fire again.
		if (ID == 100)
		{
			Partner_Move_Hard (1);
			
			if (OffTrigger) 
			{
				TriggerOff();
			}
		}
		
		if (ID == 101)
		{
			Partner_Move_Wait();
			
			if (OffTrigger) 
			{
				TriggerOff();
			}
		}
		
		if (ID == 102)
		{
			Partner_Move_Player();
			
			if (OffTrigger) 
			{
				TriggerOff();
			}
		}
		
		if (ID == 103)
		{
			SpiderBattleWin ();
			TriggerOff();
		}
		
		if (ID == 104)
		{
			StartCoroutine (Take_NeuroShlem());
			TriggerOff();
		}
		
		
		if (ID == 105)
		{
			RAN_Start_Vibros ();
			TriggerOff();
		}
		
		if (ID == 106)
		{
			// ID 106 gives a jump without damage, fades music 9, hides elements 52 to 54 and turns
			// on element 55's box collider.
			Player_Controller.HardJump_noDamage(1f);
			CutScene_ContComp.SeeLater ();
			CutScene_ContComp.Music[9].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
			TriggerOff();
			
			CutScene_ContComp.Elements_Act[52].SetActive(false);
			CutScene_ContComp.Elements_Act[53].SetActive(false);
			CutScene_ContComp.Elements_Act[54].SetActive(false);
			CutScene_ContComp.Elements_Act[55].GetComponent <BoxCollider>().enabled = true;
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Dron_Zahvat();
		}
		
		if (ID == 107)
		{
			CutScene_ContComp.AboutTower ();
			TriggerOff();
		}
		
		if (ID == 108)
		{
			CutScene_ContComp.AboutTower0 ();
			TriggerOff();
		}
		
		if (ID == 109)
		{
			CutScene_ContComp.Elements_Act[4].SetActive(false);
			TriggerOff();
		}
		
		if (ID == 110)
		{
			CutScene_ContComp.Partner_Ran_Ready();
			TriggerOff();
		}
		
		if (ID == 111)
		{
			CutScene_ContComp.Partner_Ran_Go();
			TriggerOff();
		}
		
		if (ID == 112)
		{
			CutScene_ContComp.Start_RAN_Balkon();
			TriggerOff();
		}
		
		if (ID == 113)
		{
			CutScene_ContComp.Teacher_Talk ();
			TriggerOff();
		}
		
		if (ID == 114)
		{
			StartCoroutine (Kid_Ball());
			
			CutScene_ContComp.Music[0].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
			CutScene_ContComp.Music[0].gameObject.GetComponent <Sound_FadeLevel>().SoundOn = false;

			TriggerOff();
		}
		
		if (ID == 115)
		{
			StartCoroutine (Driver_Talk());
			TriggerOff();
		}
		
		if (ID == 116)
		{
			StartCoroutine (Driver_Dead());
			TriggerOff();
		}
		
		if (ID == 117)
		{
			StartCoroutine (RoofTalk());
			TriggerOff();
		}
		
		if (ID == 118)
		{
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
			TriggerOff();
		}
		
		if (ID == 119)
		{
			StartCoroutine (PartnerWaiting());
			TriggerOff();
		}
		
		if (ID == 120)
		{
			PartnerFallowToUs ();
		}
		
		if (ID == 121)
		{
			PartnerWait ();
		}
		
		if (ID == 122)
		{
			StartCoroutine (Enter_Barak ());
			TriggerOff();
		}
		
		if (ID == 123)
		{
			StartCoroutine (TalkAboutFleshka ());
			TriggerOff();
		}
		
		if (ID == 124)
		{
			NeedToToilet();
			TriggerOff();
		}
		
		if (ID == 127)
		{
			Sound_GO_Simple.Play();
			TriggerOff();
		}
		
		//Translator
		
		if (Translator)
		{
			if (ID == 128)
			{
				StartCoroutine (SvalkaTalk());
				TriggerOff();
			}
			
			if (ID == 129)
			{
				StartCoroutine (DogScary());
				TriggerOff();
			}
		}
		
		if (ID == 130)
		{
			if (GO[0].GetComponent <Base_Door_Script>().CloseID != 0) 
			{
				TalkTranslatorDoor ();
				
				TriggerOff();
			}
			
		}
		
		if (ID == 131)
		{
			PeredachaTalk ();
			TriggerOff();
		}
		
		if (ID == 132)
		{
			StartCoroutine (TalkAbout_StationExit());
		}
		
		if (ID == 133)
		{
			CutScene_ContComp.DialogAboutShenka();
			TriggerOff();
		}
		
		if (ID == 134)
		{
			CutScene_ContComp.DialogTarelka();
			
			TriggerOff();
		}
		
		if (ID == 135)
		{
			// ID 135 plays only while Subtitles_Poryadok is 0. Dialog_Sleeper sets it to 1, so
			// after that dialogue this line is skipped and the trigger stays active.
			if (CutScene_ContComp.Subtitles_Poryadok == 0) 
			{
				CutScene_ContComp.Partner_Sound_Play (36);
				
				TriggerOff();
			}
		}
		
		// These IDs run only when SCPBlock is false, and Road8 also gates 144 and 145.
		if (!SCPBlock) 
		{
			if (ID == 136)
			{
				CutScene_ContComp.KolobokMeet();
				TriggerOff();
			}
			
			if (ID == 137)
			{
				StartCoroutine (AboutTonnel());
				TriggerOff();
			}
			
			if (ID == 138)
			{
				StartCoroutine (YouAreReady());
				TriggerOff();
			}
			
			if (ID == 139)
			{
				StartCoroutine (ReplicantTestVideo());
			
				CutScene_ContComp.Music[3].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
				
				TriggerOff();
			}
			
			if (ID == 143)
			{
				if (Player_Controller.InventarController.Items_Quest [15]){
					StartCoroutine (Spawn_SCP_Bot_BeforeCut());
					TriggerOff();
				}
			}
			
			if (Road8) 
			{
				if (ID == 144)
				{
					StartCoroutine (MuraveyChainPodval());
					TriggerOff();
				}
				
				if (ID == 145)
				{
					GO[0].SetActive(false);
					TriggerOff();
				}
			}
			
		}
		
		
		// SCP-only group: IDs 140 to 142 and 146 to 153.
		if (SCPBlock) 
		{
			if (ID == 140)
			{
				StartCoroutine (CarBroken());
				TriggerOff();
			}
			
			if (ID == 141)
			{
				TalkAboutSCP_Look ();
				TriggerOff();
			}
			
			if (ID == 142)
			{
				StartCoroutine (TalkAboutSCP_Dron());
				TriggerOff();
			}
			
			if (ID == 146)
			{
				if (!Player_Controller.InventarController.Items_Quest [15]) 
				{
					CutScene_ContComp.Partner_Sound_Play (56);
					
					StartCoroutine (DorvenoMindMinaLipuchka());
				}
				
				TriggerOff();
			}
			
			if (ID == 147)
			{
				CutScene_ContComp.TakePredohlScene ();
				TriggerOff();
			}
			
			if (ID == 148)
			{
				// ID 148 does not start its line while a partner sound is already playing, but
				// switches off in both cases.
				if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying) 
				{
					CutScene_ContComp.PartnerTalkAboutDoor ();
				}
				
				TriggerOff();
			}
			
			if (ID == 149)
			{
				// ID 149 needs quest item 15. With the demo menu active it starts
				// TalkAbout_Transporter, otherwise it plays Sound_GO_Simple. Both paths reset the
				// camera walk value and give back normal walk speed and running.
				if (Player_Controller.InventarController.Items_Quest [15]) 
				{
					if (Player_Controller.Menu_Script.DemoMenuGO.gameObject.activeSelf) 
					{
						StartCoroutine (TalkAbout_Transporter ());
					}
					
					if (!Player_Controller.Menu_Script.DemoMenuGO.gameObject.activeSelf) 
					{
						Sound_GO_Simple.Play();
					}
					
					Player_Controller.CameraAnimator.SetFloat ("DamagedWalk", 0f);
					StartCoroutine (SCPWaterOFF ());
					Player_Controller.Walk_Speed_Base = 1f;
					Player_Controller.CanRun = true;
					TriggerOff();
				}
			}
			
			if (ID == 150)
			{
				CutScene_ContComp.FamilyDailogDemo ();
				TriggerOff();
			}
			
			
			if (ID == 151)
			{
				StartCoroutine (EnterTunnel ());
				
					// ID 151 sets FlyTime to 0.5 before calling the no-damage jump as the tunnel
					// sequence starts.
					Player_Controller.FlyTime = 0.5f;
					Player_Controller.HardJump_noDamage(1f);
				
				TriggerOff();
			}
			
			if (ID == 152)
			{
				StartCoroutine (AstralSCP_Voice1 ());
				TriggerOff();
			}
			
			if (ID == 153)
			{
				StartCoroutine (AstralSCP_Voice2());
				TriggerOff();
			}
		}
		
		
		if (!SCPBlock) 
		{
			if (ID == 154)
		{
			StartCoroutine (Dialog_Sleeper());
			TriggerOff();
		}
			

			if (ID == 155)
			{
				CutScene_ContComp.Partner_Sound_Play (38);
				TriggerOff();
			}
			
			if (ID == 156)
			{
				CutScene_ContComp.Partner_Sound_Play (39);
				CutScene_ContComp.Spaw_Drones_River2();
				TriggerOff();
			}
			
			if (ID == 157)
			{
				if (GO[0].GetComponent <Damage_Prop>().Life >= 1) 
				{
					CutScene_ContComp.Partner_Sound_Play (41);
				}
				
				TriggerOff();
			}
			
			if (ID == 158)
			{
				// ID 158 turns off element 4's light, sets its local Y angle, cuts fog density to
				// 80% (0.05 becomes 0.04), enables the player's volume light and shows element 13.
				CutScene_ContComp.Elements_Act[4].gameObject.GetComponent <Light>().enabled = false;
				
				CashLight_Rotate = CutScene_ContComp.Elements_Act[4].transform.localEulerAngles;
				CashLight_Rotate.y = -1090;
				CutScene_ContComp.Elements_Act[4].transform.localEulerAngles = CashLight_Rotate;
				
				RenderSettings.fogDensity = RenderSettings.fogDensity * 0.8f;
				
				CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
				
				CutScene_ContComp.Elements_Act[13].SetActive(true);
				
				TriggerOff();
			}
			
			if (ID == 159)
			{
				StartCoroutine (Otorvalis());
				TriggerOff();
			}
			
			if (ID == 160)
			{
				CutScene_ContComp.AboutShlem();
				TriggerOff();
			}
			
			if (ID == 161)
			{
				CutScene_ContComp.ClearDrones ();
				TriggerOff();
			}
			
			if (ID == 162)
			{
				StartCoroutine (Barmen ());
				TriggerOff();
			}
			
			if (ID == 163)
			{
				StartCoroutine (AfterBarmen());
				PartnerFallowToUs();
				TriggerOff();
			}
			
			if (ID == 164)
			{
				PechkaTask();
				TriggerOff();
			}
			
			if (ID == 165)
			{
				PlotinaTask ();
				TriggerOff();
			}
			if (Road8) 
			{
				if (ID == 166)
				{
					TaskCepochka();
					TriggerOff();
				}
				
				if (ID == 171)
				{
					// ID 171 sends Navigator_Target with TargetCar[1] to element 9. SendMessage
					// reports an error if no component there receives it.
					CutScene_ContComp.Elements_Act[9].SendMessage ("Navigator_Target", CutScene_ContComp.TargetCar[1]);
					TriggerOff();
				}
			}
			
			
			if (ID == 167)
			{
				// ID 167 only sets Sound_Low, and Update does the fade.
				MusicLowTolevel ();
				TriggerOff();
			}
			
			if (ID == 168)
			{
				Player_Controller.InventarController.Tasks_Main_State[9] = 0;
				Player_Controller.InventarController.Tasks_Main_State[11] = 1;
				TriggerOff();
			}
			
			if (ID == 169)
			{
				Player_Controller.InventarController.Tasks_Add_State[3] = 1;
				TriggerOff();
			}
			
			if (ID == 170)
			{
				// ID 170 plays music 0 only if GO[0] is active, then DispetcherTalk shows element
				// 17 after 4 s.
				if (GO[0].activeSelf) 
				{
					CutScene_ContComp.Music[0].Play();
				}
				
				StartCoroutine (DispetcherTalk());
				TriggerOff();
			}
		}
		
		
		//SCP
		
		if (SCPBlock) 
		{
			if (ID == 172)
			{
				CutScene_ContComp.KolobokMeet_Demo();
				TriggerOff();
			}
			
			if (ID == 173)
			{
				if (Player_Controller.InventarController.Items_Quest [15]) 
				{
					CutScene_ContComp.Partner_Sound_Play (72);
					
					if (!GO[2].activeSelf) 
					{
						StartCoroutine (FloorLukSCP());
					}
					
					TriggerOff();
				}
			}
			
			if (ID == 174)
			{
				CutScene_ContComp.Dorveno_Mind (21, 0);
				TriggerOff();
			}
			
			if (ID == 175)
			{
				if (Player_Controller.InventarController.Items_Quest [15]) 
				{
					StartCoroutine (OblomkyWarning ());
					TriggerOff();
					
				}
			}
			
			if (ID == 176)
			{
				CutScene_ContComp.CrowFallScene();
				TriggerOff();
			}
			
			if (ID == 178)
			{
				DronMeetBot ();
				TriggerOff();
			}
			
			if (ID == 180)
			{
				StartCoroutine (SCP_MetallHit ());
				TriggerOff();
			}
			
			
		}
		
		if (Railstation_Block) 
		{
			// ID 177 has no TriggerOff, so the robots are told to leave on every entry.
			if (ID == 177)
			{
				CutScene_ContComp.RobotsGoAway ();
			}
		}

		
		if (ID == 179)
		{
			CutScene_ContComp.UzelFastDone ();
			TriggerOff();
		}

		//Translator
		
		if (Translator) 
		{
			if (ID == 181)
			{
				CutScene_ContComp.Sound[1].Play();
				
				StartCoroutine (SpiderSvalkaMeet());
				CutScene_ContComp.director[2].Play();
				
				TriggerOff();
			}
			
			if (ID == 182)
			{
				GO[0].GetComponent <ParticleSystem>().Play();
				GO[1].GetComponent <AudioSource>().Play();
				TriggerOff();
			}
		}
		

		//Home
		
		if (HomeBlock) 
		{
			if (ID == 183)
			{
				CutScene_ContComp.Music[1].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
			
				CutScene_ContComp.Music[5].Play();
				
				TriggerOff();
			}
			
			if (ID == 187)
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Dron_Zahvat();
				CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = true;
				
				StartCoroutine (Off_Spider_Koridor1_MusicOff());
				
				TriggerOff();
			}
		}
		

		// Museum gates IDs 125, 126, 184 and 185.
		if (Museum) 
		{
			if (ID == 125)
			{
				StartCoroutine (Aerostat ());
				TriggerOff();
			}
			
			if (ID == 126)
			{
				// ID 126 speaks only if GO[0]'s box collider is still enabled, and switches off in
				// both cases.
				if (GO[0].GetComponent <BoxCollider>().enabled) 
				{
					CutScene_ContComp.Partner_Sound_Play (20);
				}
				
				TriggerOff();
			}
			
			if (ID == 184)
			{
				CutScene_ContComp.PartnerTalkAboutFrost ();
				
				TriggerOff();
			}
			
			if (ID == 185)
			{
				CutScene_ContComp.Partner_Sound_Play (17);
				
				TriggerOff();
			}
		}
		
		if (ID == 188)
		{
			StartCoroutine (DadWorkVent());
			TriggerOff();
		}
		
		if (ID == 189)
		{
			StartCoroutine (CascadeGlitch());
			TriggerOff();
		}
		
		if (ID == 190)
		{
			StartCoroutine (EscalatorComment());
			TriggerOff();
		}
		
		
		//Road8
		if (Road8) 
		{
			if (ID == 191)
			{
				StartCoroutine (SpawnDog_Road8_1 ());
				
				TriggerOff();
			}
			
			if (ID == 192)
			{
				StartCoroutine (SpawnDog_Road8_2 ());
				
				TriggerOff();
			}
		
			if (ID == 193)
			{
				StartCoroutine (Spawn_Drone2 ());
				TriggerOff();
			}
			
			if (ID == 194)
			{
				StartCoroutine (Spawn_Drone3 ());
				TriggerOff();
			}
		}
		
		if (ID == 195)
		{
			StartCoroutine (DeadCitySpawn_Drone1 ());
			
			TriggerOff();
		}
		
		if (ID == 196)
		{
			StartCoroutine (DeadCitySpawn_Dogs ());
			TriggerOff();
		}
		
		if (ID == 197)
		{
			StartCoroutine (CommentAboutMineField ());
			TriggerOff();
		}
		
		if (ID == 198)
		{
			DarkMateriaOff();
			TriggerOff();
		}
		

		if (ID == 199)
		{
			DrovaMind ();
			TriggerOff();
		}
		
		if (ID == 200)
		{
			CutScene_ContComp.Elements_Act[24].GetComponent <Base_Door_Script>().Subtitles = 0;
			
			if (!CutScene_ContComp.Music[5].isPlaying) 
			{
				CutScene_ContComp.Music[5].Play();
			}
			
			TriggerOff();
		}
		
		if (ID == 201)
		{
			// ID 201 has no TriggerOff. Each entry plays the partner line again and starts the
			// timed hints again.
			CutScene_ContComp.Partner_Sound_Play (57);
			StartCoroutine (DorvenoMindMinaLipuchkaTest());
		}
		
		if (ID == 202)
		{
			// IDs 202 to 204 set path level 0, 1 or 2 on the controller at element 10 and stay
			// active.
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Target_Point_NewVar_Level = 0;
		}
		
		if (ID == 203)
		{
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Target_Point_NewVar_Level = 1;
		}
		
		if (ID == 204)
		{
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Target_Point_NewVar_Level = 2;
		}
		
		if (ID == 205)
		{
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BlurFogFadeOff();
			TriggerOff();
		}
		
		if (ID == 206)
		{
			CutScene_ContComp.Dorveno_Mind_Start (13);
			TriggerOff();
		}
		
		if (ID == 207)
		{
			CutScene_ContComp.Dialog_About_World2 ();
			TriggerOff();
		}
		
		if (ID == 208)
		{
			CutScene_ContComp.Dorveno_Mind_Start (14);
			
			CutScene_ContComp.Music[4].Play();
			CutScene_ContComp.Music[4].gameObject.GetComponent <Sound_FadeLevel>().SoundOn = true;
			
			
			CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
			// Doubles music 2's fade speed. The branch switches the trigger off, so this happens
			// once per trigger.
			CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().Sound_Fade_Speed = CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().Sound_Fade_Speed * 2f;
			CutScene_ContComp.Music[0].Stop();
			
			TriggerOff();
		}
		
		if (ID == 209)
		{
			StartCoroutine (AfterHardRiver());
			TriggerOff();
		}
		
		if (ID == 210)
		{
			// Reka_metka counts plays. The line plays while it is 0 or 1, and each play adds one,
			// so from 0 it is heard on at most two such triggers.
			if (CutScene_ContComp.Scene_Loaded.Menu_Script.Reka_metka <= 1) 
			{
				CutScene_ContComp.Partner_Sound_Play (51);
				CutScene_ContComp.Scene_Loaded.Menu_Script.Reka_metka++;
			}
			
			TriggerOff();
		}
		
		if (ID == 211)
		{
			CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
			CutScene_ContComp.Music[3].Play();
			TriggerOff();
		}
		
		if (ID == 212)
		{
			// ID 212 stays active until it can speak: quest item 15 missing and element 7
			// inactive.
			if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest [15]) 
			{
				if (!CutScene_ContComp.Elements_Act[7].activeSelf) 
				{
					CutScene_ContComp.Partner_Sound_Play (75);
					TriggerOff();
				}
			}
		}
		
		if (ID == 213)
		{
			// ID 213 blocks locker hiding, makes the controller on element 10 look at and
			// hard-target the player without walking, and gives a jump.
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CanHideLocker = false;
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().HardLook = true;
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Target_Point_NewVar = false;
			JumpEffect();
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Hard_Target = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform;
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().HardTarget_Walk = false;
			CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Hard_Target_Mode = true;
			CutScene_ContComp.HardWalkFromLocker = false;
			CutScene_ContComp.Elements_Act[56].SetActive(false);
			TriggerOff();
		}
		
		if (ID == 214)
		{
			CutScene_ContComp.SpidersFabricBattleWin ();
		}
		
		if (ID == 215)
		{
			Partner_Move_Razbros();
		}
		
		if (ID == 216)
		{
			Player_Controller.Walk_Speed_Base = Player_Walk_Speed_Base;
		}
		
		if (ID == 217)
		{
			if (PlayerBlurFogOff) 
			{
				Player_Controller.BlurFogOff ();
			}
			
			
			StartCoroutine (MinaDrone());
			TriggerOff();
			
		}
		
		if (ID == 218)
		{
			StartCoroutine (PartnerHelpBattle());
			TriggerOff();
		}
		
		if (ID == 219)
		{
			if (CutScene_ContComp.Elements_Act[15].activeSelf) 
			{
				StartCoroutine (ScoolSaspens());
				TriggerOff();
			}
		}
		
		if (ID == 220)
		{
			CutScene_ContComp.Elements_Act[11].GetComponent <Animator>().SetBool ("Close", true);
			
			CutScene_ContComp.Music[2].Play();
			
			StartCoroutine (PartnerTalk_Podyezd());
			TriggerOff();
		}
		
		if (ID == 221)
		{
			CutScene_ContComp.Subtitles_Uni (60, 1);
			TriggerOff();
		}
		
		
		if (ID == 222)
		{
			// ID 222 tags GO[0] as Subject while the player is inside. ActionExit sets it back to
			// Untagged.
			GO[0].tag = "Subject";
		}
		
		if (ID == 223)
		{
			Player_Controller.InventarController.DronSignal = false;
			
			CutScene_ContComp.Elements_Act[67].SetActive(true);
			CutScene_ContComp.Elements_Act[68].SetActive(true);
			CutScene_ContComp.Music[6].Play();
			
			CutScene_ContComp.Elements_Act[70].SetActive(false);
			
			TriggerOff();
		}
		
		if (ID == 224)
		{
			CutScene_ContComp.SecretBackrooms ();
			TriggerOff();
		}
		
		
		if (ID == 225)
		{
			CutScene_ContComp.Road8_KomaryDistance ();
			TriggerOff();
		}
		
		if (ID == 226)
		{
			StartCoroutine (StairsStart_Home());
			TriggerOff();
		}
		
		if (ID == 227)
		{
			GO[0].SetActive(true);
			TriggerOff();
		}
		
		if (ID == 228)
		{
			GO[0].SetActive(false);
			GO[1].SetActive(false);
			TriggerOff();
		}
		
		if (ID == 229)
		{
			GO[0].GetComponent <Animator>().enabled = true;
			GO[1].GetComponent <AudioSource>().Play();
			
			StartCoroutine (GenaStart());
			TriggerOff();
		}
		
		if (ID == 230)
		{
			StartCoroutine (Sleeper_Act());
			TriggerOff();
		}
		
		if (ID == 231)
		{
			// The test comes down to: CrowUslovie is false, or MuhomorVibros is true. Otherwise
			// the trigger stays active.
			if ((CrowUslovie && CutScene_ContComp.MuhomorVibros) || !CrowUslovie) 
			{
				StartCoroutine (Crow_Fall());
				TriggerOff();
			}
		}
		
		if (ID == 232)
		{
			CutScene_ContComp.Ach_Activation (43, 1);
			
			TriggerOff();
		}
		
		if (ID == 233)
		{
			CutScene_ContComp.SpawnBotPodval ();
			TriggerOff();
		}
		
		if (ID == 234)
		{
			// ID 234 passes the transforms of GO[1] and GO[2] to GO[0] on entry, and ActionExit
			// sends OutTrigger on leaving.
			GO[0].SendMessage ("InTrigger1", GO[1].transform);
			GO[0].SendMessage ("InTrigger2", GO[2].transform);
		}
		
		if (ID == 235)
		{
			CutScene_ContComp.Elements_Act [6].SetActive(true);
			
			CutScene_ContComp.Sound[6].Play();
			
			StartCoroutine (MuseyZalVoice());
			
			TriggerOff();
		}
		
		if (ID == 236)
		{
			GO[0].GetComponent <BoxCollider>().enabled = true;
			TriggerOff();
		}
		
		if (ID == 237)
		{
			GO[0].GetComponent <Animator>().enabled = true;
			TriggerOff();
		}
		
		if (ID == 238)
		{
			GO[0].GetComponent <Animator>().enabled = true;
			GO[1].SetActive(true);
			TriggerOff();
		}
		
		if (ID == 239)
		{
			GO[0].GetComponent <Animator>().enabled = true;
			GO[0].GetComponent <AudioSource>().Play();
			
			Player_Controller.InventarController.Tasks_Add_State [15] = 0;
			
			TriggerOff();
		}
		
		if (ID == 240)
		{
			Sound_GO_Simple.Play();
			
			StartCoroutine (WaterSplash_Particle());
			TriggerOff();
		}
		
		if (ID == 241)
		{
			CutScene_ContComp.Sound[9].Play();
			
			StartCoroutine (CascadeEtnic());
			TriggerOff();
		}
		
		if (ID == 242)
		{
			CutScene_ContComp.Elements_Act[4].SetActive(true);
			
			TriggerOff();
		}
		
		if (ID == 243)
		{
			// ID 243 needs GO[0] active and the player at least 9 units from GO[1]; otherwise it
			// stays active.
			if (GO[0].activeSelf) 
			{
				if (Vector3.Distance (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform.position, GO[1].transform.position) >= 9) 
				{
					StartCoroutine (Dorveno_Iignat());
					TriggerOff();
				}
			}
		}
		
		if (ID == 244)
		{
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat ("DamagedWalk", 0f);
			
			if (ForestDark) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SnowEffect_Part_ColorLow ();
				RenderSettings.ambientLight = CutScene_ContComp.FogColor [12];
			}
			
			TriggerOff();
		}
		
		if (ID == 245)
		{
			CutScene_ContComp.Spider_Spawn(6);
			
			if (CutScene_ContComp.DifID == 2) 
			{
				CutScene_ContComp.Spider_Spawn(7);
			}
			
			TriggerOff();
		}
		
		if (ID == 246)
		{
			// ID 246 moves the partner GO[1] to GO[0] when the player is Partner_Dist or more
			// away. It has no TriggerOff, so each entry checks again.
			if (Vector3.Distance (Player_Controller.gameObject.transform.position, GO[1].transform.position) >= Partner_Dist) 
			{
				GO[1].transform.position =  GO[0].transform.position;
			}
		}
		
		if (ID == 247)
		{
			CutScene_ContComp.Elements_Act[70].SetActive(false);
			TriggerOff();
		}
		
		if (ID == 248)
		{
			CutScene_ContComp.Subtitles_Off ();
		}
		
		if (ID == 249)
		{
			GO[0].SetActive(false);
		}
		
		if (ID == 250)
		{
			gameObject.GetComponent <GiftTimer>().enabled = true;
			gameObject.GetComponent <GiftTimer>().StartMind = true;
			
			TriggerOff();
		}
		
		if (ID == 251)
		{
			// IDs 251, 252, 254, 255, 256, 259 and 261 set a restart mode and save through a save
			// trigger only on difficulty 0 or 1. On higher DifID they do nothing and stay active.
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_Tower = true;
				CutScene_ContComp.Save_Trigger_Comp [0].SaveGame_RestartMode (false);
				
				TriggerOff();
			}
		}
		
		if (ID == 252)
		{
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_Railstation = true;
				CutScene_ContComp.Save_Trigger_Comp [5].SaveGame_RestartMode (true);
				TriggerOff();
			}
		}
		
		if (ID == 253)
		{
			// ID 253 saves on every difficulty, sets the after-battle restart mode and clears the
			// home one.
			CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
			
			CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_AfterBabkaBattle = true;
			
			CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_HomeBabka = false;
				
			CutScene_ContComp.Save_Trigger_Comp [0].SaveGame_RestartMode (true);
			TriggerOff();
		}
		
		if (ID == 254)
		{
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_RiverLebedka = true;
				CutScene_ContComp.Save_Trigger_Comp [0].SaveGame_RestartMode (false);
				TriggerOff();
			}
		}
		
		if (ID == 255)
		{
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_NightForest1 = true;
				CutScene_ContComp.Save_Trigger_Comp [0].SaveGame_RestartMode (false);
				TriggerOff();
			}
		}
		
		if (ID == 256)
		{
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_NightForest2 = true;
				CutScene_ContComp.Save_Trigger_Comp [0].SaveGame_RestartMode (false);
				TriggerOff();
			}
		}
		
		if (ID == 257)
		{
			boatScript.Base_Speed = BoatSpeed_New;
			
			TriggerOff();
		}
		
		if (ID == 258)
		{
			// ID 258 needs the base lamp flag and GO[2]'s rigidbody to have gravity off. It
			// disables GroupColliders instead of calling TriggerOff.
			if (Player_Controller.InventarController.Phonar_Base) 
			{
				if (!GO[2].GetComponent <Rigidbody>().useGravity) 
				{
					StartCoroutine (CommentAbout_PhonarLight());
					
					foreach (var item in GroupColliders) 
					{
						item.enabled = false;
					}
				}
				
			}
		}
		
		if (ID == 259)
		{
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_BabkaFlash = true;
				CutScene_ContComp.Save_Trigger_Comp [0].SaveGame_RestartMode (false);
				TriggerOff();
			}
		}
		if (ID == 260)
		{
			StartCoroutine (Basa_Night_Final ());
			TriggerOff();
		}
		
		
		if (ID == 261)
		{
			if (CutScene_ContComp.DifID <= 1) 
			{
				CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.IconAnim (0);
				
				CutScene_ContComp.Scene_Loaded.Menu_Script.RestartMode_BeforePlotina = true;
				CutScene_ContComp.Save_Trigger_Comp [3].SaveGame_RestartMode (false);
				TriggerOff();
			}
		}
		
		if (ID == 262)
		{
			StartCoroutine (PanoramaCity());
			TriggerOff();
		}
		
		
		if (ID == 263)
		{
			CutScene_ContComp.Dorveno_Mind_Start (11);
			TriggerOff();
		}
		
		//Global
		if (SoundFade_Off) 
		{
			// Runs after the ID branches for any ID. SoundFade_Off fades every Sound_GO entry, a
			// Play_Sound_ID of 0 or more plays that Music slot, and each switches the trigger off.
			Sound_FadeOff ();
			TriggerOff();
		}
		
		if (Play_Sound_ID >= 0) 
		{
			Play_Sound_ID_Func ();
			TriggerOff();
		}

	}
	//--------------------------------------------------------------
	
	IEnumerator WaterSplash_Particle()
	{
		// Plays the player's snow particle effect twice, 0.3 s apart.
		Player_Controller.SnowEffect_Part_Play_Func ();
		
		yield return new WaitForSeconds (0.3f);
		
		Player_Controller.SnowEffect_Part_Play_Func ();
		
		yield return new WaitForSeconds (0.7f);
	}
	
	IEnumerator MuseyZalVoice()
	{
		// Hides element 6, which ID 235 shows, after 30 s.
		yield return new WaitForSeconds (30);
		
		CutScene_ContComp.Elements_Act [6].SetActive(false);
	}
	
	IEnumerator PartnerTalk_Podyezd()
	{
		yield return new WaitForSeconds (3f);
		CutScene_ContComp.Partner_Sound_Play (31);
		
		yield return new WaitForSeconds (4f);
		CutScene_ContComp.Partner_Sound_Play (20);
	}
	
	IEnumerator Off_Spider_Koridor1_MusicOff()
	{
		// The music change and the return of the inventory (PlayerBusy false, CanInventar true)
		// come 1 s after element 46's animation and sound start.
		CutScene_ContComp.Elements_Act[46].GetComponent <Animator>().enabled = true;
		CutScene_ContComp.Elements_Act[46].GetComponent <AudioSource>().Play();
		
		
		CutScene_ContComp.Elements_Act[47].SetActive(false);
		CutScene_ContComp.Elements_Act[48].SetActive(false);
		
		
		yield return new WaitForSeconds (1f);
		
		CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().Sound_Fade_Speed = 0.05f;
		CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		CutScene_ContComp.Music[6].Play();
		
		Player_Controller.InventarController.PlayerBusy = false;
		Player_Controller.InventarController.CanInventar = true;
	}
	
	//--------------------------------------------------------------	
	
	public void DorvenoTalk () 
	{
		// Dorveno_Sub selects the line; the default -1 has to be set per trigger.
		CutScene_ContComp.Dorveno_Sound_Play_Baze(Dorveno_Sub, 1);
	}
	//--------------------------------------------------------------
	
	
	public void ActionExit () 
	{
		// Undoes the effects that last only while the target is inside, for the IDs OnTriggerExit
		// passes on. ID 5 sets the door's CloseID back to 4 and clears CarParking, 222 clears the
		// tag, 234 sends OutTrigger and 249 shows GO[0] again.
		if (ID == 5) 
		{
			GO[0].GetComponent <Base_Door_Script>().CloseID = 4;
			CarParking = false;
		}
		
		if (ID == 222) 
		{
			GO[0].tag = "Untagged";
		}
		
		if (ID == 234) 
		{
			GO[0].SendMessage ("OutTrigger");
		}

		if (ID == 249) 
		{
			GO[0].SetActive(true);
		}

	}
	//--------------------------------------------------------------
	
	
	void OnTriggerEnter (Collider other) 
	{

		// The collider's GameObject name is the key for every name match below.
		string S1 = other.gameObject.name;
		
		// Player triggers reject colliders that are neither on layer 11 nor tagged PlayerTag. IDs
		// 54 and 11 skip this filter because they also react to objects named Vehicle3 and Drone,
		// and MinaForBot triggers react to NPCs.
		if (TargetName == "PlayerPrefab" && !MinaForBot) 
		{
			if (ID != 54) 
			{
				if (ID != 11) 
				{
					if (other.gameObject.layer != 11) 
					{
						if (!other.gameObject.CompareTag("PlayerTag")) 
						{
							return;
						}
					}
				}
			}
			
		}
		
		
		if (S1 == TargetName) 
		{

			// The matching collider supplies the reference the branches use: the boat's script or
			// the player's controller.
			if (S1  == "Boat_Rigid") 
			{
				other.gameObject.TryGetComponent (out boatScript);
			}
			
			if (S1  == "PlayerPrefab") 
			{
				other.gameObject.TryGetComponent (out Player_Controller);
			}


			// A captured player must be alive for the event to fire. With no player captured, for
			// example for a boat, Action runs at once.
			if (Player_Controller) 
			{
				if (!Player_Controller.DamageController.Dead) 
				{
					Action ();
				}
			}
			
			else
			{
				Action ();
			}

		}
		
		if (ID == 54) 
		{
			// The ID 54 mine also goes off under an object named Vehicle3. The player is fetched
			// through the cut-scene controller so that the damage reaches the driver.
			if (S1 == "Vehicle3") 
			{
				if (CutScene_ContComp) 
				{
					Player_Controller = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
				}
				
				if (Player_Controller) 
				{
					if (!Player_Controller.DamageController.Dead) 
					{
						ActionCar ();
					}
				}
				
				else
				{
					ActionCar ();
				}

			}
		}
		
		if (ID == 11) 
		{
			// ID 11 fires when an object named Drone enters, on top of any name match above.
			if (S1 == "Drone") 
			{
				Action ();
			}
		}
		
		if (MinaForBot) 
		{
			// For NPC mines the player comes from the NPC's Buratino controller or Spider enemy,
			// and the later assignment wins if both are set. The recorded distance decides shake
			// and damage in MinaExplode_Corut, and MinaExplodePlayer set to false marks the mine
			// as NPC-triggered.
			if (other.gameObject.TryGetComponent (out NPC_Connector _NPC_Connector)) 
			{
				if (_NPC_Connector.BuratinoController) 
				{
					Player_Controller = _NPC_Connector.BuratinoController.Player_Controller;
				}
				
				if (_NPC_Connector.SpiderEnemy) 
				{
					Player_Controller = _NPC_Connector.SpiderEnemy.Player_Controller;
				}
				
				MinaExplodPlayer_Dist = Vector3.Distance (gameObject.transform.position, Player_Controller.gameObject.transform.position);
				MinaExplodePlayer = false;
				
				Action();
			}
		}
		
	}
	//--------------------------------------------------------------
	
	
	void OnTriggerExit (Collider other) 
	{
		// Only IDs with an effect that lasts while inside pass exits on. The player reference is
		// taken again from a PlayerTag collider before ActionExit runs.
		if (ID == 5 || ID == 222 || ID == 234 || ID == 249) 
		{
			if (other.gameObject.name == TargetName) 
			{
				
				if (other.gameObject.CompareTag ("PlayerTag")) 
				{
					other.gameObject.TryGetComponent (out Player_Controller);
				}
			
				ActionExit();
			}
		}
	}
	//--------------------------------------------------------------
	
	public void DronMuseum_1 () 
	{
		// Activates cut-scene element 1 and fires Dron_Start on AnimObject[0].
		CutScene_ContComp.CutSceneElements[1].SetActive(true);
		AnimObject[0].SetTrigger ("Dron_Start");
	}
	//--------------------------------------------------------------
	
	public void JumpEffect () 
	{
		// Both flags lead to the same call, so the fall speed is reset when either one is set. The
		// no-damage jump and the landing sound follow in every case.
		if (JumpNullForces) 
		{
			Player_Controller.PlayerSpeedFall_Null ();
		}
		
		
		if (JumpNoDamage) 
		{
			Player_Controller.PlayerSpeedFall_Null ();
		}
		
		Player_Controller.HardJump_noDamage(1f);
		
		if (Jump_ID == 1) 
		{
			StartCoroutine (Jump_Damage_Dialog());
			Jump_ID = 0;
		}
		
		Player_Controller.Player_SoundController.Jump_End(1, 0.7f);
	}
	//-------------------------------------------------------------------
	
	IEnumerator JumpEffect_Corut () 
	{
		yield return new WaitForSeconds (JumpTimer);
	}
	
	/// <summary>
	/// Slows walking to 0.6 for 7 s and shows partner text 17 after 2 s.
	/// </summary>
	IEnumerator Jump_Damage_Dialog () 
	{
		Player_Controller.Walk_Speed_Base = 0.6f;
		
		yield return new WaitForSeconds (2f);
		CutScene_ContComp.Partner_Timer_Text (17, 0);
		
		yield return new WaitForSeconds (5f);
		Player_Controller.Walk_Speed_Base = 1f;
	}
	
	
	//--------------------------------------------------------------
	
	public void SunDay_Light_0 () 
	{
		// Public way to start the light blend from outside Action.
		StartCoroutine (SunDay_Light());
	}
	//--------------------------------------------------------------
	
	IEnumerator SunDay_Light () 
	{
		// The blend itself runs in Update; this coroutine only times it with LightPose_Lerp_Timer.
		LightPose_Lerp = true;
		
		yield return new WaitForSeconds (LightPose_Lerp_Timer);
		
		LightPose_Lerp = false;
	}
	
	//--------------------------------------------------------------
	
	public void StopCoroutine_Func () 
	{
		StopCoroutine (ChangeFog());
	}
	
	//--------------------------------------------------------------
	
	IEnumerator ChangeFog () 
	{
		// The snow colour changes before the fog blend starts, so the particles match the new fog.
		if (SnowConnectorParticle) 
		{
			SnowConnectorParticle.ChangeColor (SnowParticleColor);
		}
		
		Fog_Lerp = true;
		
		// StopAllCoroutines on the other trigger ends its fog timer, and also any other coroutine
		// running on that component.
		if (SecondTrigger) 
		{
			SecondTrigger.Fog_Lerp = false;
			SecondTrigger.StopAllCoroutines ();
		}
		
		yield return new WaitForSeconds (LightPose_Lerp_Timer);
		
		Fog_Lerp = false;
	}
	//--------------------------------------------------------------
	
	
	public void DoorCloseCorut_Start () 
	{
		StartCoroutine (DoorCloseCorut());
	}
	IEnumerator DoorCloseCorut () 
	{
		// Music 3 starts only if it is silent, so running the sequence again does not restart it.
		if (!CutScene_ContComp.Music[3].isPlaying) 
		{
			CutScene_ContComp.Music[3].Play ();
		}
		
		GO[3].GetComponent <Animator>().SetTrigger ("Go");
		
		GO[1].GetComponent <Animator>().SetTrigger ("ManWalk");
		
		// The door closes after IntervalTimer, then Dorveno speaks a second later if Sub is 0 or
		// more, and GO[2] moves to GO[4] 2 s after that.
		yield return new WaitForSeconds (IntervalTimer);
		
		GO[0].GetComponent <Base_Door_Script>().Open = 0;
		GO[0].GetComponent <Base_Door_Script>().LoadState_Slow ();
		
		yield return new WaitForSeconds (1f);
		
		if (Sub >= 0) 
		{
			CutScene_ContComp.Dorveno_Sound_Play_Baze(6, 1);
		}
		
		yield return new WaitForSeconds (2f);
		GO[2].transform.position = GO[4].transform.position;
		
		// GO[5] is optional. Its Stay trigger fires only when the array has exactly six entries.
		if (GO.Length == 6) 
		{
			GO[5].GetComponent <Animator>().SetTrigger ("Stay");
		}
	}
	
	//--------------------------------------------------------------
	
	public void Flashback_Koridor_Off () 
	{
		// Swaps GO[0] for GO[4], opens doors GO[1] to GO[3] through LoadState, shows GO[5] and
		// closes GO[6] with CloseID 1. GO[4] and GO[5] were hidden in Start for this ID.
		GO[0].SetActive(false);
		GO[4].SetActive(true);
		
		GO[1].GetComponent <Base_Door_Script>().Open = 1;
		GO[1].GetComponent <Base_Door_Script>().LoadState ();
		
		GO[2].GetComponent <Base_Door_Script>().Open = 1;
		GO[2].GetComponent <Base_Door_Script>().LoadState ();
		
		GO[3].GetComponent <Base_Door_Script>().Open = 1;
		GO[3].GetComponent <Base_Door_Script>().LoadState ();
		
		GO[5].SetActive (true);
		
		GO[6].GetComponent <Base_Door_Script>().Open = 0;
		GO[6].GetComponent <Base_Door_Script>().LoadState ();
		GO[6].GetComponent <Base_Door_Script>().CloseID = 1;
		
	}
	//--------------------------------------------------------------
	
	public void Dialoge () 
	{
		// Dispatch on Level_ID, then on Dialoge_ID. Each case calls TriggerOff only once its own
		// conditions pass, so a case with conditions keeps firing until they do; level 13 is the
		// exception and switches off on any entry.
		if (Level_ID == 2) 
		{
			if (Dialoge_ID == 0) 
			{
				CutScene_ContComp.Baza_Partner_Rassvet_1 ();
				TriggerOff();
			}
			
			if (Dialoge_ID == 1) 
			{
				if (Dialoge_ID == 4) 
				{
					if (!Player_Controller.InventarController.Items_Quest[2]) 
					{
						CutScene_ContComp.Baza_Partner_Rassvet_2 ();
						TriggerOff();
					}
				}
				
			}
			
			if (Dialoge_ID == 2) 
			{
				CutScene_ContComp.Baza_Partner_Rassvet_3 ();
				TriggerOff();
			}
			
			if (Dialoge_ID == 3) 
			{
				// Level 2 case 3 needs all of these: item 1 missing, main task 4 at state 1, item
				// 2 missing and the partner subtitle text empty.
				if (!Player_Controller.InventarController.Items_Quest[1]) 
				{
					if (Player_Controller.InventarController.Tasks_Main_State[4] == 1) 
					{
						if (!Player_Controller.InventarController.Items_Quest[2]) 
						{
							if (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Text.text == "") 
							{
								DialogVar_Bool = !DialogVar_Bool;
						
								if (DialogVar_Bool) 
								{
									CutScene_ContComp.Baza_Partner_Detaly_3 ();
								}
								
								if (!DialogVar_Bool) 
								{
									CutScene_ContComp.Baza_Partner_Detaly_4 ();
								}
							
								
								TriggerOff();
							}
						}
						
						
					}
				}
			}
			
			if (Dialoge_ID == 4) 
			{
				if (Player_Controller.InventarController.Items_Quest[2]) 
				{
					CutScene_ContComp.Dialog_Family ();
					TriggerOff();
				}
			}
			if (Dialoge_ID == 5) 
			{
				CutScene_ContComp.Dorveno_NeedLight_Mind ();
				TriggerOff();
			}
			
			if (Dialoge_ID == 6) 
			{
				CutScene_ContComp.Partner_Timer_Text (23, 0);
				
				TriggerOff();
			}
			
			if (Dialoge_ID == 7) 
			{
				CutScene_ContComp.Partner_Timer_Text (31, 0);
				
				TriggerOff();
			}
			
			if (Dialoge_ID == 8) 
			{
				// Case 8 looks the player up by object name instead of using the captured
				// reference.
				Player_Controller = GameObject.Find ("PlayerPrefab").GetComponent <PlayerController>();
				
				if (Player_Controller.InventarController.Items_Quest[2] == true) 
				{
					// A CarDamage of 20 or less counts as good driving. At 20 the good-driver
					// achievement and text 33 play, at 21 the bad-driver achievement and text 25.
					if (CutScene_ContComp.CarDamage <= 20) 
					{
						CutScene_ContComp.Partner_Timer_Text (33, 0);
						
						CutScene_ContComp.Ach_GoodDriver ();
					}
					
					else
					{
						CutScene_ContComp.Partner_Timer_Text (25, 0);
						
						CutScene_ContComp.Ach_BadDriver(); 
					}
					TriggerOff();
				}
			}
			
			if (Dialoge_ID == 9) 
			{
				CutScene_ContComp.Text_About_Bots_OnHill();
				TriggerOff();
			}
			
			if (Dialoge_ID == 10) 
			{
				if (Player_Controller.InventarController.Items_Quest[2]) 
				{
					CutScene_ContComp.Partner_Timer_Text (35, 0);
					TriggerOff();
				}
			}
			
			if (Dialoge_ID == 11) 
			{
				if (!Player_Controller.InventarController.Items_Quest[2]) 
				{
					if (!GO[0].activeSelf) 
					{
						CutScene_ContComp.Baza_Partner_Rassvet_2 ();
						TriggerOff();
					}
				}
			}
			
			if (Dialoge_ID == 12) 
			{
				// Case 12 reads CarParking from the ID 5 trigger on GO[3]. Not parked gives a hint
				// only in chapter 2, level 5; parked closes door GO[2] and ends the level through
				// GO[1].
				if (!GO[0].activeSelf) 
				{
					if (Player_Controller.InventarController.Items_Quest[2] && !CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar) 
					{
						if (!GO[3].GetComponent <Action_Trigger>().CarParking) 
						{
							if (CutScene_ContComp.Scene_Loaded.Menu_Script.FactGlavaNumber == 2 && CutScene_ContComp.Scene_Loaded.Menu_Script.FactLevelNumber == 5) 
							{
								CutScene_ContComp.Partner_Timer_Text (24, 0);
								TriggerOff();
							}
							
						}
						
						if (GO[3].GetComponent <Action_Trigger>().CarParking) 
						{
							GO[2].GetComponent <Base_Door_Script>().CloseID = 0;
				
							GO[1].GetComponent <CutScene_Controller>().Final_2_Level();
							TriggerOff();
						}
					}
				}
			}
				
			
			
			
		}
		
		if (Level_ID == 4) 
		{
			if (Dialoge_ID == 2) 
			{
				CutScene_ContComp.Dorveno_Mind_Start (1);
				TriggerOff();
			}
		}
		
		if (Level_ID == 6) 
		{
			if (Dialoge_ID == 0) 
			{
				// Level 6 case 0 plays only while AnimObject[0] is disabled, and then adds task 4.
				if (!AnimObject[0].enabled) 
				{
					CutScene_ContComp.Dorveno_Mind_Start (0);
					Player_Controller.InventarController.Tasks_Add_State [4] = 1;
					TriggerOff();
				}
				
			}
		}
		
		if (Level_ID == 8) 
		{
			if (Dialoge_ID == 0) 
			{
				StartCoroutine (Partner_Son_Dialog());
				TriggerOff();
			}
			
			if (Dialoge_ID == 1) 
			{
				CutScene_ContComp.Partner_Sound_Play (19);
				GO[0].GetComponent <BoxCollider>().enabled = true;
				GO[0].GetComponent <CapsuleCollider>().enabled = true;
				TriggerOff();
			}
			
			if (Dialoge_ID == 2) 
			{
				StartCoroutine (MinaField_Dialog());
				TriggerOff();
			}
			
			if (Dialoge_ID == 3) 
			{
				CutScene_ContComp.Partner_Sound_Play (31);
				
				TriggerOff();
			}
			
			if (Dialoge_ID == 4) 
			{
				CutScene_ContComp.Partner_Sound_Play (25);
				TriggerOff();
			}
			
			if (Dialoge_ID == 5) 
			{
				CutScene_ContComp.Partner_Sound_Play (33);
				TriggerOff();
			}
		}
		
		if (Level_ID == 13) 
		{
			if (Dialoge_ID == 0) 
			{
				StartCoroutine (Dialog_Medved());
			}
			
			if (Dialoge_ID == 1) 
			{
				StartCoroutine (Dialog_ItIsHere());
			}
			
			if (Dialoge_ID == 2) 
			{
				CutScene_ContComp.Partner_Sound_Play (54);
			}
			
			// Level 13 switches off for every Dialoge_ID, including values with no case.
			TriggerOff();
		}
		
		if (Level_ID == 10) 
		{
			if (Dialoge_ID == 0) 
			{
				CutScene_ContComp.Perehod_Text2();
				TriggerOff();
			}
		}
	}
	
	//--------------------------------------------------------------
	
	IEnumerator Dialog_Medved() 
	{
		// Slows the player to 0.7 while eight partner lines play with fixed gaps adding up to 58
		// s, then sets walk speed back to 1.
		CutScene_ContComp.Music[3].Play();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.7f;
		CutScene_ContComp.Partner_Sound_Play(45);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(46);
		yield return new WaitForSeconds(7);
		
		CutScene_ContComp.Partner_Sound_Play(47);
		yield return new WaitForSeconds(10);
		
		CutScene_ContComp.Partner_Sound_Play(48);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(49);
		yield return new WaitForSeconds(9);
		
		CutScene_ContComp.Partner_Sound_Play(50);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(51);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(52);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 1f;
	}
	
	IEnumerator Dialog_Medved2() 
	{
		// Twelve partner lines, 0 to 11, with fixed gaps over about 80 s.
		CutScene_ContComp.Partner_Sound_Play(0);
		yield return new WaitForSeconds(7);
		
		CutScene_ContComp.Partner_Sound_Play(1);
		yield return new WaitForSeconds(7);
		
		
		CutScene_ContComp.Partner_Sound_Play(2);
		yield return new WaitForSeconds(6);
		
		
		CutScene_ContComp.Partner_Sound_Play(3);
		yield return new WaitForSeconds(6);
		
		
		CutScene_ContComp.Partner_Sound_Play(4);
		yield return new WaitForSeconds(6);
		
		
		CutScene_ContComp.Partner_Sound_Play(5);
		yield return new WaitForSeconds(8);
		
		
		CutScene_ContComp.Partner_Sound_Play(6);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(7);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(8);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(9);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(10);
		yield return new WaitForSeconds(8);
		
		CutScene_ContComp.Partner_Sound_Play(11);
	}
	//--------------------------------------------------------------
	
	public void DialogeSimple () 
	{
		// Here Dialoge_ID is the partner text index.
		CutScene_ContComp.Partner_Timer_Text (Dialoge_ID, 0);
		TriggerOff();
	}
	//--------------------------------------------------------------
	
	
	
	public void LightTranformFast()
	{
		// Moves the light to its target pose and colour at once, which is the end state the Update
		// blend approaches. Both Light components are fetched again, so both transforms must carry
		// one.
		LightTR.eulerAngles = LightTR_Target.eulerAngles;
		
		Light_Light = LightTR.gameObject.GetComponent <Light>();
		Light_Light_Target = LightTR_Target.gameObject.GetComponent <Light>();
		
		Light_Light.color = Light_Light_Target.color;
		Light_Light.intensity = Light_Light_Target.intensity;
	}
	
	//--------------------------------------------------------------
	
	IEnumerator TunnelRobot_Act1()
	{
		// Switches the trigger off itself, because Action's ID 11 branch does not. Element 46's
		// controller walks at 1.4 and is hidden after 4 s, when element 65's animator starts.
		TriggerOff();
		
		CutScene_ContComp.Elements_Act[62].SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		
		CutScene_ContComp.Elements_Act[46].GetComponent <Buratino_Controller>().WalkSpeed_Base_Main = 1.4f;
		CutScene_ContComp.Elements_Act[46].GetComponent <Buratino_Controller>().CanMovie = true;

		
		CutScene_ContComp.Sound[6].Play();
		
		yield return new WaitForSeconds(0.5f);
		
		CutScene_ContComp.Sound[5].Play();

		yield return new WaitForSeconds(3f);
		
		CutScene_ContComp.Elements_Act[46].SetActive(false);
		CutScene_ContComp.Elements_Act[65].GetComponent <Animator>().enabled = true;
	}
	//--------------------------------------------------------------
	
	IEnumerator TunnelRobot_Act2()
	{
		
		// Camera takeover. CameraControl goes off and the camera aims at GO[0], then GO[1]. The
		// character controller is off from 0.7 s to 3 s.
		Player_Controller.InventarController.PhonarGO.SetActive(false);
		TriggerOff();
		
		CutScene_ContComp.Elements_Act[66].GetComponent <Animator>().enabled = true;
		
		CutScene_ContComp.Music[4].Play();
		
		Player_Controller.CameraTarget = GO[0].transform;
		Player_Controller.CameraControl = false;
		Player_Controller.CameraLerpSpeed = 0.9f;
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp");
		
		Player_Controller.CameraAnimator.SetTrigger ("CameraMeetFirstKid");
		
		yield return new WaitForSeconds(0.7f);
		
		Player_Controller.InventarController.PhonarGO.SetActive(false);
		Player_Controller.controller.enabled = false;
		CutScene_ContComp.SpawnController.Bot_List[0].SetActive(true);
		
		
		CutScene_ContComp.Sound[7].Play();
		
		yield return new WaitForSeconds(1.3f);
		
		Player_Controller.CameraTarget = GO[1].transform;
		Player_Controller.Player_SoundController.DorvenoUdivlenie.Play();
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraControl = true;
		Player_Controller.controller.enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		// Tunnel_Robot_metka counts runs on the menu script. The partner lines play only when it
		// is 1 after the increment, which is the first run from 0.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Tunnel_Robot_metka++;
		
		if (CutScene_ContComp.Scene_Loaded.Menu_Script.Tunnel_Robot_metka <= 1) 
		{
			CutScene_ContComp.Partner_Sound_Play(5);
		}
		
		// Sets Battle_Score to 4, then bots 1 and 2 appear 0.1 s and 2.1 s after this point.
		CutScene_ContComp.Battle_Score = 4;
		CutScene_ContComp.Music[3].Play();
		
		yield return new WaitForSeconds(0.1f);
		CutScene_ContComp.SpawnController.Bot_List[1].SetActive(true);
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.SpawnController.Bot_List[2].SetActive(true);
		
		yield return new WaitForSeconds(8f);
		
		// Music 2 and 3 stay lowered for 7 s around the partner line, then go back to 0.7 and 1.
		CutScene_ContComp.Music[2].volume = 0.4f;
		CutScene_ContComp.Music[3].volume = 0.5f;
		
		if (!Player_Controller.DamageController.Dead) 
		{
			if (CutScene_ContComp.Scene_Loaded.Menu_Script.Tunnel_Robot_metka <= 1) 
			{
				CutScene_ContComp.Partner_Sound_Play(16);
			}
		}
		
		yield return new WaitForSeconds(7f);
		
		CutScene_ContComp.Music[2].volume = 0.7f;
		CutScene_ContComp.Music[3].volume = 1f;
	}
	//--------------------------------------------------------------
	
	IEnumerator TunnelRobot_Act3()
	{
		TriggerOff();
		
		// WaitForSeconds(0) puts the spawn off to a later frame.
		yield return new WaitForSeconds(0);
		
		CutScene_ContComp.SpawnController.Bot_List[3].SetActive(true);
	}
	
	IEnumerator TunnelRobot_Act4()
	{
		TriggerOff();
		
		yield return new WaitForSeconds(0);
		
		CutScene_ContComp.SpawnController.Bot_List[4].SetActive(true);
		
		CutScene_ContComp.Elements_Act[51].SetActive(false);
		
		yield return new WaitForSeconds(2f);
		
		// Element 40's Terrain and element 48 come on at 2 s and element 47 at 4 s. Battle_Score
		// then goes to -1 and the battle music fades.
		CutScene_ContComp.Elements_Act[40].GetComponent <Terrain>().enabled = true;
		
		CutScene_ContComp.Elements_Act[48].SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		CutScene_ContComp.Elements_Act[47].SetActive(true);
		
		
		CutScene_ContComp.Battle_Score = -1;
		
		CutScene_ContComp.Battle_Music.gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
	}
	//--------------------------------------------------------------
	
	public void Robot_Fall ()
	{
		// Prepares bot 5 as a dead body. Its fields and material are set before it is activated,
		// ForceClear is sent, and its navigation and controller are disabled before Dead_ForCut.
		CutScene_ContComp.SpawnController.Bot_List[5].GetComponent <Buratino_Controller>().StartDead = true;
		
		CutScene_ContComp.SpawnController.Bot_List[5].GetComponent <Buratino_Controller>().Other_Material_ID = 0;
		CutScene_ContComp.SpawnController.Bot_List[5].GetComponent <Buratino_Controller>().ChangeMat (1);
		
		CutScene_ContComp.SpawnController.Bot_List[5].SetActive(true);
		
		CutScene_ContComp.SpawnController.Bot_List[5].SendMessage ("ForceClear");
		
		CutScene_ContComp.SpawnController.Bot_List[5].GetComponent <Buratino_Controller>().GetComponent <NavMeshAgent>().enabled = false;
		CutScene_ContComp.SpawnController.Bot_List[5].GetComponent <Buratino_Controller>().enabled = false;
		
		CutScene_ContComp.SpawnController.Bot_List[5].GetComponent <Buratino_Controller>().Dead_ForCut();
	}
	
	//--------------------------------------------------------------
	
	public void FogAfter_Tunnel () 
	{
		// Applies slot 2 of the controller's fog colour, fog density and skybox tables with
		// exponential-squared fog, swaps elements 49 and 50, slows walking to 0.6 and shows
		// element 67.
		RenderSettings.fogColor = CutScene_ContComp.FogColor[2];
		RenderSettings.fogDensity = CutScene_ContComp.Fog_Level[2];
		RenderSettings.skybox = CutScene_ContComp.SkyBox[2];
		
		RenderSettings.fogMode = FogMode.ExponentialSquared;
		
		CutScene_ContComp.Elements_Act[49].SetActive(false);
		CutScene_ContComp.Elements_Act[50].SetActive(true);
		
		Player_Controller.Walk_Speed_Base = 0.6f;
		
		CutScene_ContComp.Elements_Act[67].SetActive(true);
	}
	//--------------------------------------------------------------
	
	IEnumerator Babka_Run()
	{
		// Hands GO[0] and GO[1] to the controller's run sequence.
		CutScene_ContComp.Gram_StartRun (GO[0], GO[1]);
		
		yield return new WaitForSeconds(0f);
	}
	//--------------------------------------------------------------
	
	public void Container_Scene ()
	{
		// The car receives SnowEffect_On_Fast through SendMessage, which reports an error if
		// nothing there receives it.
		CutScene_ContComp.Container_Scene();
		
		CutScene_ContComp.Car_Component_2.gameObject.SendMessage ("SnowEffect_On_Fast");
	}
	public void RailsGate ()
	{
		CutScene_ContComp.Elements_Act [6].GetComponent <Animator>().SetTrigger ("GateStart");
	}
	public void Sound_FadeOff ()
	{
		// Each Sound_GO entry must have a Sound_FadeLevel component.
		foreach (var item in Sound_GO) 
		{
			item.GetComponent <Sound_FadeLevel>().SoundOff = true;
		}
	}
	public void Play_Sound_ID_Func ()
	{
		// Play_Sound_ID is used directly as the Music index. Action calls this only for values of
		// 0 or more.
		CutScene_ContComp.Music[Play_Sound_ID].Play();
	}
	
	
	public void Babka_Find_Us ()
	{
		// Makes element 10 hear this trigger's position now and again after 5 s.
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().BotHear (gameObject.transform.position);
		
		StartCoroutine (Babka_Find_Us_Corut());
	}

	
	public void Babka_Monitor ()
	{
		// Sends element 10 toward GO[0] and off, then Corut2 raises the alert over 10 s.
		CutScene_ContComp.Elements_Act[55].SetActive(false);
		
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().BotHear (GO[0].transform.position);
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().RunOff ();
		StartCoroutine (Babka_Find_Us_Corut2());
		CutScene_ContComp.Elements_Act[29].SetActive(true);
	}
	
	IEnumerator Babka_Find_Us_Corut ()
	{
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().BotHear (gameObject.transform.position);
	}
	IEnumerator Babka_Find_Us_Corut2 ()
	{
		// Aggression at 1 s, a sound at GO[1] at 5 s, and path level 0 with new-path mode at 10 s.
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Agression_Start ();
		
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().BotHear_OtherSound (GO[1].transform.position);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Target_Point_NewVar_Level = 0;
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().Target_Point_NewVar = true;
	}

	//-------------------------------------------------------------------
	
	
	public void Simple_On ()
	{
		// SimpleGO_ID must hold a valid Elements_Act index; the default -1 is outside the array.
		CutScene_ContComp.Elements_Act[SimpleGO_ID].SetActive(true);
	}
	//-------------------------------------------------------------------
	
	IEnumerator FatherDialog ()
	{
		// The controller's father dialogue starts 1 s after entry.
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.DialogAboutFather();
	}
	//-------------------------------------------------------------------
	
	
	IEnumerator On_Robots ()
	{
		// Halves the volumes of sounds 3 and 6, spawns bots 0, 2 and 1 at 2.3, 3.3 and 4.3 s, and
		// starts the battle with Battle_Score 3.
		CutScene_ContComp.Elements_Act[12].GetComponent <Animator>().enabled = true;
		yield return new WaitForSeconds(0.3f);
		CutScene_ContComp.Sound[5].Play();
		
		CutScene_ContComp.Sound[3].volume = CutScene_ContComp.Sound[3].volume * 0.5f;
		CutScene_ContComp.Sound[6].volume = CutScene_ContComp.Sound[6].volume * 0.5f;
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Sound[4].Play();
		
		CutScene_ContComp.SpawnController.Bot_List[0].SetActive(true);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.SpawnController.Bot_List[2].SetActive(true);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.SpawnController.Bot_List[1].SetActive(true);
		
		CutScene_ContComp.Battle_Music.Play ();
		CutScene_ContComp.Battle_Score = 3;
	}
	
	IEnumerator On_Robots_Home0 ()
	{
		// Bot 0 (Home1: bot 1) appears 0.5 s after entry.
		yield return new WaitForSeconds(0.5f);
		CutScene_ContComp.SpawnController.Bot_List[0].SetActive(true);
	}
	IEnumerator On_Robots_Home1 ()
	{
		yield return new WaitForSeconds(0.5f);
		CutScene_ContComp.SpawnController.Bot_List[1].SetActive(true);
	}
	
	IEnumerator On_Robots_Home2 ()
	{
		// Bot 3 appears at 1.3 s. On difficulty 2 or higher, bot 4 follows at 7.1 s.
		CutScene_ContComp.Music[10].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(0.2f);
		
		CutScene_ContComp.Sound[0].Play();
		
		yield return new WaitForSeconds(1.1f);
		CutScene_ContComp.SpawnController.Bot_List[3].SetActive(true);
		CutScene_ContComp.Elements_Act[50].GetComponent <Animator>().enabled = true;
		CutScene_ContComp.Elements_Act[50].GetComponent <AudioSource>().Play();
		CutScene_ContComp.Music[11].Play();
		
		yield return new WaitForSeconds(0.8f);
		
		CutScene_ContComp.Sound[5].Play();
		
		yield return new WaitForSeconds(5f);
		
		if (CutScene_ContComp.DifID >= 2) 
		{
			CutScene_ContComp.SpawnController.Bot_List[4].SetActive(true);
		}
		// Music 12 starts only if it is silent.
		if (!CutScene_ContComp.Music[12].isPlaying) 
		{
			CutScene_ContComp.Music[12].Play ();
		}
		
		Player_Controller.Walk_Speed_Base = 1;
		
	}
	
	//-------------------------------------------------------------------
	
	public void Uni_Player_TargetOn () 
	{
		// Takeover shared by the cut-scene coroutines. Pose and camera follow GO[0] and GO[1], and
		// player input, the character controller and the inventory are turned off. Callers set
		// CameraLerpSpeed and PoseLerpSpeed around this call.
		Player_Controller.PlayerPoseTarget = GO[0].transform;
		Player_Controller.CameraTarget = GO[1].transform;
		
		Player_Controller.controller.enabled = false;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPoseControl = false;  
		
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.InventarController.CanInventar = false;
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp");
		
		Player_Controller.ToolHardAttackAnim_Null ();
		Player_Controller.InventarDorvenoOff ();
	}
	
	//-------------------------------------------------------------------
	
	public void Uni_Player_Def () 
	{
		// Gives back the input and inventory that Uni_Player_TargetOn took away. Pose and camera
		// targets and the blend speeds stay as they are.
		Player_Controller.controller.enabled = true;
		Player_Controller.CameraControl = true;
		Player_Controller.PlayerPoseControl = true;  
		Player_Controller.InventarController.PlayerBusy = false;
		
		
		Player_Controller.InventarController.CanInventar = true;
	}
	
	//-------------------------------------------------------------------
	
	
	IEnumerator HideFromBabka ()
	{
		// The hide sequence runs only if the player is alive 1.55 s in. The door at element 20
		// then opens for 1.5 s and closes, and control comes back 5 s later while other doors open
		// for the next step.
		CutScene_ContComp.Elements_Act[40].SetActive(true);
		CutScene_ContComp.Elements_Act[41].SetActive(false);
		
		CutScene_ContComp.Elements_Act[10].GetComponent <Buratino_Controller>().CanAttack = false;
		
		CutScene_ContComp.Elements_Act[29].SetActive(false);
		CutScene_ContComp.Music[4].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		
		CutScene_ContComp.Danger_Music_Off ();
		CutScene_ContComp.Danger_Music.gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		CutScene_ContComp.Music[5].Play();
		
		CutScene_ContComp.director[2].Play();
		
		Player_Controller.Player_SoundController.Voice_BreatheHard.Play();
		
		yield return new WaitForSeconds(0.05f);
		
		Uni_Player_TargetOn ();
		
		yield return new WaitForSeconds(1.5f);
		
		if (Player_Controller.DamageController.Dead == false) 
		{
			// The door's freeze-by-tag update is turned off so the door can move, and turned back
			// on once it has closed.
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().FreeseInUpdate_ByTag = false;
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().DoorFreeze_Off ();
			
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().Open = 1;
			
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().LoadState_Slow ();
			
			CutScene_ContComp.Elements_Act[3].SetActive(false);
			
			yield return new WaitForSeconds(1.5f);
			
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().Open = 0;
			
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().LoadState_Slow ();
			
			yield return new WaitForSeconds(3f);
			
			CutScene_ContComp.Sound[1].Play();
			
			yield return new WaitForSeconds(2f);
			
			CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>().FreeseInUpdate_ByTag = true;
			
			CutScene_ContComp.director[2].Stop();
			
			Player_Controller.controller.enabled = true;
			Player_Controller.CameraControl = true;
			Player_Controller.PlayerPoseControl = true;  
			Player_Controller.InventarController.PlayerBusy = false;
			
			CutScene_ContComp.Elements_Act[32].SetActive(false);
			
			CutScene_ContComp.Elements_Act[33].gameObject.tag = "Subject";
			CutScene_ContComp.Elements_Act[33].gameObject.GetComponent <Base_Door_Script>().Open = 1;
			CutScene_ContComp.Elements_Act[33].gameObject.GetComponent <Base_Door_Script>().LoadState_Slow ();
			
			CutScene_ContComp.Elements_Act[35].GetComponent <TakeItem>().Door_Glazok_ID = 1;
		}
	}
	
	//-------------------------------------------------------------------
	
	
	public void In_ParentRoom ()
	{
		CutScene_ContComp.InParentRoom ();
	}
	
	//-------------------------------------------------------------------
	
	public void Aircraft_Play ()
	{
		// Director 6 and music 12 start together, and the partner comments 3 s later.
		CutScene_ContComp.director[6].Play();
		CutScene_ContComp.Music[12].Play();
		
		StartCoroutine (Aircraft_PlayCorut());
	}
	IEnumerator Aircraft_PlayCorut()
	{
		yield return new WaitForSeconds (3f);
		CutScene_ContComp.Partner_Sound_Play (40);
	}
	
	//-------------------------------------------------------------------
	
	
	IEnumerator Spider_Fall ()
	{
		// Camera and pose blend speeds rise at 1 s steps (0.3/1, 1/2, 2/3, 6/6, 10/10), so the
		// view eases in and then keeps pace. Damage stays off for 9 s.
		Player_Controller.SmallGodMode = true;
		Player_Controller.CanDamage = false;
		Player_Controller.InventarController.Tasks_Main_State[18] = 1;
		Player_Controller.CameraLerpSpeed = 0.3f;
		Player_Controller.PoseLerpSpeed = 1f;
		CutScene_ContComp.Spider_Fall ();
		Uni_Player_TargetOn ();
		
		Player_Controller.SitState = false;
		Player_Controller.InventarController.InventarReset ();
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 2f;
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 2f;
		Player_Controller.PoseLerpSpeed = 3f;
		
		CutScene_ContComp.Elements_Act[28].SetActive(false);
		CutScene_ContComp.Music[8].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 6f;
		Player_Controller.PoseLerpSpeed = 6f;
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 10f;
		Player_Controller.PoseLerpSpeed = 10f;
		
		yield return new WaitForSeconds(5f);
		
		
		Player_Controller.CanDamage = true;
		Player_Controller.SmallGodMode = false;
	}
	//-------------------------------------------------------------------
	
	IEnumerator Look_Robots ()
	{
		// Home_Roof_LookBot_metka allows two viewings. At 0 and 1 the cut-scene runs and the
		// counter goes up; at 2, the third entry, element 36's collider is enabled instead. The
		// test for 2 comes first, so the run that raises the counter to 2 does not also enable the
		// collider.
		if (CutScene_ContComp.Scene_Loaded.Menu_Script.Home_Roof_LookBot_metka >= 2) 
		{
			Player_Controller.InventarController.Tasks_Add_State [5] = 1;
			CutScene_ContComp.Elements_Act[36].GetComponent <BoxCollider>().enabled = true;
		}
		if (CutScene_ContComp.Scene_Loaded.Menu_Script.Home_Roof_LookBot_metka <= 1) 
		{
			CutScene_ContComp.Scene_Loaded.Menu_Script.Home_Roof_LookBot_metka++;
			
			Player_Controller.CameraLerpSpeed = 0.3f;
			Player_Controller.PoseLerpSpeed = 0.7f;
			
			CutScene_ContComp.Look_Robots ();
			
			Uni_Player_TargetOn ();
			Player_Controller.SitState = false;
			
			if (!CutScene_ContComp.Music[12].isPlaying) 
			{
				CutScene_ContComp.Music[12].Play();
			}
			
			CutScene_ContComp.Elements_Act[70].tag = "Subject";
			Player_Controller.InventarController.Tasks_Add_State [5] = 1;
			
			Player_Controller.InventarController.InventarReset ();
			
			yield return new WaitForSeconds(0.5f);
			
			Player_Controller.CameraLerpSpeed = 0.6f;
			Player_Controller.PoseLerpSpeed = 1.5f;
			
			yield return new WaitForSeconds(0.5f);
			
			Player_Controller.CameraLerpSpeed = 1.3f;
			Player_Controller.PoseLerpSpeed = 2f;
		}
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator SweetHome_Final ()
	{
		// The controller call runs once because of the SweetHome_Final_Cut guard.
		if (!SweetHome_Final_Cut) 
		{
			CutScene_ContComp.SweetHome_Final (1f);
		}
		
		SweetHome_Final_Cut = true;
		yield return new WaitForSeconds(0.5f);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Meet_Girl_1 ()
	{
		// Instead of TriggerOff, this object's box is disabled for 25 s, then enabled again at
		// double size with ID set to 39, so the next entry runs Meet_Girl_2.
		Player_Controller.CameraLerpSpeed = 0.4f;
		Player_Controller.PoseLerpSpeed = 0.4f;
		
		Uni_Player_TargetOn ();
		
		AnimObject[0].enabled = true;
		Player_Controller.SitState = false;
		
		gameObject.GetComponent <BoxCollider>().enabled = false;
		CutScene_ContComp.Dad_Work_Girl_1 ();
		
		yield return new WaitForSeconds(25f);
		
		gameObject.GetComponent <BoxCollider>().enabled = true;
		// Doubling scales each axis, so a 2×2×2 box becomes 4×4×4.
		gameObject.GetComponent <BoxCollider>().size = gameObject.GetComponent <BoxCollider>().size * 2;
		ID = 39;
	}
	
	IEnumerator Meet_Girl_2 ()
	{
		// Disables this object's box and hands over to the controller.
		gameObject.GetComponent <BoxCollider>().enabled = false;

		CutScene_ContComp.Dad_Work_Girl_2 ();
		
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator LookSpider_1 ()
	{
		// Waits 1 s and skips the takeover if the player has died in that time.
		yield return new WaitForSeconds(1f);
		
		
		
		if (!Player_Controller.DamageController.Dead) 
		{
			CutScene_ContComp.Music[4].Play();
			Player_Controller.CameraLerpSpeed = 0.5f;
			Player_Controller.PoseLerpSpeed = 0.4f;
			Uni_Player_TargetOn ();
			
			CutScene_ContComp.LookSpider_1 ();
		}
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Shitok_MonumentOff ()
	{
		// Needs an AudioSource on this object. The trigger box is disabled here because Action
		// does not switch off ID 40.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Walk_Speed_Base = 0.7f;
		CutScene_ContComp.Music[0].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		gameObject.GetComponent <AudioSource>().Play();
		
		CutScene_ContComp.Elements_Act[19].GetComponent <AudioReverbFilter>().enabled = true;
		
		CutScene_ContComp.Elements_Act[0].SetActive(false);
		CutScene_ContComp.Elements_Act[1].SetActive(true);
		CutScene_ContComp.Elements_Act[4].SetActive(false);
		CutScene_ContComp.Elements_Act[5].SetActive(false);
		CutScene_ContComp.Elements_Act[6].SetActive(true);
		
		CutScene_ContComp.Elements_Act[10].GetComponent <Animator>().SetTrigger ("Play");
		gameObject.GetComponent <BoxCollider>().enabled = false;
		
		yield return new WaitForSeconds(0.8f);
		
		CutScene_ContComp.Elements_Act[9].SetActive(false);
		
		CutScene_ContComp.Music[1].Play();
		CutScene_ContComp.Music[2].Play();
		CutScene_ContComp.Music[3].Play();
		
	}
	//-------------------------------------------------------------------
	
	public void GirlWalk ()
	{
		// Hides elements 18 and 0 and this trigger's box before the controller starts the walk.
		CutScene_ContComp.Elements_Act[18].SetActive(false);
		CutScene_ContComp.Elements_Act[0].SetActive(false);
		
		gameObject.GetComponent <BoxCollider>().enabled = false;
		
		CutScene_ContComp.Dad_Work_Girl_Walk ();
		
		
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator PoligonStart ()
	{
		// Sit_Speed 15 holds for 3 s while the blend speeds rise from 1 to 2, then goes back to 1.
		CutScene_ContComp.PoligonStart_Scene ();
		
		yield return new WaitForSeconds(0.2f);
		
		Player_Controller.Sit_Speed = 15f;
		Player_Controller.SitState = false;
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		Uni_Player_TargetOn ();
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 1.3f;
		Player_Controller.PoseLerpSpeed = 1.3f;
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 1.6f;
		Player_Controller.PoseLerpSpeed = 1.6f;
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 2f;
		Player_Controller.PoseLerpSpeed = 2f;
		
		Player_Controller.Sit_Speed = 1f;
	}
	//-------------------------------------------------------------------
	
	IEnumerator Shkaf_Fall ()
	{
		
		// Drops the cabinet through AnimObject[0], hides GO[0] and plays GO[1]'s sound.
		AnimObject[0].enabled = true;
		AnimObject[0].SetTrigger ("Shkaf_Fall");
		GO[0].SetActive(false);
		
		GO[1].GetComponent <AudioSource>().Play();
		
		yield return new WaitForSeconds(0.5f);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Dorveno_LookToFontan ()
	{
		// Thought 5 comes 0.3 s after entry.
		yield return new WaitForSeconds(0.3f);
		CutScene_ContComp.Dorveno_Mind(5, 0);
	}
	//-------------------------------------------------------------------
	
	WaitForSeconds wfs_8 = new WaitForSeconds (8);
	
	/// <summary>
	/// The cached WaitForSeconds objects are reused on every run.
	/// </summary>
	IEnumerator Dorveno_LookVorota_Cascade ()
	{
		// The pause covers the whole 12 s of both thoughts.
		CascadeGatePhasa_Pause = true;
		
		CutScene_ContComp.Dorveno_Mind (6, 1);
		yield return new WaitForSeconds(4f);
		
		CutScene_ContComp.Dorveno_Mind(7, 0);
		yield return wfs_8;
		
		CascadeGatePhasa_Pause = false;
	}
	
	WaitForSeconds wfs_11 = new WaitForSeconds (11);
	
	
	IEnumerator Dorveno_LookVorota_Cascade2 ()
	{
		// The pause covers 11 s.
		CascadeGatePhasa_Pause = true;
		CutScene_ContComp.Dorveno_Mind(19, 1);
		yield return wfs_11;
		
		CascadeGatePhasa_Pause = false;
	}
	/// <summary>
	/// Starts the controller's first cascade robot.
	/// </summary>
	public void Cascade_Robot_1_On ()
	{
		CutScene_ContComp.Cascade_Robot_1_On_Start();
	}
	public void Robot_Goone ()
	{
		
	}
	//-------------------------------------------------------------------
	
	IEnumerator Start_Teacher_Scene ()
	{
		// The director runs 10 s, with the blend speeds rising over the first 2 s, before element
		// 22 is hidden and the teacher scene starts.
		Player_Controller.InventarController.InventarReset_AllGUI ();
		Player_Controller.InventarController.CanInventar = false;
		
		CutScene_ContComp.director[4].Play();
		
		Player_Controller.Sit_Speed = 1f;
		Player_Controller.SitState = false;
		
		Player_Controller.CameraLerpSpeed = 0.5f;
		Player_Controller.PoseLerpSpeed = 0.5f;
		Uni_Player_TargetOn ();
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 0.8f;
		Player_Controller.PoseLerpSpeed = 0.8f;
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		
		yield return new WaitForSeconds(8f);
		
		CutScene_ContComp.Elements_Act[22].SetActive(false);
		CutScene_ContComp.Cascade_TeacherScene();
		
		CutScene_ContComp.director[4].Stop();
	}
	
	/// <summary>
	/// Saves through save trigger 3 at 3 s, starts the boss battle at 6 s and gives control back at
	/// 9 s.
	/// </summary>
	IEnumerator Teacher_Battle ()
	{
		Player_Controller.CameraLerpSpeed = 0.5f;
		Player_Controller.PoseLerpSpeed = 0.5f;
		Uni_Player_TargetOn ();
		Player_Controller.SitState = false;
		
		AnimObject[0].enabled = true;
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp2");
		
		CutScene_ContComp.Sound[2].Play();
		
		CutScene_ContComp.Music[8].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Player_SoundController.Voice_HMM_Play_Concret_Fast (0, 0.6f);
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Sound[6].Play();
		
		
		yield return new WaitForSeconds(2f);
		
		CutScene_ContComp.Music[9].Play();
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.IconAnim (0);
		CutScene_ContComp.Save_Trigger_Comp [3].SaveGame_RestartMode (false);
		
		yield return new WaitForSeconds(3f);
		
		Player_Controller.CameraAnimator.SetTrigger ("CameraMeetFirstKid");
		
		CutScene_ContComp.Teacher_BossBattle ();
		
		yield return new WaitForSeconds(3f);
		
		Uni_Player_Def ();
		
		CutScene_ContComp.Cascade_Ograda ();
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Look_To_Muhomor () 
	{
		// Only the camera is taken over here, and CameraControl stays off when this coroutine
		// ends.
		CutScene_ContComp.Look_To_Muhomor ();
		CutScene_ContComp.Elements_Act[61].GetComponent <BoxCollider>().enabled = true;
		
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp");
		
		Player_Controller.CameraTarget = GO[1].transform;
		Player_Controller.CameraControl = false;
		Player_Controller.CameraLerpSpeed = 0.4f;
	
		yield return new WaitForSeconds(2f);
		
		GO[2].GetComponent <ParticleSystem>().Play();
		GO[3].GetComponent <AudioSource>().Play();
		CutScene_ContComp.Music[5].Play();
	}
	//-------------------------------------------------------------------
	
	IEnumerator Hide_To_Sphere () 
	{
		// Same shape as Hide_To_Sphere_Field, using director 5 and element 44. It also stops the
		// horn sound component and clears MuhomorVibros, which ID 231 reads.
		if (!Player_Controller.DamageController.Dead) 
		{
			Player_Controller.InventarController.Dron_Zahvat ();
			CutScene_ContComp.Music[6].Play();
			
			CutScene_ContComp.MuhomorHornSound_Comp.MuhomorUpdate = false;
			CutScene_ContComp.MuhomorHornSound_Comp.MuhomorOff = true;
			
			CutScene_ContComp.MuhomorVibros = false;
			Player_Controller.InventarController.InventarReset ();

			Player_Controller.CameraLerpSpeed = 1f;
			Player_Controller.PoseLerpSpeed = 2f;
			
			Uni_Player_TargetOn ();
			Player_Controller.SitState = false;
			
			CutScene_ContComp.director[5].Play();
			
			yield return new WaitForSeconds(1.2f);
			
			Player_Controller.CameraLerpSpeed = 2f;
			
			yield return new WaitForSeconds(0.3f);
			CutScene_ContComp.Elements_Act[44].SetActive(true);
			
			yield return new WaitForSeconds(0.7f);
			
			Player_Controller.CameraLerpSpeed = 3f;
			Player_Controller.PoseLerpSpeed = 3f;
		}
	}
	//-------------------------------------------------------------------
	
	
	IEnumerator Blue_Room_1 ()
	{
		// Fades music 1 and starts the controller's Blue_Room_1.
		CutScene_ContComp.Music[1].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		CutScene_ContComp.Blue_Room_1 ();
		
		yield return new WaitForSeconds(2f);
	}
	
	IEnumerator Blue_Room_Fin_Choise (float _timer) 
	{
		// Needs a ToolAction on this object. It gets the player's key manager and controller
		// before the choice opens after _timer seconds.
		gameObject.GetComponent <ToolAction>().KeyManager = Player_Controller.KeyManager;
		gameObject.GetComponent <ToolAction>().Player_Controller = Player_Controller;
		Player_Controller.CameraLerpSpeed = 0.5f;
		Player_Controller.PoseLerpSpeed = 0.5f;
		
		Uni_Player_TargetOn ();
		Player_Controller.InventarController.InventarReset_AllGUI ();
		
		yield return new WaitForSeconds(_timer);
		
		// Sets both the ToolAction value and the player's QTE progress to 0 before the prompts are
		// shown.
		QTE_Shkala_Default ();
		Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[1];
		Player_Controller.E_Button_Block.SetActive(true);
		
		Player_Controller.ShkalaQTE_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[10];
		Player_Controller.ShkalaQTE_Block.SetActive(true);
		
		gameObject.GetComponent <ToolAction>().CascadeBook_ChoiseOn ();
	}
	public void QTE_Shkala_Default ()
	{
		// Sets both values that hold the QTE progress to 0.
		gameObject.GetComponent <ToolAction>().Shkala = 0f;
		Player_Controller.ShkalaQTEProgress = 0f;
	}
	//-------------------------------------------------------------------
	
	public void Blue_Room_Fin () 
	{
		// Public way into the blue room ending. Sound 3 stops and sound 4 plays at 6 s, and sound
		// 5 plays at 7 s.
		AnimObject[0].enabled = true;
		Player_Controller.CameraLerpSpeed = 0.5f;
		Player_Controller.PoseLerpSpeed = 0.5f;
		Uni_Player_TargetOn ();
		CutScene_ContComp.Blue_Room_Fin ();
		Player_Controller.InventarDorvenoOff ();
		Player_Controller.InventarController.InventarReset ();
		StartCoroutine (Blue_Room_Fin_Corut());
	}
	
	IEnumerator Blue_Room_Fin_Corut ()
	{
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Sound[3].Stop();
		CutScene_ContComp.Sound[4].Play();
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Sound[5].Play();
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Partner_Son_Dialog ()
	{
		CutScene_ContComp.Partner_Sound_Play(14);
		yield return new WaitForSeconds(6f);
		
		CutScene_ContComp.Partner_Sound_Play(15);
		yield return new WaitForSeconds(5f);
		
		CutScene_ContComp.Partner_Sound_Play(16);
		yield return new WaitForSeconds(6f);
		
		CutScene_ContComp.Partner_Sound_Play(17);
		yield return new WaitForSeconds(4f);
		
		CutScene_ContComp.Partner_Sound_Play(18);
	}
	//-------------------------------------------------------------------
	
	IEnumerator PiramidSave_Corut ()
	{
		// Saves the pyramid state after 1 s.
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.SaveController.Save_Piramid (8, 7);
	}
	
	/// <summary>
	/// Saves first when PiramidSave is set, spawns GO[0] at this trigger, and then runs the effect
	/// as player-triggered or NPC-triggered according to MinaExplodePlayer.
	/// </summary>
	public void MinaExplode () 
	{
		if (PiramidSave) 
		{
			CutScene_ContComp.Scene_Loaded.Menu_Script.SaveController.Save_Piramid (8, 7);
		}
		
		MinaExplode_GO = Instantiate(GO[0], transform.position, Quaternion.identity);
		
		MinaExplode_GO.transform.position = gameObject.transform.position;
		
		if (MinaExplodePlayer) 
		{
			StartCoroutine (MinaExplode_Corut (true));
		}
		
		if (!MinaExplodePlayer) 
		{
			StartCoroutine (MinaExplode_Corut (false));
		}
	}
	
	/// <summary>
	/// The shake at 0.02 s reaches the player when the player set off the mine or stands within 10
	/// units, and damage at 0.12 s applies only within 3 units. For example, with an NPC trigger
	/// and the player 5 units away the camera shakes but no damage follows; at 2 units both apply.
	/// </summary>
	IEnumerator MinaExplode_Corut (bool PlayerExplode) 
	{
		ExplodeScript.ExplodeSimpleForNPC ();
		
		yield return new WaitForSeconds(0.02f);	
		
		if (PlayerExplode || MinaExplodPlayer_Dist <= 10) 
		{
			Player_Controller.MouseLook.CameraHit_Noise (5f);
		}
		
		Sound_GO[0].GetComponent <AudioSource>().Play();
		GO[1].SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		
		if (PlayerExplode || MinaExplodPlayer_Dist <= 3) 
		{
			Player_Controller.BloodEffect (0);
			
			if (!Player_Controller.DamageController.Dead) 
			{
				// On foot the player takes explosion damage 102. In a car, the car component is
				// copied to the damage controller before the in-car damage call.
				if (!Player_Controller.InCar) 
				{
					Player_Controller.DamageController.Damage_From_explode(102);
				}
				
				if (Player_Controller.InCar) 
				{
					Player_Controller.DamageController.Car_Component_2 = Player_Controller.CutSceneController.Car_Component_2;
					
					Player_Controller.DamageController.Damage_InCar_Fast();
				}
			}
			
		}
		
		
	}
	//-------------------------------------------------------------------
	
	IEnumerator MinaField_Dialog () 
	{
		CutScene_ContComp.Partner_Sound_Play (20);
		yield return new WaitForSeconds(4f);
		
		CutScene_ContComp.Partner_Sound_Play (21);
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Drones_Road8 () 
	{
		// Three bots spawn, lock on and have CanLost false for 20 s. Bot 1 turns kamikaze 2 s
		// later, and music 2 plays once, not looping, 17 s after that.
		CutScene_ContComp.Sound[0].Play();
		CutScene_ContComp.Sound[1].Play();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[2].SetActive(true);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().CanLost = false;
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().CanLost = false;
		CutScene_ContComp.SpawnController.Bot_List_Simple[2].GetComponent <Spider_Enemy>().CanLost = false;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		CutScene_ContComp.SpawnController.Bot_List_Simple[2].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().LookDetect ();
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().LookDetect ();
		CutScene_ContComp.SpawnController.Bot_List_Simple[2].GetComponent <Spider_Enemy>().LookDetect ();
		
		yield return new WaitForSeconds(2f);
		
		CutScene_ContComp.Music[3].Play();
		
		yield return new WaitForSeconds(2f);
		
		Player_Controller.CutSceneController.Partner_UinversalVoice (31);
		
		yield return new WaitForSeconds(16f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().CanLost = true;
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().CanLost = true;
		CutScene_ContComp.SpawnController.Bot_List_Simple[2].GetComponent <Spider_Enemy>().CanLost = true;
		
		yield return new WaitForSeconds(2f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().Komar_Kamikadze = true;
		
		yield return new WaitForSeconds(17f);
		
		CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = false;
		CutScene_ContComp.Music[2].volume = 1f;
		CutScene_ContComp.Music[2].loop = false;
		
		CutScene_ContComp.Music[2].Play();
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator CarLerp_Corut ()
	{
		// Ends the Update car pull after 0.5 s and plays sound 1.
		yield return new WaitForSeconds(0.5f);
		
		CarLerp = false;
		CutScene_ContComp.Sound[1].Play();
	}
	
	public void Spider_Forest_On ()
	{
		CutScene_ContComp.Partner_Sound_Play (2);
		CutScene_ContComp.Spider_Forest_On ();
	}
	
	public void SpiderAfterStadion ()
	{
		CutScene_ContComp.SpiderAfterStadion ();
	}
	//-------------------------------------------------------------------
	
	public void LookToDrone (int _ID)
	{
		// Only the value 1 starts the local sequence, but every value goes to the controller.
		if (_ID == 1) 
		{
			StartCoroutine (StartLookToDrone());
		}
		
		CutScene_ContComp.LookToDrone (_ID);
	}
	
	/// <summary>
	/// Sky exposure is halved, then set to 0.1 after 0.5 s. Subtitles 3 and 4 follow at 29.5 s and
	/// 35.5 s.
	/// </summary>
	IEnumerator StartLookToDrone ()
	{
		Player_Controller.InventarController.InventarReset ();
		CutScene_ContComp.Music[4].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		float _SkyExposure = CutScene_ContComp.SkyBox[0].GetFloat ("_Exposure") * 0.5f;
		CutScene_ContComp.SkyBox[0].SetFloat ("_Exposure", _SkyExposure);
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.Sit_Speed = 1f;
		Player_Controller.SitState = false;
		Player_Controller.CameraLerpSpeed = 0.8f;
		Player_Controller.PoseLerpSpeed = 0.8f;
		
		CutScene_ContComp.SkyBox[0].SetFloat ("_Exposure", 0.1f);
		Uni_Player_TargetOn ();
		
		yield return new WaitForSeconds(5f);
		
		CutScene_ContComp.Music[3].Play();
		CutScene_ContComp.Elements_Act[63].SetActive(false);
		
		yield return new WaitForSeconds(24f);
		CutScene_ContComp.Subtitles_Uni (3, 2);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Subtitles_Uni (4, 2);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Hide_To_Sphere_Field () 
	{
		// Runs only for a living player. It uses director 1 and element 11, with the same camera
		// speed steps as Hide_To_Sphere.
		if (!Player_Controller.DamageController.Dead) 
		{
			Player_Controller.InventarController.Dron_Zahvat ();
			
			CutScene_ContComp.MuhomorVibros = false;
			Player_Controller.InventarController.InventarReset ();
			
			Player_Controller.CameraLerpSpeed = 1f;
			Player_Controller.PoseLerpSpeed = 2f;
			
			Uni_Player_TargetOn ();
			Player_Controller.SitState = false;
			
			CutScene_ContComp.director[1].Play();
			
			yield return new WaitForSeconds(1.2f);
			
			Player_Controller.CameraLerpSpeed = 2f;
			
			yield return new WaitForSeconds(0.3f);
			CutScene_ContComp.Elements_Act[11].SetActive(true);
			
			yield return new WaitForSeconds(0.7f);
			
			Player_Controller.CameraLerpSpeed = 3f;
			Player_Controller.PoseLerpSpeed = 3f;
		}
	}
	
	/// <summary>
	/// Holds the player at slow blend speeds for 2 s, then gives control back.
	/// </summary>
	IEnumerator Sphere_Damage_1 () 
	{
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 0.3f;
		Player_Controller.PoseLerpSpeed = 0.3f;
		
		yield return new WaitForSeconds(2f);
		
		Uni_Player_Def ();
	}
	
	public void Backroom_End () 
	{
		// Control is not given back here.
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		
		CutScene_ContComp.Backroom_End ();
		Player_Controller.SitState = false;
	}
	//-------------------------------------------------------------------
	
	IEnumerator GrobScene () 
	{
		// The player sits during director 2. At 9 s sitting ends with Sit_Speed 15, which goes
		// back to 1 at 14 s.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset ();
		
		Player_Controller.SitState = true;
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 0.7f;
		Player_Controller.PoseLerpSpeed = 0.7f;
		
		CutScene_ContComp.director[2].Play();
		
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Music[0].Play();
		
		yield return new WaitForSeconds(5f);
		Player_Controller.Sit_Speed = 15f;
		Player_Controller.SitState = false;
		
		yield return new WaitForSeconds(5f);
		Player_Controller.Sit_Speed = 1f;
	}
	//-------------------------------------------------------------------
	
	IEnumerator PlotinaStairs () 
	{
		// GO[0] is pushed by its ConstantForce for 2 s. After 2 more s its collider turns off, it
		// becomes kinematic without gravity and is turned to Z -180, and GO[1] and GO[2] get their
		// colliders. Needs an AudioSource on this object.
		GO[3].SetActive(true);
		
		GO[0].GetComponent <ConstantForce>().enabled = true;
		gameObject.GetComponent <AudioSource>().Play();
		
		yield return new WaitForSeconds(2f);
		
		GO[0].GetComponent <ConstantForce>().enabled = false;
		
		yield return new WaitForSeconds(2f);
		
		GO[0].GetComponent <BoxCollider>().enabled = false;
		
		Rigidbody _StairsBody = GO[0].GetComponent <Rigidbody>();
		_StairsBody.useGravity = false;
		_StairsBody.isKinematic = true;
		
		GO[0].transform.localEulerAngles = new Vector3 (0f, 0f, -180f);
		
		GO[1].GetComponent <BoxCollider>().enabled = true;
		GO[2].GetComponent <BoxCollider>().enabled = true;
	}
	//-------------------------------------------------------------------
	
	public void Muravey_Scene () 
	{
		// The player sits, the view is taken over and AnimObject[0] starts before the controller
		// scene.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset ();
		
		Player_Controller.SitState = true;
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 0.7f;
		Player_Controller.PoseLerpSpeed = 0.7f;
		
		AnimObject[0].enabled = true;
		CutScene_ContComp.Muravey_Scene ();
	}
	
	IEnumerator Muravey_Kill_Scene () 
	{
		// The inventory is reset at the start and again at 2 s.
		CutScene_ContComp.Sound[10].Play();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset ();
		
		Uni_Player_TargetOn ();
		Player_Controller.SitState = false;
		Player_Controller.CameraLerpSpeed = 0.7f;
		Player_Controller.PoseLerpSpeed = 0.7f;
		
		yield return new WaitForSeconds(2f);
		
		Player_Controller.CameraAnimator.SetTrigger ("Kill_Muravey");
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset ();
		
		yield return new WaitForSeconds(1f);
		
		GO[2].GetComponent <Animator>().SetTrigger ("Muravey_Kill");
		
		yield return new WaitForSeconds(0.5f);
		
		CutScene_ContComp.Elements_Act[62].SetActive(true);
		CutScene_ContComp.Elements_Act[63].SetActive(false);
		CutScene_ContComp.Subtitles_Uni (32, 3);
		
		GO[4].SetActive(true);
		GO[3].GetComponent <Animator>().enabled = true;
		
		CutScene_ContComp.Music[7].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		// Clears extra task 11, which ID 87 set, and sets task 16.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [11] = 0;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [16] = 1;
	}
	
	public void Muravey_Kill_Scene_End () 
	{
		// Public way into the end of the kill scene. It hides GO[4] after 3 s and gives control
		// back at 5 s.
		StartCoroutine (Muravey_Kill_Scene_End_Corut());
	}
	
	IEnumerator Muravey_Kill_Scene_End_Corut () 
	{
		yield return new WaitForSeconds(3f);
		GO[4].SetActive(false);
		
		yield return new WaitForSeconds(2f);
		Uni_Player_Def ();
	}
	//-------------------------------------------------------------------
	
	IEnumerator Spider_Spawn_Dual () 
	{
		// Spiders 3 and 2 spawn 1 s apart, and element 59 appears 1 s later.
		CutScene_ContComp.Spider_Spawn (3);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Spider_Spawn (2);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Elements_Act[59].SetActive(true);
	}
	//-------------------------------------------------------------------
	
	public void EnterToZal_Ran () 
	{
		// Takeover with no release here. SmallGodMode goes on and music 2 fades.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset ();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
		
		Player_Controller.SmallGodMode = true;
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		
		CutScene_ContComp.EnterToZal_Ran ();
		CutScene_ContComp.Music[2].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Dron_Zahvat ();
	}
	//-------------------------------------------------------------------
	
	IEnumerator Aerostat () 
	{
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[39] = 0;
		CutScene_ContComp.Elements_Act[3].SetActive(true);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Elements_Act[4].GetComponent <AudioSource>().Play();
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Partner_Sound_Play (16);
	}
	//-------------------------------------------------------------------
	
	public void Partner_Move_Hard (int _OnPartner) 
	{
		// With _OnPartner set to 1 the partner is also activated; other values expect it to be
		// active already. Hard-target mode clears the waiting and player modes.
		if (_OnPartner == 1) 
		{
			GO[1].SetActive(true);
		}
		
		Partner_Dron _Partner = GO[1].GetComponent <Partner_Dron>();
		
		_Partner.Target_Waiting_Mode = false;
		_Partner.Target_Player_Mode = false;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Hard_Target_Mode = true;
		_Partner.Hard_Target = GO[0].transform;
		_Partner.MoveSpeed = Partner_Speed;
		_Partner.Can_UpRay = Partner_Can_UpRay;
	}
	
	public void Partner_Move_Wait () 
	{
		// Waiting mode at GO[0]. Target_AlwaysLook_Ray is called before the modes change.
		GO[1].SetActive(true);
		
		Partner_Dron _Partner = GO[1].GetComponent <Partner_Dron>();
		
		_Partner.Target_AlwaysLook_Ray ();
		_Partner.Target_Waiting_Mode = true;
		_Partner.Target_Player_Mode = false;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Target_Waiting = GO[0].transform;
		_Partner.Hard_Target_Mode = false;
		_Partner.MoveSpeed = Partner_Speed;
		_Partner.Can_UpRay = Partner_Can_UpRay;
	}
	
	public void Partner_Move_Player () 
	{
		// Follow mode. Target_Waiting is also set to GO[0].
		GO[1].SetActive(true);
		
		Partner_Dron _Partner = GO[1].GetComponent <Partner_Dron>();
		
		_Partner.Target_ToPlayer ();
		_Partner.Target_Waiting_Mode = false;
		_Partner.Target_Player_Mode = true;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Target_Waiting = GO[0].transform;
		_Partner.Hard_Target_Mode = false;
		_Partner.MoveSpeed = Partner_Speed;
		_Partner.Can_UpRay = Partner_Can_UpRay;
	}
	
	public void Partner_Move_Razbros () 
	{
		// Copies Target_PlayerRazbros and, unless Partner_Y_Level is -1, the Y value. The
		// partner's mode stays as it is.
		Partner_Dron _Partner = GO[1].GetComponent <Partner_Dron>();
		
		_Partner.Target_PlayerRazbros = Target_PlayerRazbros;
		
		if (Partner_Y_Level != -1f) 
		{
			_Partner.Target_Player_Y = Partner_Y_Level;
		}
	}
	//-------------------------------------------------------------------
	
	IEnumerator Take_NeuroShlem () 
	{
		// Shlem_Done runs alongside and gives control back at 18.5 s, while partner texts 40 to 43
		// come at 3, 12, 18 and 27 s.
		CutScene_ContComp.Music[4].Play();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.InventarReset ();
		
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		Player_Controller.SitState = false;
		
		CutScene_ContComp.director[2].Play();
		StartCoroutine (Shlem_Done());
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Elements_Act[33].SetActive(false);
		CutScene_ContComp.Partner_Timer_Text (40, 0);
		
		yield return new WaitForSeconds(9f);
		CutScene_ContComp.Partner_Timer_Text (41, 0);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Partner_Timer_Text (42, 0);
		
		yield return new WaitForSeconds(9f);
		CutScene_ContComp.Partner_Timer_Text (43, 0);
	}
	
	IEnumerator Shlem_Done () 
	{
		// After 18.5 s, gives control back, hides GO[2] and marks quest item 17 as held.
		yield return new WaitForSeconds(18.5f);
		
		Uni_Player_Def ();
		GO[2].SetActive(false);
		Player_Controller.InventarController.Items_Quest[17] = true;
	}
	//-------------------------------------------------------------------
	
	IEnumerator Kid_Ball () 
	{
		// The LookDorveno bool is true for 3 s, and subtitles 14 and 15 come at 1 s and 7 s.
		Animator _KidAnim = CutScene_ContComp.Elements_Act[16].GetComponent <Animator>();
		
		_KidAnim.SetBool ("LookDorveno", true);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Subtitles_Uni (14, 3);
		
		yield return new WaitForSeconds(3f);
		_KidAnim.SetBool ("LookDorveno", false);
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Subtitles_Uni (15, 3);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Driver_Talk () 
	{
		// At 6 s the door at element 5 gets CloseID 0 and its subtitles are cleared. Control comes
		// back, but the inventory stays disabled.
		CutScene_ContComp.Elements_Act[12].GetComponent <Animator>().SetTrigger ("DedAct");
		
		Player_Controller.SitState = false;
		Uni_Player_TargetOn ();
		Player_Controller.CameraLerpSpeed = 0.7f;
		Player_Controller.PoseLerpSpeed = 0.3f;
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Music[0].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		CutScene_ContComp.Subtitles_Uni (16, 4);
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Music[4].Play();
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Subtitles_Uni (17, 4);
		
		yield return new WaitForSeconds(1f);
		
		Base_Door_Script _Door = CutScene_ContComp.Elements_Act[5].GetComponent <Base_Door_Script>();
		_Door.CloseID = 0;
		_Door.Subtitles = -1;
		_Door.Subtitles_ID = -1;
		
		Uni_Player_Def ();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = false;
	}
	//-------------------------------------------------------------------
	
	IEnumerator RoofTalk () 
	{
		// Each later step checks Cut_ID. Once it becomes 1, the remaining lines and element 2's
		// collider are skipped.
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Partner_Timer_Text (1, 0);
		
		yield return new WaitForSeconds(7f);
		
		if (CutScene_ContComp.Cut_ID != 1) 
		{
			CutScene_ContComp.Partner_Timer_Text (2, 0);
			
			yield return new WaitForSeconds(7f);
			
			if (CutScene_ContComp.Cut_ID != 1) 
			{
				CutScene_ContComp.Partner_Timer_Text (3, 0);
				
				yield return new WaitForSeconds(3f);
				
				if (CutScene_ContComp.Cut_ID != 1) 
				{
					CutScene_ContComp.Elements_Act[2].GetComponent <BoxCollider>().enabled = true;
				}
			}
		}
	}
	
	IEnumerator Driver_Dead () 
	{
		CutScene_ContComp.Driver_Dead ();
		
		yield return new WaitForSeconds(1f);
	}
	//-------------------------------------------------------------------
	
	public void SpiderBattleWin () 
	{
		CutScene_ContComp.SpiderBattleWin ();
	}
	
	public void RAN_Start_Vibros () 
	{
		CutScene_ContComp.RAN_Start_Vibros ();
	}
	//-------------------------------------------------------------------
	
	IEnumerator PartnerWaiting () 
	{
		// Element 2 is hidden only if its box collider is disabled, then the partner waits at
		// element 5.
		CutScene_ContComp.Partner_Sound_Play (12);
		
		if (!CutScene_ContComp.Elements_Act[2].GetComponent <BoxCollider>().enabled) 
		{
			CutScene_ContComp.Elements_Act[2].SetActive(false);
		}
		
		Partner_Dron _Partner = CutScene_ContComp.Elements_Act[4].GetComponent <Partner_Dron>();
		
		_Partner.Target_Waiting_Mode = true;
		_Partner.Target_Player_Mode = false;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Target_Waiting = CutScene_ContComp.Elements_Act[5].transform;
		
		yield return new WaitForSeconds(1f);
	}
	
	public void PartnerFallowToUs () 
	{
		// Puts the partner at element 4 into follow mode.
		Partner_Dron _Partner = CutScene_ContComp.Elements_Act[4].GetComponent <Partner_Dron>();
		
		_Partner.Target_Waiting_Mode = false;
		_Partner.Target_Player_Mode = true;
		_Partner.Target_Player_Mode_RandomOffset = false;
	}
	
	public void PartnerWait () 
	{
		// Puts the partner at element 4 into waiting mode at element 5.
		Partner_Dron _Partner = CutScene_ContComp.Elements_Act[4].GetComponent <Partner_Dron>();
		
		_Partner.Target_Waiting_Mode = true;
		_Partner.Target_Player_Mode = false;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Target_Waiting = CutScene_ContComp.Elements_Act[5].transform;
	}
	//-------------------------------------------------------------------
	
	IEnumerator Dialog_ItIsHere () 
	{
		CutScene_ContComp.Elements_Act[2].SetActive(false);
		CutScene_ContComp.Partner_Sound_Play (13);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Partner_Sound_Play (14);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Enter_Barak () 
	{
		// GO[2]'s camera goes to the controller for the timeline. The partner waits at element 6,
		// follows the player with Razbros 4 and Y 0.6 from 26.3 s, and goes to element 38 from
		// 32.3 s.
		CutScene_ContComp.CameraInTimeline = GO[2].gameObject.GetComponent <Camera>();
		
		Partner_Dron _Partner = CutScene_ContComp.Elements_Act[4].GetComponent <Partner_Dron>();
		
		_Partner.Target_Waiting_Mode = true;
		_Partner.Target_Player_Mode = false;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Target_Waiting = CutScene_ContComp.Elements_Act[6].transform;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[36] = 0;
		CutScene_ContComp.director[0].Play();
		
		Player_Controller.SitState = false;
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		
		yield return new WaitForSeconds(0.3f);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI ();
		Uni_Player_TargetOn ();
		
		yield return new WaitForSeconds(6f);
		
		CutScene_ContComp.Partner_Sound_Play (15);
		CutScene_ContComp.Music[4].Play();
		Player_Controller.SunShaft_Comp.enabled = false;
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Partner_Sound_Play (16);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (17);
		
		yield return new WaitForSeconds(6f);
		
		Uni_Player_Def ();
		
		_Partner.Target_Waiting_Mode = false;
		_Partner.Target_Player_Mode = true;
		_Partner.Target_Player_Mode_RandomOffset = false;
		CutScene_ContComp.Elements_Act[4].transform.position = CutScene_ContComp.Elements_Act[7].transform.position;
		_Partner.Target_PlayerRazbros = 4f;
		_Partner.Target_Player_Y = 0.6f;
		_Partner.Target_ToPlayer ();
		
		yield return new WaitForSeconds(6f);
		
		_Partner.Target_Waiting_Mode = false;
		_Partner.Target_Player_Mode = false;
		_Partner.Target_Player_Mode_RandomOffset = false;
		_Partner.Hard_Target_Mode = true;
		_Partner.Hard_Target = CutScene_ContComp.Elements_Act[38].transform;
	}
	
	IEnumerator TalkAboutFleshka () 
	{
		CutScene_ContComp.Partner_Sound_Play (18);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Partner_Sound_Play (19);
	}
	//-------------------------------------------------------------------
	
	public void TalkTranslatorDoor () 
	{
		CutScene_ContComp.Partner_Sound_Play (27);
	}
	
	public void PeredachaTalk () 
	{
		// Comments only when GO[0]'s vehicle Gear is not -2, and then starts the Dorveno check 6 s
		// later.
		if (GO[0].GetComponent <MSVehicleControllerFree>().Gear != -2) 
		{
			CutScene_ContComp.Partner_Sound_Play (7);
			StartCoroutine (LowGear());
		}
	}
	
	IEnumerator LowGear () 
	{
		yield return new WaitForSeconds(6f);
		
		// Dorveno only comments when his subtitle line is empty, so he does not talk over other
		// speech.
		if (string.IsNullOrEmpty (CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.SubTextController.Dorveno_Text[0].text)) 
		{
			CutScene_ContComp.Dorveno_Mind (8, 0);
		}
	}
	
	IEnumerator TalkAbout_StationExit () 
	{
		// Text_ID is false for the 7 s of the thought.
		Text_ID = false;
		Player_Controller.CutSceneController.Dorveno_Mind (6, 0);
		
		yield return new WaitForSeconds(7f);
		
		Text_ID = true;
	}
	//-------------------------------------------------------------------
	
	IEnumerator SvalkaTalk () 
	{
		CutScene_ContComp.Partner_Sound_Play (23);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Partner_Sound_Play (24);
		
		yield return new WaitForSeconds(1f);
		
		if (string.IsNullOrEmpty (CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.SubTextController.Dorveno_Text[0].text)) 
		{
			CutScene_ContComp.Dorveno_Mind (9, 0);
		}
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Partner_Sound_Play (25);
	}
	
	IEnumerator DogScary () 
	{
		// Element SimpleGO_ID stays shown for 22 s. GO[0] is thrown by an explosion force of 300
		// at GO[1], with radius 14 and upward modifier 3.
		Simple_On ();
		
		yield return new WaitForSeconds(1f);
		
		GO[0].SetActive(true);
		GO[0].GetComponent <Rigidbody>().AddExplosionForce (300f, GO[1].transform.position, 14f, 3f);
		
		CutScene_ContComp.Sound[0].Play();
		CutScene_ContComp.Music[0].Play();
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Partner_Sound_Play (26);
		
		yield return new WaitForSeconds(20f);
		CutScene_ContComp.Elements_Act[SimpleGO_ID].SetActive(false);
	}
	
	public void NeedToToilet () 
	{
		CutScene_ContComp.Partner_Sound_Play (24);
	}
	//-------------------------------------------------------------------
	
	IEnumerator AboutTonnel () 
	{
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Partner_Sound_Play (43);
	}
	
	IEnumerator YouAreReady () 
	{
		CutScene_ContComp.Partner_Sound_Play (17);
		
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Partner_Sound_Play (18);
	}
	//-------------------------------------------------------------------
	
	IEnumerator CarBroken () 
	{
		// GO[0]'s box collider turns on at 11 s and extra task 2 is set. The controller's check
		// follows 2 s later.
		CutScene_ContComp.CarBroken ();
		Sound_GO_Simple.Play();
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Partner_Sound_Play (48);
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Partner_Sound_Play (49);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Partner_Sound_Play (50);
		
		GO[0].GetComponent <BoxCollider>().enabled = true;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [2] = 1;
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.CarCheck_Predoh ();
	}
	
	public void TalkAboutSCP_Look () 
	{
		// Speaks only when quest item 15 is missing and GO[0] is active.
		if (!Player_Controller.InventarController.Items_Quest [15] && GO[0].activeSelf) 
		{
			CutScene_ContComp.Partner_Sound_Play (53);
		}
	}
	
	IEnumerator TalkAboutSCP_Dron () 
	{
		// In demo mode, a 2 s wait and an inventory GUI check come before the 7 s wait. The mind
		// button is hidden before thought 23.
		if (!Player_Controller.InventarController.Items_Quest [15] && !GO[1].GetComponent <Animator>().enabled) 
		{
			CutScene_ContComp.Partner_Sound_Play (54);
			
			if (Player_Controller.Menu_Script.DemoMenuGO.gameObject.activeSelf) 
			{
				yield return new WaitForSeconds(2f);
				CutScene_ContComp.CheckInventarGUI ();
			}
			
			yield return new WaitForSeconds(7f);
			
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button.enabled = false;
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Button_Text.enabled = false;
			
			CutScene_ContComp.Dorveno_Mind (23, 0);
		}
	}
	//-------------------------------------------------------------------
	
	IEnumerator StairsStart_Home () 
	{
		// Manual takeover like Uni_Player_TargetOn but without the hands trigger. SmallGodMode
		// lasts 6 s, the stairs ToolAction starts at 2 s, and control is not given back here.
		Player_Controller.SmallGodMode = true;
		Player_Controller.SitState = false;
		Player_Controller.InventarDorvenoOff ();
		
		GO[3].GetComponent <Animator>().enabled = true;
		
		Player_Controller.controller.enabled = false;
		Player_Controller.PlayerPoseTarget = GO[0].transform;
		Player_Controller.CameraTarget = GO[1].transform;
		
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.InventarController.CanInventar = false;
		
		Player_Controller.CameraLerpSpeed = 2f;
		Player_Controller.PoseLerpSpeed = 2f;
		Player_Controller.CameraControl = false;
		Player_Controller.PlayerPoseControl = false;
		
		GO[6].GetComponent <AudioSource>().Play();
		CutScene_ContComp.Elements_Act[60].SetActive(true);
		GO[7].SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		GO[4].GetComponent <AudioSource>().Play();
		
		yield return new WaitForSeconds(1.5f);
		
		ToolAction _Stairs = GO[2].GetComponent <ToolAction>();
		_Stairs.Player_Controller = Player_Controller;
		_Stairs.StairsStart ();
		
		yield return new WaitForSeconds(4f);
		
		GO[5].SetActive(true);
		Player_Controller.SmallGodMode = false;
		
		yield return new WaitForSeconds(4f);
		
		GO[8].SetActive(true);
		CutScene_ContComp.HomeRandomSounds_Mute_Off ();
	}
	//-------------------------------------------------------------------
	
	IEnumerator Spawn_SCP_Bot_BeforeCut () 
	{
		// The pose is taken over at 0.5 s and the camera at 1.5 s. Then the screen goes black and
		// the bot spawns while it is dark.
		CutScene_ContComp.Sound[0].Play();
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp");
		Player_Controller.PlayerPoseTarget = GO[2].transform;
		Player_Controller.CameraTarget = GO[3].transform;
		Player_Controller.InventarDorvenoOff ();
		
		Player_Controller.controller.enabled = false;
		Player_Controller.PlayerPoseControl = false;
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.InventarController.CanInventar = false;
		
		Player_Controller.CameraLerpSpeed = 0.4f;
		Player_Controller.PoseLerpSpeed = 0.4f;
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CameraControl = false;
		GO[3].GetComponent <Animator>().enabled = true;
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.BlackScreen_Global_Start (25f);
		
		yield return new WaitForSeconds(0.5f);
		
		CutScene_ContComp.Spawn_SCP_Bot_Cut ();
		CutScene_ContComp.Scene_Loaded.Menu_Script.BlackScreen_Global_End (0.6f);
	}
	
	/// <summary>
	/// Public way in that gives control back and starts the bot fight.
	/// </summary>
	public void Spawn_SCP_Bot_FromTimeline () 
	{
		Uni_Player_Def ();
		StartCoroutine (Spawn_SCP_Bot());
	}
	
	/// <summary>
	/// Bot 0 is activated at 1.2 times its current scale and set to hard-target the player, whose
	/// enemy gauge is linked to it.
	/// </summary>
	IEnumerator Spawn_SCP_Bot () 
	{
		if (CutScene_ContComp.SCP_Door) 
		{
			Base_Door_Script _ScpDoor = CutScene_ContComp.Elements_Act[65].GetComponent <Base_Door_Script>();
			_ScpDoor.Open = 0;
			_ScpDoor.CloseID = 1;
			_ScpDoor.LoadState_Slow ();
		}
		
		GameObject _Bot = CutScene_ContComp.SpawnController.Bot_List[0];
		
		_Bot.SetActive(true);
		_Bot.transform.localScale = _Bot.transform.localScale * 1.2f;
		
		Buratino_Controller _BotController = _Bot.GetComponent <Buratino_Controller>();
		
		Player_Controller.InventarController.SetEnemyShkala (_BotController);
		_BotController.Hard_Target = Player_Controller.gameObject.transform;
		_BotController.Hard_Target_Mode_On ();
		
		CutScene_ContComp.Elements_Act[2].GetComponent <Animator>().SetTrigger ("Close");
		
		// The previous lock-trigger state and door CloseID are stored on the controller before
		// they are overwritten.
		CutScene_ContComp.DoorLockTriggerState_Cash = CutScene_ContComp.Elements_Act[26].GetComponent <BoxCollider>().enabled;
		
		Base_Door_Script _Door = CutScene_ContComp.Elements_Act[20].GetComponent <Base_Door_Script>();
		CutScene_ContComp.DoorState_Cash = _Door.CloseID;
		_Door.CloseID = 1;
		_Door.Open = 0;
		_Door.LoadState_Slow ();
		
		CutScene_ContComp.Elements_Act[26].GetComponent <BoxCollider>().enabled = false;
		CutScene_ContComp.Elements_Act[28].GetComponent <BoxCollider>().enabled = true;
		CutScene_ContComp.Elements_Act[29].GetComponent <BoxCollider>().enabled = false;
		
		CutScene_ContComp.Elements_Act[30].SetActive(false);
		CutScene_ContComp.Elements_Act[31].SetActive(true);
		
		CutScene_ContComp.Car_Component_2.gameObject.SendMessage ("SnowEffect_On_Fast");
		
		CutScene_ContComp.Music[1].Play();
		CutScene_ContComp.Music[1].GetComponent <Sound_FadeLevel>().SoundOn = true;
		
		yield return new WaitForSeconds(1f);
		
		// If neither the tool nor the drone is out, the player raises an item after 1 s.
		if (!Player_Controller.InventarController.ToolState && !Player_Controller.InventarController.DronState) 
		{
			Player_Controller.InventarController.UpItemTake ();
		}
		
		yield return new WaitForSeconds(1f);
		
		// The partner line plays only while SCP_BattleScene is 1 or less.
		if (CutScene_ContComp.Scene_Loaded.Menu_Script.SCP_BattleScene <= 1) 
		{
			CutScene_ContComp.Partner_Sound_Play (5);
		}
		
		yield return new WaitForSeconds(1f);
		
		_BotController.Hard_Target_Mode = false;
		
		yield return new WaitForSeconds(4f);
		
		CutScene_ContComp.Music[1].GetComponent <Sound_FadeLevel>().SoundOn = false;
		
		yield return new WaitForSeconds(3f);
		
		CutScene_ContComp.Elements_Act[44].SetActive(true);
	}
	//-------------------------------------------------------------------
	
	IEnumerator ReplicantTestVideo () 
	{
		// Shows element 25 and hides element 33.
		CutScene_ContComp.Elements_Act[25].SetActive(true);
		CutScene_ContComp.Elements_Act[33].SetActive(false);
		
		yield return new WaitForSeconds(1f);
	}
	
	/// <summary>
	/// The timeline camera is on for 17.5 s, with a second hands trigger halfway through. Element
	/// 8's collider turns on at the end.
	/// </summary>
	IEnumerator MuraveyChainPodval () 
	{
		Player_Controller.InventarDorvenoOff ();
		Player_Controller.CameraLerpSpeed = 0.4f;
		Player_Controller.PoseLerpSpeed = 0.4f;
		
		CutScene_ContComp.Elements_Act[6].SetActive(true);
		CutScene_ContComp.Elements_Act[7].SetActive(true);
		CutScene_ContComp.CameraInTimeline_On ();
		
		Uni_Player_TargetOn ();
		CutScene_ContComp.director[3].Play();
		GO[2].SetActive(true);
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp2");
		
		yield return new WaitForSeconds(2f);
		
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.CameraLerpSpeed = 4f;
		Player_Controller.PoseLerpSpeed = 4f;
		
		yield return new WaitForSeconds(7.5f);
		
		Player_Controller.HandsGlobalAnim.SetTrigger ("Hands_StartControlLerp2");
		
		yield return new WaitForSeconds(7.5f);
		
		Uni_Player_Def ();
		CutScene_ContComp.CameraInTimeline_Off ();
		CutScene_ContComp.director[3].Stop();
		CutScene_ContComp.Elements_Act[7].SetActive(false);
		CutScene_ContComp.Elements_Act[8].GetComponent <BoxCollider>().enabled = true;
	}
	
	IEnumerator TalkAbout_Transporter () 
	{
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.director[4].Play();
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Partner_Sound_Play (62);
		
		yield return new WaitForSeconds(15f);
		Sound_GO_Simple.Play();
	}
	//-------------------------------------------------------------------
	
	IEnumerator AstralSCP_Voice1 () 
	{
		// Turns GO[0]'s box collider on, then shows subtitle 16 after 0.5 s.
		GO[0].GetComponent <BoxCollider>().enabled = true;
		
		yield return new WaitForSeconds(0.5f);
		CutScene_ContComp.Subtitles_Uni (16, 0);
	}
	
	IEnumerator AstralSCP_Voice2 () 
	{
		CutScene_ContComp.Elements_Act[64].SetActive(true);
		CutScene_ContComp.Elements_Act[63].SetActive(false);
		
		yield return new WaitForSeconds(2.5f);
		CutScene_ContComp.Subtitles_Uni (17, 0);
		
		yield return new WaitForSeconds(6.5f);
		CutScene_ContComp.DorvenoText (19);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Partner_Sound_Play (71);
		CutScene_ContComp.Elements_Act[44].SetActive(false);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.DorvenoText (20);
	}
	
	/// <summary>
	/// Resets the robot-kill checker on GO[3] before the tunnel starts. Needs an AudioSource on
	/// this object.
	/// </summary>
	IEnumerator EnterTunnel () 
	{
		CheckKillRobot _Check = GO[3].GetComponent <CheckKillRobot>();
		_Check.RobotDead = false;
		_Check.MusicTime_Low = false;
		_Check.MusicTime_Up = true;
		
		gameObject.GetComponent <AudioSource>().Play();
		CutScene_ContComp.InTunnel_SCP (1);
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Dron_Zahvat ();
	}
	//-------------------------------------------------------------------
	
	IEnumerator Dialog_Sleeper () 
	{
		// Setting Subtitles_Poryadok to 1 stops ID 135 from playing later.
		CutScene_ContComp.Subtitles_Poryadok = 1;
		CutScene_ContComp.DorvenoText (9);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Partner_Sound_Play (30);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.DorvenoText (10);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (31);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (32);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (33);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (34);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (35);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Partner_Sound_Play (36);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Barmen () 
	{
		// Timeline scene: the partner waits, GO[2]'s camera goes to the controller and director 5
		// plays. The skip button appears at 8.8 s and subtitles 38 and 39 at 11.8 and 16.8 s.
		// BarmenSceneEnd gives control back later.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI ();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.PlayerBusy = true;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanInventar = false;
		
		PartnerWait ();
		
		CutScene_ContComp.Music[3].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		CutScene_ContComp.Elements_Act[22].GetComponent <BoxCollider>().enabled = true;
		
		CutScene_ContComp.CameraInTimeline = GO[2].gameObject.GetComponent <Camera>();
		CutScene_ContComp.Elements_Act[23].GetComponent <Animator>().SetTrigger ("BarmenStart");
		
		yield return new WaitForSeconds(0.5f);
		
		CutScene_ContComp.director[5].Play();
		
		yield return new WaitForSeconds(0.3f);
		
		Player_Controller.CameraLerpSpeed = 0.4f;
		Player_Controller.PoseLerpSpeed = 0.4f;
		
		CutScene_ContComp.CameraInTimeline_On ();
		Uni_Player_TargetOn ();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.SitState = false;
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.CameraLerpSpeed = 1f;
		Player_Controller.PoseLerpSpeed = 1f;
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.CameraLerpSpeed = 2f;
		Player_Controller.PoseLerpSpeed = 2f;
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Ach_Activation (23, 0f);
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.SkipButton_Barmen (1);
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Subtitles_Uni (38, 1);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Subtitles_Uni (39, 1);
	}
	
	/// <summary>
	/// Passes through to the controller's DronMeetBot.
	/// </summary>
	public void DronMeetBot () 
	{
		CutScene_ContComp.DronMeetBot ();
	}
	
	public void TaskCepochka () 
	{
		// Sets extra task 17 and thought 3 only when quest item 4 is missing.
		if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest [4]) 
		{
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [17] = 1;
			CutScene_ContComp.Dorveno_Mind (3, 0);
		}
	}
	
	/// <summary>
	/// DrinkBarmen, ShokoBarmen, ScaryBarmen and FinalBarmen are public ways into the bar scene's
	/// subtitle sets; FinalBarmen also ends the scene.
	/// </summary>
	public void DrinkBarmen () 
	{
		StartCoroutine (DrinkBarmenCorut());
	}
	//-------------------------------------------------------------------
	
	IEnumerator DorvenoMindMinaLipuchka () 
	{
		// Thought 16 comes 4 s after entry.
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Dorveno_Mind_Uni (16, 0);
	}
	
	/// <summary>
	/// Dorveno text 14, thought 16, the transmission guide and the inventory GUI check at 2, 5, 9
	/// and 13 s.
	/// </summary>
	IEnumerator DorvenoMindMinaLipuchkaTest () 
	{
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.DorvenoText (14);
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Dorveno_Mind_Uni (16, 0);
		
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CarTransmission_Gide ();
		
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.CheckInventarGUI ();
	}
	
	/// <summary>
	/// Turns off element 34's water reflection 0.3 s after entry.
	/// </summary>
	IEnumerator SCPWaterOFF () 
	{
		yield return new WaitForSeconds(0.3f);
		CutScene_ContComp.Elements_Act[34].GetComponent <MirrorReflection_Water>().enabled = false;
	}
	//-------------------------------------------------------------------
	
	IEnumerator DrinkBarmenCorut () 
	{
		// Subtitles 40, 41 and 42 at 0, 5 and 11 s.
		CutScene_ContComp.Subtitles_Uni (40, 1);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Subtitles_Uni (41, 1);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Subtitles_Uni (42, 1);
	}
	
	public void ShokoBarmen () 
	{
		StartCoroutine (ShokoBarmenCorut());
	}
	
	IEnumerator ShokoBarmenCorut () 
	{
		// The two waits add up to a 13 s gap before subtitle 46.
		CutScene_ContComp.Subtitles_Uni (43, 1);
		
		yield return new WaitForSeconds(9f);
		
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Subtitles_Uni (46, 1);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Subtitles_Uni (47, 1);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Subtitles_Uni (48, 1);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Subtitles_Uni (49, 1);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Subtitles_Uni (50, 1);
		
		yield return new WaitForSeconds(7f);
		CutScene_ContComp.Subtitles_Uni (51, 1);
	}
	
	public void ScaryBarmen () 
	{
		StartCoroutine (ScaryBarmenCorut());
	}
	
	IEnumerator ScaryBarmenCorut () 
	{
		// Subtitles 52 to 56 over 25 s.
		CutScene_ContComp.Subtitles_Uni (52, 1);
		
		yield return new WaitForSeconds(6f);
		CutScene_ContComp.Subtitles_Uni (53, 1);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.Subtitles_Uni (54, 1);
		
		yield return new WaitForSeconds(7f);
		CutScene_ContComp.Subtitles_Uni (55, 1);
		
		yield return new WaitForSeconds(7f);
		CutScene_ContComp.Subtitles_Uni (56, 1);
	}
	
	public void FinalBarmen () 
	{
		StartCoroutine (FinalBarmenCorut());
	}
	
	IEnumerator FinalBarmenCorut () 
	{
		// Hides the skip button and ends the scene after 18 s.
		CutScene_ContComp.SkipButtonOff ();
		CutScene_ContComp.Subtitles_Uni (57, 1);
		
		yield return new WaitForSeconds(8f);
		CutScene_ContComp.Subtitles_Uni (58, 1);
		
		yield return new WaitForSeconds(10f);
		BarmenSceneEnd ();
	}
	
	public void BarmenSceneEnd () 
	{
		// Gives back inventory and control, turns off the timeline camera and hides the bar model.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanInventar = true;
		
		Uni_Player_Def ();
		CutScene_ContComp.CameraInTimeline_Off ();
		CutScene_ContComp.BarmenModelOff ();
	}
	//-------------------------------------------------------------------
	
	public void PechkaTask () 
	{
		CutScene_ContComp.Partner_Sound_Play (7);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[24] = 0;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[26] = 1;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [9] = 1;
	}
	
	IEnumerator AfterBarmen () 
	{
		// Removes quest item 14 and its second value before the closing lines.
		CutScene_ContComp.Elements_Act[20].SetActive(false);
		CutScene_ContComp.Elements_Act[37].SetActive(true);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Items_Quest[14] = false;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.Items_Quest_2Var[14] = 0;
		
		CutScene_ContComp.Partner_Sound_Play (43);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.DorvenoText (0);
		
		yield return new WaitForSeconds(5f);
		CutScene_ContComp.DorvenoText (1);
		
		yield return new WaitForSeconds(7f);
		CutScene_ContComp.Partner_Sound_Play (44);
	}
	//-------------------------------------------------------------------
	
	IEnumerator OblomkyWarning () 
	{
		// Skips the warnings if a partner sound is already playing 1 s in.
		Player_Controller.HardJump_noDamage(1f);
		Player_Controller.Player_SoundController.Jump_End(1, 0.7f);
		
		yield return new WaitForSeconds(1f);
		
		if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying) 
		{
			CutScene_ContComp.Partner_Sound_Play (57);
			
			yield return new WaitForSeconds(9f);
			CutScene_ContComp.Partner_Sound_Play (59);
		}
	}
	
	IEnumerator Groza () 
	{
		// Shows GO[0] for 6 s, with a sound from Sound_GO[0].
		yield return new WaitForSeconds(0.6f);
		
		Sound_GO[0].GetComponent <AudioSource>().Play();
		GO[0].SetActive(true);
		
		yield return new WaitForSeconds(6f);
		GO[0].SetActive(false);
	}
	
	IEnumerator DispetcherTalk () 
	{
		yield return new WaitForSeconds(4f);
		CutScene_ContComp.Elements_Act[17].SetActive(true);
	}
	
	public void MusicLowTolevel () 
	{
		// Works only on an ID 167 trigger, because Update checks that ID.
		Sound_Low = true;
	}
	//-------------------------------------------------------------------
	
	IEnumerator SCP_MetallHit () 
	{
		// After 1.2 s sets music 1 to 0.7, plays the hit sound, shows GO[0] and shakes the camera.
		yield return new WaitForSeconds(1.2f);
		
		CutScene_ContComp.Music[1].volume = 0.7f;
		Sound_GO_Simple.Play();
		GO[0].SetActive(true);
		Player_Controller.MouseLook.CameraHit_Noise (2f);
	}
	
	IEnumerator DadWorkVent () 
	{
		// Slows walking to 0.6; this coroutine does not set it back.
		Player_Controller.Walk_Speed_Base = 0.6f;
		
		yield return new WaitForSeconds(0.6f);
		Sound_GO[0].GetComponent <AudioSource>().Play();
	}
	
	public void PlotinaTask () 
	{
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [13] = 1;
	}
	
	public void BattleMusic_Off () 
	{
		// Lowers the battle score by 20 when it is 1 or more.
		if (CutScene_ContComp.Battle_Score >= 1) 
		{
			CutScene_ContComp.Battle_Score_Minus (20);
		}
	}
	//-------------------------------------------------------------------
	
	IEnumerator EscalatorComment () 
	{
		// Thought 17 and extra task 7.
		Player_Controller.CutSceneController.Dorveno_Mind (17, 0);
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State [7] = 1;
		
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator SpawnDog_Road8_1 () 
	{
		// Music 2 at 2 s is the only effect; the later waits change nothing.
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Music[2].Play();
		
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator PanoramaCity () 
	{
		// Starts music 7.
		CutScene_ContComp.Music[7].Play();
		
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator SpawnDog_Road8_2 () 
	{
		// Bot 4 heads for element 13 for 5 s before its normal behaviour takes over.
		Spider_Enemy _Dog = CutScene_ContComp.SpawnController.Bot_List_Simple[4].GetComponent <Spider_Enemy>();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[4].SetActive(true);
		_Dog.HardTarget_Mode = true;
		_Dog.HardTarget = CutScene_ContComp.Elements_Act[13].transform;
		
		yield return new WaitForSeconds(5f);
		
		_Dog.HardTarget_Mode = false;
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Spawn_Drone2 ()
	{
		// Bots 5 and 6 spawn 1 s apart, locked on and shooting. Bot 6 may lose the player from 9
		// s.
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].GetComponent <Spider_Enemy>().CanLost = false;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].GetComponent <Spider_Enemy>().LookDetect ();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].GetComponent <Spider_Enemy>().CanLost = false;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].GetComponent <Spider_Enemy>().LookDetect ();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.CutSceneController.Partner_UinversalVoice (32);
		
		yield return new WaitForSeconds(1f);
		
		yield return new WaitForSeconds(6f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].GetComponent <Spider_Enemy>().CanLost = true;
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Spawn_Drone3 ()
	{
		// Lights 17 and 18 dim to 0.3, then to 0.2 when the second drone spawns at 1 s.
		CutScene_ContComp.Elements_Act[17].GetComponent <Light>().intensity = 0.3f;
		CutScene_ContComp.Elements_Act[18].GetComponent <Light>().intensity = 0.3f;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[7].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[7].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[7].GetComponent <Spider_Enemy>().CanLost = false;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[7].GetComponent <Spider_Enemy>().LookDetect ();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[7].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		
		
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[8].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().CanLost = false;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().LookDetect ();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		
		CutScene_ContComp.Elements_Act[17].GetComponent <Light>().intensity = 0.2f;
		CutScene_ContComp.Elements_Act[18].GetComponent <Light>().intensity = 0.2f;
		
		CutScene_ContComp.Music[5].Play();
		
		Player_Controller.InventarController.Tasks_Add_State[14] =1;
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator DeadCitySpawn_Drone1 ()
	{
		// On difficulty 2, a third drone follows 20 s after the second.
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().CanLost = true;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().LookDetect ();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[0].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		
		CutScene_ContComp.Music[5].Play();
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().CanLost = true;
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().LookDetect ();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[1].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		
		if (CutScene_ContComp.DifID == 2) 
		{
			yield return new WaitForSeconds(20f);
			
			CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
			
			CutScene_ContComp.SpawnController.Bot_List_Simple[8].SetActive(true);
			CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().CanLost = true;
			
			CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().LookDetect ();
			
			CutScene_ContComp.SpawnController.Bot_List_Simple[8].GetComponent <Spider_Enemy>().Komar_Shoot = true;
		}

	}
	//-------------------------------------------------------------------
	
	IEnumerator DeadCitySpawn_Dogs ()
	{
		
		// Battle_Score matches the number of bots spawned below: 3 on difficulty 2, 2 otherwise.
		if (CutScene_ContComp.DifID == 2) 
		{
			CutScene_ContComp.Battle_Score = 3;
		}
		
		else
		{
			CutScene_ContComp.Battle_Score = 2;
		}
		
		CutScene_ContComp.Battle_ID = 4;
		
		CutScene_ContComp.Music[2].Play();
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].SetActive(true);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
		CutScene_ContComp.SpawnController.Bot_List_Simple[5].GetComponent <Spider_Enemy>().LookDetect ();
		
		yield return new WaitForSeconds(0.6f);
		
		CutScene_ContComp.SpawnController.Bot_List_Simple[6].SetActive(true);
		
		yield return new WaitForSeconds(0.6f);
		
		if (CutScene_ContComp.DifID == 2) 
		{
			CutScene_ContComp.SpawnController.Bot_List_Simple[7].SetActive(true);
			
			CutScene_ContComp.SpawnController.Bot_List_Simple[7].GetComponent <Spider_Enemy>().FastLookUs (Player_Controller.PlayerCamera_TR, Player_Controller);
			CutScene_ContComp.SpawnController.Bot_List_Simple[7].GetComponent <Spider_Enemy>().LookDetect ();
		}
		
		
	}
	//-------------------------------------------------------------------
	
	IEnumerator CommentAboutMineField ()
	{
		// Difficulty 0 gets a 2 s trail, the others 1.5 s.
		CutScene_ContComp.Music[6].Play();

		Player_Controller.InventarController.Tasks_Add_State[15] = 1;
		
		if (CutScene_ContComp.DifID == 0) 
		{
			Player_Controller.PlayerTrail_LongTime (2f);
		}
		
		else
		{
			Player_Controller.PlayerTrail_LongTime (1.5f);
		}
		
		CutScene_ContComp.Dorveno_Mind (4, 0);
		
		yield return new WaitForSeconds(5f);
		
		CutScene_ContComp.Dorveno_Mind (5, 0);
	}
	//-------------------------------------------------------------------
	
	IEnumerator MuhomorParnterComment ()
	{
		// The controller on GO[2] goes to GO[1] with glitch detection and effect off, and GO[2] is
		// hidden after 6.5 s.
		GO[3].SetActive(true);
		
		GO[2].GetComponent <Buratino_Controller>().Hard_Target = GO[1].transform;
		GO[2].GetComponent <Buratino_Controller>().Hard_Target_Mode = true;
		GO[2].GetComponent <Buratino_Controller>().Detect_Alert_Glitch = false;
		GO[2].GetComponent <Buratino_Controller>().GlitchEffect_Can = false;
		
		Player_Controller.Fast_Fog_Blur_Off ();
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat ("DamagedWalk", 0f);
		
		CutScene_ContComp.Music[0].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		yield return new WaitForSeconds(0.5f);
		
		Sound_GO[0].GetComponent <AudioSource>().Play();
		CutScene_ContComp.Muhomor_Field_Start1 ();
		
		yield return new WaitForSeconds(0.3f);
		CutScene_ContComp.Sound[3].Play();
		yield return new WaitForSeconds(2.7f);
		
		CutScene_ContComp.Partner_Sound_Play (3);
		
		CutScene_ContComp.SpawnController.Bot_List[0].SetActive(true);
		CutScene_ContComp.SpawnController.Bot_List[1].SetActive(true);
		
		yield return new WaitForSeconds(3f);
		
		GO[2].SetActive(false);
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator CascadeGlitch ()
	{
		// Four glitches at 0, 1, 2.5 and 5.5 s.
		Player_Controller.Pixelation_Glitch_Sound (0);
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.Pixelation_Glitch_Sound (0);
		
		yield return new WaitForSeconds(1.5f);
		
		Player_Controller.Pixelation_Glitch_Sound (0);
		
		yield return new WaitForSeconds(3f);
		
		Player_Controller.Pixelation_Glitch_Sound (0);
	}
	//-------------------------------------------------------------------
	
	IEnumerator Spider_Spawn_Podval ()
	{
		// Spiders 4 and 5 spawn 1.5 s after entry.
		yield return new WaitForSeconds(1.5f);
		
		CutScene_ContComp.Spider_Spawn (4);
		CutScene_ContComp.Spider_Spawn (5);
	}
	//-------------------------------------------------------------------
	
	IEnumerator ScoolSaspens ()
	{
		// Sound 2, then music 2 after 2.2 s.
		CutScene_ContComp.Sound[2].Play();
		yield return new WaitForSeconds(2.2f);
		
		CutScene_ContComp.Music[2].Play();
	}
	
	//-------------------------------------------------------------------
	
	public void DrovaMind ()
	{
	}
	//-------------------------------------------------------------------
	
	IEnumerator AfterHardRiver ()
	{
		// Doubles music 4's fade speed before fading it out.
		CutScene_ContComp.Music[4].gameObject.GetComponent <Sound_FadeLevel>().Sound_Fade_Speed = CutScene_ContComp.Music[4].gameObject.GetComponent <Sound_FadeLevel>().Sound_Fade_Speed * 2f;
		CutScene_ContComp.Music[4].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		yield return new WaitForSeconds(3f);
		
		CutScene_ContComp.Partner_UinversalVoice (35);
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Music[5].Play();
		
		CutScene_ContComp.Elements_Act[7].SetActive(false);
		CutScene_ContComp.Elements_Act[6].SetActive(true);
		
		yield return new WaitForSeconds(1f);

		CutScene_ContComp.Elements_Act[8].SetActive(false);
		CutScene_ContComp.Elements_Act[9].SetActive(true);
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator FloorLukSCP ()
	{
		// Thought 24 after 5 s.
		yield return new WaitForSeconds(5f);
		
		CutScene_ContComp.Dorveno_Mind (24, 0);
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Otorvalis ()
	{
		// Shows element 5, sets the camera distance to 3 and fades music 7.
		CutScene_ContComp.Elements_Act[5].SetActive (true);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Camera_Dist_2Var = 3f;
		
		CutScene_ContComp.Music[7].gameObject.GetComponent <Sound_FadeLevel>().SoundOff = true;
		
		yield return new WaitForSeconds(4f);
		
		if (CutScene_ContComp.Battle_Score >= 1) 
		{
			CutScene_ContComp.Partner_Sound_Play (44);
		}
		
		yield return new WaitForSeconds(3f);
		CutScene_ContComp.Music[8].Play();
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Basa_Night_Final () 
	{
		// Takeover done directly on the menu's player. CameraLerpSpeed doubles from 1 to 2 at 1 s.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.controller.enabled = false;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.CameraControl = false;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PlayerPoseControl = false;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.CameraLerpSpeed = 1f;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PoseLerpSpeed = 2f;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.PlayerPoseTarget = GO[0].transform;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.CameraTarget = GO[1].transform;
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.InventarReset_AllGUI ();
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.InventarController.PlayerBusy = true;
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.SitState = false;
		
		CutScene_ContComp.Sound[8].Play();
		
		GO[0].GetComponent <Animator>().SetTrigger ("StartAnim");
		
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.NightRobotsOff();
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.CameraLerpSpeed = CutScene_ContComp.Scene_Loaded.Menu_Script.Player_Controller.CameraLerpSpeed * 2f;
		
		yield return new WaitForSeconds(6f);
		
		CutScene_ContComp.Elements_Act[52].GetComponent <Animator>().SetTrigger ("Door_Open");
		CutScene_ContComp.Sound[9].Play();
		
		yield return new WaitForSeconds(1f);
		
		CutScene_ContComp.Baza_Night_Fin_Black ();
		yield return new WaitForSeconds(0.4f);
		
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
		
		CutScene_ContComp.Baza_Night_Fin();
		
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator MinaDrone () 
	{
		// The first-time version also turns the camera to GO[2] for 1 s when the player is on foot
		// and not using the drone.
		if (MinaDrone_Music) 
		{
			MinaDrone_Music.Play();
		}
		
		GO[3].GetComponent <MinaDrone>().Player_Controller = Player_Controller;
		GO[3].GetComponent <MinaDrone>().Target_Player = Player_Controller.CameraTarget;
		
		GO[0].SetActive(true);
		
		if (MinaDrone_First) 
		{
			GO[3].GetComponent <Animator>().SetBool ("MinaDronFirst", true);
		}
		
		else
		{
			GO[3].GetComponent <Animator>().SetBool ("MinaDronBaze", true);
		}
		
		yield return new WaitForSeconds(0.2f);
		
		Player_Controller.MouseLook.CameraHit_Noise (2f);
		GO[5].GetComponent <AudioSource>().Play();
		
		if (MinaDrone_First) 
		{
			if (!Player_Controller.InventarController.DronState) 
			{
				if (!Player_Controller.InCar) 
				{
					Player_Controller.CameraControl = false;
					Player_Controller.CameraTarget = GO[2].transform;
					
					yield return new WaitForSeconds(1f);
					
					Player_Controller.CameraControl = true;
				}
			}
			
		}
		
		// A comment value of 0 or less stays silent.
		if (MinaPartnerComment >= 1) 
		{
			yield return new WaitForSeconds(1f);
			Player_Controller.CutSceneController.Partner_UinversalVoice (MinaPartnerComment);
			
			MinaPartnerComment = -1;
		}
	}
	//-------------------------------------------------------------------
	
	IEnumerator SpiderSvalkaMeet () 
	{
		// Sound 2 at 0.07 s, element 44 at 2.07 s.
		yield return new WaitForSeconds(0.07f);
		CutScene_ContComp.Sound[2].Play();
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Elements_Act[44].SetActive(true);
	}
	//-------------------------------------------------------------------
	
	
	IEnumerator PartnerHelpBattle () 
	{
		// After 2 s the partner flies to GO[0] at speed 9. If the fight is still going at 7 s, it
		// sparks for 21 s.
		yield return new WaitForSeconds(2f);
		Partner_Move_Hard (0);
		GO[1].GetComponent <Partner_Dron>().MoveSpeed = 9f;
		
		GO[1].GetComponent <Partner_Dron>().Target_Waiting_Mode = false;
		GO[1].GetComponent <Partner_Dron>().Target_Player_Mode = false;
		GO[1].GetComponent <Partner_Dron>().Target_Player_Mode_RandomOffset = false;
		GO[1].GetComponent <Partner_Dron>().Target_RandomOffset = false;
		
		yield return new WaitForSeconds(5f);
		
		if (!CutScene_ContComp.Elements_Act[22].GetComponent <Spider_Battle_Controller>().SpiderDead && !Player_Controller.DamageController.Dead) 
		{
			CutScene_ContComp.Partner_Sound_Play (38);
			CutScene_ContComp.KomarSpawn_Final_FromTrigger (9);
			
			yield return new WaitForSeconds(2f);
			
			GO[1].SendMessage ("SparkElectro_On");
			
			yield return new WaitForSeconds(20f);
			
			CutScene_ContComp.Elements_Act[42].GetComponent <Animator>().enabled = true;
			
			yield return new WaitForSeconds(1f);
			GO[1].SendMessage ("SparkElectro_Off");
			
			if (!CutScene_ContComp.Elements_Act[22].GetComponent <Spider_Battle_Controller>().SpiderDead && !Player_Controller.DamageController.Dead) 
			{
				CutScene_ContComp.Partner_Sound_Play (39);
			}
			
			yield return new WaitForSeconds(1f);
			
			if (!CutScene_ContComp.Elements_Act[22].GetComponent <Spider_Battle_Controller>().SpiderDead && !Player_Controller.DamageController.Dead) 
			{
				// GO[0] is replaced by GO[3] so that Partner_Move_Hard targets it, and the change
				// stays in the array.
				GO[0] = GO[3];
				Partner_Move_Hard (0);
				
				GO[3].GetComponent <Animator>().enabled = true;
				
				// Example threshold: LifeForShkala 300 gives 200, so PartnerFlyToShkaf2 runs at
				// 200 or less; otherwise Check_2_Shkaf is set.
				if (CutScene_ContComp.Elements_Act[17].GetComponent <Buratino_Controller>().Life <= CutScene_ContComp.Elements_Act[17].GetComponent <Buratino_Controller>().LifeForShkala / 1.5f) 
				{
					CutScene_ContComp.PartnerFlyToShkaf2 ();
				}
				
				else
				{
					CutScene_ContComp.Elements_Act[22].GetComponent <Spider_Battle_Controller>().Check_2_Shkaf = true;
				}
				
				
			}
		}
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator GenaStart ()
	{
		// Music 7, and achievement 31 after 2 s.
		CutScene_ContComp.Music[7].Play();
		
		yield return new WaitForSeconds(2f);
		CutScene_ContComp.Ach_Activation (31, 0f);
	}
	//-------------------------------------------------------------------
	
	IEnumerator MusicSpiders ()
	{
		// Music 12 at 0.6 s, music 13 at 1.6 s.
		yield return new WaitForSeconds(0.6f);
		
		CutScene_ContComp.Music[12].Play();
		yield return new WaitForSeconds(1f);
		CutScene_ContComp.Music[13].Play();
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Sleeper_Act ()
	{
		// Shows GO[1], then the Sleeper_Act trigger at 3.5 s.
		GO[1].SetActive(true);
		
		yield return new WaitForSeconds(0.2f);
		CutScene_ContComp.Sound[15].Play();
		
		yield return new WaitForSeconds(0.3f);
		CutScene_ContComp.Music[15].Play();
		
		yield return new WaitForSeconds(3f);
		GO[0].GetComponent <Animator>().SetTrigger ("Sleeper_Act");
	}
	//-------------------------------------------------------------------
	
	public void DarkMateriaOff () 
	{
		// Starts element 48's animator, hides GO[0] and plays sound 8.
		CutScene_ContComp.Elements_Act[48].GetComponent <Animator>().enabled = true;
		
		GO[0].SetActive(false);
		CutScene_ContComp.Sound[8].Play();
	}
	//-------------------------------------------------------------------
	
	IEnumerator CascadeEtnic () 
	{
		// Walk speed 0.5 for 4.5 s, then 0.7, then 1 at 5 s.
		Player_Controller.Walk_Speed_Base = 0.5f;
		
		yield return new WaitForSeconds(4f);
		
		CutScene_ContComp.Music[13].Play();
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.Walk_Speed_Base = 0.7f;
		
		yield return new WaitForSeconds(0.5f);
		
		Player_Controller.Walk_Speed_Base = 1f;
		
	}
	//-------------------------------------------------------------------
	
	IEnumerator Crow_Fall () 
	{
		// GO[2] appears 1.2 to 3.1 s after the start, because the random 0.6 to 2.5 s delay is
		// added to the fixed 0.6 s.
		float _TimeRand = Random.Range (0.6f, 2.5f);
		
		GO[0].SetActive(true);
		
		yield return new WaitForSeconds(0.6f);
		
		GO[1].SetActive(true);
		
		yield return new WaitForSeconds(_TimeRand);
		
		GO[2].SetActive(true);
	}
	
	//-------------------------------------------------------------------
	
	IEnumerator Dorveno_Iignat ()
	{
		// Voice source 4 is moved to GO[1] before subtitle 14, so the line comes from that
		// position.
		yield return new WaitForSeconds(1.6f);
		
		CutScene_ContComp.VoiceSource[4].gameObject.transform.position = GO[1].transform.position;
		
		
		CutScene_ContComp.Subtitles_Uni(14, 4);
	}
	/// <summary>
	/// Keeps ID 37's hint blocked for 5 s.
	/// </summary>
	IEnumerator MagnitolaEnergy_PauseCorut ()
	{
		MagnitolaEnergy_Pause = true;
		yield return new WaitForSeconds(5f);
		
		MagnitolaEnergy_Pause = false;
	}
	
	/// <summary>
	/// Thought 17 after 2 s, only if the player is alive.
	/// </summary>
	IEnumerator CommentAbout_PhonarLight () 
	{
		yield return new WaitForSeconds(2f);
		
		if (!Player_Controller.DamageController.Dead) 
		{
			CutScene_ContComp.Dorveno_Mind(17, 0);
		}
	}

}
