/*
 * Each time the object is enabled, starts the delayed switches picked by its bool flags. After 1.3
 * seconds it can set layer 8 and show the sprite, show only the sprite, or show the mesh, while
 * OnMeshFast shows the mesh at once. The flags are checked one by one, so several can be active
 * together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Car_Grass_Trail_On : MonoBehaviour
{
    public bool SetLayerTrail;
    public SpriteRenderer SpriteGO;
    public bool OnlyEnable;
    public bool OnMesh;
    public bool OnMeshFast;
    public MeshRenderer MeshGO;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        if (SetLayerTrail)
        {
            StartCoroutine(SetLayerTrail_Func());
        }
        if (OnlyEnable)
        {
            StartCoroutine(OnlyEnable_Func());
        }

        if (OnMesh)
        {
            StartCoroutine(OnMesh_Func());
        }

        // This is the only option without the 1.3 second delay.
        if (OnMeshFast)
        {
            MeshGO.enabled = true;    
        }
    }

    IEnumerator SetLayerTrail_Func()
    {
        yield return new WaitForSeconds(1.3f);
        gameObject.layer = 8;
        SpriteGO.enabled = true;
    }

    IEnumerator OnlyEnable_Func()
    {
        yield return new WaitForSeconds(1.3f);
        SpriteGO.enabled = true;
    }

    IEnumerator OnMesh_Func()
    {
        yield return new WaitForSeconds(1.3f);
        MeshGO.enabled = true;
    }

}
