/*
 * Key 6 switches the three assigned effect components on or off together; keys 7–9 toggle each one
 * alone.
 */
using UnityEngine;

public class Debug_Posteffect_Off : MonoBehaviour
{
    public MonoBehaviour PostProcess;
    public MonoBehaviour ContrastFX;
    public MonoBehaviour SunShaft;
    public bool FX_On = true;

    void Update()
    {
        // Key 6 sets all three from FX_On, not from their own states. After key 7 has turned
        // PostProcess off, pressing 6 (FX_On now false) turns all three off.
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            FX_On = !FX_On;

            if (FX_On)
            {
                PostProcess.enabled = true;
                ContrastFX.enabled = true;
                SunShaft.enabled = true;
            }
            else
            {
                PostProcess.enabled = false;
                ContrastFX.enabled = false;
                SunShaft.enabled = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            PostProcess.enabled = !PostProcess.enabled;
        }

        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            ContrastFX.enabled = !ContrastFX.enabled;
        }

        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            SunShaft.enabled = !SunShaft.enabled;
        }
    }
}
