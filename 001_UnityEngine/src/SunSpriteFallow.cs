/*
 * Moves ParentTR to the player camera's position, first after 2.4 s and then every 1.22 s,
 * fetching the camera from the menu script's PlayerController until found.
 */
using UnityEngine;

public class SunSpriteFallow : MonoBehaviour
{
    public SceneLoaded SceneLoaded_Comp;
    public Transform PlayerTR, ParentTR;
    public float _Timer = 2.4f;

    void Update()
    {
        _Timer -= Time.deltaTime;
        if(_Timer <= 0)
        {
            if(!PlayerTR && SceneLoaded_Comp.Menu_Script && SceneLoaded_Comp.Menu_Script.Player_Controller) { PlayerTR = SceneLoaded_Comp.Menu_Script.Player_Controller.PlayerCamera_TR; }

            if (PlayerTR)
            {
                ParentTR.position = PlayerTR.position;
            }

            _Timer = 1.22f;
        }
    }
}
