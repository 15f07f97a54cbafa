/*
 * Reacts to the car and the player around a car spot. When the vehicle named Vehicle3 enters or
 * stays, CarAct_0 hides ColliderGO and turns off the enter door of one car component if the player
 * is in the car, and otherwise shows ColliderGO. When the player enters on foot, ColliderGO is
 * shown and one of three Dorveno_Mind_Start_Uni lines may start.
 */
using UnityEngine;

public class Trigger_For_Car : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public string Player = "PlayerPrefab", Car = "Vehicle3";
    public GameObject ColliderGO;
    /// <summary>
    /// Random.Range(0, 4) on ints returns 0 to 3, and 3 starts no line, so about one entry in four
    /// stays silent.
    /// </summary>
    private int _MindDorveno_Var;
    public bool CarVar_2;

    private void Start()
    {
    }

    public void CarAct_0()
    {
        if (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar)
        {
            ColliderGO.SetActive(false);
            CarAct();
        }
        else
        {
            ColliderGO.SetActive(true);
        }
    }
    public void CarAct()
    {
        // CarVar_2 selects Car_Component_2_2Var instead of Car_Component_2.
        if (!CarVar_2)
        {
            CutScene_ContComp.Car_Component_2.EnterDoor_Off();
        }
        if (CarVar_2)
        {
            CutScene_ContComp.Car_Component_2_2Var.EnterDoor_Off();
        }
    }

    /// <summary>
    /// Checked on every physics step while the car is inside, so ColliderGO follows whether the
    /// player is in the car.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "Vehicle3")
        {
            CarAct_0();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            if (!CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar)
            {
                ColliderGO.SetActive(true);
                _MindDorveno_Var = Random.Range(0, 4);
                // A line starts only when Dorveno_Mind_Text is empty.
                if (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.Dorveno_Mind_Text.text == "")
                {
                    if (_MindDorveno_Var == 0)
                    {
                        CutScene_ContComp.Dorveno_Mind_Start_Uni(9);
                    }
                    if (_MindDorveno_Var == 1)
                    {
                        CutScene_ContComp.Dorveno_Mind_Start_Uni(10);
                    }
                    if (_MindDorveno_Var == 2)
                    {
                        CutScene_ContComp.Dorveno_Mind_Start_Uni(11);
                    }
                }
            }
        }
        if (other.gameObject.name == "Vehicle3")
        {
            CarAct_0();
        }
    }
    private void OnTriggerExit(Collider other)
    {
    }
}
