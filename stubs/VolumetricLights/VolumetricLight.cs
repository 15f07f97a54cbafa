// Stand-in for the volumetric lights package's VolumetricLight (on a light): keeps its scattering settings; draws no light shafts.
using UnityEngine;

public class VolumetricLight : MonoBehaviour
{
    public float ScatteringCoef = 0.5f;
    public float ExtinctionCoef = 0.01f;
    public float MieG = 0.1f;
}
