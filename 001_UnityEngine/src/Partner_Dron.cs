/*
 * Steers a physics-driven companion by pushing its Rigidbody and slerping its rotation toward one
 * of three goals: a waiting transform with random offsets, the player's camera, or a hard target's
 * child. ColliderForRay is detached at start and serves as the moving aim point.
 * Target_AlwaysLook_Ray and Target_ToPlayer move that point on a random timer, and Update steers
 * toward it. A half-second poll finds the player and casts upward, and low collision contacts
 * start a timed vertical push. It also spins the two Vint transforms, sets motor sound pitch from
 * speed, and speaks phrases as DamageDorveno is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Partner_Dron : MonoBehaviour
{
	public bool Target_Player_Mode;
	public bool Target_Waiting_Mode = true;

	public bool Target_Player_Mode_RandomOffset;
	public bool Target_RandomOffset;
	public float Target_PlayerRazbros = 15f;

	public float MoveSpeed = 5;
	public float OffsetRazbros = 1f;

	public Transform CollisionPointPredel;

	[Header("____________________ ")]
	public bool Hard_Target_Mode;
	public Transform Hard_Target;
	public Transform Hard_Target_Look;

	[Header("____________________ ")]
	public int DamageFromDorveno;
	int DamageFromDorvenoPhraze;
	int DamageFromDorvenoPhrazeCash;

	public Rigidbody Rigid_Comp;

	[Header("____________________ ")]
	public Transform Target_Waiting;

	float Up_Obhod_Timer = 1;
	public float Up_Obstacle = 1;
	public float Target_Player_Y = 3;
	float Target_Player_Mode_RandomOffset_timer = 8;

	public Transform Always_Look_Ray;
	public Transform Target_Fin_AlwaysLook;
	public Vector3 RandomTarget_Point;
	public Vector3 RandomOffset;
	public float Random_Point_Interval = 3;
	float Timer_RandomTarget_Point;

	Vector3 VectorLook;
	public Transform ColliderForRay;
	public bool Up_Obhod;

	[Header("Если цель Игрок _______________ ")]
	public SceneLoaded Scene_Loaded;
	public Transform Target_Player;
	PlayerController Player_Controller;

    [Header("Raycast _______________ ")]
    public LayerMask Up_Mask;
    RaycastHit hit_Up;
    RaycastHit hit;
	float TimerFind = 0.5f;
    public bool Can_UpRay = true;
    public LayerMask Look_Mask;

	[Header("Effects _______________ ")]
	public Transform[] Vint;
	Vector3 VintCash;
	public Vector3 Vint_Rotate;

	Quaternion targetRotation2_2;
	Quaternion targetRotation3_2;
	Quaternion targetRotation_2;

	public GameObject SparkElectro;

	[Header("Sounds _______________ ")]
	public AudioSource MotorSound;
	public float SpeedFact;	
	void Start()
	{
		// Detached so the aim point stays where it is placed in world space instead of moving with
		// the drone.
		ColliderForRay.parent = null;
	}

	/// <summary>
	/// Maps phrase index 0, 1, and 2 or 3 to a voice call on the cut-scene controller. It does
	/// nothing while the partner sound is still playing, so phrases never overlap.
	/// Player_Controller and Scene_Loaded must already be set.
	/// </summary>
	public void Talk(int _ID_Phraze)
	{
		if(Player_Controller.SubTextController.Partner_Sound.isPlaying == false)
		{
			if(_ID_Phraze == 0)
				Scene_Loaded.CutSceneController.Partner_UinversalVoice(36);
			if(_ID_Phraze == 1)
				Scene_Loaded.CutSceneController.Partner_UinversalVoice(38);
			if(_ID_Phraze == 2 || _ID_Phraze == 3)
				Scene_Loaded.CutSceneController.Partner_UinversalVoice(37);
		}
	}

	/// <summary>
	/// Hits are counted only while no partner phrase is playing. At the 10th counted hit a random
	/// phrase from 0 to 3 is chosen, spoken and remembered, and the achievement call fires. The
	/// 16th and 25th hits speak a follow-up chosen from that remembered pick: for example, pick 2
	/// speaks phrase 0 at 16 and phrase 1 at 25.
	/// </summary>
	public void DamageDorveno()
	{
		if(Player_Controller.SubTextController.Partner_Sound.isPlaying == false)
		{
			DamageFromDorveno++;
			if(DamageFromDorveno == 10)
			{
				DamageFromDorvenoPhraze = Random.Range(0,4);
				Talk(DamageFromDorvenoPhraze);
				DamageFromDorvenoPhrazeCash = DamageFromDorvenoPhraze;
				Scene_Loaded.CutSceneController.Ach_Activation(36,1);
			}
			if(DamageFromDorveno == 16)
			{
				if(DamageFromDorvenoPhrazeCash == 0)
					Talk(1);
				if(DamageFromDorvenoPhrazeCash == 1)
					Talk(0);
				if(DamageFromDorvenoPhrazeCash == 2 || DamageFromDorvenoPhrazeCash == 3)
					Talk(0);
			}
			if(DamageFromDorveno == 25)
			{
				if(DamageFromDorvenoPhrazeCash == 0)
					Talk(2);
				if(DamageFromDorvenoPhrazeCash == 1)
					Talk(2);
				if(DamageFromDorvenoPhrazeCash == 2 || DamageFromDorvenoPhrazeCash == 3)
					Talk(1);
			}
		}
	}

	/// <summary>
	/// Direct setup path; Find_GO is the fallback that Update polls while Target_Player is still
	/// null.
	/// </summary>
	public void SetPlayerTarget(PlayerController _PlayerController, SceneLoaded _Scene_Loaded)
	{
		Scene_Loaded = _Scene_Loaded;
		Player_Controller = _PlayerController;
		Target_Player = Player_Controller.PlayerCamera_TR;
	}

	public void  Find_GO()
	{
		// Looks the object up by name; if it is not found, any Scene_Loaded set earlier is kept.
		if(GameObject.Find("Scene_Loaded"))
			Scene_Loaded = GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>();
		if(Scene_Loaded)
		if(Scene_Loaded.Menu_Script)
		if(Scene_Loaded.Menu_Script.Player_Controller)
		{
			Player_Controller = Scene_Loaded.Menu_Script.Player_Controller;
			Target_Player = Player_Controller.PlayerCamera_TR;
		}
	}

	/// <summary>
	/// Pitch and volume ease toward speed-based targets and are then clamped, pitch to 0.5–1.7 and
	/// volume to 0.2–1. At speed 4 the pitch target is 1.0 and the volume target is 1.4, which ends
	/// clamped at 1.
	/// </summary>
	void MotorSoundSet()
	{
		MotorSound.pitch = Mathf.Lerp(MotorSound.pitch, SpeedFact*0.25f, Time.deltaTime);
		MotorSound.volume = Mathf.Lerp(MotorSound.volume, 0.2f + SpeedFact*0.3f, Time.deltaTime);
		if(MotorSound.pitch >= 1.7f)
			MotorSound.pitch = 1.7f;
		if(MotorSound.pitch <= 0.5f)
			MotorSound.pitch = 0.5f;
		if(MotorSound.volume >= 1f)
			MotorSound.volume = 1;
		if(MotorSound.volume <= 0.2f)
			MotorSound.volume = 0.2f;
	}

	void OnDrawGizmos()
	{
	}

	void RandomEvent()
	{
		// Flips the random-offset flag only when random offsets are allowed. While the flag is
		// set, player mode gives way to the waiting-style steering toward random points.
		if(Target_Player_Mode_RandomOffset)
			Target_RandomOffset = !Target_RandomOffset;
	}

    /// <summary>
    /// Up_Obstacle works as a sign: 1 when the 1.5-unit upward ray is clear and -1 when it is
    /// blocked, so the vertical push and the look height turn downward.
    /// </summary>
    void UpRaycast() {
        if (Physics.Raycast(transform.position, transform.up, out hit_Up, 1.5f, Up_Mask))
        {
			Up_Obstacle = -1;
        }
		else
			Up_Obstacle = 1;
    }
	// Update is called once per frame
	void Update()
	{
		// The two Vint transforms spin in opposite directions at the same rate.
		VintCash = Vint[0].localEulerAngles;
		VintCash += Vint_Rotate*Time.deltaTime;
		Vint[0].localEulerAngles = VintCash;

		VintCash = Vint[1].localEulerAngles;
		VintCash -= Vint_Rotate*Time.deltaTime;
		Vint[1].localEulerAngles = VintCash;

		TimerFind -= Time.deltaTime;

		// Player lookup and the upward ray run every 0.5 seconds rather than every frame.
		if(TimerFind <= 0)
		{
			if(!Target_Player)
				Find_GO();
			if(Can_UpRay)
				UpRaycast();
			if(!Can_UpRay)
				Up_Obstacle = 1;
			TimerFind = 0.5f;
		}

		SpeedFact =  Rigid_Comp.velocity.magnitude;
		MotorSoundSet();

		Target_Player_Mode_RandomOffset_timer -= Time.deltaTime;
		if(Target_Player_Mode_RandomOffset_timer <= 0)
		{
			RandomEvent();
			// Next toggle comes after 6 to 12 seconds.
			Target_Player_Mode_RandomOffset_timer = Random.Range(6f,12f);
		}

		if(Target_Waiting_Mode)
		if(Target_Fin_AlwaysLook != Target_Waiting)
		{
			Target_Fin_AlwaysLook = Target_Waiting;
		}

		if(Target_Player_Mode)
		if(Target_RandomOffset == false)
		if(Target_Player)
		if(Target_Fin_AlwaysLook != Target_Player)
		{
			Target_Fin_AlwaysLook = Target_Player;
		}

		Timer_RandomTarget_Point -= Time.deltaTime;
		if(Timer_RandomTarget_Point <= 0)
		{
			if(Target_Waiting_Mode || Target_RandomOffset)
				Target_AlwaysLook_Ray();
			
			if(Target_Player_Mode)
			if(Target_RandomOffset == false)
				Target_ToPlayer();

			// A new aim point comes every Random_Point_Interval to twice that plus 3 seconds; with
			// the default 3 that is 3 to 9 seconds.
			Timer_RandomTarget_Point = Random.Range(Random_Point_Interval,Random_Point_Interval*2+3);
		}

		// Waiting-style steering aims at ColliderForRay and thrusts along the current forward, so
		// the drone moves where it faces. With Up_Obhod the look height becomes one unit above or
		// below the drone.
		if(Target_Waiting_Mode || Target_RandomOffset)
		{
			VectorLook = ColliderForRay.position;
			if(Up_Obhod)
				VectorLook.y = transform.position.y + 1f*Up_Obstacle;
			Quaternion targetRotation = Quaternion.LookRotation(VectorLook - transform.position);
			// Two chained slerps at rate 1: the cached target lags the true direction, and the
			// rotation lags the cached target, which smooths sudden jumps of the aim point.
			targetRotation_2 = Quaternion.Slerp(targetRotation_2, targetRotation, 1 * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation_2, 1 * Time.deltaTime);
			Rigid_Comp.AddForce(transform.forward*500f*Time.deltaTime*MoveSpeed);
		}

		if(Target_Player_Mode)
		if(Target_RandomOffset == false)
		if(Target_Player)
		{
			VectorLook = Target_Player.position;
			if(Up_Obhod)
				VectorLook.y = transform.position.y + 1f*Up_Obstacle;
			Quaternion targetRotation2 = Quaternion.LookRotation(VectorLook - transform.position);
			targetRotation2_2 = Quaternion.Slerp(targetRotation2_2, targetRotation2, 1 * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation2_2, 1 * Time.deltaTime);


			// Pull grows with distance from the aim point near the player and acts like a spring
			// rather than forward thrust.
			Vector3 Vect2 = ColliderForRay.position - transform.position;
			Rigid_Comp.AddForce(Vect2*80f*Time.deltaTime*MoveSpeed);
		}
			
		// The vertical push lasts while Up_Obhod holds, which ends one second after the last low
		// contact. It also runs while the upward ray is blocked, and then it pushes down.
		if(Up_Obhod || Up_Obstacle == -1)
		{
			Up_Obhod_Timer-= Time.deltaTime;
			if(Up_Obhod_Timer <= 0)
				Up_Obhod = false;
			Rigid_Comp.AddForce(transform.up*1000f*Time.deltaTime*MoveSpeed*Up_Obstacle);
		}

		if(Hard_Target_Mode)
		{
			// Looks at the hard target's first child but is pulled toward the hard target itself,
			// with force proportional to the offset.
			if(Hard_Target_Look != Hard_Target.GetChild(0))
				Hard_Target_Look = Hard_Target.GetChild(0);

			if(Hard_Target_Look)
			{
				Quaternion targetRotation3 = Quaternion.LookRotation(Hard_Target_Look.position - transform.position);
				targetRotation3_2 = Quaternion.Slerp(targetRotation3_2, targetRotation3, 1 * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation3_2, 1 * Time.deltaTime);
			}

			Vector3 Vect3 = Hard_Target.position - transform.position;
			Rigid_Comp.AddForce(Vect3*150f*Time.deltaTime*MoveSpeed);
		}
	}

	/// <summary>
	/// Places the aim point near the player. x comes from Target_PlayerRazbros, the whole offset is
	/// scaled by 0.7 and OffsetRazbros, and y is raised by Target_Player_Y. A y of 1 or less is
	/// replaced by Target_Player_Y.
	/// </summary>
	public void Target_ToPlayer()
	{
		if(Target_Player)
		{
			RandomOffset.x = Random.Range(Target_PlayerRazbros,Target_PlayerRazbros);
			RandomOffset*=0.7f;
			RandomOffset*=OffsetRazbros;
			RandomOffset.y+= Target_Player_Y;
			if(RandomOffset.y <= 1)
				RandomOffset.y = Target_Player_Y;
			ColliderForRay.position = Target_Player.position + RandomOffset;	
		}
	}

    /// <summary>
    /// Picks a random point around the current look target: x and z within ±15, y within ±2 times
    /// (distance/10 + 1), all scaled by OffsetRazbros. At 30 units away y spans ±8. In
    /// random-offset mode a y of 1 or less is lifted to Target_Player_Y.
    /// </summary>
    public void Target_AlwaysLook_Ray() {
		if(Target_Fin_AlwaysLook)
		{
			RandomOffset.x = Random.Range(-15f,15f);
			float Dist = Vector3.Distance(Target_Fin_AlwaysLook.position, transform.position)*0.1f;
			RandomOffset.y = Random.Range(-2f,2f)*(Dist+1);
			RandomOffset.z = Random.Range(-15f,15f);
			RandomOffset*=OffsetRazbros;
			if(Target_RandomOffset)
			if(RandomOffset.y <= 1)
				RandomOffset.y = Target_Player_Y;
			ColliderForRay.position = Target_Fin_AlwaysLook.position + RandomOffset;
			StartCoroutine(Raycast_1());
		}
	}

	public void SparkElectro_On()
	{
		SparkElectro.SetActive(true);
	}

	public void SparkElectro_Off()
	{
		SparkElectro.SetActive(false);
	}

    /// <summary>
    /// Waits 0.1 seconds, then sphere-casts from Always_Look_Ray toward the new aim point with
    /// radius 1, up to 300 units, and stores the first hit in RandomTarget_Point.
    /// </summary>
    IEnumerator Raycast_1() {
        yield return new WaitForSeconds(0.1f);
        Always_Look_Ray.LookAt(ColliderForRay.position);
        if (Physics.SphereCast(Always_Look_Ray.position, 1, Always_Look_Ray.TransformDirection(Vector3.forward), out hit, 300, Look_Mask))
        {
            RandomTarget_Point = hit.point;
        }
    }

	/// <summary>
	/// Any contact at or below CollisionPointPredel's height, outside hard-target mode, starts or
	/// extends the one-second vertical push.
	/// </summary>
	void OnCollisionStay(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts) 
		{
			if(contact.point.y <= CollisionPointPredel.position.y)
			if(Hard_Target_Mode == false)
			{
				Up_Obhod_Timer = 1;
				Up_Obhod = true;
			}
		}
	}
}
