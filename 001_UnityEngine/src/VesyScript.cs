/*
 * Drives a plate animation: an object named PlayerPrefab entering the trigger sets Timer to 3 and
 * the VesDorveno animator bool, and leaving clears the bool.
 */
using UnityEngine;

public class VesyScript : MonoBehaviour
{
    public float Timer;
    public bool DorvenoEnter;

    public Vector3 DefaultTransform;
    public Transform Disk;
    public Transform DiskRef;
    public Animator DiskAnim;
    public Vector3 DefaultTransformCash;

    void Start()
    {
        DefaultTransform = Disk.localEulerAngles;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Matching is by exact object name, not by tag.
        if (other.gameObject.name == "PlayerPrefab")
        {
            Timer = 3;
            DorvenoEnter = true;
            DiskAnim.SetBool("VesDorveno", true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.name == "PlayerPrefab")
        {
            // The animator bool VesDorveno drives the plate; exit clears it, but Timer is left as
            // set.
            DiskAnim.SetBool("VesDorveno", false);
            DorvenoEnter = false;
        }
    }
}
