/*
 * Switches a set of renderers and objects on or off. Light_On gives every MeshRend Mat[1] and
 * activates GO_On_Off, while Light_Off uses Mat[0] and deactivates them, so Mat needs at least two
 * entries.
 */
using UnityEngine;

public class Light_On_Off : MonoBehaviour
{
    public Material[] Mat;

    public MeshRenderer[] MeshRend;

    public GameObject[] GO_On_Off;

    public void Light_On()
    {
        foreach (MeshRenderer Mr in MeshRend)
        {
            // Assigning sharedMaterial swaps the material without making a separate material
            // instance for each renderer.
            Mr.sharedMaterial = Mat[1];
        }

        foreach (GameObject GO in GO_On_Off)
        {
            GO.SetActive(true);
        }
    }

    public void Light_Off()
    {
        foreach (MeshRenderer Mr in MeshRend)
        {
            Mr.sharedMaterial = Mat[0];
        }

        foreach (GameObject GO in GO_On_Off)
        {
            GO.SetActive(false);
        }
    }
}
