/*
 * Thrown projectile that hurts the player on trigger contact and makes an impact sound on
 * collision. When an object named TargetName enters the trigger, it takes damage, cut to a tenth
 * while the hands animator's ToolBlock bool is set. The projectile then stops its wind sound,
 * disables its sphere collider and hides Chain. Any physical collision does the same switch-off
 * after a speed-scaled sound, and enabling the object shows Chain again.
 */
using UnityEngine;

public class Shoot_Trash_Trigger : MonoBehaviour
{
    public int Damage = 3;
    public string TargetName = "PlayerPrefab";
    public bool Stone = true;
    public bool Knife;
    public Rigidbody rigid;

    public AudioSource SoundWind;

    public bool AutoOff;

    public GameObject Chain;

    void OnEnable()
    {
        if (Chain)
        {
            Chain.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.GetComponent<PlayerController>().HandsAnimator.GetBool("ToolBlock"))
            {
                // For example, the default Damage of 3 becomes 0.3 while the player is blocking.
                other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_NPC(Damage * 0.1f);
            }
            else
            {
                other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_NPC(Damage);
            }

            other.gameObject.GetComponent<PlayerController>().MouseLook.CameraHit_Noise(2f);
            other.gameObject.GetComponent<PlayerController>().BloodEffect(0);

            ColliderOff();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            // The body runs once per contact point, but PlaySound skips while the clip is still
            // playing.
            PlaySound(rigid.velocity.magnitude);
            ColliderOff();

        }
    }

    public void PlaySound(float _power)
    {
        if (!gameObject.GetComponent<AudioSource>().isPlaying)
        {
            // Pitch and volume rise with speed. At 5 units per second, pitch is 1.0 and volume is
            // 1.5, which AudioSource clamps to 1.
            gameObject.GetComponent<AudioSource>().pitch = 0.5f + (_power * 0.1f);
            gameObject.GetComponent<AudioSource>().volume = 0.5f + (_power * 0.2f);
            gameObject.GetComponent<AudioSource>().Play();
        }

    }

    public void ColliderOff()
    {
        SoundWind.Stop();
        gameObject.GetComponent<SphereCollider>().enabled = false;

        if (Chain)
        {
            Chain.SetActive(false);
        }
    }
}
