/*
 * Holds an inspector-set array of PlayerPoint transforms; Start and Update do nothing.
 */
using UnityEngine;



public class Player_Pose_Points : MonoBehaviour
{
    
    public Transform[] PlayerPoint;


    void Start()
    {
    }

    void Update()
    {
        
    }
}
