// Stand-in for the VHSPostProcessEffect video-tape image effect: switched on and off; draws nothing.
using UnityEngine;

public class VHSPostProcessEffect : MonoBehaviour
{
}
