/*
 * Holds an inspector-set list of level names; Start and Update are empty.
 */
using UnityEngine;


public class SceneController : MonoBehaviour
{
    public string[] LevelsName;


    void Start()
    {
    }

    void Update()
    {
    }
}
