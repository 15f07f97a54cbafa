using UnityEngine;

public class ListenerOff : MonoBehaviour
{
    public AudioListener _Listener;

    // Start is called before the first frame update
    void Start()
    {
        // Turns the assigned listener off once, when this object starts.
        _Listener.enabled = false;
    }

}
