/*
 * Sets the mipmap bias on two texture lists. Start applies 0.5 to _textures_Mip, keys B, N and M
 * switch it at runtime, and the ContextMenu wrappers run the same presets from the Inspector. A
 * positive bias makes sampling pick smaller mip levels, so textures look softer.
 */
using UnityEngine;

public class MipMap_Controller : MonoBehaviour
{
    public Texture2D[] _textures_Mip_Def0;
    public Texture2D[] _textures_Mip;

    void Start()
    {
        SetMip();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            // B is the only key that also sets _textures_Mip_Def0, resetting both lists to 0. N
            // and M change _textures_Mip alone.
            foreach (Texture2D tex in _textures_Mip)
            { tex.mipMapBias = 0; }
            foreach (Texture2D tex in _textures_Mip_Def0)
            { tex.mipMapBias = 0; }
        }

        if (Input.GetKeyDown(KeyCode.N))
        {
            foreach (Texture2D tex in _textures_Mip)
            { tex.mipMapBias = 0.5f; }
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            foreach (Texture2D tex in _textures_Mip)
            { tex.mipMapBias = 2f; }
        }
    }


    void SetMip()
    {
        foreach (Texture2D tex in _textures_Mip)
        { tex.mipMapBias = 0.5f; }
    }

    void SetMip_0()
    {
        foreach (Texture2D tex in _textures_Mip)
        { tex.mipMapBias = 0f; }
    }

    void SetMip_07()
    {
        foreach (Texture2D tex in _textures_Mip)
        { tex.mipMapBias = 0.7f; }
    }

    void SetMip_2()
    {
        foreach (Texture2D tex in _textures_Mip)
        { tex.mipMapBias = 2f; }
    }

    [ContextMenu("_SetMip")]
    void _SetMip()
    { SetMip(); }

    [ContextMenu("_SetMip_0")]
    void _SetMip_0()
    { SetMip_0(); }

    [ContextMenu("_SetMip_07")]
    void _SetMip_07()
    { SetMip_07(); }

    [ContextMenu("_SetMip_2")]
    void _SetMip_2()
    { SetMip_2(); }
}
