// Stand-in for PostProcessing v2's ParameterOverride<T> and FloatParameter: a value that a profile overrides.
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    [Serializable]
    public class ParameterOverride<T>
    {
        public T value;

        public static implicit operator T(ParameterOverride<T> prop)
        {
            return prop.value;
        }
    }

    [Serializable]
    public sealed class FloatParameter : ParameterOverride<float>
    {
    }
}
