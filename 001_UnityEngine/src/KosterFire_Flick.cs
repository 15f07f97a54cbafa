/*
 * Makes a fire light flicker. On a random timer it picks a new target intensity around FlickRef
 * and a new position jittered within PoseOffset of the start position. Every frame it eases the
 * light toward both while spinning it by Angles, and an optional transform trails the light's
 * position.
 */
using UnityEngine;

public class KosterFire_Flick : MonoBehaviour
{
	public Vector3 Angles;

	private float Flick;

	public float FlickRef = 0.9f;

	private float FlickTimer = 0.2f;

	public float FlickInterval = 0.4f;

	public float FlickMultiply_Max = 1.2f;

	public float FlickMultiply_Min = 0.3f;

	public float FlickLerp = 3f;

	public float PoseOffset = 0.2f;

	public float LerpTransformDpeed = 0.2f;

	public Light LightGO;

	public Transform LightTR;

	private Vector3 BasePose;

	private Vector3 NewPose;

	public Transform LerpTransform;

	private void Start()
	{
		BasePose = LightTR.position;
		NewPose = BasePose;
	}

	private void Update()
	{
		LightTR.Rotate(Angles * Time.deltaTime);
		FlickTimer -= Time.deltaTime;
		if (FlickTimer <= 0f)
		{
			// Example: FlickRef 0.9 with multipliers 0.3 and 1.2 gives a target intensity between
			// 0.27 and 1.08.
			Flick = Random.Range(FlickRef * FlickMultiply_Min, FlickRef * FlickMultiply_Max);
			NewPose.x = BasePose.x + Random.Range(0f - PoseOffset, PoseOffset);
			NewPose.y = BasePose.y + Random.Range(0f - PoseOffset, PoseOffset);
			NewPose.z = BasePose.z + Random.Range(0f - PoseOffset, PoseOffset);
			// The next change comes after 0.05 to FlickInterval seconds.
			FlickTimer = Random.Range(0.05f, FlickInterval);
		}
		LightGO.intensity = Mathf.Lerp(LightGO.intensity, Flick, Time.deltaTime * FlickLerp);
		LightTR.position = Vector3.Lerp(LightTR.position, NewPose, Time.deltaTime * 3f);
		if ((bool)LerpTransform)
		{
			LerpTransform.position = Vector3.Lerp(LerpTransform.position, LightTR.position, Time.deltaTime * LerpTransformDpeed);
		}
	}
}
