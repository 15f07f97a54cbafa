/*
 * Links an NPC collider object to its controllers; NPC_GoAway looks it up with GetComponent to
 * reach BuratinoController.
 */
using UnityEngine;
using UnityEngine.AI;
public class NPC_Connector : MonoBehaviour
{
    public Buratino_Controller BuratinoController; 
    public Spider_Enemy SpiderEnemy;
    public Kolobok KolobokController; 

    void Start()
    {
        
    }

   
}
