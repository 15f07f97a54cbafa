/*
 * Two context-menu actions switch between this object's CapsuleCollider and the CapsuleCol_new
 * object, zeroing the latter's world rotation each time, so only one of the two is active.
 */
using UnityEngine;

public class Tree_CapsuleCollider : MonoBehaviour
{
    public GameObject CapsuleCol_new;

    [ContextMenu("_CapsuleNormal")]
    void CapsuleNormal()
    {
        CapsuleCol_new.transform.eulerAngles = new Vector3(0, 0, 0);
        CapsuleCol_new.SetActive(true);
        gameObject.GetComponent<CapsuleCollider>().enabled = false;    
    }

    [ContextMenu("_ColliderDefault")]
    void ColliderDefault()
    {
        gameObject.GetComponent<CapsuleCollider>().enabled = true;
        CapsuleCol_new.transform.eulerAngles = new Vector3(0, 0, 0);
        CapsuleCol_new.SetActive(false);
    }
}
