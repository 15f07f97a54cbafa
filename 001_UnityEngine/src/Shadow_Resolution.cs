/*
 * Sets the shadow-map resolution, and in one method the shadow strength, of the Light in _LightGO.
 * The ContextMenu methods apply fixed sizes or the _x_RES flags from the editor.
 * Set_Quality_Shadow maps a caller's quality index to a resolution and strength. Check_Quality
 * reads the current QualitySettings level and uses the _fact flags to rewrite the light only when
 * the target for that level changes.
 */
using UnityEngine;

public class Shadow_Resolution : MonoBehaviour
{
    /// <summary>
    /// Every method writes to this light, so it must be assigned before any of them is called.
    /// </summary>
    public Light _LightGO;

    public bool _0_RES;
    public bool _64_RES;
    public bool _128_RES;
    public bool _256_RES;
    public bool _512_RES;

    [Header("   Dinamic ________________________________________________________")]
    public bool _0_RES_fact;
    public bool _64_RES_fact;
    public bool _128_RES_fact;
    public bool _256_RES_fact;
    public bool _512_RES_fact;

    [ContextMenu("_Res_0")]
    void _Res_0()
    {
        // In Unity, a shadowCustomResolution of 0 or less falls back to the resolution from the
        // quality settings.
        _LightGO.shadowCustomResolution = 0;
    }

    [ContextMenu("_Res_64")]
    void _Res_64()
    {
        _LightGO.shadowCustomResolution = 64;
    }

    [ContextMenu("_Res_128")]
    void _Res_128()
    {
        _LightGO.shadowCustomResolution = 128;
    }

    [ContextMenu("_Res_256")]
    void _Res_256()
    {
        _LightGO.shadowCustomResolution = 256;
    }

    [ContextMenu("_Res_512")]
    void _Res_512()
    {
        _LightGO.shadowCustomResolution = 512;
    }



    /// <summary>
    /// The flags are checked in ascending order and each true one overwrites the previous value, so
    /// the largest flagged size wins. With _64_RES and _256_RES both set, the light ends at 256;
    /// with none set, it is left unchanged.
    /// </summary>
    [ContextMenu("_Set_Res")]
    void _Set_Res()
    {
        if (_0_RES)
        {_LightGO.shadowCustomResolution = 0;}


        if (_64_RES)
        {_LightGO.shadowCustomResolution = 64;}


        if (_128_RES)
        {_LightGO.shadowCustomResolution = 128;}

    
        if (_256_RES)
        {_LightGO.shadowCustomResolution = 256;}


        if (_512_RES)
        {_LightGO.shadowCustomResolution = 512;}

    }
    


    /// <summary>
    /// Lower indices give finer and stronger shadows. Indices 0 and 1 give identical settings, and
    /// values outside 0..4 leave the light unchanged.
    /// </summary>
    public void Set_Quality_Shadow(int _Quality)
    {
        
        if (_Quality == 4)
        {
            _LightGO.shadowCustomResolution = 256;
            _LightGO.shadowStrength = 0.98f;
        }

        if (_Quality == 3)
        {
            _LightGO.shadowCustomResolution = 512;
            _LightGO.shadowStrength = 0.99f;
        }

        if (_Quality == 2)
        {
            _LightGO.shadowCustomResolution = 512;
            _LightGO.shadowStrength = 0.992f;
        }

        if (_Quality == 1)
        {
            _LightGO.shadowCustomResolution = 1024;
            _LightGO.shadowStrength = 0.995f;
        }

        if (_Quality == 0)
        {
            _LightGO.shadowCustomResolution = 1024;
            _LightGO.shadowStrength = 0.995f;
        }
    }


    /// <summary>
    /// Levels 0 to 2 share _0_RES_fact, so moving between them does not touch the light; level 3
    /// targets 512, level 4 targets 256, and higher levels are ignored. Example: two calls at level
    /// 3 write 512 once; a later call at level 4 finds _256_RES_fact false, writes 256, clears all
    /// flags and sets _256_RES_fact.
    /// </summary>
    public void Check_Quality()
    {

        int Qual_Int  = QualitySettings.GetQualityLevel();
        

        if (Qual_Int == 0)
        {
            if (!_0_RES_fact)
            {
                _LightGO.shadowCustomResolution = 0;
                // Clearing every flag before setting the one for this level leaves a single flag
                // true, so a switch to a level with a different target is noticed.
                Check_Quality_AllOff();
                _0_RES_fact = true;
            }
        }

        if (Qual_Int == 1)
        {
            if (!_0_RES_fact)
            {
                _LightGO.shadowCustomResolution = 0;
                Check_Quality_AllOff();
                _0_RES_fact = true;
            }
        }


        if (Qual_Int == 2)
        {
            if (!_0_RES_fact)
            {
                _LightGO.shadowCustomResolution = 0;
                Check_Quality_AllOff();
                _0_RES_fact = true;
            }
            
        }


        if (Qual_Int == 3)
        {
            if (!_512_RES_fact)
            {
                _LightGO.shadowCustomResolution = 512;
                Check_Quality_AllOff();
                _512_RES_fact = true;
            }

        }

        if (Qual_Int == 4)
        {
            if(!_256_RES_fact)
            {
                _LightGO.shadowCustomResolution = 256;
                Check_Quality_AllOff();
                _256_RES_fact = true;
            }

        }
    }


    /// <summary>
    /// Public, so other code can make the next Check_Quality call rewrite the light even when the
    /// level has not changed.
    /// </summary>
    public void Check_Quality_AllOff()
    {
        _0_RES_fact = false;
        _64_RES_fact = false;
        _128_RES_fact = false;
        _256_RES_fact = false;
        _512_RES_fact = false;
    }




}
