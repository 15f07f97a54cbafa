/*
 * Replaces the linked NPC sound controller's detect-alert clips with this component's array when
 * ChangeSounds runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ChangeRobot_Voice : MonoBehaviour
{
    public NPC_Sound_Controller NPCSoundController;
    public AudioClip[] DetectAlertClip;
    public void ChangeSounds()
    {
        NPCSoundController.DetectAlertClip = DetectAlertClip;
    }
}
