/*
 * Opens the box by enabling the door animator and lamp and setting On_State to 10.
 */
using UnityEngine;

public class RAN_WeaponBox : MonoBehaviour
{
    public TakeItem Take_Item;
    public GameObject Lamp;
    public Animator Door;
    public void OpenBox()
    {
        Door.enabled= true;
        Lamp.SetActive(true);
        Take_Item.On_State = 10;
    }
}
