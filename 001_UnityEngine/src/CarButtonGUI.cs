/*
 * Hides CanvasForMenu_Off while time is nearly stopped (timeScale 0.2 or less), the inventory is
 * open or photo mode is active, and shows it otherwise. The check runs every 0.13 s, first after
 * 0.2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarButtonGUI : MonoBehaviour
{
    public float _Timer = 0.2f;

    public PlayerController Player_Controller;
    public MenuScriptMain Menu_Script;
    public CanvasGroup Canvas_Group;

    public Text[] _Text;
    public Image[] _Image;

    public GameObject CanvasForMenu_Off;

    public GameObject ZadHod;

    void Start()
    {
    }

    void Update()
    {
        // Unscaled time keeps the check running while timeScale is zero.
        _Timer -= Time.unscaledDeltaTime;
        if (_Timer <= 0f)
        {
            if (Time.timeScale <= 0.2f || Player_Controller.InventarController.InventarOn == true || Menu_Script.Photomode_GO.activeSelf == true)
            {
                if (CanvasForMenu_Off.activeSelf == true)
                {
                    CanvasForMenu_Off.SetActive(false);
                }
            }
            else
            {
                if (CanvasForMenu_Off.activeSelf == false)
                {
                    CanvasForMenu_Off.SetActive(true);
                }
            }

            _Timer = 0.13f;
        }
    }
}
