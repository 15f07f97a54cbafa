/*
 * Fades a light. Normally it eases intensity toward Intens. With AutoOff it drops intensity by
 * Speed units per second and deactivates the object once it reaches 0.05 or less.
 */
using UnityEngine;

public class Light_Fade_On : MonoBehaviour
{
	public Light LightGO;

	public float Intens = 1f;

	public float Speed = 1f;

	public bool AutoOff;

	private void Start()
	{
	}

	private void Update()
	{
		if (!AutoOff)
		{
			LightGO.intensity = Mathf.Lerp(LightGO.intensity, Intens, Time.deltaTime * Speed);
		}
		if (AutoOff)
		{
			LightGO.intensity -= Time.deltaTime * Speed;
			if (LightGO.intensity <= 0.05f)
			{
				base.gameObject.SetActive(false);
			}
		}
	}
}
