using UnityEngine;
using UnityEngine.UI;

public class Sliders : MonoBehaviour
{
    private FastDOF fmDof;
    // Start is called before the first frame update
    void Start()
    {
        // This needs an object tagged MainCamera that carries FastDOF when the game starts.
        fmDof = (FastDOF)GameObject.FindGameObjectWithTag("MainCamera").GetComponent<FastDOF>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Meant for a slider's value-changed event, passing the slider itself.
    /// </summary>
    public void Focus(Slider a)
    {
        fmDof.Focus = a.value;
    }
}
