/*
 * Runs each camera frame through mat as a full-screen effect, after setting the crack texture,
 * Intense and a _BlackScreenCopy value taken from PostControllerAnimat.BlackScreen, or fixed at 1
 * when no controller is assigned.
 */
using UnityEngine;
using UnityEngine.PostProcessing;


/// <summary>
/// Also renders in the editor outside play mode.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class Broken_Glass : MonoBehaviour {

    public PostpocessController_Animation PostControllerAnimat;



    public Texture BrokenGlass_Texture;
    public float Intense;
    public Material mat;





    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {


        mat.SetTexture("_BrokenGlass_Texture", BrokenGlass_Texture);
        mat.SetFloat("_Intense", Intense);

       
       



        if (PostControllerAnimat == null)
        {

            mat.SetFloat("_BlackScreenCopy", 1);

        }


        if (PostControllerAnimat)
        {
            mat.SetFloat("_BlackScreenCopy", PostControllerAnimat.BlackScreen);
        }

        Graphics.Blit(source, destination, mat);
            
    }
	
	
}
