/*
 * Damages or kills the player, or the vehicle named Vehicle3, when it enters this trigger, working
 * through Scene_Loaded.Menu_Script.Player_Controller and its DamageController. The Dead flag makes
 * it one-shot: once it is set, the damage paths are skipped and only the water-entry effect for a
 * camera target still runs. Hole, Water and HoleWater choose the damage calls, and Hole_Standart
 * picks standard hole damage over Dead_Speed. SpiderKill adds an in-car crash that can also
 * trigger the effects in SpiderKill_MusicOff_Func.
 */
using UnityEngine;

public class Trigger_Dead : MonoBehaviour
{
    public string TargetName = "PlayerPrefab";
    /// <summary>
    /// Dead becomes true after the first handled entry; if it is ticked from the start, only the
    /// water-entry branch at the top of OnTriggerEnter can fire.
    /// </summary>
    public bool Hole = true, Hole_Standart = true, Dead, HoleWater, SpiderKill, Water, SpiderKill_MusicOff;
    public SceneLoaded Scene_Loaded;
    public AudioSource CrushSound;
    public GameObject[] _OtherGO;
    public BoxCollider _OtherTrigger;
    public GameObject MotorSound;

	private void Start()
	{
	}

	/// <summary>
	/// Used for a hole when Hole_Standart is false, calling PlayerSpeedFall_Dead instead of
	/// Damage_From_Hole.
	/// </summary>
	public void Dead_Speed()
    {
        Scene_Loaded.Menu_Script.Player_Controller.PlayerSpeedFall_Dead();
    }

    private void OnTriggerEnter(Collider other)
    {
        // After this trigger has fired, a target named PlayerCamera entering a Water trigger still
        // gets EnterWater but no further damage from here.
        if (Dead)
        {
            if (other.gameObject.name == TargetName)
            {
                if (other.gameObject.name == "PlayerCamera")
                {
                    if (Water)
                    {
                        Scene_Loaded.Menu_Script.Player_Controller.DamageController.EnterWater();
                    }
                }
            }
        }

        // The damage paths need the menu script, and the controller's own Dead flag stops this
        // trigger from acting on a player who is already dead.
        if (Scene_Loaded.Menu_Script)
        {
            if (!Dead && !Scene_Loaded.Menu_Script.Player_Controller.DamageController.Dead)
            {
                if (other.gameObject.name == TargetName)
                {
                    // The name must equal TargetName and also be PlayerPrefab or PlayerCamera.
                    if (other.gameObject.name == "PlayerPrefab" || other.gameObject.name == "PlayerCamera")
                    {
                        // The linked collider, if assigned, is disabled on the first handled
                        // entry, before any damage call.
                        if (_OtherTrigger)
                        {
                            _OtherTrigger.enabled = false;
                        }

                        if (Hole || Water)
                        {
                            // If the entering object has its own PlayerController, damage goes
                            // through that component; otherwise it goes through the menu's player
                            // controller.
                            if (other.gameObject.GetComponent<PlayerController>())
                            {
                                // HoleWater has an effect only in this branch, adding the water
                                // entry and its sound before the hole or water damage.
                                if (HoleWater)
                                {
                                    Scene_Loaded.Menu_Script.Player_Controller.DamageController.EnterWater();
                                    Scene_Loaded.Menu_Script.Player_Controller.WaterDeadSound();
                                }
                                if (Water)
                                {
                                    other.gameObject.GetComponent<PlayerController>().DamageController.WaterDead = true;
                                    other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_Water();
                                }
                                // Дыра Урон
                                if (Hole)
                                {
                                    if (Hole_Standart)
                                    {
                                        other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_Hole();
                                    }
                                    else
                                    {
                                        Dead_Speed();
                                    }
                                }
                            }
                            else
                            {
                                if (Water)
                                {
                                    Scene_Loaded.Menu_Script.Player_Controller.DamageController.WaterDead = true;
                                    Scene_Loaded.Menu_Script.Player_Controller.DamageController.Damage_From_Water();
                                }
                                if (Hole)
                                {
                                    Scene_Loaded.Menu_Script.Player_Controller.DamageController.Damage_From_Hole();
                                }
                            }
                        }

                        // SpiderKill runs whether or not Hole or Water are set; the car reference
                        // is copied from CutSceneController into DamageController before
                        // Damage_InCar_Fast uses it.
                        if (SpiderKill)
                        {
                            if (MotorSound)
                            {
                                MotorSound.SetActive(false);
                            }

                            SpiderKill_MusicOff_Func();

                            Scene_Loaded.Menu_Script.Player_Controller.DamageController.Car_Component_2 = Scene_Loaded.Menu_Script.Player_Controller.CutSceneController.Car_Component_2;

                            other.gameObject.GetComponent<PlayerController>().DamageController.Damage_InCar_Fast();
                        }

                        // Marks the trigger spent, so later entries skip every damage path.
                        Dead = true;
                    }
                }
                // The vehicle path does not compare against TargetName, ignores Water and routes
                // all damage through the menu's player controller.
                if (other.gameObject.name == "Vehicle3")
                {
                    if (Hole)
                    {
                        Scene_Loaded.Menu_Script.Player_Controller.DamageController.Damage_From_Hole();
                    }

                    if (SpiderKill)
                    {
                        if (MotorSound)
                        {
                            MotorSound.SetActive(false);
                        }
                            
                        SpiderKill_MusicOff_Func();

                        Scene_Loaded.Menu_Script.Player_Controller.DamageController.Car_Component_2 = Scene_Loaded.Menu_Script.Player_Controller.CutSceneController.Car_Component_2;

                        Scene_Loaded.Menu_Script.Player_Controller.DamageController.Damage_InCar_Fast();
                    }

                    Dead = true;
                }
            }
        }
    }

    /// <summary>
    /// Acts only when SpiderKill_MusicOff is set: fires the CarDamage_Big animation trigger on the
    /// camera's parent, calls Dead_SpiderChase, hides _OtherGO[0] and _OtherGO[1] and plays
    /// CrushSound, so _OtherGO needs at least two entries.
    /// </summary>
    public void SpiderKill_MusicOff_Func()
    {
        if (SpiderKill_MusicOff)
        {
            Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera_TR.parent.gameObject.GetComponent<Animator>().SetTrigger("CarDamage_Big");
            Scene_Loaded.CutSceneController.Dead_SpiderChase();
            _OtherGO[0].SetActive(false);
            _OtherGO[1].SetActive(false);
            CrushSound.Play();
        }
    }
}
