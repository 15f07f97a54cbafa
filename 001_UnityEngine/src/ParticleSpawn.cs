/*
 * Forwards each collision point of this object's ParticleSystem to Shoot_Script, which shows a
 * pooled bullet-hit effect there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleSpawn : MonoBehaviour {
    public ParticleSystem part;
    public List<ParticleCollisionEvent> collisionEvents;
    public Shoot_Script ShootScript;


    void Start()
    {
        part = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
    }

    void OnParticleCollision(GameObject other)
    {
        // Collision events are written into the reused list, and the returned count bounds the
        // loop.
        int numCollisionEvents = part.GetCollisionEvents(other, collisionEvents);

        for (int i = 0; i < numCollisionEvents; i++)
        {
            Vector3 pos = collisionEvents[i].intersection;

            ShootScript.Spawn_BulletHit_FromPart(pos);
        }


    }
}
