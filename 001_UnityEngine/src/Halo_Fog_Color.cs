using UnityEngine;

// sur _Object должен быть шейдер Halo 

public class Halo_Fog_Color : MonoBehaviour
{
	public MeshRenderer _Object;
	public Color HaloColor;
	private float _Timer;


	private void Start()
	{
		SetColor();
	}


	private void SetColor()
	{
		// Sets _Color per renderer without copying the material; any earlier block on _Object is
		// replaced.
		MaterialPropertyBlock block = new MaterialPropertyBlock();
		block.SetColor("_Color", HaloColor);
		_Object.SetPropertyBlock(block);
	}

	// Only for DEV (Use for Dynamic color) color synhro with fog or skybox color
	// if want more performance remove this void 
	private void OnDrawGizmos()
	{
		// Editor-only refresh; builds keep the Start colour.
		_Timer -= Time.deltaTime;
		if (_Timer <= 0.0f)
		{
			SetColor();
			_Timer = 0.3f;
		}
	}

}
