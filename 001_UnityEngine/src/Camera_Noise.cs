/*
 * Adds smoothed random jitter to a camera's local rotation. Every 0.1–0.4 seconds, Update draws
 * new yaw and pitch targets within ±OffsetPower and eases toward them in two Lerp stages.
 * AnimationSet adds the result onto CameraTR's current angles. With Late_Update on, this runs in
 * LateUpdate at full scale with a small extra roll. Otherwise it runs in Update at 0.005 scale,
 * with tenfold easing speed.
 */
using UnityEngine;

public class Camera_Noise : MonoBehaviour
{
    public Transform CameraTR;
    Vector3 CameraTR_Cash;
    public bool Late_Update = true;
    public float OffsetPower = 15;
    float Timer;

    float OffsetTarget;
    float OffsetFact;

    float OffsetTarget2;
    float OffsetFact2;

    float OffsetFact1_Fin;
    float OffsetFact2_Fin;

    public float NoiseSpeed = 3;
    float LateUpdate_Base = 1;
    float NoiseSpeed_Base = 1;

    void Start()
    {
    }

    void Update()
    {
        Timer -= Time.deltaTime;
        if (Timer <= 0) { RandomOffset(); Timer = Random.Range(0.1f, 0.4f); }

        if (Late_Update) { NoiseSpeed_Base = 1; }
        if (!Late_Update) { NoiseSpeed_Base = 10; }
        // With NoiseSpeed 3 and a 0.02 s frame, the Lerp factor is 0.06 in LateUpdate mode and 0.6
        // in Update mode. Mathf.Lerp clamps it at 1.
        OffsetFact = Mathf.Lerp(OffsetFact, OffsetTarget, Time.deltaTime * NoiseSpeed * NoiseSpeed_Base);
        OffsetFact2 = Mathf.Lerp(OffsetFact2, OffsetTarget2, Time.deltaTime * NoiseSpeed * NoiseSpeed_Base);

        OffsetFact1_Fin = Mathf.Lerp(OffsetFact1_Fin, OffsetFact, Time.deltaTime);
        OffsetFact2_Fin = Mathf.Lerp(OffsetFact2_Fin, OffsetFact2, Time.deltaTime);

        if (!Late_Update) { LateUpdate_Base = 0.005f; AnimationSet(); }
    }

    void LateUpdate()
    {
        // Running after every Update lets the offset sit on top of any rotation written to the
        // camera earlier in the frame.
        if (Late_Update) { LateUpdate_Base = 1; AnimationSet(); }
    }

    public void AnimationSet()
    {
        CameraTR_Cash = CameraTR.localEulerAngles;
        CameraTR_Cash.y += OffsetFact1_Fin * LateUpdate_Base;
        CameraTR_Cash.x += OffsetFact2_Fin * LateUpdate_Base;
        if (Late_Update) { CameraTR_Cash.z += (OffsetFact2_Fin * 0.2f) * LateUpdate_Base; }
        CameraTR.localEulerAngles = CameraTR_Cash;
    }

    public void RandomOffset()
    {
        OffsetTarget = Random.Range(-OffsetPower, OffsetPower);
        OffsetTarget2 = Random.Range(-OffsetPower, OffsetPower);
    }
}
