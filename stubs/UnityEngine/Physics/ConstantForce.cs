// Stand-in for the Unity engine's ConstantForce: keeps the force and torque the game sets; applies nothing (no physics steps).
namespace UnityEngine
{
    public class ConstantForce : Behaviour
    {
        public Vector3 force { get; set; }

        public Vector3 relativeTorque { get; set; }
    }
}
