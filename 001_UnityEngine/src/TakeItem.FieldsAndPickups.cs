/*
 * Holds per-object settings and counters, plus the handlers that run when an item, switch, lift or
 * locker is used. Many handlers follow one pattern: disable this object's BoxCollider so the use
 * cannot fire again, play SoundTake or a Sound entry, toggle ActionGO entries by index, then call
 * into the cutscene controller after timed waits. The player controller is reached along several
 * paths (Player_Controller, Do_Controller.Player_Controller, CutScene_ContComp.Scene_Loaded...).
 * Quest state lives in shared arrays such as Items_Quest and Audio_State, so the ActionGO, Sound
 * and Elements_Act indices must match the scene setup.
 */
using System.Collections;
using UnityEngine;

public partial class TakeItem : MonoBehaviour {
	/// <summary>
	/// Set to 0 when a cassette is taken and to 8 when the first SCP locker opens.
	/// </summary>
	public int             On_State = 1;
	public bool CanSave = true;
	public bool Player_Free = true;
	public float CanCameraMovSpeed = 1;
	private float GamepadPower = 1;
	public int GunPatronInt = 2;
	public int UziPatronInt = 25;
	public int GunPatronIntStart = 2;
	public int UziPatronIntStart = 25;
	public int Socyal_Work = 3;
	public Color Book_GUI_Color = Color.white;
	public int MailText_Password = -1;
	public int Game35MMComment = -1;
	public int KeyClassic_ID = -1;
	/// <summary>
	/// Cached yield instructions: a WaitForSeconds carries no per-use state, so one instance can be
	/// yielded by any number of coroutines instead of allocating a new one for each wait.
	/// </summary>
	private readonly WaitForSeconds wfs_8 = new WaitForSeconds (8f);
	private readonly WaitForSeconds wfs_05 = new WaitForSeconds (0.5f);
	private readonly WaitForSeconds wfs_1 = new WaitForSeconds (1f);
	private readonly WaitForSeconds wfs_01 = new WaitForSeconds (0.1f);
	private readonly WaitForSeconds wfs_03 = new WaitForSeconds (0.3f);
	private readonly WaitForSeconds wfs_15 = new WaitForSeconds (1.5f);

	public bool ToolUp_Text = true;
	public bool Plotina_Ventil_NeedVD = true;

	public int Cerkov_Gate_ID = 1;
	public bool CepochkaTalk = true;
	public bool PartnerCepochkaTalk = true;

	public int Details_Base_ID = 1;
	public float Zashigalka_Level = 1;
	public bool Terminal_NeedCondens = true;
	/// <summary>
	/// Remaining no-power subtitles, shared by Shitok_NoPower_Subtitle and
	/// MetallBox_NoPower_Subtitle: with the default 1, the first use of either shows its line, and
	/// every later use only plays the sound.
	/// </summary>
	public int NoPower = 1;
	public bool CanTerminalControl = true;

	public bool Puzzle_Sborka_NeedRotate = true;
	public float CameraFOV_New = 50f;
	public float GamepadSpeed = 1;
	public float   Puzzle_Rotate_Speed   = 20f;
	public float   PuzzleRaycastTR_Predel        = 0.3f;
	private float PuzzleRaycastTR_PredelY       = 0.3f;
	public bool Puzzle_Sborka_Sit = true;
	public float   RotationTask_Win_Score = 10;
	private float   PuzzleRaycast_Timer           = 0.1f;
	public bool TransmissionGide_Can = true;
	public int NivaCar_TransmissionGide = 2;
	public bool CanGide = true;

	public bool NivaCar_Can_Exit = true;
	public int  Escalator_Controller_FirstAct = 1;
	public int  MedicDoor_Ready = 1;
	public int SCP_Locker_ID = 1;
	public int Car_Toy_Phrase = 1;
	public bool Car_Toy_Can = true;

