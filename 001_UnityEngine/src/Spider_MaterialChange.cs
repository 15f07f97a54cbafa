using UnityEngine;

/// <summary>
/// Does nothing at runtime.
/// </summary>
public class Spider_MaterialChange : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
