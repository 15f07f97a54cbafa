/*
 * On Awake, enables the assigned UI image and sets it to opaque black.
 */
using UnityEngine;
using UnityEngine.UI;

public class Start_GUI_On : MonoBehaviour
{
    public Image BlackGUI;
    void Awake()
    {
        BlackGUI.enabled = true;
        BlackGUI.color = Color.black;
    }
}
