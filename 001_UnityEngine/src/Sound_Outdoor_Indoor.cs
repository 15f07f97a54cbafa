/*
 * Fades a set of audio sources between MaxVolume and MinVolume according to whether the listener
 * stands near a marker tagged Outdoor or Indoor, checked every 1.3 s and eased every frame.
 */
using UnityEngine;

public class Sound_Outdoor_Indoor : MonoBehaviour
{
    public SceneLoaded Scene_Loaded;
    public Transform[] Point_Marker;
    public AudioSource[] Sound;
    public float Distance ;
    private float Timer;
    public float SpeedLerp = 0.5f;
    public bool Outdoor = true;
    public float MaxVolume = 1;
    public float MinVolume = 0.4f;
    private float FinVolume = 1;

    public void CheckDist()
    {
        // Every marker in range is applied in array order, so the last one within Distance wins;
        // with none in range the state stays as it was.
        for (int i = 0; i < Point_Marker.Length; i++)
        {
            if (Vector3.Distance(Scene_Loaded.Menu_Script.Audio_Listener[1].gameObject.transform.position, Point_Marker[i].position) <= Distance)
            {
                if (Point_Marker[i].gameObject.tag == "Indoor") { Outdoor = false; FinVolume = MinVolume; }
                if (Point_Marker[i].gameObject.tag == "Outdoor") { Outdoor = true; FinVolume = MaxVolume; }
            }
        }
    }

    void Update()
    {
        Timer -= Time.deltaTime;
        if (Timer <= 0)
        {

            if (Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Audio_Listener[1] != null) { CheckDist(); }

            Timer = 1.3f;
        }

        for(int i  = 0; i < Sound.Length; i ++) {
            // Easing stops once within 0.02 of the target: with MaxVolume 1 it halts after the
            // volume passes 0.98.
            if ((Outdoor && Sound[i].volume <= MaxVolume - 0.02f) || (!Outdoor && Sound[i].volume >= MinVolume + 0.02f))
            {
                Sound[i].volume = Mathf.Lerp(Sound[i].volume, FinVolume, Time.deltaTime * SpeedLerp);
            }
        }
    }
}
