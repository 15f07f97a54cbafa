/*
 * Moves a drone toward one of Points chosen at random, and picks a new point after a random delay
 * of TimeDiap1 to TimeDiap2 seconds.
 */
using UnityEngine;

public class Dron_Dinamic_Fly : MonoBehaviour
{
	public Transform Dron;

	public Transform[] Points;

	private int ID;

	public float DronSpeed = 1f;

	public float TimeDiap1 = 1f;

	public float TimeDiap2 = 3f;

	private float timer;

	public void SetPoint()
	{
		ID = Random.Range(0, Points.Length);
	}

	private void Update()
	{
		timer -= Time.deltaTime;
		if (timer <= 0f)
		{
			SetPoint();
			timer = Random.Range(TimeDiap1, TimeDiap2);
		}
		// DronSpeed is a per-frame Lerp factor, so at the default 1 the drone snaps straight onto
		// the point.
		Dron.position = Vector3.Lerp(Dron.position, Points[ID].position, DronSpeed);
	}
}
