// Stand-in for the Unity engine's PhysicMaterial: an asset that colliders point at; nothing bounces or slides.
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
    }
}
