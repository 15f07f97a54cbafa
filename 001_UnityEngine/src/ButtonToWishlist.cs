/*
 * Opens a fixed web page on click and shows Glow while the pointer hovers.
 */
using UnityEngine;

public class ButtonToWishlist : MonoBehaviour
{
    public GameObject Glow;

    void OnMouseDown()
    {
        Application.OpenURL("https://store.example/app/0000000/game/");
    }

    void OnMouseEnter()
    {
        Glow.SetActive(true);
    }

    void OnMouseExit()
    {
        Glow.SetActive(false);
    }
}
