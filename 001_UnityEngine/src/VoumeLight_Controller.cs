/*
 * Once a second, switches a volume light and the player's volume light effect on within
 * DistanceOff of the player camera and off beyond it. The camera transform is fetched lazily from
 * the loaded scene, so nothing changes until it exists.
 */
using UnityEngine;

public class VoumeLight_Controller : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;
	public float TimerUpdate;
	public Transform LightTR;
	public Transform PlayerTR;
	public GameObject LightGO;
	private float distance;
	public float DistanceOff = 30f;

	private void Start()
	{
		this.LightTR = base.gameObject.transform;
	}

	private void Update()
	{
		this.TimerUpdate -= Time.deltaTime;
		if (this.TimerUpdate <= 0f)
		{
			this.Update_VolumeLight();
			// The first check waits for TimerUpdate's initial value, which is zero by default, so
			// it runs on the first frame; later checks come every second.
			this.TimerUpdate = 1f;
		}
	}

	public void Update_VolumeLight()
	{
		if (!this.PlayerTR && this.CutScene_ContComp.Scene_Loaded && this.CutScene_ContComp.Scene_Loaded.PlayerCamera_TR)
		{
			this.PlayerTR = this.CutScene_ContComp.Scene_Loaded.PlayerCamera_TR;
		}
		if (this.LightTR && this.PlayerTR)
		{
			this.distance = Vector3.Distance(this.LightTR.position, this.PlayerTR.position);
			if (this.distance >= this.DistanceOff)
			{
				this.LightGO.SetActive(false);
				this.CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = false;
			}
			else
			{
				this.LightGO.SetActive(true);
				this.CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
			}
		}
	}
}
