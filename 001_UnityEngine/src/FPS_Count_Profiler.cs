/*
 * Keeps a 10% moving average of unscaled frame time and writes the resulting fps, rounded to a
 * whole number, into fpsText every half second of real time.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPS_Count_Profiler : MonoBehaviour{
	public Text fpsText;
	private float deltaTime = 0.0f;
	private float updateInterval = 0.5f;
    private float timer = 0.0f;

	void Update(){
	    deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
		 timer += Time.unscaledDeltaTime;
        if (timer >= updateInterval)
        {
            float fps = 1.0f / deltaTime;
            fpsText.text = string.Format("{0:0.}", fps);
            timer = 0f;
        }
	}

}
