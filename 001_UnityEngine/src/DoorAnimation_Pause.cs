/*
 * Pauses or resumes a door's animation depending on which side of the door the player stands.
 * While a PlayerTag collider is in the trigger, CheckPosition classifies the player's side every
 * 0.1 s. Within 10 units, AnimationControl sets the animator's "_Speed" to 0 or 1 from that side
 * and the "Open" bool, and outside the trigger the speed is 1.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Playables;

public class DoorAnimation_Pause : MonoBehaviour
{
	public float TimerPoseUpdate = 0.1f;
	public float TimerDistUpdate = 0.1f;

	public Animator AnimatorSpeed;
	public bool DoorEnter;

	/// <summary>
	/// Empty until the first CheckPosition, and an empty side counts as neither Right nor Front.
	/// </summary>
	string side = "";

	[Tooltip("Приоритет по X (положительное значение — чаще Right, отрицательное — Left)")]
	public float xBias = 0.1f;
    [Tooltip("Приоритет по Y")]
	public float yBias;

	[Tooltip("Приоритет по Z")]
	public float zBias;

	public float _dist;
	public Transform PlayerTR;
	public Transform _TR;

    void Update()
    {
		if (PlayerTR)
		{
			TimerDistUpdate -= Time.deltaTime;
			if (TimerDistUpdate <= 0)
			{
				Dist_Check();
				// The first check comes after 0.1 s and later ones every 0.2 s; PlayerTR is kept
				// after exit, so the checks continue.
				TimerDistUpdate = 0.2f;
			}

			// Beyond 10 units, _Speed keeps its last value.
			if (_dist <= 10)
			{
				AnimationControl();
			}

		}
	}

	void Dist_Check()
	{
		_dist = Vector3.Distance(PlayerTR.position, _TR.position);
	}

    void Start()
	{
		_TR = gameObject.transform;
		AnimatorSpeed.SetFloat("_Speed", 1);
	}

	void EnterFunc(Collider other)
	{
		if (other.CompareTag("PlayerTag"))
		{
			PlayerTR = other.gameObject.transform;
			DoorEnter = true;
			Dist_Check();
		}
	}

	void ExitFunc(Collider other)
	{
		if (other.CompareTag("PlayerTag"))
		{
			DoorEnter = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (!DoorEnter)
		{
			EnterFunc(other);
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (!DoorEnter)
		{
			// Entering from Stay lets DoorEnter be restored while the player is still inside,
			// without a new enter event.
			EnterFunc(other);
		}

		if (other.CompareTag("PlayerTag"))
		{
			CheckPosition(other);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (DoorEnter)
		{
			ExitFunc(other);
		}
	}

	void AnimationControl()
	{
		// Если игрок в зоне двери
		if (DoorEnter)
		{
            if (AnimatorSpeed.GetBool("Open"))
            {
                // When the door is open, Right or Front freezes the animation; when it is closed,
                // Right or Front lets it run. The other sides do the opposite.
                if (side == "Right" || side == "Front")
                {
                    AnimatorSpeed.SetFloat("_Speed", 0);
                }
                else
                {
                    AnimatorSpeed.SetFloat("_Speed", 1);
                }
            }
            else
            {
                if (side == "Right" || side == "Front")
                {
                    AnimatorSpeed.SetFloat("_Speed", 1);
                }
                else
                {
                    AnimatorSpeed.SetFloat("_Speed", 0);
                }
            }


        }

		if (!DoorEnter)
		{
			AnimatorSpeed.SetFloat("_Speed", 1);
		}
	}

	void CheckPosition(Collider other)
    {
		TimerPoseUpdate -= Time.deltaTime;
        if (TimerPoseUpdate <= 0)
        {
			Vector3 doorCenter = GetComponent<Collider>().bounds.center;

			// Позиция игрока
			Vector3 playerPos = other.transform.position;

			// Преобразуем позиции в локальные координаты двери
			Vector3 doorLocalCenter = transform.InverseTransformPoint(doorCenter);
			Vector3 playerLocalPos = transform.InverseTransformPoint(playerPos);

			// Вычисляем локальное смещение игрока относительно центра двери
			Vector3 localOffset = (playerLocalPos - doorLocalCenter).normalized;

			// Вычисляем абсолютные значения с добавлением bias
			float absX = Mathf.Abs(localOffset.x + xBias);
			float absY = Mathf.Abs(localOffset.y + yBias);
			float absZ = Mathf.Abs(localOffset.z + zBias);

			// Определяем доминирующую ось и присваиваем направление
			side = "";
			// Strict comparisons send ties to the Z branch. Example with xBias 0.1: an offset of
			// (-0.7, 0, 0.7) gives absX 0.6 and absZ 0.7, so side is Front.
			if (absX > absY && absX > absZ)
			{
				side = localOffset.x + xBias > 0 ? "Right" : "Left";
			}
			else if (absY > absX && absY > absZ)
			{
				side = localOffset.y + yBias > 0 ? "Top" : "Bottom";
			}
			else
			{
				side = localOffset.z + zBias > 0 ? "Front" : "Back";
			}

			TimerPoseUpdate = 0.1f;
		} 
	}
}
