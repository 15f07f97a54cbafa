/*
 * Sphere-casts forward from RayTR to decide whether there is room in front of a car door. When the
 * cast hits, it can call CutScene_ContComp.Dorveno_Mind_Uni(20, 0), at most once every eight
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class CarDoorRaycast : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public PlayerController Player_Controller;
    public bool CanComment = true;
    public bool CanOpen;
    public Vector3 TargetCoord;
    RaycastHit hit;
    public Transform RayTR;
    public float _dist = 1.1f;
    public LayerMask DoorRayLayers;
    public TakeItem Take_Item_DoorInside;
    public TakeItem Take_Item_DoorOutside;

    readonly WaitForSeconds wfs_8 = new WaitForSeconds(8);
    /// <summary>
    /// The sphere has radius 0.2 and reaches 1.1 units when _Inside is true and 0.3 otherwise. A
    /// hit clears CanOpen and stores the hit point. A miss sets CanOpen and puts TargetCoord at the
    /// ray origin. The comment fires only while CanComment is set and the mind subtitle text is
    /// null or empty, and DoorBlock_Text sets CanComment again after 8 s.
    /// </summary>
    public void DoorRay(bool _Inside)
    {
        if (_Inside)
            _dist = 1.1f;
        if (!_Inside)
            _dist = 0.3f;

        if (Physics.SphereCast(RayTR.position, 0.2f, RayTR.TransformDirection(Vector3.forward), out hit, _dist, DoorRayLayers))
        {
            TargetCoord = hit.point;
            CanOpen = false;

            if (CutScene_ContComp && CanComment && (Player_Controller.SubTextController.Dorveno_Mind_Text.text == null || Player_Controller.SubTextController.Dorveno_Mind_Text.text == ""))
            {
                StartCoroutine(DoorBlock_Text());
                CutScene_ContComp.Dorveno_Mind_Uni(20, 0);
                CanComment = false;
            }
        }
        else
        {
            TargetCoord = RayTR.position;
            CanOpen = true;
        }
    }
    IEnumerator DoorBlock_Text()
    {
        yield return wfs_8;
        CanComment = true;
    }
}
