// Stand-in for the Unity engine's ParticleSystem: keeps its play state and main settings; emits nothing.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        // The engine's defaults for a new system; the game never changes the duration or the lifetime.
        const float Duration = 5f;
        const float StartLifetime = 5f;

        bool loop = true;
        MinMaxGradient startColorValue = new MinMaxGradient(Color.white);
        MinMaxCurve startSpeedValue;

        // Playing is worked out from the game clock: when Play was called, and, once the system no longer loops,
        // when its last cycle's particles have died.
        bool playing;
        float playTime;
        float endTime = float.PositiveInfinity;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        // The old form of main.startColor.
        public Color startColor
        {
            get { return startColorValue.color; }
            set { startColorValue = value; }
        }

        public bool isPlaying
        {
            get { return playing && Time.time < endTime; }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.PlayOne();
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = false;
            }
        }

        // Removes the particles alive; there are none to remove here.
        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool withChildren)
        {
        }

        void PlayOne()
        {
            if (isPlaying)
            {
                return;
            }
            playing = true;
            playTime = Time.time;
            endTime = loop ? float.PositiveInfinity : playTime + Duration + StartLifetime;
        }

        void SetLoop(bool value)
        {
            if (value == loop)
            {
                return;
            }
            loop = value;
            if (!isPlaying)
            {
                return;
            }
            if (loop)
            {
                endTime = float.PositiveInfinity;
            }
            else
            {
                // the cycle under way finishes, then its particles live out their lifetime
                float cycles = Mathf.Floor((Time.time - playTime) / Duration) + 1f;
                endTime = playTime + cycles * Duration + StartLifetime;
            }
        }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }

        // A view of the system's main settings that writes through to it.
        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool loop
            {
                get { return system.loop; }
                set { system.SetLoop(value); }
            }

            public MinMaxGradient startColor
            {
                get { return system.startColorValue; }
                set { system.startColorValue = value; }
            }

            public MinMaxCurve startSpeed
            {
                get { return system.startSpeedValue; }
                set { system.startSpeedValue = value; }
            }
        }

        // Holds nothing: no particle is emitted, so no curve is read.
        [Serializable]
        public struct MinMaxCurve
        {
            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve();
            }
        }

        [Serializable]
        public struct MinMaxGradient
        {
            [SerializeField] Color m_Color;

            public MinMaxGradient(Color color)
            {
                m_Color = color;
            }

            public Color color
            {
                get { return m_Color; }
                set { m_Color = value; }
            }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }
        }
    }
}
