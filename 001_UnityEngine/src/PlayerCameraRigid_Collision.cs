/*
 * Plays a body-hit sound when the dead player's physics body collides while moving at one unit per
 * second or more.
 */
using UnityEngine;

public class PlayerCameraRigid_Collision : MonoBehaviour
{
    public PlayerController Player_Controller;

    void OnCollisionEnter(Collision other)
    {
        CollisionFunc();
    }

    void CollisionFunc()
    {
        if (Player_Controller.DamageController.Dead == true)
        {
            // An object without a Rigidbody never plays it.
            if (gameObject.GetComponent<Rigidbody>())
            {
                if (gameObject.GetComponent<Rigidbody>().velocity.magnitude >= 1)
                {
                    Player_Controller.Player_SoundController.Body_Hit();
                }
            }
        }
    }
}
