/*
 * Cross-fades between two lights, LightDirect and LightAdd, where LightAdd is switched by toggling
 * its GameObject. LightSimple_On and LightDef_On set which way Update fades and start a coroutine
 * that swaps the lights after 3 s. Update dims one light and brightens the other at 0.5 intensity
 * units per second. LightDef_On's coroutine disables the component 7 s after the swap, which stops
 * Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Village_Light_Change : MonoBehaviour
{
    public Light LightDirect;
    public Light LightAdd;

    public bool LightSimple;
    public bool LightDef;

    /// <summary>
    /// Enables this component so Update runs the fades. LightDef_On does not enable it, so its
    /// fades run only if the component is still enabled.
    /// </summary>
    public void LightSimple_On()
    {
        LightSimple = true;
        LightDef = false;
        this.enabled = true;
        StartCoroutine(LightSimple_On_Corut());
    }

    public void LightDef_On()
    {
        LightSimple = false;
        LightDef = true;
        StartCoroutine(LightDef_On_Corut());
    }

    IEnumerator LightSimple_On_Corut()
    {
        // At 0.5 per second, LightDirect drops from 0.88 to below 0.05 in about 1.7 s, so it is
        // nearly dark before the swap at 3 s turns it off.
        yield return new WaitForSeconds(3f);
        if (LightDirect.enabled)
        {
            // Сбрасываем глобальную текстуру теней перед отключением источника теней
            Shader.SetGlobalTexture("_DirectionalShadowMask", null); 
        }
        LightDirect.enabled = false;
        LightAdd.gameObject.SetActive(true);
    }

    IEnumerator LightDef_On_Corut()
    {
        yield return new WaitForSeconds(3f);
        LightAdd.gameObject.SetActive(false);
        LightDirect.enabled = true;
        // By this point Update has long finished raising LightDirect from 0.05 to 0.88, which
        // takes about 1.7 s, so disabling the component does not cut the fade short.
        yield return new WaitForSeconds(7f);
        this.enabled = false;
    }

    void Update()
    {
        if (LightSimple)
        {
            // The bound is tested before subtracting, so the intensity can end up to one frame's
            // step below 0.05.
            if (LightDirect.intensity >= 0.05f)
            {
                LightDirect.intensity -= Time.deltaTime * 0.5f;
            }

            if (LightAdd.gameObject.activeSelf)
            {
                // The bound is tested before adding, so the intensity can overshoot 1.1 by one
                // frame's step; at 60 fps that step is about 0.008.
                if (LightAdd.intensity <= 1.1f)
                {
                    LightAdd.intensity += Time.deltaTime * 0.5f;
                }
            }


        }

        if (LightDef)
        {
            if (LightAdd.intensity >= 0.05f)
            {
                LightAdd.intensity -= Time.deltaTime * 0.5f;
            }


            // LightDirect brightens only after the coroutine hides LightAdd, so the two lights
            // never rise together.
            if (!LightAdd.gameObject.activeSelf)
            {
                if (LightDirect.intensity <= 0.88f)
                {
                    LightDirect.intensity += Time.deltaTime * 0.5f;
                }
            }
        }
    }

}
