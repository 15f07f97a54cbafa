using UnityEngine;

/// <summary>
/// Turns the camera and audio listener on when the scene starts.
/// </summary>
public class Fast_Start_Cut : MonoBehaviour
{
    public Camera CamComp;
    public AudioListener AudioList;

    // Start is called before the first frame update
    void Start()
    {
        CamComp.enabled = true;
        AudioList.enabled = true;
    }
}
