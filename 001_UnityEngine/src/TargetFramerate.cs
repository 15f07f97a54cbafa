/*
 * Component whose only method, Start, is empty.
 */
using UnityEngine;

public class TargetFramerate : MonoBehaviour
{
    void Start()
    {
    }





}
