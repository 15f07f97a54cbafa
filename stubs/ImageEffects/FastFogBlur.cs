// Stand-in for the FastFogBlur image effect: switched on and off; blurs nothing.
using UnityEngine;

public class FastFogBlur : MonoBehaviour
{
}
