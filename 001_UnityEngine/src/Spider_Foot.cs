/*
 * Places four IK foot targets for a walking enemy. Every 0.1 seconds, downward raycasts move the
 * RaycastPoint markers onto the ground. In spider mode, a foot whose target is MaxDist or more
 * from its marker starts a step; dog mode starts a step for every idle foot on every third check.
 * A step lifts the foot through Foot_Up_Ref, lerps the target to the marker for one Lerp_Interval,
 * snaps it there and holds it for another interval. During a near attack, feet 0 and 2 follow
 * AttackMarkers instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spider_Foot : MonoBehaviour
{
	private void Start()
	{
		// The waits are built once here, so changing Lerp_Interval after Start does not change
		// step timing. With 0.2 the waits are 0.2, 0.14 and 0.1 seconds.
		this.Lerp_Interval_Cash = new WaitForSeconds(this.Lerp_Interval);
		this.Lerp_Interval_Cash_07 = new WaitForSeconds(this.Lerp_Interval * 0.7f);
		this.Lerp_Interval_Cash_05 = new WaitForSeconds(this.Lerp_Interval * 0.5f);
		for (int i = 0; i < this.RaycastPoint.Length; i++)
		{
			// Unparenting the markers keeps them fixed at their ground hit points in world space,
			// instead of moving with the body between raycasts.
			this.RaycastPoint[i].parent = null;
		}
	}

	private void OnDisable()
	{
		// Deactivating the object stops a step still in its pre-step wait, so the wait flags are
		// cleared here or feet 0 and 3 would never step again once it is back.
		this.Foot_Wait[0] = false;
		this.Foot_Wait[3] = false;
	}

	private void Update()
	{
		this.DistCheckTimer -= Time.deltaTime;
		if (this.DistCheckTimer <= 0f)
		{
			this.Check_dist();
			this.DistCheckTimer = 0.1f;
		}
		for (int i = 0; i < this.Foot_Lerp.Length; i++)
		{
			// Foot_Up eases toward Foot_Up_Ref every frame, giving a smooth lift height that is
			// added to the marker's y.
			this.Foot_Up[i] = Mathf.Lerp(this.Foot_Up[i], this.Foot_Up_Ref[i], Time.deltaTime * 30f);
			// Feet in their post-step pause are not lerped, so the snapped position from
			// Foot_Hard_Step holds for one interval.
			if (this.Foot_Lerp[i] && !this.Foot_Pause[i])
			{
				if (i == 1 || i == 3)
				{
					this.Spider_FootTarget[i].position = Vector3.Lerp(this.Spider_FootTarget[i].position, new Vector3(this.RaycastPoint[i].position.x, this.RaycastPoint[i].position.y + this.Foot_Up[i], this.RaycastPoint[i].position.z), Time.deltaTime * 20f * this.LerpSpeed);
				}
				if (i == 0 || i == 2)
				{
					// While Near_Attack is set, feet 0 and 2 are left to the attack lerp below.
					if (!this.Near_Attack)
					{
						this.Spider_FootTarget[i].position = Vector3.Lerp(this.Spider_FootTarget[i].position, new Vector3(this.RaycastPoint[i].position.x, this.RaycastPoint[i].position.y + this.Foot_Up[i], this.RaycastPoint[i].position.z), Time.deltaTime * 20f * this.LerpSpeed);
					}
				}
			}
		}
		if (this.Near_Attack)
		{
			this.Spider_FootTarget[0].position = Vector3.Lerp(this.Spider_FootTarget[0].position, this.AttackMarkers[0].position, Time.deltaTime * 25f);
			this.Spider_FootTarget[2].position = Vector3.Lerp(this.Spider_FootTarget[2].position, this.AttackMarkers[1].position, Time.deltaTime * 25f);
		}
	}

	private void Check_dist()
	{
		this.Raycast_Func();
	}

	private void Raycast_Func()
	{
		// On a miss within 5 units the marker keeps its last position, so the foot keeps aiming at
		// the last ground found.
		if (Physics.Raycast(this.RaycastRay[0].position, this.RaycastRay[0].TransformDirection(Vector3.down), out this.hit_Raycast0, 5f, this.Raycast_Mask))
		{
			this.RaycastPoint[0].position = this.hit_Raycast0.point;
		}
		if (Physics.Raycast(this.RaycastRay[1].position, this.RaycastRay[1].TransformDirection(Vector3.down), out this.hit_Raycast1, 5f, this.Raycast_Mask))
		{
			this.RaycastPoint[1].position = this.hit_Raycast1.point;
		}
		if (Physics.Raycast(this.RaycastRay[2].position, this.RaycastRay[2].TransformDirection(Vector3.down), out this.hit_Raycast2, 5f, this.Raycast_Mask))
		{
			this.RaycastPoint[2].position = this.hit_Raycast2.point;
		}
		if (Physics.Raycast(this.RaycastRay[3].position, this.RaycastRay[3].TransformDirection(Vector3.down), out this.hit_Raycast3, 5f, this.Raycast_Mask))
		{
			this.RaycastPoint[3].position = this.hit_Raycast3.point;
		}
		if (this.SpiderMode)
		{
			for (int i = 0; i < this.Foot_Dist.Length; i++)
			{
				this.Foot_Dist[i] = Vector3.Distance(this.Spider_FootTarget[i].position, this.RaycastPoint[i].position);
				// Example: with MaxDist 0.5, a target 0.6 away from its marker starts a step. A
				// foot that is already lerping is skipped.
				if (this.Foot_Dist[i] >= this.MaxDist)
				{
					// Feet 0 and 3 use the waiting variants, so their lift starts 0.7 of an
					// interval later than feet 1 and 2.
					if (i == 0 && !this.Foot_Lerp[0])
					{
						base.StartCoroutine(this.Puse_Foot0());
					}
					if (i == 1 && !this.Foot_Lerp[1])
					{
						base.StartCoroutine(this.Puse_Foot1());
					}
					if (i == 2 && !this.Foot_Lerp[2])
					{
						base.StartCoroutine(this.Puse_Foot2());
					}
					if (i == 3 && !this.Foot_Lerp[3])
					{
						base.StartCoroutine(this.Puse_Foot3());
					}
				}
			}
		}
		if (this.DogMode)
		{
			// DogTimer counts distance checks, so with checks 0.1 seconds apart every idle foot
			// starts a step about every 0.3 seconds, whatever its distance.
			this.DogTimer++;
			if (this.DogTimer >= 3)
			{
				for (int j = 0; j < this.Foot_Dist.Length; j++)
				{
					this.Foot_Dist[j] = Vector3.Distance(this.Spider_FootTarget[j].position, this.RaycastPoint[j].position);
					if (j == 0 && !this.Foot_Lerp[0])
					{
						base.StartCoroutine(this.Puse_Foot0());
					}
					if (j == 1 && !this.Foot_Lerp[1])
					{
						base.StartCoroutine(this.Puse_Foot1());
					}
					if (j == 2 && !this.Foot_Lerp[2])
					{
						base.StartCoroutine(this.Puse_Foot2());
					}
					if (j == 3 && !this.Foot_Lerp[3])
					{
						base.StartCoroutine(this.Puse_Foot3());
					}
				}
				this.DogTimer = 0;
			}
		}
	}

	/// <summary>
	/// StepSound_Bool flips on each step. With StepSound_Lite, the servo sound plays only when the
	/// flag turns true and the step sound only when it is false, so each sound plays on alternate
	/// steps. The servo sound also needs distance_Target of 40 or less.
	/// </summary>
	private IEnumerator Foot_Up_Corut(int _ID)
	{
		this.StepSound_Bool = !this.StepSound_Bool;
		if (this.SpiderEnemy.distance_Target <= 40f)
		{
			if (this.StepSound_Lite)
			{
				if (this.StepSound_Bool)
				{
					this.SpiderEnemy.SoundController.ServoSound();
				}
			}
			else
			{
				this.SpiderEnemy.SoundController.ServoSound();
			}
		}
		this.Foot_Up_Ref[_ID] = this.Foot_Up_Max;
		// The foot is held toward Foot_Up_Max for half an interval, then lowered, and the step
		// sound plays as it comes down.
		yield return this.Lerp_Interval_Cash_05;
		this.Foot_Up_Ref[_ID] = 0f;
		if (this.StepSound_Lite)
		{
			if (!this.StepSound_Bool)
			{
				this.SpiderEnemy.StepSound(_ID);
			}
		}
		else
		{
			this.SpiderEnemy.StepSound(_ID);
		}
		yield break;
	}

	private void Foot_Hard_Step(int _ID)
	{
		if (_ID == 1 || _ID == 3)
		{
			this.Spider_FootTarget[_ID].position = this.RaycastPoint[_ID].position;
		}
		if (_ID == 0 || _ID == 2)
		{
			if (!this.Near_Attack)
			{
				this.Spider_FootTarget[_ID].position = this.RaycastPoint[_ID].position;
			}
		}
	}

	private IEnumerator Puse_Foot0()
	{
		// A call while this foot is still waiting returns at once, so repeated checks during the
		// 0.7 wait start only one step.
		if (this.Foot_Wait[0])
		{
			yield break;
		}
		this.Foot_Wait[0] = true;
		yield return this.Lerp_Interval_Cash_07;
		this.Foot_Wait[0] = false;
		this.Foot_Up[0] = 0f;
		this.Foot_Lerp[0] = true;
		base.StartCoroutine(this.Foot_Up_Corut(0));
		yield return this.Lerp_Interval_Cash;
		// Setting Foot_Pause stops the Update lerp. The target then snaps to the marker and stays
		// there for one more interval.
		this.Foot_Pause[0] = true;
		this.Foot_Lerp[0] = false;
		this.Foot_Hard_Step(0);
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[0] = false;
		yield break;
	}

	private IEnumerator Puse_Foot1()
	{
		// Foot_Lerp is set before the first yield, so Raycast_Func starts no second step for this
		// foot while it lerps. During the pause that follows, it can.
		this.Foot_Up[1] = 0f;
		this.Foot_Lerp[1] = true;
		base.StartCoroutine(this.Foot_Up_Corut(1));
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[1] = true;
		this.Foot_Lerp[1] = false;
		this.Foot_Hard_Step(1);
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[1] = false;
		yield break;
	}

	private IEnumerator Puse_Foot2()
	{
		this.Foot_Up[2] = 0f;
		this.Foot_Lerp[2] = true;
		base.StartCoroutine(this.Foot_Up_Corut(2));
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[2] = true;
		this.Foot_Lerp[2] = false;
		this.Foot_Hard_Step(2);
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[2] = false;
		yield break;
	}

	private IEnumerator Puse_Foot3()
	{
		if (this.Foot_Wait[3])
		{
			yield break;
		}
		this.Foot_Wait[3] = true;
		yield return this.Lerp_Interval_Cash_07;
		this.Foot_Wait[3] = false;
		this.Foot_Up[3] = 0f;
		this.Foot_Lerp[3] = true;
		base.StartCoroutine(this.Foot_Up_Corut(3));
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[3] = true;
		this.Foot_Lerp[3] = false;
		this.Foot_Hard_Step(3);
		yield return this.Lerp_Interval_Cash;
		this.Foot_Pause[3] = false;
		yield break;
	}

	public void Spider_Near_Attack()
	{
		// Calls are ignored while an attack is running, and each attack keeps Near_Attack set for
		// 0.5 seconds.
		if (!this.Near_Attack)
		{
			base.StartCoroutine(this.Spider_Near_Attack_Corut());
		}
	}

	private IEnumerator Spider_Near_Attack_Corut()
	{
		this.Near_Attack = true;
		yield return this.wfs_05;
		this.Near_Attack = false;
		yield break;
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		for (int i = 0; i < this.RaycastPoint.Length; i++)
		{
			Gizmos.DrawSphere(this.RaycastPoint[i].position, 0.1f);
		}
	}

	public Spider_Enemy SpiderEnemy;

	public bool SpiderMode = true;

	public bool DogMode;

	private int DogTimer;

	public Transform[] Spider_FootTarget;

	public Transform[] RaycastPoint;

	public float DistCheckTimer = 0.2f;

	public float[] Foot_Dist;

	public bool[] Foot_Lerp;

	public bool[] Foot_Pause;

	private bool[] Foot_Wait = new bool[4];

	public Transform[] RaycastRay;

	private RaycastHit hit_Raycast0;

	private RaycastHit hit_Raycast1;

	private RaycastHit hit_Raycast2;

	private RaycastHit hit_Raycast3;

	public LayerMask Raycast_Mask;

	public float LerpSpeed = 1f;

	public float MaxDist = 0.5f;

	public float Lerp_Interval = 0.2f;

	private WaitForSeconds Lerp_Interval_Cash;

	private WaitForSeconds Lerp_Interval_Cash_07;

	private WaitForSeconds Lerp_Interval_Cash_05;

	public float Foot_Up_Max = 0.3f;

	public float[] Foot_Up;

	public float[] Foot_Up_Ref;

	public bool StepSound_Lite;

	private bool StepSound_Bool;

	[Header("   Near Attack ________________________________________________________")]
	public Transform[] AttackMarkers;

	public bool Near_Attack;

	private readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
}
