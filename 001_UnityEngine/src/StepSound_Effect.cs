/*
 * Muffles or clears footstep audio by line of sight. Every 0.22 s Update calls RayFunc, which
 * casts from RaycastTR toward the player camera (Buratino mode) or the drone's target (partner
 * mode); a clear view or close range opens the low-pass filters by 600 Hz toward 6000, anything
 * else closes them by 300 Hz toward MinPredel.
 */
using UnityEngine;

public class StepSound_Effect : MonoBehaviour
{
    public Buratino_Controller BuratinoController;
    public Partner_Dron PartnerDron;
    public bool BuratinoMode = true, PartnerMode;

    public Transform RaycastTR;
    RaycastHit hit;
    public LayerMask ShootMask;
    public AudioLowPassFilter[] Audio_Listener_LowPass;
    public float MinPredel = 1000f;
    private float _Timer = 0.22f;

    public void StepSoundNormal()
    {
        for(int i = 0; i < Audio_Listener_LowPass.Length; i ++) {
            // Example: 5700 rises to 6300 and is clamped to 6000; from 1000, reaching 6000 takes
            // nine raises, about 2 s of checks.
            if(Audio_Listener_LowPass[i].cutoffFrequency <= 5999) { Audio_Listener_LowPass[i].cutoffFrequency += 600; 
                if (Audio_Listener_LowPass[i].cutoffFrequency >= 6001) { Audio_Listener_LowPass[i].cutoffFrequency = 6000; }
            }
        }
    }
    public void StepSoundGluh()
    {
        for (int i = 0; i < Audio_Listener_LowPass.Length; i++)
        {
            if (Audio_Listener_LowPass[i].cutoffFrequency >= MinPredel + 1)
            {
                // With MinPredel 1000, 1200 drops to 900 and is set back to 1000.
                Audio_Listener_LowPass[i].cutoffFrequency -= 300;
                if (Audio_Listener_LowPass[i].cutoffFrequency <= MinPredel - 1) { Audio_Listener_LowPass[i].cutoffFrequency = MinPredel; }
            }
        }
    }

    public void RayFunc()
    {
        if(BuratinoMode && BuratinoController.Player_Controller)
        {
            // Vector3.forward serves as the up hint for the aim; the ray then runs 100 units along
            // the aimed forward, against ShootMask only.
            RaycastTR.LookAt(BuratinoController.Player_Controller.PlayerCamera_TR, Vector3.forward);
            if (Physics.Raycast(RaycastTR.position, RaycastTR.TransformDirection(Vector3.forward), out hit, 100, ShootMask))
            {
                // A hit on a collider named PlayerPrefab or PlayerCamera counts as clear, and
                // being within 7 units counts as clear whatever the ray hit.
                if (hit.collider.name == "PlayerPrefab" || hit.collider.name == "PlayerCamera" || Vector3.Distance(BuratinoController.Player_Controller.PlayerCamera_TR.position, RaycastTR.position) <= 7f)
                {
                    StepSoundNormal();
                }
                else { StepSoundGluh(); }
            }
            else { StepSoundGluh(); }
        }
        if(PartnerMode && PartnerDron.Target_Player)
        {
            RaycastTR.LookAt(PartnerDron.Target_Player, Vector3.forward);
            if (Physics.Raycast(RaycastTR.position, RaycastTR.TransformDirection(Vector3.forward), out hit, 100, ShootMask))
            {
                if (hit.collider.name == "PlayerPrefab" || hit.collider.name == "PlayerCamera" || Vector3.Distance(PartnerDron.Target_Player.position, RaycastTR.position) <= 2f)
                {
                    StepSoundNormal();
                }
                else { StepSoundGluh(); }
            }
            else { StepSoundGluh(); }
        }
    }

    void Update()
    {
        if (BuratinoMode)
        {
            // In Buratino mode checks run only while DeadState is 0 or DeadState_Special is 1.
            if (BuratinoController.DeadState == 0 || BuratinoController.DeadState_Special == 1)
            {
                _Timer -= Time.deltaTime;
                if (_Timer <= 0)
                {
                    RayFunc();

                    _Timer = 0.22f;
                }
            }
        }
        if (PartnerMode)
        {
            _Timer -= Time.deltaTime;
            if (_Timer <= 0)
            {
                RayFunc();

                _Timer = 0.22f;
            }
        }
    }
}
