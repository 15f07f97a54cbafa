/*
 * Toggles the camera's occlusion culling once the key has been held for holdTime seconds. It then
 * shows an on or off label at the top centre of the screen for two seconds.
 */
using UnityEngine;

public class Culling_On_Off : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKey(this.key))
		{
			this.keyTimer += Time.deltaTime;
			// actionTriggered allows one toggle per hold. Releasing the key clears it and the
			// timer, so a six-second hold still toggles only once.
			if (this.keyTimer >= this.holdTime && !this.actionTriggered)
			{
				this.ToggleCulling();
				this.actionTriggered = true;
			}
		}
		else
		{
			this.keyTimer = 0f;
			this.actionTriggered = false;
		}
		if (this.messageTimer > 0f)
		{
			this.messageTimer -= Time.deltaTime;
		}
	}

	private void ToggleCulling()
	{
		this.cullingOn = !this.cullingOn;
		this.message = (this.cullingOn ? "Куллинг ON" : "Куллинг OFF");
		this.messageTimer = this.messageDuration;
		if (this.cullingOn)
		{
			this.CameraComp.useOcclusionCulling = true;
			return;
		}
		this.CameraComp.useOcclusionCulling = false;
	}

	private void OnGUI()
	{
		if (this.messageTimer > 0f)
		{
			GUIStyle guistyle = new GUIStyle(GUI.skin.label);
			guistyle.fontSize = 24;
			guistyle.normal.textColor = Color.white;
			float labelWidth = 200f;
			float labelHeight = 40f;
			// Centres the 200-pixel label: on a screen 1920 pixels wide, X is (1920 - 200) / 2 =
			// 860.
			float labelX = ((float)Screen.width - labelWidth) / 2f;
			float labelY = 20f;
			GUI.Label(new Rect(labelX, labelY, labelWidth, labelHeight), this.message, guistyle);
		}
	}

	public Camera CameraComp;

	public KeyCode key = KeyCode.H;

	public float holdTime = 3f;

	private float keyTimer;

	private bool actionTriggered;

	private bool cullingOn = true;

	private string message = "";

	private float messageTimer;

	private float messageDuration = 2f;
}
