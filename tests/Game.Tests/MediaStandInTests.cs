using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Playables;
using UnityEngine.Video;
using Xunit;

namespace Game.Tests
{
    // The engine stand-in's audio, animation, particles, video and timeline: what the game reads back.
    public class MediaStandInTests : GameTest
    {
        static AudioClip Clip(float seconds)
        {
            return AudioClip.Create("clip", (int)(seconds * 44100), 1, 44100, false);
        }

        [Fact]
        public void ClipLengthComesFromSamplesAndRate()
        {
            AudioClip clip = AudioClip.Create("track", 88200, 2, 44100, false);
            Assert.Equal(2f, clip.length);
            Assert.Equal("track", clip.name);
        }

        [Fact]
        public void SourcePlaysUntilTheClipEnds()
        {
            AudioSource source = new GameObject("Sound").AddComponent<AudioSource>();
            source.clip = Clip(1f);
            Assert.False(source.isPlaying);

            source.Play();
            EngineHost.StepSeconds(0.5f);
            Assert.True(source.isPlaying);
            Assert.InRange(source.time, 0.45f, 0.55f);

            EngineHost.StepSeconds(0.6f);
            Assert.False(source.isPlaying);
        }

        [Fact]
        public void PitchScalesTheLengthAndLoopPlaysOn()
        {
            AudioSource source = new GameObject("Sound").AddComponent<AudioSource>();
            source.clip = Clip(1f);
            source.pitch = 2f;
            source.Play();
            EngineHost.StepSeconds(0.6f);
            Assert.False(source.isPlaying);

            source.loop = true;
            source.Play();
            EngineHost.StepSeconds(3f);
            Assert.True(source.isPlaying);
            source.Stop();
            Assert.False(source.isPlaying);
        }

        [Fact]
        public void PlayAfterPauseGoesOnFromThePausedPoint()
        {
            AudioSource source = new GameObject("Sound").AddComponent<AudioSource>();
            source.clip = Clip(1f);
            source.Play();
            EngineHost.StepSeconds(0.6f);
            source.Pause();
            Assert.False(source.isPlaying);
            EngineHost.StepSeconds(5f);

            source.Play();
            EngineHost.StepSeconds(0.2f);
            Assert.True(source.isPlaying);
            Assert.InRange(source.time, 0.75f, 0.85f);
            EngineHost.StepSeconds(0.3f);
            Assert.False(source.isPlaying);
        }

        [Fact]
        public void OneShotCountsAsPlayingForItsClip()
        {
            AudioSource source = new GameObject("Sound").AddComponent<AudioSource>();
            source.PlayOneShot(Clip(0.5f), 0.5f);
            Assert.True(source.isPlaying);
            Assert.Null(source.clip);
            EngineHost.StepSeconds(0.6f);
            Assert.False(source.isPlaying);
        }

        [Fact]
        public void PlayOnAwakePlaysWhenTheObjectIsActivated()
        {
            GameObject go = new GameObject("Sound");
            go.SetActive(false);
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = Clip(1f);
            Assert.False(source.isPlaying);

            go.SetActive(true);
            Assert.True(source.isPlaying);
            go.SetActive(false);
            Assert.False(source.isPlaying);
        }

        [Fact]
        public void MixerKeepsExposedParameters()
        {
            AudioMixer mixer = new AudioMixer();
            float value;
            Assert.False(mixer.GetFloat("Music_Volume", out value));
            Assert.True(mixer.SetFloat("Music_Volume", -12f));
            Assert.True(mixer.GetFloat("Music_Volume", out value));
            Assert.Equal(-12f, value);
        }

        [Fact]
        public void AnimatorKeepsParameters()
        {
            Animator animator = new GameObject("Npc").AddComponent<Animator>();
            animator.SetBool("Walk", true);
            animator.SetFloat("Speed", 0.5f);
            animator.SetTrigger("Attack");
            Assert.True(animator.GetBool("Walk"));
            Assert.Equal(0.5f, animator.GetFloat("Speed"));
            Assert.True(animator.GetBool("Attack"));
            animator.ResetTrigger("Attack");
            Assert.False(animator.GetBool("Attack"));
            animator.SetLayerWeight(1, 0.25f);
            Assert.Equal(0.25f, animator.GetLayerWeight(1));
        }

