/*
 * Plays a random glass clip at a pitch between 0.9 and 1.1 whenever any collider enters the
 * trigger. When the entering object is named PlayerPrefab and BabkaAlrtState is set, it also calls
 * BotHear_OtherSound half a second later, passing TargetMayak's position. That call goes to the
 * cut-scene element at RobotIDInCutSceneController, reached through the cached PlayerController.
 */
using UnityEngine;
using System.Collections;

public class BrokenGlass_Sound : MonoBehaviour
{
    public PlayerController Player_Controller;

    public AudioSource AudioGlass;
    public AudioClip[] AudioGlassClip;
    public int AudioGlassID;

    public bool BabkaAlrtState = true;
    public int RobotIDInCutSceneController = 10;

    public Transform TargetMayak;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "PlayerPrefab") 
        {
            Player_Controller = other.gameObject.GetComponent<PlayerController>();
        }

        if (other.gameObject.name == "PlayerPrefab")
        {
            Act_Func(true); 
        }
        else
        { 
            Act_Func(false);
        }  
    }

    IEnumerator BabkaAlert()
    {
        yield return new WaitForSeconds(0.5f);
        Player_Controller.CutSceneController.Elements_Act[RobotIDInCutSceneController].GetComponent<Buratino_Controller>().BotHear_OtherSound(TargetMayak.position);
    }

    public void Act_Func(bool Alert)
    {
        if ((Alert) && (BabkaAlrtState))
        {
            StartCoroutine(BabkaAlert());
        }

        // Integer Random.Range excludes the upper bound, so only clips 0 to 3 are chosen and
        // AudioGlassClip needs at least four entries.
        AudioGlassID = Random.Range(0, 4);
        AudioGlass.clip = AudioGlassClip[AudioGlassID];
        AudioGlass.pitch = Random.Range(0.9f, 1.1f); 
        AudioGlass.Play();
    }

}
