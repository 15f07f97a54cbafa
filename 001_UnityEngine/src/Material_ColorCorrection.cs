/*
 * Pushes Mat_Color into the material's _ColorCorrection property at start, and from OnDrawGizmos
 * about every 0.2 seconds while gizmos are drawn.
 */
using UnityEngine;

public class Material_ColorCorrection : MonoBehaviour
{
	public Material Mat_Correction;

	private float Timer = 0.5f;

	public Color Mat_Color = Color.grey;

	private void Start()
	{
		ParameSet();
	}

	private void OnDrawGizmos()
	{
		Timer -= Time.deltaTime;
		if (Timer <= 0f)
		{
			ParameSet();
			Timer = 0.2f;
		}
	}

	private void ParameSet()
	{
		Mat_Correction.SetColor("_ColorCorrection", Mat_Color);
	}
}
