// Stand-in for the Unity engine's Profiler: the memory an object's data takes, as its stand-in counts it.
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static long GetRuntimeMemorySizeLong(Object o)
        {
            return ReferenceEquals(o, null) ? 0L : o.RuntimeMemorySize;
        }
    }
}
