/*
 * Makes Bone wobble like a spring. Start builds three helpers: MarkerTarget under the bone's
 * parent, a world-space Marker, and MarkerTarget_PingPong under MarkerTarget. FixedUpdate jiggles
 * MarkerTarget_PingPong's local position; LateUpdate pulls Marker toward it and puts the bone
 * there, so the bone trails its rest point and shakes harder the further it lags.
 */
using UnityEngine;

public class Spring_Dinamic : MonoBehaviour
{
    private Vector3 transform_cash = new Vector3();
    float _offs = 1, _offs2 = 1, _offs3 = 1;
    static float t;

    public Transform Bone;
    private GameObject CashGO;
    private Transform Marker;
    private Transform MarkerTarget;
    private Transform MarkerTarget_PingPong;
    public float Mass = 1;

    public float Marker_Speed = 3f;
    private float power_pingPong = 1;
    private float power_pingPong_ref = 1;
    private float timer_up_dist = 1f;
    public float Speed_Stabil = 1;

    void Start()
    {
        GameObject original = new GameObject();
        // Each helper is a clone of the empty template, which is destroyed once all three exist.
        CashGO = Instantiate(original);
        MarkerTarget = CashGO.transform;
        MarkerTarget.name = "MarkerTarget";
        MarkerTarget.parent = Bone.parent;
        MarkerTarget.position = Bone.position;

        CashGO = Instantiate(original);
        Marker = CashGO.transform;
        Marker.name = "Marker";
        Marker.parent = null;
        Marker.position = Bone.position;

        CashGO = Instantiate(original);
        MarkerTarget_PingPong = CashGO.transform;
        MarkerTarget_PingPong.name = "MarkerTarget_PingPong";
        MarkerTarget_PingPong.parent = MarkerTarget;
        MarkerTarget_PingPong.position = Bone.position;

        power_pingPong_ref = 0; power_pingPong = 0;

        Destroy(original);
    }

    void OnDrawGizmos()
    {
        if (Marker) { Gizmos.color = Color.yellow; Gizmos.color = Color.red; }
    }

    void LateUpdate()
    {
        if (Marker)
        {
            timer_up_dist -= Time.deltaTime;
            // Every 0.1 s the lag between rest point and Marker becomes the shake strength; a lag
            // of 0.4 gives offsets between -0.2 and 0.2.
            if(timer_up_dist <= 0) { power_pingPong_ref = Vector3.Distance(MarkerTarget.position, Marker.position); timer_up_dist = 0.1f; }
            Marker.position = Vector3.Lerp(Marker.position, MarkerTarget_PingPong.position, Time.deltaTime * Marker_Speed);
            power_pingPong = Mathf.Lerp(power_pingPong, power_pingPong_ref, Time.deltaTime * 3f);
            // Strength is capped at 1, so offsets stay within ±0.5 on each axis.
            if (power_pingPong >= 1) { power_pingPong = 1; }
            // Running in LateUpdate lets this overwrite any position the animation gave the bone
            // this frame.
            Bone.position = Marker.position;
        }
    }
    private void FixedUpdate()
    {
        // The rates 5, 3 and 4 keep the three axes out of step.
        _offs = (Mathf.PingPong(Time.time * 5, 1) - 0.5f) * power_pingPong;
        _offs2 = (Mathf.PingPong(Time.time * 3, 1) - 0.5f) * power_pingPong;
        _offs3 = (Mathf.PingPong(Time.time * 4, 1) - 0.5f) * power_pingPong;
        transform_cash = MarkerTarget_PingPong.localPosition;
        transform_cash.x = _offs;
        transform_cash.y = _offs2;
        transform_cash.z = _offs3;
        MarkerTarget_PingPong.localPosition = transform_cash;
    }
}
