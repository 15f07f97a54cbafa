// Stand-in for the Unity engine's Time: advanced only by the engine host's frame step.
namespace UnityEngine
{
    public static class Time
    {
        static float scaledDelta;
        internal static bool inFixedStep;

        public static float time { get; internal set; }

        public static float unscaledTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float realtimeSinceStartup
        {
            // Gives unscaledTime, which moves only with the frame step; Unity's value is real time
            // and grows within a frame too.
            get { return unscaledTime; }
        }

        public static float fixedTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; internal set; }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : scaledDelta; }
            internal set { scaledDelta = value; }
        }

        internal static void Reset()
        {
            time = unscaledTime = unscaledDeltaTime = fixedTime = scaledDelta = 0f;
            fixedDeltaTime = 0.02f;
            maximumDeltaTime = 0.3333333f;
            timeScale = 1f;
            frameCount = 0;
            inFixedStep = false;
        }
    }
}
