/*
 * Draws a frame-time and fps readout in the top-left corner with IMGUI. Update smooths unscaled
 * frame time with a 10% moving average, and OnGUI derives fps from it. The label is 2% of screen
 * height: 21 px at 1080 rows.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPS_Count : MonoBehaviour{

	private float deltaTime = 0.0f;
	public float fps;

	void Update(){
	    deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
	}

	void OnGUI(){
	    int w = Screen.width, h = Screen.height;
	 
	    GUIStyle style = new GUIStyle();
	 
	    Rect rect = new Rect(0, 0, w, h * 2 / 100);
	    style.alignment = TextAnchor.UpperLeft;
	    style.fontSize = h * 2 / 100;
	    style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
	    float msec = deltaTime * 1000.0f;
	    fps = 1.0f / deltaTime;
	    string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
	    GUI.Label(rect, text, style);
	}
}
