/*
 * Draws a smoke trail with a LineRenderer. Point 0 follows Target_0, and each later point eases
 * toward a target stacked _size higher than the one before it, so the line rises and lags behind
 * when the source moves.
 */
using UnityEngine;

public class Gun_Smoke_Trail : MonoBehaviour
{
	public float _size = 0.05f;

	public float _baseSpeed = 1.5f;

	public LineRenderer SmokeLine;

	public Transform Target_0;

	public int NumberOfPoint;

	public Vector3[] Target_Other;

	private Vector3 Target_Other_Cash;

	public Vector3[] PointsLerp;

	public float[] speed;

	/// <summary>
	/// Snaps every point onto its target at once, resetting the trail without easing.
	/// </summary>
	public void Point_Set_Def()
	{
		SmokeLine.SetPosition(0, Target_0.position);
		Target_Other_Cash = Target_0.position;
		// Example: with _size 0.05, entry 3 sits 0.15 above Target_0. The loops start at 1 because
		// point 0 is set directly.
		for (int i = 1; i < Target_Other.Length; i++)
		{
			Target_Other_Cash.y += _size;
			Target_Other[i] = Target_Other_Cash;
		}
		for (int j = 1; j < Target_Other.Length; j++)
		{
			PointsLerp[j] = Target_Other[j];
			SmokeLine.SetPosition(j, PointsLerp[j]);
		}
	}

	private void Update()
	{
		if (!(SmokeLine != null))
		{
			return;
		}
		SmokeLine.SetPosition(0, Target_0.position);
		Target_Other_Cash = Target_0.position;
		for (int i = 1; i < Target_Other.Length; i++)
		{
			Target_Other_Cash.y += _size;
			Target_Other[i] = Target_Other_Cash;
		}
		for (int j = 1; j < Target_Other.Length; j++)
		{
			// Each point's speed entry times _baseSpeed sets how fast it catches up, and differing
			// speeds give the trail its bend.
			PointsLerp[j] = Vector3.Lerp(PointsLerp[j], Target_Other[j], Time.deltaTime * speed[j] * _baseSpeed);
			SmokeLine.SetPosition(j, PointsLerp[j]);
		}
	}
}
