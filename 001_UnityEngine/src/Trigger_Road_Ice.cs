/*
 * Copies this trigger's IceRoad and Dirt settings to the car component while the object named
 * TargetName is inside, and clears both on exit. On the first entry with DemoKomment set, partner
 * sound 63 plays if the demo menu object is active. DemoKomment is cleared either way, so later
 * entries skip it.
 */
using UnityEngine;

public class Trigger_Road_Ice : MonoBehaviour
{
    public string TargetName = "PlayerPrefab";
    public CutScene_Controller CutScene_ContComp;
    public MSVehicleControllerFree Car_Component;
    public bool IceRoad = true, Dirt, DemoKomment;

    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            Car_Component.IceRoad = IceRoad;
            Car_Component.Dirt = Dirt;

            if (DemoKomment)
            {
                DemoKomment_Play();
                DemoKomment = false;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            Car_Component.IceRoad = false;
            Car_Component.Dirt = false;
        }
    }

    public void DemoKomment_Play()
    {
        if (CutScene_ContComp.Scene_Loaded.Menu_Script.DemoMenuGO.gameObject.activeSelf)
        {
            CutScene_ContComp.Partner_Sound_Play(63);
        }
    }
}