	public int Door_Glazok_ID = -1;
	[Header (" Subtitles   ________________________________________________________")]
	public int Subtitles = -1;
	public float SubtitlesTimer = 1;
	/// <summary>
	/// One-shot gate for individual comments. Elevator_Podval_Start fires only on 1010, and
	/// SCP_Locker_Act on any value of 1 or more; both reset it to -1 so the line is said once.
	/// </summary>
	public int Subtitles_Individ = -1;
	public int Subtitles_IndividTimer = 1;
	[Header (" Для СОХРАНЕНИЯ ________________________________________________________")]
	public int FactGlavaNumber = 1;
	public int Level_ID  = 1;
	/// <summary>
	/// Plays Sound[0] on every call and then branches on Elevator_Podval_ID to pick the cutscene.
	/// IDs 0, 1, 3 and 4 activate ActionGO[1], and 1, 3 and 4 also clear DronSignal. ID 2 only
	/// starts its cutscene, and ID 0 acts only while ActionGO[0] is active. Any other ID gets only
	/// the sound and the optional comment below.
	/// </summary>
	public void Elevator_Podval_Start(){
		// The comment plays only for IDs other than 2, 3 and 4 while ActionGO[0] is hidden, so ID
		// 0 with ActionGO[0] off gets a remark instead of a ride.
		if(Elevator_Podval_ID != 2 && Elevator_Podval_ID != 3 && Elevator_Podval_ID != 4 && ActionGO[0].gameObject.activeSelf == false && Subtitles_Individ == 1010){
			Player_Controller.CutSceneController.Dorveno_Mind_Start(2);
			Subtitles_Individ = -1;
		}
		Sound[0].Play();
		if(Elevator_Podval_ID == 0 && ActionGO[0].gameObject.activeSelf == true){
			gameObject.tag = "Untagged";
			Player_Controller.CutSceneController.Elevator_Podval_Start();
			ActionGO[1].SetActive(true);
		}
		if(Elevator_Podval_ID == 1){
			gameObject.tag = "Untagged";
			Player_Controller.CutSceneController.Elevator_Podval_GoTo_Partner();
			ActionGO[1].SetActive(true);
			Player_Controller.InventarController.DronSignal = false;
		}
		if(Elevator_Podval_ID == 2){
			gameObject.tag = "Untagged";
			Player_Controller.CutSceneController.Elevator_Podval_Start2();
		}
		if(Elevator_Podval_ID == 3){
			gameObject.tag = "Untagged";
			Player_Controller.CutSceneController.Elevator_Podval_GoTo_Zerkala_RAN();
			ActionGO[1].SetActive(true);
			Player_Controller.InventarController.DronSignal = false;
		}
		if(Elevator_Podval_ID == 4){
			gameObject.tag = "Untagged";
			Player_Controller.CutSceneController.Elevator_To_Tower();
			ActionGO[1].SetActive(true);
			Player_Controller.InventarController.DronSignal = false;
		}
	}
	/// <summary>
	/// The collider is disabled and the inventory locked before the one-second wait, so the capsule
	/// cannot be used again or the inventory opened before MeetPartner_Scene starts.
	/// </summary>
	IEnumerator RAN_Capsula_Act(){
		SoundTake.Play();
		Player_Controller.InventarController.PlayerBusy = true;
		Player_Controller.InventarController.CanInventar = false;
		ActionGO[0].GetComponent<SpriteRenderer>().color = Book_GUI_Color;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		Player_Controller.CutSceneController.Music[6].gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
		yield return wfs_1;
		Player_Controller.CutSceneController.MeetPartner_Scene();
	}
	IEnumerator RAN_Shlem_Act(){
		gameObject.GetComponent<BoxCollider>().enabled = false;
		yield return wfs_1;
	}
	/// <summary>
	/// Marks slot AudioCassetaID of Audio_State as found before counting, so the count includes
	/// this cassette. AudioCasseta_Text_ID then picks a delayed reaction: 1 and 3 comment only when
	/// the partner channel is free, 2 always plays voice 25, and 100 sets Items_Quest[6].
	/// </summary>
	IEnumerator AudioCasseta_Take(){
		ActionGO[0].SetActive(false);
		gameObject.GetComponent<BoxCollider>().enabled = false;
		Sound_Take_Play();
		On_State = 0;
		Player_Controller.Menu_Script.Audio_State[AudioCassetaID] = true;
		int _CasseteInt = Cassete_Check(Player_Controller.Menu_Script);
		// The test is equal to 8, not at least 8, so the achievement fires on the pickup that
		// brings the found count to exactly eight; taking an already-found slot again leaves the
		// count unchanged.
		if(_CasseteInt == 8){
			Player_Controller.CutSceneController.Ach_Activation(10,1);
		}
		// ZapravkaCasseteText is a one-shot flag cleared here, so this reaction runs on the first
		// qualifying pickup only.
		if(ZapravkaCasseteText){
			Player_Controller.CutSceneController.Partner_UinversalVoice(25);
			StartCoroutine(CassetaTextFirst(7));
			ZapravkaCasseteText = false;
		}
		Player_Controller.Menu_Script.SaveController.SaveStats(0,0,0,0,0);
		if(AudioCasseta_Text_ID == 1){
			yield return wfs_1;
			if(Player_Controller.Menu_Script.DemoMenuGO.gameObject.activeSelf && !Player_Controller.CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Partner_Sound.isPlaying){
				StartCoroutine(CassetaText (22));
			}			
		}
		if(AudioCasseta_Text_ID == 2){
			yield return wfs_1;
			Player_Controller.CutSceneController.Partner_UinversalVoice(25);
		}
		if(AudioCasseta_Text_ID == 3){
			yield return wfs_1;
			if(Player_Controller.Player_Controller.SubTextController.Partner_Text.text == ""){
				StartCoroutine(CassetaText (7));
			}
		}
		if(AudioCasseta_Text_ID == 100){
			yield return wfs_1;
			// A count of 2 means this was the second cassette found overall, counting the one just
			// marked.
			if(_CasseteInt == 2){
				StartCoroutine(CassetaTextFirst (7));
			}
			Do_Controller.Player_Controller.InventarController.Items_Quest[6] = true;
		}
	}
	/// <summary>
	/// CassetaText and CassetaTextFirst differ only in the partner voice index (27 versus 25). Both
	/// wait four seconds before showing the Dorveno_Mind line with the given ID.
	/// </summary>
	IEnumerator CassetaText (int _DorvenoID){
		Player_Controller.CutSceneController.Partner_UinversalVoice(27);
		yield return new WaitForSeconds (4f);
		Player_Controller.CutSceneController.Dorveno_Mind(_DorvenoID,0);
	}
	IEnumerator CassetaTextFirst (int _DorvenoID){
		Player_Controller.CutSceneController.Partner_UinversalVoice(25);
		yield return new WaitForSeconds (4f);
		Player_Controller.CutSceneController.Dorveno_Mind(_DorvenoID,0);
	}
	IEnumerator CassetaText_NOT_First (){
		yield return wfs_1;
		Player_Controller.CutSceneController.Partner_UinversalVoice(26);
	}

