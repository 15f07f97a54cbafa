/*
 * Explodes the linked Game_Pepelac when an object named exactly Pepelac enters, unless it is
 * already dead, so one crash counts once.
 */
using UnityEngine;

public class GamePepelac_Collider : MonoBehaviour
{
    public Game_Pepelac Game_Pepelac_Cont;

    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Pepelac" && Game_Pepelac_Cont.Pepelac_Dead == false)
        {
            Game_Pepelac_Cont.Explode();
        }
    }
}
