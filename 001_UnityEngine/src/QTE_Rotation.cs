/*
 * Runs one of four quick-time minigames, chosen by QTE_Variant, and reports success by sending
 * "Fast_Puzzle_Done" to GO_Message. In variant 0 stick or mouse input pushes a marker, and
 * RotationSpeed turns how far a trailing point lags its target into a signed Speed that fills
 * Progress toward Win_Score. Variant 1 keeps a randomly drifting point near the centre, variant 2
 * keeps a left-right pointer inside a window, and variant 3 asks for a confirm press as each of
 * three spinning rings meets its reference. Call DefaultState before DifficultSet, because
 * DifficultSet branches on the variant DefaultState sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QTE_Rotation : MonoBehaviour
{
	void Start ()
	{
		// Caches the input-action set once; the New_Input_Mode branches below read the right stick
		// and buttons from it.
		if (InputManager.Instance != null)
		{
			controlsNew = InputManager.Instance.controlsNew;
		}
	}
	
	void Update ()
	{
		// KeyManager selects one of three input sources (legacy axes, GamePad_Manager, or the
		// input-action set), and each source's stick value is scaled by 5.
		if (QTE_Variant == 0)
		{
			if (!Player_Controller.KeyManager.NewGamepadInput)
			{
				Mouse_XGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_X_Gamepad) * 5f; 
				Mouse_YGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_Y_Gamepad) * 5f;
			}

			if (Player_Controller.KeyManager.NewGamepadInput)
			{
				if (Player_Controller.KeyManager.GamepadCanUse)
				{
					if (!Player_Controller.KeyManager.New_Input_Mode)
					{
						Mouse_XGamepad = GamePad_Manager.GetAxis (CAxis.RX, PlayerIndex.One) * 5f;
						Mouse_YGamepad = GamePad_Manager.GetAxis (CAxis.RY, PlayerIndex.One) * 5f;
					}

					if (Player_Controller.KeyManager.New_Input_Mode)
					{
						Vector2 Point_Vector_Axis = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
						Mouse_XGamepad = Point_Vector_Axis.x * 5f;
						Mouse_YGamepad = -Point_Vector_Axis.y * 5f;
					}
				}
				else
				{
					// With the gamepad unavailable, both axes are zeroed so values left from an
					// earlier frame do not keep pushing the marker.
					Mouse_XGamepad = 0f;
					Mouse_YGamepad = 0f;
				}
			}
		}

		// Axes are crossed here: Mouse_XGamepad carries vertical input and Mouse_YGamepad
		// horizontal, with mouse deltas scaled by 0.1; e.g. mouse Y 2 and legacy stick Y 0.5 give
		// 0.2 - 0.5 = -0.3.
		if (QTE_Variant == 1)
		{
			if (!Player_Controller.KeyManager.NewGamepadInput)
			{
				Mouse_XGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_Y) * 0.1f - Input.GetAxis (Player_Controller.KeyManager.Mouse_Y_Gamepad);
				Mouse_YGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_X_Gamepad) + Input.GetAxis (Player_Controller.KeyManager.Mouse_X) * 0.1f;
			}

			if (Player_Controller.KeyManager.NewGamepadInput)
			{
				if (Player_Controller.KeyManager.GamepadCanUse)
				{
					if (!Player_Controller.KeyManager.New_Input_Mode)
					{
						Mouse_XGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_Y) * 0.1f - GamePad_Manager.GetAxis (CAxis.RY, PlayerIndex.One);
						Mouse_YGamepad = GamePad_Manager.GetAxis (CAxis.RX, PlayerIndex.One) + Input.GetAxis (Player_Controller.KeyManager.Mouse_X) * 0.1f;
					}

					if (Player_Controller.KeyManager.New_Input_Mode)
					{
						Vector2 Point_Vector_Axis = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
						Mouse_XGamepad = Input.GetAxis(Player_Controller.KeyManager.Mouse_Y) * 0.1f - -Point_Vector_Axis.y;
						Mouse_YGamepad = Point_Vector_Axis.x + Input.GetAxis (Player_Controller.KeyManager.Mouse_X) * 0.1f;
					}
				}
				else
				{
					// Without a usable gamepad only the mouse contributes.
					Mouse_XGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_Y) * 0.1f;
					Mouse_YGamepad = Input.GetAxis (Player_Controller.KeyManager.Mouse_X) * 0.1f;
				}
			}
		}

		// Crossing the threshold (0.4 on legacy axes, 0.3 on the gamepad) sets the direction once
		// per push; LeftButton and RightButton remember the held state, so holding does not repeat
		// it and the direction stays after release.
		if (QTE_Variant == 2)
		{
			if (!Player_Controller.KeyManager.NewGamepadInput)
			{
				if (Input.GetAxis (Player_Controller.KeyManager.LeftRight) <= -0.4f)
				{
					if (!LeftButton)
					{
						Point_LR_Vector = -1f;
					}
					LeftButton = true;
				}
				else
				{
					LeftButton = false;
				}

				if (Input.GetAxis (Player_Controller.KeyManager.LeftRight) >= 0.4f)
				{
					if (!RightButton)
					{
						Point_LR_Vector = 1f;
					}
					RightButton = true;
				}
				else
				{
					RightButton = false;
				}
			}

			if (Player_Controller.KeyManager.NewGamepadInput)
			{
				if (Player_Controller.KeyManager.GamepadCanUse)
				{
					Vector2 Point_Vector_Axis_LR = Vector2.zero;
					if (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null)
					{
						Point_Vector_Axis_LR = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
					}

					if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis (CAxis.LX, PlayerIndex.One) <= -0.3f) ||
						(Player_Controller.KeyManager.New_Input_Mode && Point_Vector_Axis_LR.x <= -0.3f))
					{
						if (!LeftButton)
						{
							Point_LR_Vector = -1f;
						}
						LeftButton = true;
					}
					else
					{
						LeftButton = false;
					}

					if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis (CAxis.LX, PlayerIndex.One) >= 0.3f) ||
						(Player_Controller.KeyManager.New_Input_Mode && Point_Vector_Axis_LR.x >= 0.3f))
					{
						if (!RightButton)
						{
							Point_LR_Vector = 1f;
						}
						RightButton = true;
					}
					else
					{
						RightButton = false;
					}
				}
			}

			if (Input.GetKeyDown (Player_Controller.KeyManager.RightMovKey))
			{
				Point_LR_Vector = 1f;
			}

			if (Input.GetKeyDown (Player_Controller.KeyManager.LeftMovKey))
			{
				Point_LR_Vector = -1f;
			}

			// The pointer keeps moving in the last chosen direction at 50 units per second times
			// QTE_Var_2_Speed and stops once past ±25; at speed 1 and 60 fps that is about 0.83
			// per frame.
			Point_LR_Cash = GUI_Point_LR.localPosition;

			if (Point_LR_Vector == 1f && Point_LR_Cash.x <= 25f)
			{
				Point_LR_Cash.x += Time.deltaTime * Point_LR_Vector * 50f * QTE_Var_2_Speed;
			}

			if (Point_LR_Vector == -1f && Point_LR_Cash.x >= -25f)
			{
				Point_LR_Cash.x += Time.deltaTime * Point_LR_Vector * 50f * QTE_Var_2_Speed;
			}

			GUI_Point_LR.localPosition = Point_LR_Cash;

			// Point_LR_Predel holds the window as (min x, max x).
			if (GUI_Point_LR.localPosition.x >= Point_LR_Predel.x &&
				GUI_Point_LR.localPosition.x <= Point_LR_Predel.y)
			{
				Point_LR_ShkalaUp = true;
			}
			else
			{
				Point_LR_ShkalaUp = false;
			}


			// Inside the window the gauge fills at 0.35 per second and outside it drains at 0.06,
			// so about 2.7 seconds straight in the window take it from empty to 0.95.
			if (Point_LR_ShkalaUp)
			{
				Shkala_LR_Center.fillAmount += Time.deltaTime * 0.35f;
				if (Shkala_LR_Center.fillAmount >= 0.95f && GO_Message != null)
				{
					GO_Message.SendMessage ("Fast_Puzzle_Done");
					SoundScripOff ();
				}
			}
			else
			{
				if (Shkala_LR_Center.fillAmount >= 0.01)
				{
					Shkala_LR_Center.fillAmount -= Time.deltaTime * 0.06f;
				}
			}
		}

		// The tolerance widens for later rings: with DoneLimit 5 it is ±5, ±5.5 and ±8 degrees for
		// rings 0, 1 and 2.
		if (QTE_Variant == 3)
		{
			DoneLimit_Fin = DoneLimit;

			if (RotThree_ID == 1)
			{
				DoneLimit_Fin = DoneLimit * 1.1f;
			}

			if (RotThree_ID == 2)
			{
				DoneLimit_Fin = DoneLimit * 1.6f;
			}

			// The indicator shows while the current ring's raw z angle is within tolerance of its
			// reference's.
			if (Ring_Ref [RotThree_ID].localEulerAngles.z >= Ring [RotThree_ID].localEulerAngles.z - DoneLimit_Fin && Ring_Ref [RotThree_ID].localEulerAngles.z <= Ring [RotThree_ID].localEulerAngles.z + DoneLimit_Fin)
			{
				if (!Point_Indicator.activeSelf)
				{
					Point_Indicator.SetActive (true);
				}
			}
			else
			{
				if (Point_Indicator.activeSelf)
				{
					Point_Indicator.SetActive (false);
				}
			}

			// Only the current ring spins, at 80 degrees per second times SpeedRing, its SpeedList
			// entry and QTE_Var_3_Speed.
			Ring_Transform_Cash = Ring [RotThree_ID].localEulerAngles;
			Ring_Transform_Cash.z += Time.deltaTime * 80f * SpeedRing * SpeedList [RotThree_ID] * QTE_Var_3_Speed;
			Ring [RotThree_ID].localEulerAngles = Ring_Transform_Cash;

			if (!Player_Controller.KeyManager.NewGamepadInput)
			{
				// Releasing the confirm key or button starts a check.
				if (Input.GetButtonUp (Player_Controller.KeyManager.Enter) || Input.GetKeyUp (Player_Controller.KeyManager.EnterKey))
				{
					StartCoroutine (GlowEnter_Corut ());
				}
			}

			if (Player_Controller.KeyManager.NewGamepadInput)
			{
				if (Input.GetKeyUp (Player_Controller.KeyManager.EnterKey))
				{
					StartCoroutine (GlowEnter_Corut ());
				}
				
				// UseButtonUpState edge-detects the use button, so the check starts once on the
				// first frame it reads as not pressed; OnEnable presets it to true so a button
				// already up does not trigger at once.
				if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton (Player_Controller.KeyManager.GP_UseButton, PlayerIndex.One) == false) ||
					(Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && !controlsNew.PlayerActions.PlayerUse.IsPressed()))
				{
					if (!UseButtonUpState)
					{
						StartCoroutine (GlowEnter_Corut ());
					}
					UseButtonUpState = true;
				}
				else
				{
					UseButtonUpState = false;
				}
			}
		}


		// Dead zone: values within ±0.1 become zero, after variants 0 and 1 have computed their
		// input.
		if (Mouse_XGamepad <= 0.1f && Mouse_XGamepad >= -0.1f)
		{
			Mouse_XGamepad = 0f;
		}

		if (Mouse_YGamepad <= 0.1f && Mouse_YGamepad >= -0.1f)
		{
			Mouse_YGamepad = 0f;
		}


		// A new random drift target is picked every 0.1 to 0.3 seconds and eased toward, so the
		// point wanders and the player must counter it.
		if (QTE_Variant == 1)
		{
			CenterTimer -= Time.deltaTime;
			if (CenterTimer <= 0f)
			{
				Random_XY ();
				CenterTimer = Random.Range (0.1f, 0.3f);
			}
			Rand_X_Fin = Mathf.Lerp (Rand_X_Fin, Rand_X, Time.deltaTime * 3f * QTE_Var_1_Speed);
			Rand_Y_Fin = Mathf.Lerp (Rand_Y_Fin, Rand_Y, Time.deltaTime * 3f * QTE_Var_1_Speed);
			
			MarkerCash = GUI_Point.localPosition;
			// Each input is scaled by 7, added to the drift, then applied at 10 times per second.
			MarkerCash.y += (Mouse_XGamepad * 7f + Rand_X_Fin) * Time.deltaTime * 10f;
			MarkerCash.x += (Mouse_YGamepad * 7f + Rand_Y_Fin) * Time.deltaTime * 10f;

			// XY_Mix is the Manhattan distance from the centre; e.g. (8, 5) gives 13, just outside
			// the fill zone of 12, while 35 or more pulls the point back toward the origin.
			XY_Mix = Mathf.Abs (MarkerCash.x) + Mathf.Abs (MarkerCash.y);

			if (XY_Mix >= 35f)
			{
				MarkerCash = Vector3.Lerp (MarkerCash, new Vector3 (0f, 0f, 0f), Time.deltaTime * 3f);
			}
			if (XY_Mix <= 12f)
			{
				// The drain below still applies, so the net fill is 0.3 - 0.06 = 0.24 per second,
				// about 4 seconds from empty to 0.95.
				ShkalaCenter.fillAmount += Time.deltaTime * 0.3f;
				Player_Controller.Player_SoundController.QTE_Shkala_Play (ShkalaCenter.fillAmount);
			}
			else
			{
				Player_Controller.Player_SoundController.QTE_Shkala_Stop ();
			}

			if (ShkalaCenter.fillAmount >= 0.01)
			{
				ShkalaCenter.fillAmount -= Time.deltaTime * 0.06f;
			}

			GUI_Point.localPosition = MarkerCash;

			if (ShkalaCenter.fillAmount >= 0.95f && GO_Message != null)
			{
				GO_Message.SendMessage ("Fast_Puzzle_Done");
				SoundScripOff ();
			}
		}

		// The marker moves in local space clamped to -1..1 on each axis; mouse input is per frame,
		// stick input per second.
		if (QTE_Variant == 0)
		{
			MarkerCash = Marker.localPosition;
			MarkerCash.y += Input.GetAxis (Player_Controller.KeyManager.Mouse_Y) * 0.01f - Mouse_YGamepad * Time.deltaTime;
			
			if (MarkerCash.y >= 1f)
			{
				MarkerCash.y = 1f;
			}
			
			if (MarkerCash.y <= -1f)
			{
				MarkerCash.y = -1f;
			}
			
			MarkerCash.x += Input.GetAxis (Player_Controller.KeyManager.Mouse_X) * 0.01f + Mouse_XGamepad * Time.deltaTime;
			
			if (MarkerCash.x >= 1f)
			{
				MarkerCash.x = 1f;
			}
			if (MarkerCash.x <= -1f)
			{
				MarkerCash.x = -1f;
			}
			
			MarkerCash.z = 0f;
			
			Marker.localPosition = MarkerCash;
			
			// Its world position is then eased back toward PointNull, so the marker springs back
			// to rest when input stops.
			Marker.position = Vector3.Lerp (Marker.position, PointNull.position, Time.deltaTime * 4f);
			
			// The 0.01 guard keeps LookRotation from receiving a near-zero direction.
			if (Vector3.Distance (Marker.position, MarkerRotation.position) >= 0.01f)
			{
				Quaternion TargetRot = Quaternion.LookRotation (Marker.position - MarkerRotation.position);
				MarkerRotation.rotation = Quaternion.Slerp (MarkerRotation.rotation, TargetRot, Time.deltaTime * 9f);
			}
			
			// MarkerRotationFin faces SpeedMarker, which trails SpeedTarget at a Lerp rate of 8;
			// its yaw turns the GUI dial.
			MarkerRotationFin.LookAt (SpeedMarker);

			if (CanRotate)
			{
				// Volume and pitch follow |Speed|: Speed 0.5 gives volume 0.5 and pitch 0.85.
				GUI_Rot.localEulerAngles = new Vector3 (0f, 0f, -MarkerRotationFin.eulerAngles.y);
				SoundMetallRotScrip.volume = Mathf.Abs (Speed);
				SoundMetallRotScrip.pitch = 0.7f + Mathf.Abs (Speed) * 0.3f;

				if (!SoundMetallRotScrip.isPlaying)
				{
					SoundMetallRotScrip.Play ();
				}
			}

			// When nearly still, the sound fades at 2 per second instead of stopping.
			if (Speed <= 0.05f && Speed >= -0.05f && SoundMetallRotScrip.volume >= 0.05f)
			{
				SoundMetallRotScrip.volume -= Time.deltaTime * 2f;
			}
			
			SpeedMarker = Vector3.Lerp (SpeedMarker, SpeedTarget.position, Time.deltaTime * 8f);
			
			// SpeedCheck keeps RotationSpeed runs from overlapping, so a new sample starts only
			// after the previous one ends.
			if (!SpeedCheck)
			{
				StartCoroutine (RotationSpeed ());
			}
			
			// CheckFX runs about once per second.
			Timer -= Time.deltaTime;
			if (Timer <= 0f)
			{
				CheckFX ();
				Timer = 1f;
			}
		}
	}

	public void SoundScripOff ()
	{
		SoundMetallRotScrip.Stop ();
		SoundMetallRotScrip.volume = 0f;
	}

	/// <summary>
	/// Difficulty values other than 0 to 2 leave the speeds unchanged. For variant 2 it also sets
	/// the window to -4.5..4.5 and puts the pointer at x 25, the right end of its travel.
	/// </summary>
	public void DifficultSet (int Diffic)
	{
		if (QTE_Variant == 1 || QTE_Variant == 2)
		{
			if (Diffic == 0)
			{
				QTE_Var_1_Speed = 0.5f;
			}
			if (Diffic == 1)
			{
				QTE_Var_1_Speed = 1.0f;
			}
			if (Diffic == 2)
			{
				QTE_Var_1_Speed = 2.5f;
			}
		}

		if (QTE_Variant == 3)
		{
			if (Diffic == 0)
			{
				QTE_Var_3_Speed = 0.6f;
			}
			if (Diffic == 1)
			{
				QTE_Var_3_Speed = 1.0f;
			}
			if (Diffic == 2)
			{
				QTE_Var_3_Speed = 1.4f;
			}
		}

		if (QTE_Variant == 2)
		{
			if (Diffic == 0)
			{
				QTE_Var_2_Speed = 0.8f;
			}
			if (Diffic == 1)
			{
				QTE_Var_2_Speed = 1.0f;
			}
			if (Diffic == 2)
			{
				QTE_Var_2_Speed = 1.2f;
			}

			Point_LR_Predel = new Vector2 (-4.5f, 4.5f);
			GUI_Point_LR.localPosition = new Vector3 (25f, 93.5f, 0f);
		}
	}

	/// <summary>
	/// Cached, so each RotationSpeed run reuses this wait.
	/// </summary>
	private readonly WaitForSeconds wfs_001 = new WaitForSeconds(0.01f);

	public float QTE_Var_1_Speed = 1f;
	public float QTE_Var_2_Speed = 1f;
	public float QTE_Var_3_Speed = 1f;

	public float Progress_Speed = 1f;

	public bool UseButtonUpState;
	
	public int Difficult;
	
	/// <summary>
	/// 0 crank, 1 centre point, 2 left-right, 3 rings; for any other value Update only applies the
	/// dead zone.
	/// </summary>
	public int QTE_Variant;
	
	public PlayerController Player_Controller;
	
	//QTE_Var_0 ->
	public Transform Marker;
	
	public Vector3 MarkerCash;
	public Transform MarkerRotation;
	public Transform MarkerRotationFin;
	public Transform PointNull;
	public Transform PointMax;
	
	public float Mouse_XGamepad;
	public float Mouse_YGamepad;
	
	public float Speed;
	public GameObject Point_Indicator;
	public bool CanRotate = true;

	public bool SpeedCheck;
	
	public Transform SpeedTarget;
	/// <summary>
	/// World-space point trailing SpeedTarget; its lag is what RotationSpeed measures as speed.
	/// </summary>
	public Vector3 SpeedMarker;

	public Transform LeftP;
	public Transform RightP;
	
	private float distLeft;
	private float distRight;
	
	[Header("Rot_____ ")]
	public RectTransform GUI_Rot;
	public Text GUI_Text;
	public Image Shkala;
	public RectTransform Strelki;
	private Vector3 StrelkiCash;
	
	[Header("Center_____ ")]
	public RectTransform GUI_Point;
	public Image ShkalaCenter;
	private float Timer = 1f;
	private float CenterTimer = 1f;
	
	private float Rand_X;
	private float Rand_Y;
	private float Rand_X_Fin;
	private float Rand_Y_Fin;
	private float XY_Mix;
	public float PointPower = 1.5f;

	[Header ("LeftRight_____ ")]
	private bool LeftButton;
	private bool RightButton;
	public RectTransform GUI_Point_LR;
	public Vector3 Point_LR_Cash;
	public Image Shkala_LR_Center;
	public Vector2 Point_LR_Predel;
	/// <summary>
	/// Pointer direction, -1 or 1; any other value stops the pointer.
	/// </summary>
	public float Point_LR_Vector = 1f;
	public bool Point_LR_ShkalaUp;

	[Header ("Rot_Three____ ")]
	public int RotThree_ID;
	public RectTransform[] Ring_Ref;
	public RectTransform[] Ring;
	private Vector3 Ring_Transform_Cash;
	public float SpeedRing = 1f;
	public float DoneLimit = 5f;
	public float DoneLimit_Fin = 5f;
	public GameObject[] RingPoint;
	public GameObject[] RingPoint_ref;
	public float[] SpeedList;
	public GameObject RingEnterGlow;

	
	//Progress ->
	public float Progress;

	[Header ("____________________________ ")]
	public float Win_Score =  20f;

	[Header (" Объект которому посылается сообщение____________________________ ")]
	public GameObject GO_Message;
	public Lebedka_Puzzle LebedkaPuzzle_Comp;

	public AudioSource SoundMetallRotScrip;
	public GameObject Sound_Message;

	[Header ("New_Input  ________________________________________________________")]
	private New_Input controlsNew;

	private void OnDrawGizmos ()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere (SpeedMarker, 0.01f);
	}
	
	public void CheckFX()
	{
		// Flips the arrows vertically to match the sign of Win_Score.
		if (Win_Score <= -0.01f)
		{
			StrelkiCash = Strelki.localScale;
			StrelkiCash.y = -1f;
			Strelki.localScale = StrelkiCash;
		}
		if (Win_Score >= 0.01f)
		{
			StrelkiCash = Strelki.localScale;
			StrelkiCash.y = 1f;
			Strelki.localScale = StrelkiCash;
		}
	}

	public void DefaultState (int QTE_Var)
	{
		// Clears the gauges, selects the variant, starts the centre point at (15, 15) and restarts
		// the rings.
		Progress = 0f;
		Shkala.fillAmount = 0f;
		ShkalaCenter.fillAmount = 0f;
		SpeedCheck = false;
		CenterTimer = 0.1f;
		QTE_Variant = QTE_Var;
		GUI_Point.localPosition = new Vector3 (15f, 15f, 15f);
		Shkala_LR_Center.fillAmount = 0f;

		Reset_RingThree ();
	}
	
	public void ProgressSpriteOn()
	{
		Shkala.enabled = true;
		ShkalaCenter.enabled = true;
	}

	public void ProgressSpriteOff()
	{
		Shkala.enabled = false;
		ShkalaCenter.enabled = false;
	}

	/// <summary>
	/// Speed is the SpeedMarker-to-SpeedTarget distance times 18, made negative when SpeedMarker is
	/// nearer LeftP. Progress moves by -Speed * 0.075 * Progress_Speed, so Speed -2 adds 0.15 per
	/// sample, and with Win_Score 20 about 127 such samples reach 19, the 0.95 fill.
	/// </summary>
	IEnumerator RotationSpeed()
	{
		SpeedCheck = true;

		yield return wfs_001;

		Speed = Vector3.Distance (SpeedMarker, SpeedTarget.position) * 18f;
		
		distLeft = Vector3.Distance (LeftP.position,SpeedMarker);
		distRight = Vector3.Distance (RightP.position,SpeedMarker);
		
		if (distLeft <= distRight)
		{
			Speed *= -1f;
		}

		GUI_Text.text = "" + Speed;

		Progress -= Speed * 0.075f * Progress_Speed;
		
		if (Win_Score >= 0.01f && Progress <= 0f)
		{
			Progress = 0f;
		}
		if (Win_Score >= 0.01f && Progress >= Win_Score)
		{
			Progress = Win_Score;
		}
		
		if (Win_Score <= -0.01f && Progress >= 0f)
		{
			Progress = 0f;
		}
		if (Win_Score <= -0.01f && Progress <= Win_Score)
		{
			Progress = Win_Score;
		}

		// CanRotate turns false at either bound, so the dial and its sound stop updating while
		// Progress rests at 0 or at Win_Score.
		if (Win_Score >= 0.01f)
		{
			if (Progress >= 0.01f && Progress <= Win_Score - 0.01f)
			{
				CanRotate = true;
			}
			else
			{
				CanRotate = false;
			}
		}

		if (Win_Score <= -0.01f)
		{
			if (Progress <= -0.01f && Progress >= Win_Score + 0.01f)
			{
				CanRotate = true;
			}
			else
			{
				CanRotate = false;
			}
		}
		
		// Taking the absolute value lets a negative Win_Score fill the gauge too.
		Shkala.fillAmount = Mathf.Abs (Progress / Win_Score);

		if (GO_Message != null)
		{
			// Each sample is forwarded.
			GO_Message.SendMessage ("Speed_Translate", Speed);
		}

		if (LebedkaPuzzle_Comp)
		{
			LebedkaPuzzle_Comp.LebedkaScore(Speed);
		}

		if (Shkala.fillAmount >= 0.95f && GO_Message != null)
		{
			GO_Message.SendMessage ("Fast_Puzzle_Done");
			SoundScripOff ();
		}

		SpeedCheck = false;
	}

	/// <summary>
	/// A hit advances to the next ring; a miss restarts at ring 0 and plays the failure sound.
	/// Either way the glow flashes for 0.1 seconds.
	/// </summary>
	private IEnumerator GlowEnter_Corut()
	{
		// The widened DoneLimit_Fin is checked here, the same tolerance the indicator uses.
		if (Ring_Ref [RotThree_ID].localEulerAngles.z >= Ring [RotThree_ID].localEulerAngles.z - DoneLimit_Fin && Ring_Ref [RotThree_ID].localEulerAngles.z <= Ring [RotThree_ID].localEulerAngles.z + DoneLimit_Fin)
		{
			RingThree_Done ();
		}
		else
		{
			Reset_RingThree ();

			Player_Controller.Player_SoundController.QTE_ActFalse.Play ();
		}

		RingEnterGlow.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		RingEnterGlow.SetActive (false);
	}

	public void Sound_Message_Play(float _Pitch)
	{
		if (Sound_Message)
		{
			Sound_Message.SendMessage("PlaySound_FromPuzzle", _Pitch);
		}
	}

	/// <summary>
	/// The success sound rises in pitch with each ring (1, 1.1, 1.2), and the same offset goes to
	/// Sound_Message.
	/// </summary>
	public void RingThree_Done()
	{
		if (RotThree_ID == 0)
		{
			Player_Controller.Player_SoundController.QTE_ActTrue.pitch = 1f;
			Sound_Message_Play(0f);
		}
		if (RotThree_ID == 1)
		{
			Player_Controller.Player_SoundController.QTE_ActTrue.pitch = 1.1f;
			Sound_Message_Play(0.1f);
		}
		if (RotThree_ID == 2)
		{
			Player_Controller.Player_SoundController.QTE_ActTrue.pitch = 1.2f;
			Sound_Message_Play(0.2f);
		}
		
		Player_Controller.Player_SoundController.QTE_ActTrue.Play ();

		RotThree_ID ++;
		// After the third ring the rings start over, so Update never reads past the last ring.
		if (RotThree_ID == 3)
		{
			GO_Message.SendMessage ("Fast_Puzzle_Done");
			SoundScripOff ();
			Reset_RingThree ();
		}

		// Only the next ring's point markers stay visible.
		if (RotThree_ID <= 2)
		{
			foreach (GameObject A_GO in RingPoint)
			{
				A_GO.SetActive (false);
			}
			foreach (GameObject A_GO in RingPoint_ref)
			{
				A_GO.SetActive (false);
			}
			RingPoint [RotThree_ID].SetActive (true);
			RingPoint_ref [RotThree_ID].SetActive (true);
		}
	}
	
	/// <summary>
	/// Every attempt starts from ring 0 with the same fixed angles, so the arrays need at least
	/// three entries.
	/// </summary>
	public void Reset_RingThree()
	{
		RotThree_ID = 0;

		foreach (GameObject A_GO in RingPoint)
		{
			A_GO.SetActive (false);
		}
		foreach (GameObject A_GO in RingPoint_ref)
		{
			A_GO.SetActive (false);
		}
		RingPoint [0].SetActive (true);
		RingPoint_ref [0].SetActive (true);

		Ring[0].localEulerAngles = new Vector3 (0f, 0f, -50f);
		Ring[1].localEulerAngles = new Vector3 (0f, 0f, 90f);
		Ring[2].localEulerAngles = new Vector3 (0f, 0f, -80f);
	}

	/// <summary>
	/// Unlike DefaultState, this leaves the variant, timers, left-right gauge and rings as they
	/// are.
	/// </summary>
	public void Reset()
	{
		Progress = 0f;
		Shkala.fillAmount = 0f;
		ShkalaCenter.fillAmount = 0f;
	}
	
	/// <summary>
	/// With PointPower 1.5, each component lies in -4.5..4.5.
	/// </summary>
	public void Random_XY()
	{
		Rand_X = Random.Range( - 3f * PointPower, 3f * PointPower);
		Rand_Y = Random.Range( - 3f * PointPower, 3f * PointPower);
	}
	
	private void OnDisable()
	{
		Progress_Speed = 1f;

		if (Point_Indicator)
		{
			Point_Indicator.SetActive (false);
		}
		if (RingEnterGlow)
		{
			RingEnterGlow.SetActive (false);	
		}

		// Dropped on disable, so Sound_Message must be assigned again for each use.
		Sound_Message = null;
	}

	private void OnEnable()
	{
		Point_Indicator.SetActive (false);
		RingEnterGlow.SetActive (false);

		// Presets the edge detector so a button that is already up does not count as a release.
		if (Player_Controller.KeyManager.NewGamepadInput)
		{
			UseButtonUpState = true;
		}
	}
}
