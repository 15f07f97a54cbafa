// Stand-in for the Unity engine's joints: keep the settings the game gives them; nothing is held together (no physics).
namespace UnityEngine
{
    public class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }

        public Vector3 axis { get; set; } = Vector3.right;

        public Vector3 anchor { get; set; }

        public Vector3 connectedAnchor { get; set; }

        public bool autoConfigureConnectedAnchor { get; set; } = true;

        public float massScale { get; set; } = 1f;

        public float connectedMassScale { get; set; } = 1f;
    }

    public class ConfigurableJoint : Joint
    {
    }

    public class CharacterJoint : Joint
    {
    }

    public class SpringJoint : Joint
    {
        public float spring { get; set; } = 10f;

        public float damper { get; set; } = 0.2f;

        public float tolerance { get; set; } = 0.025f;
    }

    // A joint's soft angle limit; the game only keeps one aside.
    public struct SoftJointLimit
    {
    }
}
