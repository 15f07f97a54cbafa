// Stand-in for the MS Vehicles asset's MSSceneControllerFree (the scene's vehicle manager, with the game's bot inputs): keeps the inputs set on it; drives nothing.
using UnityEngine;

public class MSSceneControllerFree : MonoBehaviour
{
    public float VerticalInput_Bot;
    public float HorizontalInput_Bot;
    public float BaseSpeed = 1f;

    // Sets the vehicles up for the scene: nothing is simulated.
    public void SystemSet()
    {
    }
}
