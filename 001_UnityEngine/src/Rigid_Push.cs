/*
 * Holds a public PushPower value, default 1; Start and Update are empty.
 */
using UnityEngine;
 
public class Rigid_Push : MonoBehaviour
{
   public float PushPower = 1f;
   void Start() {
    
    }
    
    
    void Update() {
     
    }
}
