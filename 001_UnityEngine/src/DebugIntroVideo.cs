using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class DebugIntroVideo : MonoBehaviour {

    public ContrastEnhance_VHS _VHS;
    public VideoPlayer _player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // Pressing V enables both the video player and the VHS effect, so the video plays with the
        // effect. Nothing here turns them off again.
        if (Input.GetKeyDown (KeyCode.V)) {
            _player.enabled = true;
            _VHS.enabled = true;
        }
    }
}
