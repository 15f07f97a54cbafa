/*
 * Crepuscular rays effect: every rendered frame it gives the material a light position on screen,
 * then draws the camera image through it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("Effects/Crepuscular Rays",-1)]
public class Crepuscular : MonoBehaviour
{
    public Material material;
    public GameObject light;




    // Use this for initialization
    void Start()
    {
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // This is the viewport position of a point one unit from the camera, opposite the light's
        // forward direction. It needs material and light assigned.
        material.SetVector("_LightPos", GetComponent<Camera>().WorldToViewportPoint(transform.position - light.transform.forward));
        Graphics.Blit(source, destination, material);
    }

    // Update is called once per frame
    void Update()
    {



    }
}
