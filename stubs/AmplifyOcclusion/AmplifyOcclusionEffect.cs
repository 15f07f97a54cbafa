// Stand-in for Amplify Occlusion's AmplifyOcclusionEffect (screen-space ambient occlusion): switched on and off; shades nothing.
using UnityEngine;

public class AmplifyOcclusionEffect : MonoBehaviour
{
}
