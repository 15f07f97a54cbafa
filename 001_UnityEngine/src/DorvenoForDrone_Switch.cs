/*
 * Shows GO_Kurtka and hides GO_Kofta when Player_Controller's Kurtka_Kofta_ID is 0, and does the
 * reverse when it is 1.
 */
using UnityEngine;

public class DorvenoForDrone_Switch : MonoBehaviour
{
    public PlayerController Player_Controller;
    public GameObject[] GO_Kurtka;
    public GameObject[] GO_Kofta;

    public void SetObraz()
    {
        if(Player_Controller.Kurtka_Kofta_ID == 0)
        {
            foreach (var item in GO_Kurtka) item.SetActive(true);
            foreach (var item in GO_Kofta) item.SetActive(false);
        }
        // Any other ID leaves every object's active state unchanged.
        if (Player_Controller.Kurtka_Kofta_ID == 1)
        {
            foreach (var item in GO_Kurtka) item.SetActive(false);
            foreach (var item in GO_Kofta) item.SetActive(true);
        }
    }
}
