/*
 * Forwards UI event callbacks, each passing an int, to a MenuScript instance. Click handlers call
 * Enter, Left or Right, and trigger handlers set its BackButtonState and AnyButtonState flags.
 * Select handlers move its highlighted index and refresh the glow, but only while Menu_ID shows
 * the matching screen (0, 4 or 5).
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{

    public MenuScript Menu_Script;



    void Start()
    {

    }



    public void Click_Set_Button(int Set_ButtonID)
    {
        Menu_Script.Enter();
    }



    public void Click_Set_ButtonSelect(int SetSelect_ButtonID)
    {
        // Only -1 and 1 act; any other value leaves the menu unchanged.
        if (SetSelect_ButtonID == -1) Menu_Script.Left();

        if (SetSelect_ButtonID == 1) Menu_Script.Right();
    }



    public void Click_Set_Key(int Key)
    {
        Menu_Script.Enter();
    }



    public void BackButtonTrigger(int BackButtonEnter)
    {
        // 1 sets and 0 clears the flag; other values leave it as it was.
        if (BackButtonEnter == 1) Menu_Script.BackButtonState = true;

        if (BackButtonEnter == 0) Menu_Script.BackButtonState = false;
    }



    public void AnyButtonTrigger(int AnyButtonEnter)
    {
        if (AnyButtonEnter == 1) Menu_Script.AnyButtonState = true;

        if (AnyButtonEnter == 0) Menu_Script.AnyButtonState = false;
    }




    public void Click_Menu_Button(int MenuButtonID)
    {
        if (Menu_Script.Menu_ID == 0)
        {
            // The index is written before the glow and Enter calls, so both run with the clicked
            // button already stored.
            Menu_Script.MenuMain_ID = MenuButtonID;
            Menu_Script.MenuMain_Glow_Func();
            Menu_Script.Enter();
        }
    }



    public void Select_Button(int MenuButtonID)
    {
        if (Menu_Script.Menu_ID == 0)
        {
            Menu_Script.MenuMain_ID = MenuButtonID;
            Menu_Script.MenuMain_Glow_Func();
        }
    }



    public void Select_Load_Button(int Load_ButtonID)
    {
        if (Menu_Script.Menu_ID == 5)
        {
            Menu_Script.Levels_ID = Load_ButtonID;
            Menu_Script.Levels_Glow_Func();
        }
    }



    public void Select_Set_Button(int Set_ButtonID)
    {
        if (Menu_Script.Menu_ID == 4 && Menu_Script.KeySet_0 == false && Menu_Script.KeySetCan == true)
        {
            Menu_Script.Settings_ID = Set_ButtonID;
            Menu_Script.Settings_Glow_Func();
            Menu_Script.Selector_Transf();
        }
    }




    public void Menu_Back()
    {
        Menu_Script.Back();

        // Checked after Back runs, so it reads KeySet_0 as Back leaves it.
        if (Menu_Script.KeySet_0 == true) Menu_Script.KeySetResetCorut();
    }

}
