/*
 * Holds Inspector references for an item and upgrade setup: upgrade objects, their triggers, added
 * meshes and containers, a gun smoke object, a detector screen with its distance text, and a
 * shadow object. Start and Update are empty, so the class only exposes these references for other
 * code to read.
 */
using UnityEngine;

public class ItemController : MonoBehaviour
{
    public GameObject ToolUpgrade;
    public GameObject DronUpgrade;
    public GameObject DetectorUpgrade;
    public GameObject GunUpgrade;
    public GameObject KeyUpgrade;
    /// <summary>
    /// Each header draws a divider in the Inspector between groups of five fields, one per upgrade.
    /// </summary>
    [Header("  ____________________________________")]
    public GameObject ToolUpgradeTrigger;
    public GameObject DronUpgradeTrigger;
    public GameObject DetectorUpgradeTrigger;
    public GameObject GunUpgradeTrigger;
    public GameObject KeyUpgradeTrigger;
    [Header("  ____________________________________")]
    public GameObject ToolUpgrade_AddMesh;
    public GameObject DronUpgrade_AddMesh;
    public GameObject DetectorUpgrade_AddMesh;
    public GameObject GunUpgrade_AddMesh;
    public GameObject KeyUpgrade_AddMesh;
    [Header("  ____________________________________")]
    public GameObject ToolUpgrade_Cont;
    public GameObject DronUpgrade_Cont;
    public GameObject DetectorUpgrade_Cont;
    public GameObject GunUpgrade_Cont;
    public GameObject KeyUpgrade_Cont;

    public GameObject GunSmoke;

    [Header("  ____________________________________")]
    public GameObject DetectorScreen;
    public TextMesh Detector_Dist;

    public GameObject ShadowOff;



    private void Start()
    {
        
    }

    private void Update()
    {
        
    }


}
