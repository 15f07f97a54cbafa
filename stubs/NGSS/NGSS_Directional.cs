// Stand-in for NGSS's NGSS_Directional soft shadows (on the sun light), with the game's resolution presets: casts no shadows.
using UnityEngine;

public class NGSS_Directional : MonoBehaviour
{
    // Each preset picks a shadow-map resolution for the light: nothing is rendered, so none is kept.
    public void UltraRes_Set()
    {
    }

    public void HighRes_Set()
    {
    }

    public void MedRes_Set()
    {
    }

    public void LowRes_Set()
    {
    }

    public void VeryLowRes_Set()
    {
    }

    public void VeryLow2Res_Set()
    {
    }
}
