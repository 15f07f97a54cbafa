// Stand-in for the Unity engine's VideoPlayer: keeps its clip, settings and playback position; decodes nothing.
namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
        VideoClip clipValue;
        float speedValue = 1f;
        bool loopValue;

        // The position is worked out from the game clock when read: the position at the last start, seek or
        // speed change, and the clock at that moment. A clip that doesn't loop stops at its end.
        bool playing;
        double position;
        float anchorTime;

        public VideoClip clip
        {
            get { return clipValue; }
            set
            {
                if (!ReferenceEquals(clipValue, value))
                {
                    playing = false;
                    position = 0d;
                }
                clipValue = value;
            }
        }

        public bool playOnAwake { get; set; } = true;

        public VideoRenderMode renderMode { get; set; } = VideoRenderMode.MaterialOverride;

        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.Direct;

        // The frame picture: nothing is decoded, so there is none.
        public Texture texture
        {
            get { return null; }
        }

        public bool isLooping
        {
            get { return loopValue; }
            set
            {
                Reanchor();
                loopValue = value;
            }
        }

        public float playbackSpeed
        {
            get { return speedValue; }
            set
            {
                Reanchor();
                speedValue = Mathf.Clamp(value, 0f, 10f);
            }
        }

        public double length
        {
            get { return clipValue != null ? clipValue.length : 0d; }
        }

        // True from Play until Stop or Pause, or until a clip that doesn't loop reaches its end.
        public bool isPlaying
        {
            get { return playing && clipValue != null && (loopValue || RawPosition() < clipValue.length); }
        }

        public double time
        {
            get
            {
                if (!playing || clipValue == null)
                {
                    return position;
                }
                double p = RawPosition();
                double end = clipValue.length;
                if (loopValue)
                {
                    return end > 0d ? p % end : 0d;
                }
                return p < end ? p : end;
            }
            set
            {
                Reanchor();
                position = System.Math.Max(0d, System.Math.Min(value, length));
            }
        }

        // The frame shown, from the time and the clip's frame rate; -1 without a clip.
        public long frame
        {
            get
            {
                if (clipValue == null || clipValue.frameRate <= 0d)
                {
                    return -1L;
                }
                return (long)System.Math.Floor(time * clipValue.frameRate + 1e-6);
            }
            set
            {
                if (clipValue != null && clipValue.frameRate > 0d)
                {
                    time = value / clipValue.frameRate;
                }
            }
        }

        public void Play()
        {
            if (clipValue == null || !isActiveAndEnabled || isPlaying)
            {
                return;
            }
            if (playing || position >= clipValue.length)
            {
                // played to the end: starts again
                position = 0d;
            }
            playing = true;
            anchorTime = Time.time;
        }

        public void Pause()
        {
            if (!isPlaying)
            {
                return;
            }
            position = time;
            playing = false;
        }

        public void Stop()
        {
            playing = false;
            position = 0d;
        }

        double RawPosition()
        {
            return position + (double)(Time.time - anchorTime) * speedValue;
        }

        // Brings the start point up to now before the speed, looping or position changes.
        void Reanchor()
        {
            if (!playing)
            {
                return;
            }
            if (!isPlaying)
            {
                position = clipValue != null ? clipValue.length : 0d;
                playing = false;
                return;
            }
            position = time;
            anchorTime = Time.time;
        }

        void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        void OnDisable()
        {
            Stop();
        }
    }
}
