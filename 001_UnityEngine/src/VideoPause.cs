/*
 * Each frame copies the menu state to the video player: playback speed 0 while the cut-scene
 * controller's menu is open, 1 otherwise. OtherClipSet stops the player, swaps in videoClip_Other
 * and starts it again.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoPause : MonoBehaviour
{

    public CutScene_Controller CutScene_ContComp;
    public VideoPlayer _VideoPlayer;
    public VideoClip videoClip_Other;

    void Start()
    {

    }

    public void OtherClipSet()
    {
        _VideoPlayer.Stop();
        _VideoPlayer.clip = videoClip_Other;
        _VideoPlayer.Play();
    }

    public void Check_PauseVideo()
    {
        // Nothing changes until a controller with a menu script is assigned.
        if (CutScene_ContComp && CutScene_ContComp.Scene_Loaded.Menu_Script)
        {
            if (CutScene_ContComp.Scene_Loaded.Menu_Script.Menu_On == true)
            {
                _VideoPlayer.playbackSpeed = 0f;
            }

            if (CutScene_ContComp.Scene_Loaded.Menu_Script.Menu_On == false)
            {
                _VideoPlayer.playbackSpeed = 1f;
            }
        }
    }

    private void Update()
    {
        Check_PauseVideo();
    }
}
