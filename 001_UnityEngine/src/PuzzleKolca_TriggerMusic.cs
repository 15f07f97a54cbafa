/*
 * Sets the hologram puzzle's MusicPlay flag while an object named "Drone" is inside this trigger,
 * as long as that puzzle is unsolved.
 */
using UnityEngine;

public class PuzzleKolca_TriggerMusic : MonoBehaviour
{
    public Puzzle_Holograma_Code Puzzle_HologramaMain;

    public CutScene_Controller CutSceneController;

    private void OnTriggerEnter(Collider other)
    {
        // Entering also requires Music[7] to be unmuted.
        if (other.gameObject.name == "Drone" && Puzzle_HologramaMain.Win == false && CutSceneController.Music[7].mute == false)
        {
            Puzzle_HologramaMain.MusicPlay = true;
        }

    }
    private void OnTriggerExit(Collider other)
    {
        // Leaving clears the flag without checking mute.
        if (other.gameObject.name == "Drone" && Puzzle_HologramaMain.Win == false)
        {
            Puzzle_HologramaMain.MusicPlay = false;
        }

    }
}
