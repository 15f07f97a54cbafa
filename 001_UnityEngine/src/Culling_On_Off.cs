using UnityEngine;

// Token: 0x020008E3 RID: 2275
public class Culling_On_Off : MonoBehaviour
{
	// Token: 0x060049C7 RID: 18887 RVA: 0x0014A248 File Offset: 0x00148648
	private void Update()
	{
		// The key must be held for holdTime seconds (3 by default); one hold toggles once, and
		// releasing resets it.
		if (Input.GetKey(this.key))
		{
			this.keyTimer += Time.deltaTime;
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

	// Token: 0x060049C8 RID: 18888 RVA: 0x0014A2DC File Offset: 0x001486DC
	private void ToggleCulling()
	{
		this.cullingOn = !this.cullingOn;
		// The on-screen label shows for messageDuration seconds after each toggle.
		this.message = (this.cullingOn ? "Куллинг ON" : "Куллинг OFF");
		this.messageTimer = this.messageDuration;
		if (this.cullingOn)
		{
			this.CameraComp.useOcclusionCulling = true;
			return;
		}
		this.CameraComp.useOcclusionCulling = false;
	}

	// Token: 0x060049C9 RID: 18889 RVA: 0x0014A340 File Offset: 0x00148740
	private void OnGUI()
	{
		if (this.messageTimer > 0f)
		{
			GUIStyle guistyle = new GUIStyle(GUI.skin.label);
			guistyle.fontSize = 24;
			guistyle.normal.textColor = Color.white;
			float num = 200f;
			float num2 = 40f;
			// Centres the 200-wide label horizontally, 20 pixels from the top; on a 1920-wide
			// screen x is 860.
			float num3 = ((float)Screen.width - num) / 2f;
			float num4 = 20f;
			GUI.Label(new Rect(num3, num4, num, num2), this.message, guistyle);
		}
	}

	// Token: 0x04004B7E RID: 19326
	public Camera CameraComp;

	// Token: 0x04004B7F RID: 19327
	public KeyCode key = KeyCode.H;

	// Token: 0x04004B80 RID: 19328
	public float holdTime = 3f;

	// Token: 0x04004B81 RID: 19329
	private float keyTimer;

	// Token: 0x04004B82 RID: 19330
	private bool actionTriggered;

	// Token: 0x04004B83 RID: 19331
	private bool cullingOn = true;

	// Token: 0x04004B84 RID: 19332
	private string message = "";

	// Token: 0x04004B85 RID: 19333
	private float messageTimer;

	// Token: 0x04004B86 RID: 19334
	private float messageDuration = 2f;
}
