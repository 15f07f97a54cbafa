// Stand-in for the FXAAEffect anti-aliasing image effect: switched on and off; smooths nothing.
using UnityEngine;

public class FXAAEffect : MonoBehaviour
{
}
