// Stand-in for the free (noclip) camera asset's FreeCameraController, with the game's speed setting: keeps the speed; flies nothing.
using UnityEngine;

public class FreeCameraController : MonoBehaviour
{
    public float Speed_Custom = 1f;
}
