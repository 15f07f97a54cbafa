/*
 * Writes one fixed message to the console when the object starts.
 */
using UnityEngine;

public class BuildCheck : MonoBehaviour
{
    void Start()
    {
        Debug.Log("Сборка выполнена для 64-битной архитектуры.");
    }
}
