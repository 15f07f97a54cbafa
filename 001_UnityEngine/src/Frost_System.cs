using UnityEngine;

/// <summary>
/// The cold on the frozen levels. Once a second the player either loses health to the frost or,
/// while warmed by a campfire or heater (KosterTeplo) or sitting in a car with its engine running
/// (Car_EngineOn), gets some back. The frost grows the longer the player stays cold: StreetFrost at
/// first, Mid_Frost after a minute, High_Frost after three; warming up starts it over.
/// Damage_Controller.FrostDamage decides who feels it (no jacket, not in photo mode ...) and stops at
/// 5 health. The breath smoke (Inventar_Controller.Frost_On) shows while the player is cold.
/// </summary>
public class Frost_System : MonoBehaviour
{
    public PlayerController Player_Controller;

    [Header("Frost  ____________________________________________________________")]
    public float StreetFrost = 1f;
    public float Mid_Frost = 2f;
    public float High_Frost = 4f;

    [Header("Warmth  ____________________________________________________________")]
    public bool KosterTeplo;
    public bool Car_EngineOn;

    private const float Mid_Time = 60f;
    private const float High_Time = 180f;
    private const float Teplo_Plus = 1f;

    private float ColdTime;
    private float FrostTimer = 1f;
    private bool Cold;

    void Update()
    {
        if (!Player_Controller || Player_Controller.DamageController.Dead)
        {
            return;
        }

        bool teplo = KosterTeplo || (Car_EngineOn && Player_Controller.InCar);
        if (teplo)
        {
            ColdTime = 0f;
        }
        else
        {
            ColdTime += Time.deltaTime;
        }

        FrostTimer -= Time.deltaTime;
        if (FrostTimer > 0f)
        {
            return;
        }
        FrostTimer = 1f;

        if (teplo)
        {
            Player_Controller.DamageController.KosterTeplo_Plus(Teplo_Plus);
            if (Cold)
            {
                Cold = false;
                Player_Controller.InventarController.Frost_Off();
            }
            return;
        }

        if (!Cold)
        {
            Cold = true;
            Player_Controller.InventarController.Frost_On();
        }

        float frost = StreetFrost;
        if (ColdTime >= Mid_Time) { frost = Mid_Frost; }
        if (ColdTime >= High_Time) { frost = High_Frost; }
        Player_Controller.DamageController.FrostDamage(frost);
    }
}
