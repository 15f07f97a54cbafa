// Stand-in for the Unity engine's AudioSource: keeps what the game sets and when it started playing; plays nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        AudioClip clipValue;
        float pitchValue = 1f;
        float volumeValue = 1f;
        bool loopValue;
        float spatialBlendValue;
        float panStereoValue;
        float minDistanceValue = 1f;

        // Playback is worked out from the unscaled clock (sound goes on whatever the time scale): the clip
        // position at the last start, seek or pitch change, and the clock at that moment.
        bool playing;
        bool paused;
        bool clipPaused;
        float position;
        float anchorTime;
        float oneShotEnd;
        float oneShotLeft;
        Dictionary<AudioSourceCurveType, AnimationCurve> curves = new Dictionary<AudioSourceCurveType, AnimationCurve>();

        public AudioClip clip
        {
            get { return clipValue; }
            set
            {
                // another clip stops what was playing and starts over at its beginning
                if (!ReferenceEquals(clipValue, value))
                {
                    playing = false;
                    clipPaused = false;
                    position = 0f;
                }
                clipValue = value;
            }
        }

        public bool playOnAwake { get; set; } = true;

        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return pitchValue; }
            set
            {
                Reanchor();
                pitchValue = Mathf.Clamp(value, -3f, 3f);
            }
        }

        public bool loop
        {
            get { return loopValue; }
            set
            {
                Reanchor();
                loopValue = value;
            }
        }

        public bool mute { get; set; }

        public float spatialBlend
        {
            get { return spatialBlendValue; }
            set { spatialBlendValue = Mathf.Clamp01(value); }
        }

        public float panStereo
        {
            get { return panStereoValue; }
            set { panStereoValue = Mathf.Clamp(value, -1f, 1f); }
        }

        public float spread { get; set; }

        public float minDistance
        {
            get { return minDistanceValue; }
            set { minDistanceValue = Mathf.Max(0f, value); }
        }

        public float maxDistance { get; set; } = 500f;

        public AudioRolloffMode rolloffMode { get; set; }

        // True from Play until Stop or Pause, or until the clip's end at the current pitch (a looping source plays
        // until stopped); also while a PlayOneShot sound lasts.
        public bool isPlaying
        {
            get
            {
                if (Time.unscaledTime < oneShotEnd)
                {
                    return true;
                }
                return ClipRunning();
            }
        }

        // The playback position in the clip, in seconds.
        public float time
        {
            get
            {
                if (!playing || clipValue == null)
                {
                    return position;
                }
                float p = RawPosition();
                if (loopValue)
                {
                    return clipValue.length > 0f ? Mathf.Repeat(p, clipValue.length) : 0f;
                }
                return p < clipValue.length ? p : 0f;
            }
            set
            {
                float length = clipValue != null ? clipValue.length : 0f;
                Reanchor();
                position = Mathf.Clamp(value, 0f, length);
            }
        }

        public void Play()
        {
            if (!CanPlay())
            {
                return;
            }
            if (paused)
            {
                // Play on a paused source goes on from where it was paused
                paused = false;
                oneShotEnd = oneShotLeft > 0f ? Time.unscaledTime + oneShotLeft : 0f;
                oneShotLeft = 0f;
                if (clipPaused)
                {
                    clipPaused = false;
                    playing = true;
                    anchorTime = Time.unscaledTime;
                    return;
                }
            }
            if (clipValue == null)
            {
                return;
            }
            if (playing)
            {
                position = 0f;
            }
            playing = true;
            anchorTime = Time.unscaledTime;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !CanPlay())
            {
                return;
            }
            float rate = Mathf.Abs(pitchValue);
            float end = rate > 0f ? Time.unscaledTime + clip.length / rate : float.PositiveInfinity;
            oneShotEnd = Mathf.Max(oneShotEnd, end);
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            clipPaused = false;
            position = 0f;
            oneShotEnd = 0f;
            oneShotLeft = 0f;
        }

        public void Pause()
        {
            bool clipRunning = ClipRunning();
            float left = Mathf.Max(0f, oneShotEnd - Time.unscaledTime);
            if (!clipRunning && left <= 0f)
            {
                return;
            }
            if (clipRunning)
            {
                position = time;
                playing = false;
                clipPaused = true;
            }
            paused = true;
            oneShotLeft = left;
            oneShotEnd = 0f;
        }

        // The source's curve of that kind, as a copy; a fresh source has the engine's defaults.
        public AnimationCurve GetCustomCurve(AudioSourceCurveType type)
        {
            AnimationCurve curve;
            if (!curves.TryGetValue(type, out curve))
            {
                switch (type)
                {
                    case AudioSourceCurveType.CustomRolloff:
                        curve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
                        break;
                    case AudioSourceCurveType.ReverbZoneMix:
                        curve = new AnimationCurve(new Keyframe(0f, 1f));
                        break;
                    default:
                        curve = new AnimationCurve(new Keyframe(0f, 0f));
                        break;
                }
            }
            return new AnimationCurve(curve.keys);
        }

        public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve)
        {
            curves[type] = new AnimationCurve(curve.keys);
        }

        // No sound is analysed: every band is silent.
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            System.Array.Clear(samples, 0, samples.Length);
        }

        bool CanPlay()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return false;
            }
            return true;
        }

        bool ClipRunning()
        {
            return playing && clipValue != null && (loopValue || RawPosition() < clipValue.length);
        }

        // The clip position now, not wrapped.
        float RawPosition()
        {
            return position + (Time.unscaledTime - anchorTime) * Mathf.Abs(pitchValue);
        }

        // Brings the start point up to now before the pitch, loop or position changes.
        void Reanchor()
        {
            if (!playing)
            {
                return;
            }
            if (!ClipRunning())
            {
                playing = false;
                position = 0f;
                return;
            }
            position = time;
            anchorTime = Time.unscaledTime;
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
