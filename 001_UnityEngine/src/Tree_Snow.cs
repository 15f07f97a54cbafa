/*
 * Drops a snow marker and plays sound and particles when the player, Vehicle3 or Drone enters the
 * trigger, at most ActID times.
 */
using UnityEngine;

public class Tree_Snow : MonoBehaviour
{
    public int ActID = 2;

    public GameObject TreeSnow_Marker;
    private Vector3 PlayerPose;
    private GameObject TreeSnow_Mark;
    public Vector3 MarkerRot;

    public AudioSource Sound;
    public ParticleSystem ParticleGO;

    private void DoActivateTrigger()
    {
        // The marker spawns 30 units above the given position, then its rotation is replaced by
        // MarkerRot.
        PlayerPose.y += 30f;
        TreeSnow_Mark = Instantiate(TreeSnow_Marker, PlayerPose, this.transform.rotation);
        TreeSnow_Mark.transform.eulerAngles = MarkerRot;

        if(Sound) { Sound.Play(); }
        ParticleGO.Play();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerTag" || other.name == "Vehicle3" || other.name == "Drone")
        {
            // For the vehicle the tree's own position is used; the player and drone use theirs.
            if(other.name == "Vehicle3") { Act(this.gameObject.transform.position); }
            if (other.tag == "PlayerTag") { Act(other.transform.position); }
            if (other.name == "Drone") { Act(other.transform.position); }
        }
    }

    public void Act(Vector3 SpawnPose)
    {
        if (ActID >= 1)
        {
            ActID--;
            PlayerPose = SpawnPose;
            DoActivateTrigger();

            // With the default ActID of 2, the second activation disables the BoxCollider.
            if (ActID <= 0) { this.gameObject.GetComponent<BoxCollider>().enabled = false; }
        }
    }
}
