/*
 * Holds the sprite sets for button prompts and points ButtonImageFin at the keyboard, Xbox or
 * PlayStation set. The Set methods swap only the array reference. While ButtonImageFin points at a
 * platform array, later edits to that array show through it. The two Change methods overwrite
 * fixed slots of the gamepad sets from the _New arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsController : MonoBehaviour
{
    public string Descr1 = "Выход из пазла зажатием Е ставится в PlayerController";

    public int GamepadID;

    public PlayerController Player_Controller;

    /// <summary>
    /// Active prompt set; it refers to the same array object as one of the platform arrays rather
    /// than holding its own copy.
    /// </summary>
    public Sprite[] ButtonImageFin;
    public Sprite[] PC_ButtonImageFin;
    public Sprite[] XBOX_ButtonImageFin;
    public Sprite[] PS_ButtonImageFin;

    public Sprite[] XBOX_Button_New;
    public Sprite[] PS_Button_New;

    public Sprite PS_Button_Photo;
    public Sprite XBOX_Button_Photo;

    public void Set_PC_Button()
    {
        if (ButtonImageFin != PC_ButtonImageFin)
        {
            ButtonImageFin = PC_ButtonImageFin;
        }
    }

    public void Set_XBOX_Button()
    {
        if (ButtonImageFin != XBOX_ButtonImageFin)
        {
            ButtonImageFin = XBOX_ButtonImageFin;
        }
    }

    public void Set_PS_Button()
    {
        if (ButtonImageFin != PS_ButtonImageFin)
        {
            ButtonImageFin = PS_ButtonImageFin;
        }
    }

    /// <summary>
    /// Writes slots 0, 4 and 6 of both gamepad sets; the second variant leaves slot 0 alone and
    /// puts _New[1] rather than _New[0] in slot 6.
    /// </summary>
    public void Change_Button_Raskladka()
    {
        // XBOX
        XBOX_ButtonImageFin[0] = XBOX_Button_New[1];
        XBOX_ButtonImageFin[4] = XBOX_Button_New[2];
        XBOX_ButtonImageFin[6] = XBOX_Button_New[0];

        // PS
        PS_ButtonImageFin[0] = PS_Button_New[1];
        PS_ButtonImageFin[4] = PS_Button_New[2];
        PS_ButtonImageFin[6] = PS_Button_New[0];
    }
    public void Change_Button_Raskladka2()
    {
        // XBOX
        XBOX_ButtonImageFin[4] = XBOX_Button_New[2];
        XBOX_ButtonImageFin[6] = XBOX_Button_New[1];

        // PS
        PS_ButtonImageFin[4] = PS_Button_New[2];
        PS_ButtonImageFin[6] = PS_Button_New[1];
    }
}
