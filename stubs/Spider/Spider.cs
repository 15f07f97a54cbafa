// Stand-in for the procedural spider asset's Spider: walks, runs, turns and ray-casts nothing.
using UnityEngine;

public class Spider : MonoBehaviour
{
    public void walk(Vector3 input)
    {
    }

    public void run(Vector3 input)
    {
    }

    public void turn(Vector3 input)
    {
    }

    // Switches the ray-casts that keep the spider on the ground: none are cast.
    public void setGroundcheck(bool value)
    {
    }

    // No ground is ever found (nothing is ray-cast), so the spider stands on its own up axis.
    public Vector3 getGroundNormal()
    {
        return transform.up;
    }
}
