/*
 * Keeps PlayerEnter true while the collider whose GameObject is named PlayerPrefab is inside this
 * trigger, and stores that object's PlayerController on first entry.
 */
using UnityEngine;

public class TriggerSceneElement : MonoBehaviour
{
    public enum Element { None, Bat, Locker}
    public Element Elements;
    public bool PlayerEnter;
    public PlayerController Player_Controller;

    void Start()
    {
        
    }
    
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // Matching is by exact GameObject name, so an object with any other name, including a
        // "(Clone)" suffix, is not counted.
        if (other.gameObject.name == "PlayerPrefab")
        {
            // The controller is looked up only once, and a value already assigned is kept.
            if (Player_Controller == null) { Player_Controller = other.gameObject.GetComponent<PlayerController>(); }
            PlayerEnter = true;

            switch (Elements) 
            {
                case Element.Bat:
                    break;
                case Element.Locker:
                    break;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            PlayerEnter = false;
            switch (Elements)
            {
                case Element.Bat:
                    break;
                case Element.Locker:
                    break;
            }
        }
    }
}
