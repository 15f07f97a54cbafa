/*
 * Awake shows CameraPreload. Start then waits 0.2 seconds of scaled time in a coroutine and hides
 * it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraPreloader : MonoBehaviour
{
    public GameObject CameraPreload;

    void Start()
    {
        StartCoroutine(CameraOff());
    }

    void Awake()
    {
        CameraPreload.SetActive(true);
    }

    IEnumerator CameraOff()
    {
        yield return new WaitForSeconds(0.2f);
        CameraPreload.SetActive(false);
    }
}
