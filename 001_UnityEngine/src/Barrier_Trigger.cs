/*
 * Sends the player back to a respawn point when it enters barrier triggers. In group mode, the
 * main object adds a trigger-mode copy of this script to each object under it with a BoxCollider
 * when it starts, optionally with a duplicate trigger collider. It also hands its respawn points
 * to each copy. A trigger-mode instance moves an object named PlayerPrefab with an enabled
 * controller to the respawn point nearest this trigger. When group mode is off, it uses
 * ManualRespawn instead.
 */
using UnityEngine;

public class Barrier_Trigger : MonoBehaviour
{
    public bool Main_mode = false;
    public Transform[] respawnPoints;
    public bool Trigger_mode = false;

    public Transform ManualRespawn;
    public bool Group_mode = true;
    public bool CopyCollider = true;

    void Start()
    {
        // Added copies have Main_mode false, so they don't fan out again, and keep Group_mode true
        // from its field default, so they use the nearest-point lookup.
        if (Group_mode == true && Main_mode == true)
        {
            BoxCollider[] childBoxColliders = GetComponentsInChildren<BoxCollider>();

            // The duplicate collider copies centre and size and is a trigger, so the original can
            // stay solid while the copy detects entry; without CopyCollider the child's own
            // collider must be a trigger for OnTriggerEnter to fire.
            if (CopyCollider == true)
            {
                // Пример: добавляем скрипт к каждому дочернему коллайдеру
                foreach (BoxCollider childCollider in childBoxColliders)
                {

                    BoxCollider newBoxCollider = childCollider.gameObject.AddComponent<BoxCollider>();
                    newBoxCollider.center = childCollider.center;
                    newBoxCollider.size = childCollider.size;
                    newBoxCollider.isTrigger = true;

                    Barrier_Trigger script = childCollider.gameObject.AddComponent<Barrier_Trigger>();
                    script.respawnPoints = respawnPoints;
                    script.Trigger_mode = true;
                }
            }

            if (CopyCollider == false)
            {
                // Пример: добавляем скрипт к каждому дочернему коллайдеру
                foreach (BoxCollider childCollider in childBoxColliders)
                {
                    Barrier_Trigger script = childCollider.gameObject.AddComponent<Barrier_Trigger>();
                    script.respawnPoints = respawnPoints;
                    script.Trigger_mode = true;
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (Trigger_mode == true)
        {
            // All three checks must pass: the name PlayerPrefab, a PlayerController component, and
            // its controller enabled; while that controller is disabled the player is left where
            // it is.
            if (other.gameObject.name == "PlayerPrefab" && other.TryGetComponent<PlayerController>(out PlayerController PC_6743874) && PC_6743874.controller.enabled == true)
            {
                if (Group_mode == true)
                {
                    Transform nearestRespawn = GetNearestRespawn();

                    if (nearestRespawn != null)
                    {
                        other.gameObject.transform.position = nearestRespawn.position;
                    }
                }

                if (Group_mode == false)
                {
                    other.gameObject.transform.position = ManualRespawn.position;
                }
            }
        }
    }

    /// <summary>
    /// Linear scan measured from this trigger's position, not the player's. On a tie the earlier
    /// point wins. An empty array returns null, and the caller then leaves the player in place.
    /// </summary>
    private Transform GetNearestRespawn()
    {
        Transform nearestRespawn = null;
        float minDistance = Mathf.Infinity;

        foreach (Transform respawnPoint in respawnPoints)
        {
            float distance = Vector3.Distance(transform.position, respawnPoint.position);
            if (distance < minDistance)
            {
                minDistance = distance;
                nearestRespawn = respawnPoint;
            }
        }

        return nearestRespawn;
    }
}
