/*
 * Flies a drone through its Rigidbody. Update turns keyboard, legacy gamepad or new-input actions
 * into forces and torques scaled by BaseSpeed and BaseSpeed_Rot, and mirrors them onto
 * Hand_Locomotion stick values. A detached Stabilizator follows the drone's position and yaw only,
 * and TR is eased toward it so the body levels out. Once a second the distance to the player sets
 * MagnetPowerAuto, which FixedUpdate uses as a pull-back force, plus the distance text, signal
 * icon and screen glitch. Every 0.1 s it also scans for QR codes ahead and river water below.
 * Start fills in the PlayerController references that most methods use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DronController : MonoBehaviour{

	public Layer_Culling LayerCulling;

	/// <summary>
	/// The two variants differ only in the value written to index 14 of LayerCulling.distance (70
	/// here, 400 below); UpdateDistance is called after each write.
	/// </summary>
	public void Layer_IgnoreLight_Def(){
		LayerCulling.distance[14] = 70;
		LayerCulling.UpdateDistance();
	}

	public void Layer_IgnoreLight_400(){
		LayerCulling.distance[14] = 400;
		LayerCulling.UpdateDistance();
	}


	/// <summary>
	/// One cached wait, reused by every yield in both coroutines.
	/// </summary>
	readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);

	/// <summary>
	/// Seconds of extra upward push left; UpOffsetBoat sets it to 4 and Update counts it down.
	/// </summary>
	public float FlyTimer=0;

	/// <summary>
	/// Latch for the gamepad light button: the light toggles on the first frame the button reads as
	/// not pressed while this is false; this is then set true until a pressed frame clears it.
	/// </summary>
	public bool FlashButtonState;
	public Key_Manager KeyManager;

	public RenderTexture rt;
	public HandLocomotion Hand_Locomotion;

	public bool SpiderOtvlekanie_Mode;
	public float SpiderOtvlekanie_Timer;

	/// <summary>
	/// The lookups must succeed: a scene object named PlayerPrefab with a PlayerController is
	/// required, or GetComponent is called on null.
	/// </summary>
	private void Start(){

		// Without an InputManager, controlsNew stays null, and every new-input branch in Update
		// checks for that.
		if(InputManager.Instance != null){
			controlsNew = InputManager.Instance.controlsNew;
		}
		
		LogoOn();
		Player_Controller = GameObject.Find("PlayerPrefab").GetComponent<PlayerController>();
		Player_TR = Player_Controller.gameObject.transform;
		KeyManager = Player_Controller.KeyManager;
		Hand_Locomotion = Player_Controller.InventarController.Hand_Locomotion;
		Hand_Locomotion.InventarController = Player_Controller.InventarController;
		GUI_Dist_Text = Player_Controller.InventarController.GUI_Dist_Text;
		GUI_Light_Text = Player_Controller.InventarController.GUI_Light_Text;
		Player_Controller.InventarController.Dron_Control = GetComponent<DronController>();

		// Runs only after Player_Controller is assigned, because it reaches into
		// InventarController.
		QR_IconTargetOff();
		
		// Detached so its transform no longer follows a parent; Update rewrites its position and
		// yaw every frame.
		Stabilizator.parent = null;

		CameraLayerChange();
		

		// Pitch and roll are dropped, so the drone starts level: euler (10, 90, 5) becomes (0, 90,
		// 0) on both Stabilizator and TR.
		TR.rotation = Stabilizator.rotation;
		Stabilizator.position = TR.position;
		TR_Stabilizator = TR.eulerAngles;
		TR_Stabilizator.x = 0;
		TR_Stabilizator.z = 0;
		Stabilizator.eulerAngles = TR_Stabilizator;
		TR.rotation = Stabilizator.rotation;

		RotateX = 0;
		RotateY = 0;

		RotateXcash = 0;
		RotateYcash = 0;


	}
	/// <summary>
	/// Zeroing dist and MagnetPowerAuto removes the pull force until the next once-a-second
	/// distance check. The motor stays muted for one second, and the start sound plays after 0.5 s.
	/// </summary>
	private void OnEnable(){
		SoundMotor.mute = true;
		dist = 0;
		MagnetPowerAuto = 0;
		SoundMotor.volume = 0;
		StartCoroutine(SoundMotor_MuteOff());

		CameraLayerChange();
	}

	/// <summary>
	/// OnEnable can run before Start, while Player_Controller may still be unset, hence the null
	/// checks.
	/// </summary>
	void CameraLayerChange(){
		if(Player_Controller && Player_Controller.CutSceneController){
			if(Player_Controller.CutSceneController.ChangeDronLayer){
				DronCamera.gameObject.GetComponent<Layer_Culling>().distance = Player_Controller.CutSceneController.GetComponent<Layer_Culling>().distance;
				DronCamera.gameObject.GetComponent<Layer_Culling>().UpdateDistance();
			}
		}
	}
	void OnDisable(){
		SoundMotor.mute = true;
	}



	/// <summary>
	/// Update calls this every 0.1 s. It only raises the speeds when DronUpgrade is 1 and never
	/// lowers them back.
	/// </summary>
	void CheckUpgrade(){
		if(Player_Controller.InventarController.DronUpgrade == 1){
			BaseSpeed = 3;
			BaseSpeed_Rot = 2.5f;
		}
	}
	IEnumerator SoundMotor_MuteOff(){
		yield return wfs_05;
		Sound_StartMusic.Play();
		yield return wfs_05;
		SoundMotor.mute = false;
	}

	/// <summary>
	/// The pull always points at the player and scales with MagnetPower × MagnetPowerAuto, so a
	/// factor of 0 removes it. Over a river with RiverDetectForce 3, the lift is 18 within 0.2 of
	/// PointCast and 6 farther off.
	/// </summary>
	private void FixedUpdate(){
		RB.AddForce((Player_TR.position-TR.position).normalized * MagnetPower* MagnetPowerAuto);

		if(RiverDetect){
			if(Vector3.Distance(transform.position,PointCast)<=0.2f){
				RB.AddForce(Vector3.up * RiverDetectForce*6);
			}else{
				RB.AddForce(Vector3.up * RiverDetectForce*2);
			}
		}


	}
	/// <summary>
	/// Update calls this every 0.1 s while the drone is active. The forward ray is 2 units long.
	/// Each call on a still-locked QR code adds 0.1 to the timer, so about twenty calls (roughly 2
	/// s of steady aim) unlock it.
	/// </summary>
	public void RaycastFunc(){
		if (Physics.Raycast(TrRaycast.position, TrRaycast.TransformDirection(Vector3.forward), out hit, 2, RaycastlayerMask)){
			if (hit.transform.gameObject.CompareTag("QRCode")){
				
				if(!Player_Controller.Menu_Script.Gallery_State[hit.transform.gameObject.GetComponent<QRCode>()._ID]){


					QRCode_Timer+=0.1f;
					QR_IconPlus();
					if(QRCode_Timer>=2){
						Player_Controller.Menu_Script.Gallery_State[hit.transform.gameObject.GetComponent<QRCode>()._ID]=true;
						Player_Controller.InventarController.QR_DoneSound.pitch = 1.1f;
						Player_Controller.InventarController.QR_DoneSound.volume = 1f;
						Player_Controller.InventarController.QR_DoneSound.clip = Player_Controller.InventarController.QR_DoneSound_Clip[1];
						Player_Controller.InventarController.QR_DoneSound.Play();
						// The new gallery state is saved right away, and the achievement check
						// follows.
						Player_Controller.Menu_Script.SaveController.SaveStats(0,0,0,0,0);
						Player_Controller.Menu_Script.Check_Ach_Gallery();
					}
				}
			}else{
				// Hitting anything that is not a QR code resets progress, just as missing entirely
				// does.
				QR_IconTargetOff();
				QRCode_Timer=0;
			}
		}else{
			QR_IconTargetOff();
			QRCode_Timer=0;
		}


		// PointCast takes the position of the hit object's transform, not the hit point. A hit on
		// anything other than river water leaves RiverDetect and SphereCol as they were; only a
		// miss clears them.
		if(Physics.Raycast(TrRaycastDown.position,Vector3.down, out hit2,0.8f, RaycastlayerMask)){
			PointCast = hit2.transform.position;
			if (hit2.transform.gameObject.CompareTag("RiverWater")){
				RiverDetect = true;
				SphereCol.enabled = true;
			}
		}
		else{
			RiverDetect = false;
			SphereCol.enabled = false;
		}
	}
	/// <summary>
	/// Pitch rises with progress as 0.3 + 0.8 × timer (timer 1.0 gives 1.1). The scale and volume
	/// steps sit in bands 0.2 wide, while the timer moves 0.1 per call, so a band can catch more
	/// than one call and replay the tick.
	/// </summary>
	public void QR_IconPlus(){
		Player_Controller.InventarController.DronQRTarget_1.gameObject.SetActive(true);
		Player_Controller.InventarController.QR_DoneSound.pitch = 0.3f+(QRCode_Timer*0.8f);

		if(QRCode_Timer>=0.3f && QRCode_Timer<=0.5f){
			Player_Controller.InventarController.DronQRTarget_1.localScale = new Vector3(0.013f,0.013f,0.013f);
			Player_Controller.InventarController.QR_DoneSound.volume = 0.3f;
			Player_Controller.InventarController.QR_DoneSound.clip = Player_Controller.InventarController.QR_DoneSound_Clip[0];
			Player_Controller.InventarController.QR_DoneSound.Play();
		}
		if(QRCode_Timer>=0.7f && QRCode_Timer<=0.9f){
			Player_Controller.InventarController.DronQRTarget_1.localScale = new Vector3(0.016f,0.016f,0.016f);
			Player_Controller.InventarController.QR_DoneSound.volume = 0.4f;
			Player_Controller.InventarController.QR_DoneSound.clip = Player_Controller.InventarController.QR_DoneSound_Clip[0];
			Player_Controller.InventarController.QR_DoneSound.Play();
		}
		if(QRCode_Timer>=1.1f && QRCode_Timer<=1.3f){
			Player_Controller.InventarController.DronQRTarget_1.localScale = new Vector3(0.019f,0.019f,0.019f);
			Player_Controller.InventarController.QR_DoneSound.volume = 0.5f;
			Player_Controller.InventarController.QR_DoneSound.clip = Player_Controller.InventarController.QR_DoneSound_Clip[0];
			Player_Controller.InventarController.QR_DoneSound.Play();
		}
		if(QRCode_Timer>=1.5f  && QRCode_Timer<=1.7f){
			Player_Controller.InventarController.DronQRTarget_1.localScale = new Vector3(0.022f,0.022f,0.022f);
			Player_Controller.InventarController.QR_DoneSound.volume = 0.6f;
			Player_Controller.InventarController.QR_DoneSound.clip = Player_Controller.InventarController.QR_DoneSound_Clip[0];
			Player_Controller.InventarController.QR_DoneSound.Play();
		}
		// Reads hit, so it relies on RaycastFunc having just made a QR hit.
		if(QRCode_Timer>=1.9f){
			Player_Controller.InventarController.QR_Done.text = Player_Controller.SubtitlesInterface.UI_Comment[31] + " "+hit.transform.gameObject.GetComponent<QRCode>()._ID+" " + Player_Controller.SubtitlesInterface.UI_Comment[32];
			
			Player_Controller.InventarController.DronQRTarget_1.localScale = new Vector3(0.025f,0.025f,0.025f);

			Player_Controller.InventarController.DronQRTarget_2.gameObject.SetActive(true);

			Player_Controller.InventarController.QR_DoneSound.volume = 1f;
			Player_Controller.InventarController.QR_DoneSound.clip = Player_Controller.InventarController.QR_DoneSound_Clip[0];
			Player_Controller.InventarController.QR_DoneSound.Play();
		}
	}
	/// <summary>
	/// Hides both markers and resets the first one to its base scale of 0.01, the size the bands
	/// above grow from.
	/// </summary>
	public void QR_IconTargetOff(){
		Player_Controller.InventarController.DronQRTarget_1.gameObject.SetActive(false);
		Player_Controller.InventarController.DronQRTarget_2.gameObject.SetActive(false);
		Player_Controller.InventarController.DronQRTarget_1.localScale = new Vector3(0.01f,0.01f,0.01f);

	}

	[Header(" Raycast _____________________________________________________________")]
	RaycastHit hit;
	RaycastHit hit2;
	public LayerMask RaycastlayerMask;
	public Transform TrRaycast;
	public float QRCode_Timer=0;
	public Transform TrRaycastDown;
	public bool RiverDetect;
	public Vector3 PointCast;
	public SphereCollider SphereCol;
	public GameObject WaterPlane;


	[Header(" Sound  _____________________________________________________________")]
	public AudioSource SoundMotor;
	public float _speed;
	float MotorPitch;
	public AudioSource Sound_StartMusic;

	/// <summary>
	/// Integer division gives a third of the screen resolution: 1920×1080 becomes 640×360, with a
	/// 16-bit depth buffer.
	/// </summary>
	public void TextureSizeSet(){
		if(rt){
			UnityEngine.Object.Destroy(rt);
		}
		rt = new RenderTexture(Screen.width/3, Screen.height/3, 16, RenderTextureFormat.ARGB32);
	}



	[Header(" GUI _____________________________________________________________")]
	public TextMesh GUI_Dist_Text;
	public TextMesh GUI_Light_Text;
	public Color ColorNorm;
	public Color ColorNoise;
	[Header("New_Input  ________________________________________________________")]
	New_Input controlsNew;


	IEnumerator InventarPauseCoroutine(){
		yield return wfs_05;
		
	}


	[Header(" Magnet _____________________________________________________________")]
	 private float CollisionTimer=0.2f;

	/// <summary>
	/// MagnetPowerAuto is recomputed once a second in Update from dist and Radius; dist is clamped
	/// to Radius before that.
	/// </summary>
	public float MagnetPower=10;
	public float MagnetPowerAuto=1;
	public float dist=10;
	public float distTimer=1;
	public float Radius=100;
	public float RiverDetectForce=3;

	float RunCash;
	float RotateXcash;
	float RotateYcash;

	float RotationSens;

	public float speedTimerUpdate=0.2f;

	public PlayerController Player_Controller;
	public Transform Player_TR;
	public Rigidbody RB;
	public RenderTexture _ScreenRenderTexture;
	public Camera DronCamera;
	public Camera DronCameraFog;
	public Transform TR;

	public Vector3 TR_Cash;

	public Transform Stabilizator;

	public Vector3 TR_Stabilizator;


	public Dron_Fog DronFog;

	public Material DronScreenMat;

	public GameObject Phonar;

	public BoxCollider Upgrade_Trigger;

	/// <summary>
	/// _LogoLevel 1 shows the logo. LogoOff also binds _ScreenRenderTexture as _MainTex, so the
	/// feed appears as the logo goes away.
	/// </summary>
	public void LogoOn(){
		DronScreenMat.SetFloat("_LogoLevel",1);
	}
	public void LogoOff(){

		DronScreenMat.SetTexture("_MainTex",_ScreenRenderTexture);
		DronScreenMat.SetFloat("_LogoLevel",0);
	}

	/// <summary>
	/// The fog camera is rendered by hand: first after 0.23 s, then every 0.11 s while the drone is
	/// active.
	/// </summary>
	private float FogRenderTimer = 0.23f;

	private void Update(){
		
		if(Player_Controller.InventarController.DronState){
			FogRenderTimer-=Time.deltaTime;
			if(FogRenderTimer<=0){
				CameraFogRender();
				FogRenderTimer = 0.11f;
			}
		}

		// Lift is applied only while at least 0.01 s of FlyTimer remains.
		if(FlyTimer>=0.01f){
			RB.AddForce(transform.up * Time.deltaTime*30);
			FlyTimer-=Time.deltaTime;
		}
		
		// First tick after 0.2 s, then every 0.1 s: speed sample, spider check, upgrade check and
		// raycasts.
		speedTimerUpdate-=Time.deltaTime;

		if(speedTimerUpdate<=0){
			_speed = RB.velocity.magnitude;
			if(SpiderOtvlekanie_Mode && _speed >=1.1f){
				SpiderOtvlekanie();
			}
			CheckUpgrade();

			if(Player_Controller && Player_Controller.InventarController.DronState){
				RaycastFunc();
			}
			speedTimerUpdate = 0.1f;
		}



		// Motor pitch eases toward half the last sampled speed.
		MotorPitch = Mathf.Lerp(MotorPitch, _speed*0.5f, Time.deltaTime*2);
		Sound_Motor();
		distTimer-= Time.deltaTime;
		// Example with Radius 100: dist 40 gives (0.4)² = 0.16, then ×2.5 = 0.4, noise colour and
		// signal icon 0; dist 30 gives 0.09, which drops to 0, normal colour and icon 2. A value
		// between 0.1 and 0.11 keeps its colour and shows icon 1. If MaxDistance is 10 or less,
		// the factor is forced to 0.12 and then becomes 0.3.
		if(distTimer<=0){
			dist = Vector3.Distance(Player_TR.position,TR.position);
			GUI_Dist_Text.text = Player_Controller.InventarController.DronText[0] +" - "+Mathf.Round(dist).ToString("F0");

			string light = Phonar.activeSelf?Player_Controller.SubtitlesInterface.UI_Comment[22]:Player_Controller.SubtitlesInterface.UI_Comment[23];

			GUI_Light_Text.text = Player_Controller.InventarController.DronText[1] +" - "+light;



			if(dist >= Radius){
				dist = Radius;
			}
			MagnetPowerAuto = dist/Radius;
			MagnetPowerAuto*=MagnetPowerAuto;

			if(MaxDistance<=10){
				MagnetPowerAuto = 0.12f;
			}
			if(MagnetPowerAuto <= 0.1f){
				MagnetPowerAuto = 0;
				GUI_Dist_Text.color = ColorNorm;
			}
			if(MagnetPowerAuto >= 0.11f){
				MagnetPowerAuto*=2.5f;
				GUI_Dist_Text.color = ColorNoise;
			}
			

			if(MagnetPowerAuto >= 0.11f){
				DronSignalSet(0);
			}else{
				DronSignalSet(1);
				if(MagnetPowerAuto <= 0.05f)
					DronSignalSet(2);
			}
			

			
			// Uses dist after the clamp to Radius.
			SetScreenGlitch();


			distTimer = 1;
		}

		// Runs even when the drone is inactive, so TR keeps leveling toward the stabilizer's
		// yaw-only rotation.
		TR.rotation = Quaternion.Lerp(TR.rotation,Stabilizator.rotation,Time.deltaTime*0.5f);

		if(Player_Controller.InventarController.DronState){
			if(!Player_Controller.KeyManager.NewGamepadInput){
				if(Input.GetKeyDown(Player_Controller.KeyManager.FlashlightKey) || Input.GetButtonDown(Player_Controller.KeyManager.Flashlight_Gamepad)){
					Phonar.SetActive(!Phonar.activeSelf);
					FlashlightTextSet();
				}
			}else{
				// With the new gamepad input, nothing here runs once the player is dead.
				if(!Player_Controller.DamageController.Dead){
					if(Input.GetKeyDown(Player_Controller.KeyManager.FlashlightKey)){
						Phonar.SetActive(!Phonar.activeSelf);
						FlashlightTextSet();
					}
					// && binds tighter than ||, so this reads as (legacy mode and A not held) or
					// (new mode, controls present and PlayerLight not pressed).
					if(!Player_Controller.KeyManager.New_Input_Mode && !GamePad_Manager.GetButton(CButton.A, PlayerIndex.One) || (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerLight.IsPressed())){
						if(!FlashButtonState){
							Phonar.SetActive(!Phonar.activeSelf);
							FlashlightTextSet();
						}
						FlashButtonState = true;
					}else{
						FlashButtonState = false;
					}
					if(!Player_Controller.InventarController.InventarOn){
						if(!Player_Controller.KeyManager.New_Input_Mode){
							// The keyboard mapping depends on the mode: normally Shift is up and
							// Ctrl is down; in SimpleControl, Ctrl is up and Space is down.
							// Triggers count past 0.4.
							if(GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.One)>=0.4f || (!Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.LeftShift)||(Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.LeftControl)))){
								UpMove();
							}
							if(GamePad_Manager.GetAxis(CAxis.LT, PlayerIndex.One)>=0.4f || (!Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.LeftControl)||(Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.Space)))){
								DownMove();
							}
						}else{
							// PlayerBlock lifts the drone and PlayerAttack lowers it.
							float Button_East = 0;
							float Button_West = 0;
							if(Player_Controller.KeyManager.New_Input_Mode){
								if(controlsNew!=null){
									Button_East = controlsNew.PlayerActions.PlayerAttack.ReadValue<float>();
									Button_West = controlsNew.PlayerActions.PlayerBlock.ReadValue<float>();
								}
								
							}
							if(Button_West>=0.4f || (!Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.LeftShift) || (Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.LeftControl)))){
								UpMove();
							}
							if(Button_East>=0.4f || (!Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.LeftControl)|| (Player_Controller.Menu_Script.SimpleControl_Mode && Input.GetKey(KeyCode.Space)))){
								DownMove();
							}
						}
					}
				}
			}

			Stabilizator.position = TR.position;
			TR_Stabilizator = TR.eulerAngles;
			TR_Stabilizator.x = 0;
			TR_Stabilizator.z = 0;
			Stabilizator.eulerAngles = TR_Stabilizator;
			if(!Player_Controller.Menu_Script.SimpleControl_Mode){
				Run = Player_Controller.ForwWalk;
			}
			// In SimpleControl, the left mouse button flies forward, holding LeftAlt reverses (Alt
			// is checked last, so it wins), and releasing either one stops.
			if(Player_Controller.Menu_Script.SimpleControl_Mode){
				if(Input.GetMouseButton(0)){
					Run = 1;
				}else if(!Input.GetKey(KeyCode.LeftAlt)){
					Run = 0;
				}
				if(Input.GetMouseButtonUp(0)){
					Run = 0;
				}


				if(Input.GetKey(KeyCode.LeftAlt)){
					Run = -1;
				}
				if(Input.GetKeyUp(KeyCode.LeftAlt)){
					Run = 0;
				}
			}

				Bok_Speed = Player_Controller.RightLeftWalk;


			// Reverse is halved (-1 becomes -0.5); 0 is unaffected.
			if(Run <=0){
				Run*=0.5f;
			}
			// Each axis gets 390 × BaseSpeed × deltaTime per unit of input (1170 × dt at BaseSpeed
			// 3). Sideways input also rolls the drone the opposite way.
			RB.AddForce(transform.forward * (Run) * 3 * Time.deltaTime*130 * BaseSpeed);
			RB.AddForce(transform.right * (Bok_Speed) * 3 * Time.deltaTime*130 * BaseSpeed);
			RB.AddTorque(transform.forward * Bok_Speed * -3 * BaseSpeed_Rot * Time.deltaTime);


			// Turn sensitivity scales with smoothed frame rate: 60 fps gives 0.72 and 100 fps
			// gives 1.0.
			RotationSens = Player_Controller.MouseLook.FPS_Count._fpsLerp*0.01f*0.7f+0.3f;


			RotateY = Mathf.Lerp(RotateY,Player_Controller.MouseLook.Y_InputFin,Time.deltaTime*3);
			RB.AddTorque(transform.right * RotateY * -150 * BaseSpeed_Rot*Time.deltaTime * RotationSens);
			RotateX = Mathf.Lerp(RotateX,Player_Controller.MouseLook.X_InputFin,Time.deltaTime*3);
			RB.AddTorque(transform.up * RotateX * 150  * BaseSpeed_Rot*Time.deltaTime* RotationSens);
		
			// RunCash is capped at 3 only from above. Run 1 gives Stick_Cash[0].x = 10, Run 0
			// gives -5, and reverse (-0.5) gives -12.5.
			RunCash = Run*3;
			if(RunCash>=3){
				RunCash = 3;
			}
			Hand_Locomotion.LeftFingerRef = 3-RunCash;
			Hand_Locomotion.Stick_Cash[0] = new Vector3(-Hand_Locomotion.LeftFingerRef*5+10,0,0);
			
			// The same RotateXcash feeds two limits: ±6 for the finger and ±10 (doubled to ±20)
			// for the stick.
			RotateXcash = RotateX*5;
			Hand_Locomotion.RightFinger2Ref = RotateXcash;
			if(Hand_Locomotion.RightFinger2Ref >= 6){
				Hand_Locomotion.RightFinger2Ref = 6;
			}
			if(Hand_Locomotion.RightFinger2Ref <= -6){
				Hand_Locomotion.RightFinger2Ref = -6;
			}
			
			

			
			RotateYcash = RotateY*5;
			if(RotateYcash>=2){
				RotateYcash = 2;
			}
			if(RotateYcash<=-2){
				RotateYcash = -2;
			}
			Hand_Locomotion.RightFingerRef = RotateYcash;

			float Stick_Cash_2 = RotateXcash;
			if(Stick_Cash_2 <= -10){
				Stick_Cash_2 = -10;
			}
			if(Stick_Cash_2 >= 10){
				Stick_Cash_2 = 10;
			}
			Hand_Locomotion.Stick_Cash[1] = new Vector3(RotateYcash*3,Stick_Cash_2*2,0);
		}
		// Shows the logo and switches the camera off once, the first frame the drone is inactive.
		if(!Player_Controller.InventarController.DronState){
			if(DronCamera.enabled){
				LogoOn();
				DronCamera.enabled = false;
			}
		}
	}

	/// <summary>
	/// With MaxDistance 40: up to 35 gives no glitch, 40 or more gives full glitch, and in between
	/// gives 0.5.
	/// </summary>
	public void SetScreenGlitch(){
		if(dist <= MaxDistance-5){
			DronFog._Glitch = 0;
		}else if(dist >= MaxDistance){
			DronFog._Glitch = 1;
		}else{
			DronFog._Glitch = 0.5f;
		}
	}
	public void UpMove(){
		RB.AddForce(transform.up * 3 * Time.deltaTime*130 * BaseSpeed);
	}
	public void DownMove(){
		// Descending is blocked while over river water, where FixedUpdate pushes the drone up.
		if(!RiverDetect)
			RB.AddForce(transform.up * -3 * Time.deltaTime*130 * BaseSpeed);
	}

	public void FlashlightTextSet(){
		if(Phonar.activeSelf){
			GUI_Light_Text.text = Player_Controller.InventarController.DronText[1] +" - "+Player_Controller.SubtitlesInterface.UI_Comment[22];
		}else{
			GUI_Light_Text.text = Player_Controller.InventarController.DronText[1] +" - "+Player_Controller.SubtitlesInterface.UI_Comment[23];
		}
		Player_Controller.Player_SoundController.DronLightBip_On(Phonar.activeSelf);
	}


	/// <summary>
	/// Index 0 is shown while the pull is active; 1 and 2 are shown at weaker pull levels.
	/// </summary>
	public void DronSignalSet(int _ID){
		Player_Controller.InventarController.DronSignalSprite.sprite = Player_Controller.InventarController.DronSignalIcon[_ID];
	}


	public float Run=1;
	public float Bok_Speed=1;

	public float BaseSpeed=1;
	public float BaseSpeed_Rot=1;
	public float RotateY=1;
	public float RotateX=1;

	public float MaxDistance=40;

	/// <summary>
	/// Each 0.1 s tick at speed 1.1 or more adds 0.3, so the fourth tick (1.2) fires. The bot hears
	/// the drone's position only if the drone is at least 5 from the player and within 17 of the
	/// bot. The timer resets either way.
	/// </summary>
	public void SpiderOtvlekanie(){
		SpiderOtvlekanie_Timer+=0.1f*3;
		if(SpiderOtvlekanie_Timer>=1){
			if(Vector3.Distance(gameObject.transform.position,Player_Controller.gameObject.transform.position)>=5){
				if(Vector3.Distance(gameObject.transform.position,Player_Controller.CutSceneController.BuratinoController_Spider.gameObject.transform.position)<=17){
					Player_Controller.CutSceneController.BuratinoController_Spider.BotHear_OtherSound(gameObject.transform.position);
				}
			}
			SpiderOtvlekanie_Timer = 0;
		}
	}

	public void UpOffsetBoat(){
		FlyTimer = 4;
	}
	public void CameraFogRender(){
		DronCameraFog.Render();
	}




	/// <summary>
	/// MotorPitch is capped at 0.7 and stays non-negative, so pitch runs from 0.7 to 1.4 and volume
	/// from 0.4 upward.
	/// </summary>
	public void Sound_Motor(){
		if(MotorPitch>=0.7f){
			MotorPitch = 0.7f;
		}
		SoundMotor.pitch = 0.7f+MotorPitch;
		SoundMotor.volume = 0.4f+MotorPitch;
	}


	/// <summary>
	/// For each physics step of contact, pushes non-kinematic bodies that carry Rigid_Push
	/// horizontally away from the drone, at three times their PushPower.
	/// </summary>
	void OnCollisionStay(Collision collision){
		Rigid_Push pushScript;
		if(collision.gameObject.TryGetComponent<Rigid_Push>(out pushScript)){
			if(pushScript!=null){
				Rigidbody pushRigidbody = collision.rigidbody;
				if(pushRigidbody!=null && !pushRigidbody.isKinematic){
					Vector3 pushDirection = (collision.transform.position-transform.position).normalized;
					pushDirection.y = 0;
					pushRigidbody.AddForce(pushDirection*pushScript.PushPower*3, ForceMode.Force);
				}
			}

		}
	}
}
