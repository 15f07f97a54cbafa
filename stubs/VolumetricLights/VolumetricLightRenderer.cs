// Stand-in for the volumetric lights package's VolumetricLightRenderer (on a camera): switched on and off; renders nothing.
using UnityEngine;

public class VolumetricLightRenderer : MonoBehaviour
{
}
