/*
 * When this component is disabled, it also deactivates its own game object.
 */
using UnityEngine;

public class MouseButtonGUIOff : MonoBehaviour
{
    void Start()
    {
        
    }

    private void OnDisable()
    {
        this.gameObject.SetActive(false);
    }
}
