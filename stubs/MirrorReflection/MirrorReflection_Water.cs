// Stand-in for the MirrorReflection_Water planar water reflection: switched on and off; reflects nothing.
using UnityEngine;

public class MirrorReflection_Water : MonoBehaviour
{
}
