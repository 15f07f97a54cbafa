using UnityEngine;

/// <summary>
/// Carries no behaviour; an empty component.
/// </summary>
public class BushMarker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