        [Fact]
        public void CurveEvaluatesBetweenKeys()
        {
            AnimationCurve flat = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            Assert.Equal(0.5f, flat.Evaluate(0.5f), 4);
            Assert.Equal(0.15625f, flat.Evaluate(0.25f), 4); // smooth step with flat tangents
            Assert.Equal(1f, flat.Evaluate(2f));

            AnimationCurve line = AnimationCurve.Linear(0f, 1f, 2f, 0f);
            Assert.Equal(0.75f, line.Evaluate(0.5f), 4);
            Assert.Equal(2, line.length);
        }

        [Fact]
        public void MovedKeyIsWrittenBackThroughTheSource()
        {
            AudioSource source = new GameObject("Sound").AddComponent<AudioSource>();
            AnimationCurve curve = source.GetCustomCurve(AudioSourceCurveType.CustomRolloff);
            for (int i = 0; i < curve.length; i++)
            {
                Keyframe key = curve[i];
                key.value *= 0.6f;
                curve.MoveKey(i, key);
            }
            source.SetCustomCurve(AudioSourceCurveType.CustomRolloff, curve);
            Assert.Equal(0.6f, source.GetCustomCurve(AudioSourceCurveType.CustomRolloff)[0].value, 4);
        }

        [Fact]
        public void ParticleLoopOffEndsAfterTheCycleAndLifetime()
        {
            GameObject go = new GameObject("Smoke");
            ParticleSystem system = go.AddComponent<ParticleSystem>();
            ParticleSystem child = new GameObject("Sparks").AddComponent<ParticleSystem>();
            child.transform.SetParent(go.transform);

            system.Play();
            Assert.True(child.isPlaying);
            EngineHost.StepSeconds(1f);
            ParticleSystem.MainModule main = system.main;
            main.loop = false;
            main.startColor = Color.red;
            Assert.Equal(Color.red, system.main.startColor.color);
            EngineHost.StepSeconds(8f);
            Assert.True(system.isPlaying);
            EngineHost.StepSeconds(1.1f);
            Assert.False(system.isPlaying);

            system.Stop();
            Assert.False(child.isPlaying);
            List<ParticleCollisionEvent> events = new List<ParticleCollisionEvent>();
            Assert.Equal(0, system.GetCollisionEvents(go, events));
        }

        [Fact]
        public void VideoTimeFollowsTheClockAndSpeed()
        {
            GameObject go = new GameObject("Projector");
            go.SetActive(false);
            VideoPlayer player = go.AddComponent<VideoPlayer>();
            player.clip = EngineHost.CreateVideoClip("film", 10d, 25d);
            go.SetActive(true);
            Assert.True(player.isPlaying);

            EngineHost.StepSeconds(2f);
            Assert.InRange(player.time, 1.95, 2.05);
            player.playbackSpeed = 0f;
            EngineHost.StepSeconds(1f);
            Assert.InRange(player.time, 1.95, 2.05);
            Assert.True(player.isPlaying);

            player.frame += 40L;
            Assert.InRange(player.time, 3.55, 3.65);
            player.playbackSpeed = 1f;
            EngineHost.StepSeconds(7f);
            Assert.False(player.isPlaying);
            Assert.Equal(10d, player.time);
        }

        [Fact]
        public void DirectorTimeAdvancesWhilePlaying()
        {
            PlayableDirector director = new GameObject("Timeline").AddComponent<PlayableDirector>();
            director.Play();
            Assert.Equal(PlayState.Playing, director.state);
            EngineHost.StepSeconds(1f);
            Assert.InRange(director.time, 0.95, 1.05);

            director.playableGraph.GetRootPlayable(0).SetSpeed(0d);
            EngineHost.StepSeconds(1f);
            Assert.InRange(director.time, 0.95, 1.05);
            Assert.Equal(PlayState.Playing, director.state);

            director.Pause();
            director.time = 86;
            director.Resume();
            Assert.Equal(86d, director.time);

            director.Stop();
            Assert.Equal(PlayState.Paused, director.state);
            Assert.Equal(0d, director.time);
        }
    }
}
