/*
 * Eases a low-pass and optional high-pass filter toward one of two cutoff pairs, chosen by whether
 * the listener (or TestTarget, when set) lies near Point_Marker. Position is rechecked every 1.2 s
 * and the cutoffs eased every frame; the .x values are targets while Low is set, the .y values
 * otherwise.
 */
using UnityEngine;

public class Sound_LowPass : MonoBehaviour
{
    public SceneLoaded Scene_Loaded;
    private float Timer;
    public bool Low;
    public Vector2 LowLevel;
    public AudioSource Audio;
    public AudioLowPassFilter AudioLowPass_Filter;
    public AudioHighPassFilter AudioHighPass_Filter;
    public Vector2 HighLevel;
    public bool Distance_Or_Y;
    public Transform Point_Marker;
    public float SpeedLerp = 0.5f;
    public Transform TestTarget;
    public float Y_Interval = 1f;
    public float Distance_Predel = 2f;

    public bool Only_If_Play;

    void Start()
    {
        
    }

    void Update()
    {
        // With Only_If_Play set, position checks pause while Audio is silent, but the easing below
        // still runs.
        if(!Only_If_Play || (Only_If_Play && Audio.isPlaying)) {
            Timer -= Time.deltaTime;
            if (Timer <= 0)
            {
                if (!TestTarget && Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Audio_Listener[1] != null) { CheckDist(); }
                if (TestTarget) { CheckDist_Test(); }

                Timer = 1.2f;
            }
        }
        if (Low == true)
        {
            // The factor is per frame: at 60 fps with SpeedLerp 0.5 it is about 0.0083, closing
            // under 1% of the gap each frame, so the cutoff approaches the target without landing
            // on it.
            AudioLowPass_Filter.cutoffFrequency = Mathf.Lerp(AudioLowPass_Filter.cutoffFrequency, LowLevel.x, Time.deltaTime * SpeedLerp);
            if (AudioHighPass_Filter)
            {
                AudioHighPass_Filter.cutoffFrequency = Mathf.Lerp(AudioHighPass_Filter.cutoffFrequency, HighLevel.x, Time.deltaTime * SpeedLerp);
            }
        }
        else
        {
            AudioLowPass_Filter.cutoffFrequency = Mathf.Lerp(AudioLowPass_Filter.cutoffFrequency, LowLevel.y, Time.deltaTime * SpeedLerp);
            if (AudioHighPass_Filter)
            {
                AudioHighPass_Filter.cutoffFrequency = Mathf.Lerp(AudioHighPass_Filter.cutoffFrequency, HighLevel.y, Time.deltaTime * SpeedLerp);
            }
        }
    }

    public void CheckDist()
    {
        if (Distance_Or_Y == false)//Y axis
        {
            // Low is set when the listener's height lies within Y_Interval of the marker; marker y
            // 10 and interval 1 give the band 9 to 11 inclusive.
            if (Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.position.y >= Point_Marker.position.y - Y_Interval && Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.position.y <= Point_Marker.position.y + Y_Interval)
            {
                Low = true;
            }
            else
            {
                Low = false;
            }
        }
        if (Distance_Or_Y == true)//distance
        {
            // Here Low is set when the listener is at least Distance_Predel away, the opposite of
            // the Y test, which sets it when near.
            if (Vector3.Distance(Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.position, Point_Marker.position) >= Distance_Predel)
            {
                Low = true;
            }
            else
            {
                Low = false;
            }
        }
    }

    public void CheckDist_Test()
    {
        // Only distance mode is tested; with Distance_Or_Y false, Low keeps its last value.
        if (Distance_Or_Y == true)//distance
        {
            if (Vector3.Distance(TestTarget.position, Point_Marker.position) >= Distance_Predel)
            {
                Low = true;
            }
            else
            {
                Low = false;
            }
        }
    }
}
