/*
 * Makes an offset copy of River that serves as its collider. After a 0.1 s delay the coroutine
 * clones River and places the clone under the same parent. The clone gets the same local rotation,
 * scale and tag, and its local position is shifted by the three offsets. The original's
 * MeshCollider is disabled and the clone's renderer is hidden, so only the clone's collider is
 * active. With BoxCollider_Set, the clone's mesh collider is removed and its BoxCollider is
 * enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class River_CopyCollider : MonoBehaviour 
{
    public float Offset_X;
    public float Offset_Y = -0.4f;
    public float Offset_Z;

    public bool BoxCollider_Set;

    public GameObject River;
    public GameObject RiverNew;

	void Start () 
    {
        StartCoroutine(RiverInstance ());
    }
    
    IEnumerator RiverInstance () 
    {
        yield return new WaitForSeconds (0.1f);
        RiverNew = Instantiate(River, new Vector3(River.transform.position.x, River.transform.position.y, River.transform.position.z), Quaternion.identity);
        // Removing the copied script stops the clone from starting a copy of its own.
        Destroy(RiverNew.GetComponent<River_CopyCollider>());
        RiverNew.transform.parent = River.transform.parent;
        RiverNew.transform.localEulerAngles = River.transform.localEulerAngles;
        RiverNew.transform.localPosition = new Vector3(River.transform.localPosition.x + Offset_X, 
            River.transform.localPosition.y + Offset_Y, 
            River.transform.localPosition.z + Offset_Z);
        RiverNew.transform.localScale = River.transform.localScale;

        RiverNew.tag = River.tag;
        River.GetComponent<MeshCollider>().enabled = false;

        
        RiverNew.GetComponent<MeshRenderer>().enabled = false;
        if (BoxCollider_Set)
        {
             Destroy(RiverNew.GetComponent<MeshCollider>());
             RiverNew.GetComponent<BoxCollider> ().enabled = true;
        }
    }
}
