// Stand-in for the Unity engine's LayerMask: a set of layers as bits, converting to and from int.
namespace UnityEngine
{
    // Layer n is bit n.
    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask = new LayerMask();
            mask.value = intVal;
            return mask;
        }
    }
}
