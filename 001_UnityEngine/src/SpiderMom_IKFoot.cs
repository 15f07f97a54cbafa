/*
 * Detaches every foot target from its parent at start so each stays fixed in world space; the
 * array needs at least three entries.
 */
using UnityEngine;

public class SpiderMom_IKFoot : MonoBehaviour
{
    public Transform[] Spider_FootTarget;

    private void Start()
    {
        Spider_FootTarget[0].parent = null;
        Spider_FootTarget[1].parent = null;
        Spider_FootTarget[2].parent = null;
        for (int i = 3; i < Spider_FootTarget.Length; i++) Spider_FootTarget[i].parent = null;
    }
    void Update()
    {
      
    }
}
