// Stand-in for an outside package's [MinValue] inspector attribute (declared in the UnityEngine namespace): it only carries its argument.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class MinValueAttribute : PropertyAttribute
    {
        public readonly float min;

        public MinValueAttribute(float min)
        {
            this.min = min;
        }
    }
}
