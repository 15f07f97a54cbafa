/*
 * Copies SpeedInt and Peredacha into three TextMeshes on every LateUpdate. ExecuteInEditMode makes
 * this run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NivaSpeedometrCut : MonoBehaviour
{
    public TextMesh SpeedText;
    public TextMesh Peredacha_1;
    public TextMesh Peredacha_2;
    public int SpeedInt;
    public int Peredacha;

     void LateUpdate()
    {
        SpeedText.text = "" + SpeedInt;
        
        Peredacha_1.text = "" + Peredacha;
        Peredacha_2.text = "" + Peredacha;
    }
}
