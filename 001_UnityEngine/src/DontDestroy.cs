/*
 * Keeps this object alive across scene loads once its Start runs.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
