/*
 * Only stores a target Transform; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.AI;

public class NPC_Autotarget : MonoBehaviour
{
    public Transform _target;
}
