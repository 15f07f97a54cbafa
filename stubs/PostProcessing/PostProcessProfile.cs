// Stand-in for PostProcessing v2's PostProcessProfile: the asset's list of effect overrides, searched by type.
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        // The first override of type T in the profile, or null when the profile has none.
        public T GetSetting<T>() where T : PostProcessEffectSettings
        {
            foreach (PostProcessEffectSettings setting in settings)
            {
                if (setting is T)
                {
                    return (T)setting;
                }
            }
            return null;
        }
    }
}
