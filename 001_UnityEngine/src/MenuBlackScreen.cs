/*
 * Drives a black-screen material. Each frame it writes BlockSize into _Alpha_Add and BlockSizeNew
 * into the shader, and on Awake it activates the screen and resets the values to 1 and -3.
 */
using UnityEngine;

public class MenuBlackScreen : MonoBehaviour
{
    public GameObject ScreenGO;
    public Material BlackScreenMat;
    public float Speed = 1;
    public float BlockSize = 1;
    public float BlockSizeNew = 1;


    void Update()
    {
        BlackScreenMat.SetFloat("_Alpha_Add", BlockSize);
        BlackScreenMat.SetFloat("_BlockSizeNew", BlockSizeNew);
    }

    void Awake()
    {
        ScreenGO.SetActive(true);
        BlockSize = 1;
        BlockSizeNew = -3;
        BlackScreenMat.SetFloat("_Alpha_Add", BlockSize);
        BlackScreenMat.SetFloat("_BlockSizeNew", BlockSizeNew);
    }
  

}
