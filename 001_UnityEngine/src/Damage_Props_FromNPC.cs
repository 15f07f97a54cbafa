/*
 * When any collider carrying Damage_From_NPC enters this trigger and that component has a
 * HandCenter, the crush particles move to the hand's position and rotation and play together with
 * the crush sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Damage_Props_FromNPC : MonoBehaviour
{
    public Damage_From_NPC DamageFromNPC;
    public ParticleSystem ParticleCrush;
    public AudioSource CrushSound;


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<Damage_From_NPC>())
        {
            DamageFromNPC = other.gameObject.GetComponent<Damage_From_NPC>();
            if (DamageFromNPC.HandCenter)
            {
                ParticleCrush.gameObject.transform.position = DamageFromNPC.HandCenter.position;
                ParticleCrush.gameObject.transform.eulerAngles = DamageFromNPC.HandCenter.eulerAngles;
                ParticleCrush.Play();
                CrushSound.Play();
            }         
        }
    }


}
