/*
 * Hides its GameObject on first wake; Awake doesn't run again on reactivation.
 */
using UnityEngine;

public class Start_Off : MonoBehaviour
{
    void Awake()
    {
        this.gameObject.SetActive(false);
    }
}
