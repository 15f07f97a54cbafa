/*
 * Restricts the level menu of a MenuScriptMain when Levels_Off is set. Start, OnEnable,
 * GlowTransformLoadLevel and LevelsOff_Func_FromMenu all do nothing when it is false. On a first
 * run it seeds the saved chapter and level to 4. Each time the component is enabled, it caps
 * Glava_ID at 5 after a short delay. The level-list methods make buttons unclickable by disabling
 * their BoxCollider and moving each button and its first child to layer 12. GlowTransformLoadLevel
 * forces selection 4/4 before handing over to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Demo_Menu : MonoBehaviour {

    [Header ("объект, управление демкой, чтобы был режим демки он должен быть включен_________________________")]
    public bool Levels_Off;
    public MenuScriptMain Menu_Script;
    /// <summary>
    /// Scratch reference reused by every loop below; it only ever holds the child that was
    /// processed last.
    /// </summary>
    Transform ChildGO;
    public GameObject LevelZaglushka;

    public string[] DemoDescript;
    public bool DemoStartVideo;

    void Start () {
        // Seeds values only when no chapter has been saved yet, so an existing save is left
        // untouched. Both PlayerPrefs and the live menu fields are written so the session matches
        // what was stored.
        if (Levels_Off && PlayerPrefs.HasKey ("Glava_ID") == false) {
            PlayerPrefs.SetInt ("Glava_ID", 4);
            PlayerPrefs.SetInt ("Level_ID", 4);
            Menu_Script.Glava_ID = 4;
            Menu_Script.Level_ID = 4;
        }
    }

    /// <summary>
    /// Lists 4 and 5 are left out of the per-list calls and handled partially by
    /// Levels_Off_Fast_Det instead.
    /// </summary>
    public void LevelsOff_Func_FromMenu () {
        if (Levels_Off) {
            Levels_Off_Fast (1);
            Levels_Off_Fast (2);
            Levels_Off_Fast (3);
            Levels_Off_Fast (6);
            Levels_Off_Fast (7);
            Levels_Off_Fast (8);
            Levels_Off_Fast (9);
            Levels_Off_Fast (10);
            Levels_Off_Fast (11);
            Levels_Off_Fast (12);
            Levels_Off_Fast (13);
            Levels_Off_Fast_Det ();
        }
    }

    /// <summary>
    /// Does the same work as LevelsOff_Func_FromMenu after a 1.3 second real-time delay that
    /// ignores Time.timeScale. It does not check Levels_Off itself.
    /// </summary>
    IEnumerator LevelsOff_Func () {

        yield return new WaitForSecondsRealtime (1.3f);

        Levels_Off_Fast (1);
        Levels_Off_Fast (2);
        Levels_Off_Fast (3);
        Levels_Off_Fast (6);
        Levels_Off_Fast (7);
        Levels_Off_Fast (8);
        Levels_Off_Fast (9);
        Levels_Off_Fast (10);
        Levels_Off_Fast (11);
        Levels_Off_Fast (12);
        Levels_Off_Fast (13);
        Levels_Off_Fast_Det ();
    }

    /// <summary>
    /// OnEnable runs on every enable, so the Glava_ID cap is applied again each time the object is
    /// switched on.
    /// </summary>
    void OnEnable () {
        if (Levels_Off) {
            StartCoroutine (SaveLevelsChange ());
        }
    }

    public void GlowTransformLoadLevel () {

        if (Levels_Off) {
            // Both selection IDs are forced to 4 before the menu call, so the menu loads that
            // entry whatever was selected.
            Menu_Script.Levels_Vertical_ID = 4;
            Menu_Script.Levels_Horizontal_ID = 4;
            Menu_Script.GlowTransformLoadLevel ();
            // Hides the eight entries at indices 16 to 23.
            for (int i = 16; i < 24; i++) {
                Menu_Script.MenuAnyWords[i].gameObject.SetActive (false);
            }

            if (LevelZaglushka) {
                LevelZaglushka.SetActive (true);
            }
        }
    }

    /// <summary>
    /// Locks only buttons 1 to 3 of list 4 and buttons 4 to 6 of list 5; the other buttons in those
    /// lists stay clickable. List 5 needs at least seven buttons.
    /// </summary>
    public void Levels_Off_Fast_Det () {
        for (int u = 1; u < 4; u++) {
            Menu_Script.Levels_List[4].LevelButton[u].gameObject.GetComponent<BoxCollider> ().enabled = false;
            Menu_Script.Levels_List[4].LevelButton[u].gameObject.layer = 12;
            ChildGO = Menu_Script.Levels_List[4].LevelButton[u].transform.GetChild(0);
            ChildGO.gameObject.layer = 12;
        }
        for (int u = 4; u < 7; u++) {
            Menu_Script.Levels_List[5].LevelButton[u].gameObject.GetComponent<BoxCollider> ().enabled = false;
            Menu_Script.Levels_List[5].LevelButton[u].gameObject.layer = 12;
            ChildGO = Menu_Script.Levels_List[5].LevelButton[u].transform.GetChild(0);
            ChildGO.gameObject.layer = 12;
        }
    }
    /// <summary>
    /// Starts at index 1, so button 0 of each list stays usable. Every other button must have a
    /// BoxCollider and at least one child, or the calls here fail.
    /// </summary>
    void Levels_Off_Fast (int _ID) {
        for (int u = 1; u < Menu_Script.Levels_List[_ID].LevelButton.Length; u++) {
            Menu_Script.Levels_List[_ID].LevelButton[u].gameObject.GetComponent<BoxCollider> ().enabled = false;
            Menu_Script.Levels_List[_ID].LevelButton[u].gameObject.layer = 12;
            ChildGO = Menu_Script.Levels_List[_ID].LevelButton[u].transform.GetChild(0);
            ChildGO.gameObject.layer = 12;
        }
    }

    /// <summary>
    /// Waits half a second of real time. Then, for example, a Glava_ID of 7 becomes 5 while 3 stays
    /// 3.
    /// </summary>
    IEnumerator SaveLevelsChange () {
        yield return new WaitForSecondsRealtime(0.5f);
        if (Menu_Script.Glava_ID >= 5) {
            Menu_Script.Glava_ID = 5;
        }
        Menu_Script.Audio_State[0] = true;
    }
}
