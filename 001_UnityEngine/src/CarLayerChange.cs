/*
 * Each time the object is enabled, waits 1.4 seconds, then moves it to layer 13 and makes its box
 * collider solid instead of a trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarLayerChange : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        StartCoroutine(SetLayer_Func());
    }

    IEnumerator SetLayer_Func()
    {
        yield return new WaitForSeconds(1.4f);
        
        gameObject.layer = 13;
        gameObject.GetComponent<BoxCollider>().isTrigger = false;
    }
}
