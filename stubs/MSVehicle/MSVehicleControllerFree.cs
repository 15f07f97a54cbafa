// Stand-in for the MS Vehicles asset's MSVehicleControllerFree (the car, with the game's own additions): keeps the fields set on it and, once the player is in, the car controls (the axes Key_Manager names); drives, sounds and animates nothing.
using UnityEngine;

public class MSVehicleControllerFree : MonoBehaviour
{
    public int currentGear;
    public int Gear;
    public int SpeedInt;

    public bool IceRoad;
    public bool Dirt;
    public bool CanDamage = true;
    public bool CanSound = true;
    public bool CanSoundWheel = true;
    public bool MirrorCamera_On;

    public bool isInsideTheCar;
    public float verticalInput;
    public float horizontalInput;

    public GameObject SalonLight;
    public GameObject CutSceneObject;
    public Collider Door_Collider;

    // The game's CarRadio on the car (set in the inspector). The stand-in can't name the game's class, so the
    // reference is bound when used.
    public dynamic Car_Radio;

    // The driver's controls, read while the player is in and the car is on.
    void Update()
    {
        if (isInsideTheCar)
        {
            verticalInput = Input.GetAxis("Car_Forw_Back");
            horizontalInput = Input.GetAxis("Car_Left_Right");
        }
    }

    // Damage: sets the flag that the messages and the game read.
    public void CanDamage_OFF()
    {
        CanDamage = false;
    }

    // Engine, lights and body: the asset's physics, lights and animations; nothing is simulated.
    public void Start_Engine()
    {
    }

    public void PowerEngine_5()
    {
    }

    public void Engine_Error_Predohl()
    {
    }

    public void Light_On_Off()
    {
    }

    public void Light_On_Fast()
    {
    }

    public void RedLight_On()
    {
    }

    public void ShadowOn_EngineOff()
    {
    }

    public void Dvornik()
    {
    }

    public void SnowEffect_On_Fast()
    {
    }

    public void CarMaterial_New_Func()
    {
    }

    public void FastCarBroken()
    {
    }

    public void Car_ExplodeImpulse(float force)
    {
    }

    public void Kinematic_On()
    {
    }

    public void Phisic_Force_Clear()
    {
    }

    public void CarDefSettings()
    {
    }

    public void Car_GodMode()
    {
    }

    // Driving by the computer.
    public void Car_Bot_1()
    {
    }

    public void ChaseMode_On()
    {
    }

    public void ComputerDone()
    {
    }

    public void Navigator_Target(Transform target)
    {
    }

    // Getting in and out.
    public void EnterDoor_Off()
    {
    }

    public void Fast_InCar()
    {
    }

    public void InterInCar()
    {
        isInsideTheCar = true;
    }

    public void InterInCarReady()
    {
    }

    public void ExitCar_Anim()
    {
    }

    public void ExitCarFast()
    {
    }

    public void HandsOffFast()
    {
    }

    // The fuse-box puzzle.
    public void PredohlDoor_Active()
    {
    }

    public void Predohl_Trigger_On()
    {
    }

    public void PredohlPuzzle_State()
    {
    }

    public void PredohlPuzzle_State_Win()
    {
    }

    // Sounds: nothing plays.
    public void SoundEngine_Mute()
    {
    }

    public void SoundOff()
    {
    }

    public void SoundOff_Only()
    {
    }

    public void Sound_StartEngine_SoundMute()
    {
    }

    public void EngineSoundFadeOff_Func(float time)
    {
    }

    public void EngineTrySound()
    {
    }

    public void EngineTrySound_Click()
    {
    }

    public void TrySound_Motor()
    {
    }

    public void TrySound_Holost()
    {
    }

    public void Sound_Tumbler_Play()
    {
    }

    public void InterInCar_Sound()
    {
    }

    public void InterInCar_Sound_Cut()
    {
    }

    public void ExitCar_Sound()
    {
    }

    // The radio buttons drive the game's CarRadio on the car when one is set.
    public void Niva_Radio()
    {
        if (Car_Radio != null)
        {
            Car_Radio.RadioOn_Off();
        }
    }

    public void Niva_Radio_Vol()
    {
        if (Car_Radio != null)
        {
            Car_Radio.TextVolume_Set();
        }
    }

    public void Niva_Radio_Plus()
    {
        if (Car_Radio != null)
        {
            Car_Radio.Radio_Plus();
        }
    }

    public void Niva_Radio_Minus()
    {
        if (Car_Radio != null)
        {
            Car_Radio.Radio_Minus();
        }
    }

    public void RadioMute_Func()
    {
        if (Car_Radio != null)
        {
            Car_Radio.RadioMute();
        }
    }
}
