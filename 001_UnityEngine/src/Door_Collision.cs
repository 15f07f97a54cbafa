/*
 * When a trigger overlap brings in an object whose Base_Door_Script has Open equal to 1, calls
 * OpenCloseAct on that door.
 */
using UnityEngine;

public class Door_Collision : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<Base_Door_Script>() && other.gameObject.GetComponent<Base_Door_Script>().Open == 1)

        {
            other.gameObject.GetComponent<Base_Door_Script>().OpenCloseAct();
        }
    }
}
