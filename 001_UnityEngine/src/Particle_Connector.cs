/*
 * Holds inspector-assigned particle system and audio source references; its Start and Update do
 * nothing.
 */
using UnityEngine;

public class Particle_Connector : MonoBehaviour
{
    public ParticleSystem PartComp;
    public AudioSource MetallSound;

    void Start()
    {

    }

    void Update()
    {

    }
}
