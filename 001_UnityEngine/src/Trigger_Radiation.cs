/*
 * Deals periodic radiation damage and a beep to the player while inside, scaled by distance from
 * this object. Entry caches the player's controller and transform and can show a one-time
 * subtitle. Update counts Timer down and calls Radiation when it reaches zero, then every 0.8 s
 * until exit clears InTrigger. Timer is not reset on entry, so a later entry carries over what was
 * left.
 */
using UnityEngine;

public class Trigger_Radiation : MonoBehaviour
{
    public string TargetName = "PlayerPrefab";
    public PlayerController Player_Controller;
    public Transform Player_TR;
    public float Damage_level = 1f, Timer = 1f;
    public float Distance_Max = 5f, Distance = 1f;
    private float Distance_Max_minusDist = 1f;
    public bool InTrigger;
    readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    public int SubtitlesID = -1, TimerInterval = 2;

    public void Radiation()
    {
        // Example: with Distance_Max 5 and the player 2 units away, the beep gets 3/5 = 0.6 and
        // 2/5 = 0.4, and damage is (0.3 + 3/5) × Damage_level = 0.9 × Damage_level. The divisor in
        // the damage term is a fixed 5, not Distance_Max, and past Distance_Max the difference
        // turns negative.
        Distance = Vector3.Distance(Player_TR.position, gameObject.transform.position);
        Distance_Max_minusDist = Distance_Max - Distance;
        Player_Controller.RadiationBip(Distance_Max_minusDist/ Distance_Max, Distance / Distance_Max);
        Player_Controller.DamageController.Damage_From_Radiation((0.3f + (1f * Distance_Max_minusDist / 5)) * Damage_level);
    }

    private void Update()
    {
        if (InTrigger)
        {
            Timer -= Time.deltaTime;

            if(Timer <= 0f)
            {
                Radiation();
                Timer = 0.8f;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerPrefab")
            {
                Player_Controller = other.gameObject.GetComponent<PlayerController>();
                Player_TR = other.gameObject.transform;
            }

            // SubtitlesID is cleared after use, so the subtitle plays only on the first entry.
            if(SubtitlesID >= 0)
            {
                Player_Controller.CutSceneController.Partner_Timer_Text(SubtitlesID, TimerInterval);
                SubtitlesID = -1;
            }

            InTrigger = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            InTrigger = false;
        }
    }
}
