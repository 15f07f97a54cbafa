// Stand-in for the Unity engine's Cloth: a component that can be switched on and off; no cloth is simulated.
namespace UnityEngine
{
    public class Cloth : Component
    {
        public bool enabled { get; set; } = true;
    }
}
