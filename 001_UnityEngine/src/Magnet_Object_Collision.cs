/*
 * Reports in isColliding whether the body touches anything not tagged PlayerMagnetSphere; while
 * the component is disabled, the flag is left untouched.
 */
using UnityEngine;

public class Magnet_Object_Collision : MonoBehaviour
{
    public bool isColliding;

    void Start()
    {
        
    }

    void OnCollisionEnter(Collision _collision) {
        if(!this.enabled) {
            return;
        }
        if (_collision.collider.CompareTag("PlayerMagnetSphere") == false) {
            isColliding = true;
        }
    }
    void OnCollisionStay(Collision _collision) {
        if (!this.enabled) {
            return;
        }
        if (_collision.collider.CompareTag("PlayerMagnetSphere") == false) {
            isColliding = true;
        }
    }
    void OnCollisionExit(Collision _collision) {
        if (!this.enabled) {
            return;
        }
        // Any exit clears the flag, even when other contacts remain; OnCollisionStay sets it again
        // on the next physics step.
        isColliding = false;
    }
}
