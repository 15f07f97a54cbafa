/*
 * Replaces real shadows with a simple shadow object. With Shadow_Simple_Mode set, Awake turns off
 * shadow casting on every MeshRend renderer and shows Shadow_SimpleGO. The context menus do the
 * same by hand or show ColliderCapsule.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class SimpleShadows : MonoBehaviour
{
    public GameObject Shadow_SimpleGO;
    public MeshRenderer[] MeshRend;
    public bool Shadow_Simple_Mode;
    public GameObject ColliderCapsule;

    [ContextMenu("_SimpleShadow_On")]
    void SimpleShadow_On()
    {
        Shadow_SimpleGO.SetActive(true);
        for (int a = 0; a < MeshRend.Length; a += 1) 
        {
            MeshRend[a].shadowCastingMode = ShadowCastingMode.Off;
        }
    }

    [ContextMenu("_ColliderCapsule_On")]
    void ColliderCapsule_On()
    {
        ColliderCapsule.SetActive(true);
    }

    public void Awake()
    {
        if (Shadow_Simple_Mode)
        {
            for (int a = 0; a < MeshRend.Length; a += 1)
            {
                MeshRend[a].shadowCastingMode = ShadowCastingMode.Off;
            }

            Shadow_SimpleGO.SetActive(true);
        }
    }

}
