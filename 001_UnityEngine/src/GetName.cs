/*
 * Sets this object's Text to the Name of entry m_Index in the ExamplesController found on its
 * grandparent, if one is there.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetName : MonoBehaviour 
{

    public int m_Index;
    // Use this for initialization
    void Start()
    {
        Text text = GetComponent<Text>();
        ExamplesController m_Controller = transform.parent.parent.GetComponent<ExamplesController>();
        if(m_Controller != null)
        {
            text.text = m_Controller.m_Examples[m_Index].Name;
        }
    }
}
