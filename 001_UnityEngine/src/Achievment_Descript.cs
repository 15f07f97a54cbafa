using UnityEngine;

public class Achievment_Descript : MonoBehaviour
{
    /// <summary>
    /// Filled in the inspector. This class never reads or writes it.
    /// </summary>
    public string[] Achievment;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