	/// <summary>
	/// Counts the true entries of Audio_State, e.g. [true, false, true] gives 2; an empty array
	/// gives 0.
	/// </summary>
	public int Cassete_Check(MenuScriptMain _MenuScript){
		int _CasseteInt = 0;
		for (int i_MenuText = 0; i_MenuText < _MenuScript.Audio_State.Length; i_MenuText++){
			if(_MenuScript.Audio_State[i_MenuText]){
				_CasseteInt ++;
			}
		}
		return _CasseteInt;
	}
	/// <summary>
	/// Sets both lerp speeds to 2 and clears SitState before firing CameraFleshkaSet; the take
	/// sound and Elements_Act[25] follow half a second later.
	/// </summary>
	IEnumerator Fleshka_Read_Final_Scene (){
		Do_Controller.Player_Controller.CameraLerpSpeed = 2f;
		Do_Controller.Player_Controller.PoseLerpSpeed = 2f;
		CameraAnimTarget_Uni();
		Do_Controller.Player_Controller.SitState = false;
		Player_Controller.CameraAnimator.SetTrigger("CameraFleshkaSet");
		gameObject.GetComponent<BoxCollider>().enabled = false;
		Player_Controller.CutSceneController.Fleshka_Read_Final_Scene();
		yield return new WaitForSeconds (0.5f);
		Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f,0.2f);
		Player_Controller.CutSceneController.Elements_Act[25].SetActive(true);
	}
	/// <summary>
	/// Runs for about 41 seconds: ActionGO[0] appears at 1 s, _Rainy goes to 0.5 at 21 s, and at 41
	/// s it reaches 1 and ActionGO[2] plus the ActionGO[4] collider are enabled.
	/// </summary>
	IEnumerator Plita_Start(){
		gameObject.GetComponent<BoxCollider>().enabled = false;
		SoundTake.Play();
		ActionGO[3].GetComponent<Animator>().SetTrigger("PlitaOn");
		yield return new WaitForSeconds (1f);
		ActionGO[0].SetActive(true);
		yield return new WaitForSeconds (20f);
		// sharedMaterial edits the material asset itself, so every renderer using it changes too,
		// and in the editor the change persists after play mode.
		ActionGO[1].GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Rainy", 0.5f);
		yield return new WaitForSeconds (20f);
		ActionGO[1].GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Rainy", 1);
		ActionGO[2].SetActive(true);
		ActionGO[4].GetComponent<BoxCollider>().enabled = true;
	}
	public void Shitok_NoPower_Subtitle (){
		Player_Controller.Player_SoundController.NoPowerSound();
		// Without a cutscene controller the subtitle is skipped and the counter kept; the sound
		// still plays.
		if (NoPower >= 1 && Player_Controller.CutSceneController){
			Player_Controller.CutSceneController.Dorveno_Mind_Uni(0,1);
			NoPower --;
		}
	}
	public void MetallBox_NoPower_Subtitle (){
		Player_Controller.Player_SoundController.NoPowerSound();
		if (NoPower >= 1 && Player_Controller.CutSceneController){
			Player_Controller.CutSceneController.Dorveno_Mind_Uni(18,1);
			NoPower --;
		}
	}
	public void NoMesto(){
		Do_Controller.Player_Controller.Player_SoundController.NoPowerSound();
		Do_Controller.Player_Controller.IconNoMesto();
	}
	/// <summary>
	/// Scene timeline: lerp speeds start at 1 and rise to 2 at 0.7 s, and the game is saved at 3.7
	/// s. At 11.7 s the camera returns to default, the cutscene props are swapped and the quest
	/// target moves to TargetForQuest[1].
	/// </summary>
	IEnumerator TakeUziToilet_Scene(){
		Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
		Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
		Do_Controller.Player_Controller.SitState = false;
		Player_Controller.CutSceneController.CameraInTimeline_On();
		gameObject.GetComponent<BoxCollider>().enabled = false;
		CameraAnimTarget_Uni();
		Player_Controller.CutSceneController.director[1].Play();
		yield return new WaitForSeconds (0.7f);
		Player_Controller.CutSceneController.Elements_Act[0].SetActive(true);
		Do_Controller.Player_Controller.CameraLerpSpeed = 2f;
		Do_Controller.Player_Controller.PoseLerpSpeed = 2f;
		yield return new WaitForSeconds (3f);
		Player_Controller.CutSceneController.Save_Trigger_Comp[1].SaveGame();
		yield return new WaitForSeconds (8f);
		CameraDef_Uni();
		Player_Controller.CutSceneController.CameraInTimeline_Off();
		Player_Controller.CutSceneController.Elements_Act[0].SetActive(false);
		Player_Controller.CutSceneController.Elements_Act[1].SetActive(false);
		Player_Controller.CutSceneController.UziDone();
		Player_Controller.CutSceneController.TalkAbout_GorodokA();
		Player_Controller.CutSceneController.Elements_Act[4].GetComponent<BoxCollider>().enabled = true;
		Player_Controller.CutSceneController.Elements_Act[6].SetActive(false);
		Player_Controller.CutSceneController.Elements_Act[7].SetActive(true);
		Player_Controller.CutSceneController.City_Time(1);
		Player_Controller.InventarController.BiperTarget = null;
		Player_Controller.InventarController.BiperTarget = Player_Controller.CutSceneController.TargetForQuest[1];
	}
	/// <summary>
	/// Without the card, the port comments once (CardPortText is cleared), disables itself for 7 s,
	/// then re-enables so the player can try again. With the card, the gate opens after 0.7 s and
	/// the card is consumed only after the full wait, about 7.7 s, with the collider left off.
	/// </summary>
	IEnumerator CardPort_Set(){
		if(Do_Controller.Player_Controller.CutSceneController.CardHave == false && CardPortText){
			Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(10);
			CardPortText = false;
		}
		if(Do_Controller.Player_Controller.CutSceneController.CardHave){
			ActionGO[2].GetComponent<AudioSource>().Play();
			ActionGO[1].GetComponent<SpriteRenderer>().color = Book_GUI_Color;
		}
		gameObject.GetComponent<BoxCollider>().enabled = false;
		if(Do_Controller.Player_Controller.CutSceneController.CardHave){
			Do_Controller.Player_Controller.CutSceneController.FinalGateOpen = true;
			yield return new WaitForSeconds (0.7f);
			ActionGO[0].GetComponent<Animator>().enabled = true;
			ActionGO[0].GetComponent<AudioSource>().Play();
			Do_Controller.Player_Controller.InventarController.BiperTarget = Do_Controller.Player_Controller.CutSceneController.TargetForQuest[1];
			Do_Controller.Player_Controller.CutSceneController.City_Time(2);
		}
		yield return new WaitForSeconds (7);
		if(Do_Controller.Player_Controller.CutSceneController.CardHave == false){
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
		// Clearing CardHave after the re-enable check, not before it, keeps that check from
		// reopening the collider for a card that was just used.
		if(Do_Controller.Player_Controller.CutSceneController.CardHave){
			Do_Controller.Player_Controller.CutSceneController.CardHave = false;
		}
	}
	/// <summary>
	/// CardHave is set before SetActive(false) because deactivating the GameObject stops the
	/// coroutines running on it, so nothing after that line would run.
	/// </summary>
	IEnumerator Card_Take(){
		yield return new WaitForSeconds (0.06f);
		Do_Controller.Player_Controller.CutSceneController.CardHave = true;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Both IDs consume quest item 14 before acting. ID 1 keeps door ActionGO[1] untagged during
	/// the 3 s wait, then sets CloseID to 0, tags it Subject again, and a second later enables the
	/// ActionGO[2] collider. ID 2 starts the water and, 2 s later, the ActionGO[3] animation.
	/// </summary>
	IEnumerator SCP_Locker_Act(){
		if(SCP_Locker_ID == 1){
			if(Do_Controller.Player_Controller.InventarController.Items_Quest[14] == false && Subtitles_Individ >= 1){
				Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind (16);
				Subtitles_Individ = -1;
			}
			if(Do_Controller.Player_Controller.InventarController.Items_Quest[14]){
				Do_Controller.Player_Controller.InventarController.Items_Quest[14] = false;
				ActionGO[1].tag = "Untagged";
				On_State = 8;
				ActionGO[0].SetActive(true);
				SoundTake.Play();
				gameObject.GetComponent<BoxCollider>().enabled = false;
				yield return new WaitForSeconds (3);
				Sound[0].Play();
				ActionGO[1].GetComponent<Base_Door_Script>().CloseID = 0;
				ActionGO[1].tag = "Subject";
				// Puzzle_Win_Sound may be unassigned, so it is checked before playing.
				if(Puzzle_Win_Sound){
					Puzzle_Win_Sound.Play();
				}
				yield return wfs_1;
				ActionGO[2].GetComponent<BoxCollider>().enabled = true;
			}
		}
		if(SCP_Locker_ID == 2){
			if(Do_Controller.Player_Controller.InventarController.Items_Quest[14]){
				Do_Controller.Player_Controller.InventarController.Items_Quest[14] = false;
				SoundTake.Play();
				ActionGO[0].SetActive(true);
				gameObject.GetComponent<BoxCollider>().enabled = false;
				Do_Controller.Player_Controller.CutSceneController.SCP_Water_On();
				yield return new WaitForSeconds (2);
				ActionGO[3].GetComponent<Animator>().enabled = true;
				ActionGO[3].GetComponent<AudioSource>().Play();
			}
		}
	}
	/// <summary>
	/// Restores the end state of SCP_Locker_ID 1 at once, without sounds, waits or touching
	/// Items_Quest; ID 2 has no restore path here.
	/// </summary>
	public void SCP_Locker_Act_Load (){
		if(SCP_Locker_ID == 1){
			ActionGO[0].SetActive(true);
			gameObject.GetComponent<BoxCollider>().enabled = false;
			ActionGO[1].GetComponent<Base_Door_Script>().CloseID = 0;
			ActionGO[2].GetComponent<BoxCollider>().enabled = true;
		}
	}
	IEnumerator Lift_Final_Scene(){
		Sound[0].Play();
		ActionGO[1].SetActive(true);
		gameObject.GetComponent<BoxCollider>().enabled = false;
		yield return wfs_1;
		Sound[1].Play();
		ActionGO[0].GetComponent<Animator>().SetTrigger("Open");
	}
	IEnumerator Lift_Final_Scene2(){
		Sound[0].Play();
		gameObject.GetComponent<BoxCollider>().enabled = false;
		ActionGO[1].SetActive(true);
		Sound[1].Play();
		ActionGO[0].GetComponent<Animator>().SetTrigger("Close");
		yield return new WaitForSeconds (2f);
		Sound[2].Play();
		Sound[3].Play();
		yield return new WaitForSeconds (3f);
		Sound[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
		Do_Controller.Player_Controller.CutSceneController.StartCity_Final();
	}
	IEnumerator CarFastDone_Func(){
		// SendMessage calls Start_Engine on each component of Car_Component's GameObject that
		// defines it.
		Car_Component.SendMessage("Start_Engine");
		StartCoroutine(Garage_CutScene());
		yield return new WaitForSeconds (2f);
	}
	/// <summary>
	/// The score rises only while Sound[3] is silent, so using the beacon again during the sound
	/// restarts it without scoring. The subtitle needs chapter 5, level 1 and a score of at least
	/// 3. The score is not reset here, so every qualifying use after the third shows the subtitle
	/// again.
	/// </summary>
	IEnumerator BabkaMayak_Corut(){
		if(BabkaMayak_Mudozvon){
			if(!Sound[3].isPlaying){
				BabkaMayak_Mudozvon_Score ++;
			}
		}
		Sound[3].Play();
		yield return new WaitForSeconds (0.3f);
		if(!Sound[2].isPlaying){
			Sound[2].Play();
		}
		yield return new WaitForSeconds (0.7f);
		// One second after the use, TargetMayak's position is reported to the Buratino_Controller
		// on Elements_Act[10].
		Do_Controller.Player_Controller.CutSceneController.Elements_Act[10].GetComponent<Buratino_Controller>().BotHear_OtherSound(TargetMayak.position);
		if(BabkaMayak_Mudozvon && Do_Controller.Player_Controller.Menu_Script.FactGlavaNumber == 5 && Do_Controller.Player_Controller.Menu_Script.FactLevelNumber == 1 && BabkaMayak_Mudozvon_Score >= 3){
			yield return new WaitForSeconds (1f);
			Do_Controller.Player_Controller.CutSceneController.Subtitles_Uni(10,3);
		}
	}
	public void Sound_Take_Play(){
		// Detached from this object, so deactivating or destroying it no longer cuts the sound;
		// the source also stays where it is rather than following.
		SoundTake.gameObject.transform.parent = null;
		SoundTake.Play();
	}
	
	IEnumerator Game35MMCommentFunc(int _TextID){
		yield return new WaitForSeconds (2f);
		Player_Controller.CutSceneController.Dorveno_Mind_Uni(_TextID,0);
		Do_Controller.Player_Controller.Player_SoundController.Voice_HMM_Play_Concret(2,0.4f);
	}
	/// <summary>
	/// Waits a second, then turns the flashlight off only if this object's collider is still
	/// enabled.
	/// </summary>
	IEnumerator SetPhonarState(){
		yield return wfs_1;
		if(gameObject.GetComponent<BoxCollider>().enabled){
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PhonarOff();
		}
	}
	IEnumerator MegafonController_Comment(){
		yield return wfs_1;
		Player_Controller.CutSceneController.Dorveno_Mind (26);
	}
	public void AudioUsilitel (){
		Player_Controller.CutSceneController.Dorveno_Mind (11);
	}
	IEnumerator DrinkKofe (){
		gameObject.GetComponent<BoxCollider>().enabled = false;
		ActionGO[2].SetActive(false);
		yield return wfs_1;
		ActionGO[1].GetComponent<ParticleSystem>().Stop();
		ActionGO[1].transform.parent = null;
		ActionGO[0].SetActive(false);
		gameObject.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.4f);
		// Heal is clamped at 100, e.g. 95 becomes 105 and then 100. UpdateHealText runs after the
		// clamp so the display shows the capped value.
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal += 10;
		if(CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal >= 100){
			CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Heal = 100;
		}
		CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.UpdateHealText(1);
		CutScene_ContComp.Ach_Activation(4,1);
	}
	IEnumerator GazBallonOff (){
		yield return new WaitForSeconds (0.4f);
		// Deactivating the object also ends this coroutine, so this must be the last step.
		gameObject.SetActive(false);
	}
}
