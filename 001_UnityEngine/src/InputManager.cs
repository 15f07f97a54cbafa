/*
 * Keeps a single InputManager alive across scene loads, reachable through the static Instance, and
 * creates a New_Input if none is assigned.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static InputManager Instance;
    public New_Input controlsNew;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            // The object is detached to the scene root because DontDestroyOnLoad only applies to
            // root objects.
            transform.parent = null;
            DontDestroyOnLoad(gameObject);
            
            if(controlsNew == null)
            {
                controlsNew = new New_Input();
            }
        }
       
    }

}
