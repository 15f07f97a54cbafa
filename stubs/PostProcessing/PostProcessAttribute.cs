// Stand-in for PostProcessing v2's [PostProcess] attribute and PostProcessEvent: they only carry their arguments.
using System;

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>
    /// PostProcessing v2 also defines BeforeStack = 1 between these two; this stub leaves it out.
    /// </summary>
    public enum PostProcessEvent
    {
        BeforeTransparent = 0,
        AfterStack = 2
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PostProcessAttribute : Attribute
    {
        public readonly Type renderer;
        public readonly PostProcessEvent eventType;
        public readonly string menuItem;
        public readonly bool allowInSceneView;

        public PostProcessAttribute(Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView = true)
        {
            this.renderer = renderer;
            this.eventType = eventType;
            this.menuItem = menuItem;
            this.allowInSceneView = allowInSceneView;
        }
    }
}
