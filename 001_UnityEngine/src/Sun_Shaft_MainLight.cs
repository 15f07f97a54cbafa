using UnityEngine;

/// <summary>
/// Holds only a colour setting; Start and Update are empty.
/// </summary>
public class Sun_Shaft_MainLight : MonoBehaviour
{
    public Color sunColor = Color.white;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
