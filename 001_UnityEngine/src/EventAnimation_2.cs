/*
 * Hands an animated object over to physics. AnimOff stops the Animator and, if RigidOn is
 * assigned, makes RigidOn dynamic with gravity. ScripKachalkaSound forwards a sound index to
 * Take_Item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventAnimation_2 : MonoBehaviour
{
    public TakeItem Take_Item;
    public Animator Animat;

    public Rigidbody RigidOn;

    readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);

    private void Start()
    {
        
    }




    public void AnimOff()
    {
        Animat.enabled = false;

        if(RigidOn)
        {
            RigidOn.useGravity = true;
            RigidOn.isKinematic = false;

            StartCoroutine(RigidOn_Corut());
        }

        
    }


    public void ScripKachalkaSound(int ID)
    {
        Take_Item.ScripKachalkaSound(ID);
    }

    /// <summary>
    /// Re-applies the dynamic settings twice more, 0.1 s apart.
    /// </summary>
    private IEnumerator RigidOn_Corut()
    {
        yield return wfs_01;

        RigidOn.useGravity = true;
        RigidOn.isKinematic = false;

        yield return wfs_01;

        RigidOn.useGravity = true;
        RigidOn.isKinematic = false;
    }

}
