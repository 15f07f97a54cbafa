/*
 * Applies a difficulty level of 0, 1 or 2 to the current scene by tuning fields on referenced
 * controllers and toggling entries of _GameObject. The scene is chosen by boolean flags set in the
 * inspector. Each flag is checked on its own, so if several are set they all apply in written
 * order, and a later write to the same object wins. The meaning of each _GameObject index depends
 * on the flag in use. The method ends by enabling the _Lut_Easy and _Lut_Hard groups: both for 0,
 * only the hard group for 1, and neither for 2.
 */
using UnityEngine;

public class DifficultController : MonoBehaviour
{

  public CutScene_Controller CutScene_ContComp;
  /// <summary>
  /// Index meaning differs per scene flag, so the array layout must match the flag that is set.
  /// </summary>
  public GameObject[] _GameObject;
  /// <summary>
  /// Read by the Babka_Flashback and MuraveyPodval branches only.
  /// </summary>
  public Buratino_Controller BabkaController;
  public GameObject[] _Lut_Easy;
  public GameObject[] _Lut_Hard;

  public bool Babka_Flashback;
  public bool Railstation;
  public bool Cascade;
  public bool ForestField;
  public bool Village;
  public bool River;
  public bool MuraveyPodval;
  public bool Fabric;
  public bool RanFinal;

