/*
 * Component whose Start and Update methods are empty and do nothing.
 */
using UnityEngine;

public class SpawnDecal : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
