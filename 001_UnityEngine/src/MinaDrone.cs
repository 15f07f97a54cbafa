/*
 * Public methods switch a drone between states. ShootStart passes the player controller to both
 * shooters and sets Shoot, and from then on Update fires both at Target_Player every frame until
 * ShootEnd stops the loop sound and plays the final sound. ActionEnd stops the animator, hides the
 * beacon and glow, and hands the body to physics.
 */
using UnityEngine;

public class MinaDrone : MonoBehaviour
{
    public GameObject Mayak;
    public Animator AnimComp;
    public Rigidbody RigidComp;
    public Shoot_Script ShootScript;
    public Shoot_Script ShootScript2;
    public bool Shoot;
    public Transform Target_Player;
    public PlayerController Player_Controller;

    public AudioSource SoundLoop;
    public AudioSource SoundFin;
    public AudioSource AlertSound;

    public GameObject GlowGO;


    public void ActionEnd()
    {
        AnimComp.enabled = false;

        // Gravity on and kinematic off together let the rigidbody fall freely once the animator no
        // longer drives it.
        RigidComp.useGravity = true;
        RigidComp.isKinematic = false;
        Mayak.SetActive(false);
        GlowGO.SetActive(false);

    }
    public void Alert()
    {
        AlertSound.Play();
    }

    public void ShootStart()
    {
        ShootScript.Player_Controller = Player_Controller;
        ShootScript2.Player_Controller = Player_Controller;
        Shoot = true;
    }
    public void ShootEnd()
    {
        Shoot = false;

        SoundLoop.Stop();
        SoundFin.Play();
    }

    private void Update()
    {
        if (Shoot)
        {
            ShootScript.Shoot_Func(true, Target_Player, 2, true, 1.0f);
            ShootScript2.Shoot_Func(true, Target_Player, 2, true, 1.0f);
        }
    }

}