  public void SetDifficult (int _Difficult) 
  {
    // The easy group is cleared first. For level 0 it is switched back on at the end; any other
    // value leaves it off.
    foreach (GameObject g in _Lut_Easy) 
    {
      g.SetActive (false);
    }

    if (Babka_Flashback) 
    {
      if (_Difficult == 0) 
      {
        // These multiply the current values, so repeated calls compound. For example,
        // HeartDistance 10 becomes 2, and a second call makes it 0.4.
        BabkaController.HeartDistance *= 0.2f;
        BabkaController.Flashlight_Detect_Dist *= 0.3f;

        // Entries 1 and 2 are turned off here, then entry 1 is turned back on below. The net
        // result for level 0 is entry 1 on and entry 2 off.
        _GameObject[0].SetActive (false);
        BabkaController.RandDorvenoFind_Max = 11;
        _GameObject[1].SetActive (false);
        _GameObject[2].SetActive (false);
        BabkaController.LockerCheckRandom = false;
        BabkaController.LookTarget_dist = 13f;
        BabkaController.TimeForLook = 0.05f;
        BabkaController.HeartSmallWalk_dist = 2f;
        _GameObject[1].SetActive (true);
        _GameObject[2].SetActive (false);
      }
      if (_Difficult == 1) 
      {
        // Level 1 halves both distances. Level 2 raises them by 10 percent and turns on
        // Spontann_Run.
        BabkaController.HeartDistance *= 0.5f;
        BabkaController.Flashlight_Detect_Dist *= 0.5f;
        BabkaController.RandDorvenoFind_Max = 7;
        _GameObject[1].SetActive (false);
        BabkaController.LockerCheckRandom = false;
        BabkaController.LookTarget_dist = 18f;
        BabkaController.TimeForLook = 0.04f;
        BabkaController.HeartSmallWalk_dist = 2.6f;
      }
      if (_Difficult == 2) 
      {
        BabkaController.Flashlight_Detect_Dist *= 1.1f;
        BabkaController.HeartDistance *= 1.1f;
        BabkaController.RandDorvenoFind_Max = 4;
        BabkaController.Spontann_Run = true;
        _GameObject[1].SetActive (true);
        _GameObject[2].SetActive (true);

        BabkaController.LookTarget_dist = 30f;
        BabkaController.TimeForLook = 0.02f;
        BabkaController.HeartSmallWalk_dist = 3.5f;
      }
    }

    if (Railstation) 
    {
      // Levels 0 and 1 behave the same here; only level 2 hides entry 1.
      if (_Difficult == 0 || _Difficult == 1) 
      {
        _GameObject[1].SetActive (true);
      }
      if (_Difficult == 2) 
      {
        _GameObject[1].SetActive (false);
      }
    }

    if (Cascade) { //Мухомор - тряска

      if (_Difficult == 0) 
      {
        CutScene_ContComp.MuhomorVibros_Timer_Diff = 0.8f;
      }
      if (_Difficult == 1) 
      {
        CutScene_ContComp.MuhomorVibros_Timer_Diff = 1f;
      }
      if (_Difficult == 2) 
      {
        CutScene_ContComp.MuhomorVibros_Timer_Diff = 1.1f;
      }
    }

    if (ForestField) {

        if (_Difficult == 0) 
        {
          CutScene_ContComp.MuhomorVibros_Timer_Diff = 0.8f;
          // These are absolute values, unlike the Babka_Flashback multipliers, so repeat calls do
          // not compound. Elements_Act[0] must carry a Buratino_Controller.
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller> ().timer_Idle_Min = 4f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller> ().timer_Idle_Max = 9f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller> ().Flashlight_Detect_Dist = 10f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller> ().HeartDistance = 8f;
          _GameObject[2].SetActive (false);
          _GameObject[3].SetActive (true);
        }
        if (_Difficult == 1) 
        {
          CutScene_ContComp.MuhomorVibros_Timer_Diff = 1f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().timer_Idle_Min = 2f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().timer_Idle_Max = 5f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().Flashlight_Detect_Dist = 35f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().HeartDistance = 12f;
          _GameObject[2].SetActive (false);
          _GameObject[3].SetActive (true);
        }
        if (_Difficult == 2)
        {
          CutScene_ContComp.MuhomorVibros_Timer_Diff = 1.1f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().timer_Idle_Min = 1f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().timer_Idle_Max = 3f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().Flashlight_Detect_Dist = 60f;
          CutScene_ContComp.Elements_Act[0].GetComponent<Buratino_Controller>().HeartDistance = 25f;
          // Level 2 swaps entry 3 for entry 2 and also shows entry 0 and hides entry 1. Levels 0
          // and 1 leave entries 0 and 1 as they are.
          _GameObject[0].SetActive (true);
          _GameObject[1].SetActive (false);
          _GameObject[3].SetActive (false);
          _GameObject[2].SetActive (true);
        }
    }

    if (Village) {
      // There is no level 2 branch, so at level 2 these objects keep whatever state the scene gave
      // them.
      if (_Difficult == 0) 
      {
        _GameObject[0].SetActive (false);
        _GameObject[1].SetActive (true);
      }
      if (_Difficult == 1) 
      {
        _GameObject[3].SetActive (false);
        _GameObject[4].SetActive (false);
        _GameObject[2].SetActive (true);
      }
    }

    if (River) 
    {
      // Switched off first and back on only for level 2, so entry 0 ends up active only at that
      // level.
      _GameObject[0].SetActive (false);
      if (_Difficult == 2) 
      {
        _GameObject[0].SetActive (true);
      }
    }

    if (MuraveyPodval) {
      // Same off-then-on pattern: entry 1 ends up active only for level 0. Level 2 also hides
      // entry 0.
      _GameObject[1].SetActive (false);
      if (_Difficult == 0) 
      {
        // Level 0 stops running entirely and slows walking to 0.9. Level 2 speeds walking to 1.05
        // and sets the grab limit to 1 instead of 4.
        BabkaController.CanRunGlobal = false;
        BabkaController.WalkSpeed_Base_Main = 0.9f;
        BabkaController.Zahvat_Limit_ID = 4;
        _GameObject[1].SetActive (true);
      }
      if (_Difficult == 1) 
      {
        BabkaController.CanRunGlobal = true;
      }
      if (_Difficult == 2) 
      {
        BabkaController.CanRunGlobal = true;
        BabkaController.WalkSpeed_Base_Main = 1.05f;
        BabkaController.Zahvat_Limit_ID = 1;
        BabkaController.StopWhenAttack = false;
        _GameObject[0].SetActive (false);
      }
    }
    if (Fabric) {
      if (_Difficult == 0) 
      {
        // Across levels 0, 1 and 2, AllPushMax rises 7, 35, 70 while UziPatronInt falls 70, 55,
        // 35. Elements_Act[44] must have a TakeItem.
        _GameObject[0].GetComponent< Melody_Puzzle >().AllPushMax = 7;
        CutScene_ContComp.Elements_Act[44].GetComponent<TakeItem>().UziPatronInt = 70;
      }
      if (_Difficult == 1) 
      {
        _GameObject[0].GetComponent< Melody_Puzzle >().AllPushMax = 35;
        CutScene_ContComp.Elements_Act[44].GetComponent<TakeItem>().UziPatronInt = 55;
      }
      if (_Difficult == 2) 
      {
        _GameObject[0].GetComponent<Melody_Puzzle>().AllPushMax = 70;
        CutScene_ContComp.Elements_Act[44].GetComponent<TakeItem>().UziPatronInt = 35;
      }
    }

    if (RanFinal) {
      if (_Difficult == 0) 
      {
        // AddScore falls with level: 2.2, then 1.3, then 1.
        _GameObject[0].GetComponent<Puzzle_Holograma_Code> ().AddScore = 2.2f;
      }
      if (_Difficult == 1) 
      {
        _GameObject[0].GetComponent<Puzzle_Holograma_Code> ().AddScore = 1.3f;
      }
      if (_Difficult == 2) 
      {
        _GameObject[0].GetComponent<Puzzle_Holograma_Code> ().AddScore = 1f;
      }
    }

    // Runs after every scene branch, so these group toggles override any scene writes to the same
    // objects.
    if (_Difficult == 0) 
    {
      foreach (GameObject g in _Lut_Easy) {
        g.SetActive (true);
      }
      foreach (GameObject g in _Lut_Hard) {
        g.SetActive (true);
      }
    }
    if (_Difficult == 1) 
    {
      foreach (GameObject g in _Lut_Easy) {
        g.SetActive (false);
      }
      foreach (GameObject g in _Lut_Hard) {
        g.SetActive (true);
      }
    }
    if (_Difficult == 2) 
    {
      foreach (GameObject g in _Lut_Easy) {
        g.SetActive (false);
      }
      foreach (GameObject g in _Lut_Hard) {
        g.SetActive (false);
      }
    }
  }
}
