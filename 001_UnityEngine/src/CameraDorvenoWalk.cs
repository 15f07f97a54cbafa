using UnityEngine;

public class CameraDorvenoWalk : MonoBehaviour
{
    public Transform CamTR;
    public Transform Target;
    public float Speed = 10;
    public Vector3 TargetCash;

    public Transform MovTR;
    public Vector3 MovTRCash;
    public Vector3 Mov;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update () 
    {
        TargetCash = CamTR.position;
        // Only Y is eased. At 60 fps with Speed 10, about 17% of the gap closes each frame.
        TargetCash.y = Mathf.Lerp (TargetCash.y, Target.position.y, Time.deltaTime * Speed);
        CamTR.position = TargetCash;

        MovTRCash = MovTR.position;
        // MovTR drifts at three times Mov per second.
        MovTRCash += Mov * Time.deltaTime * 3;
        MovTR.position = MovTRCash;

    }
}
