using UnityEngine;

public class Editor_FX_ClearTrail : MonoBehaviour
{
    public TrailRenderer[] Trail;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Editor context-menu action; clears every listed trail's existing points.
    /// </summary>
    [ContextMenu("_ClearTrail")]
    void ClearTrail()
    {
        foreach (TrailRenderer _Trail in Trail)
        {
            _Trail.Clear();
        }
    }
}
