/*
 * On Awake sets fog density and colour and deactivates every object in _GO.
 */
using UnityEngine;

public class TestSimplePlayer : MonoBehaviour
{
    public GameObject[] _GO;
    public Color FogColor;

    private void Awake()
    {
        RenderSettings.fogDensity = 0.01f;
        RenderSettings.fogColor = FogColor;

        foreach (var child in _GO) { child.SetActive(false); }
    }
}
