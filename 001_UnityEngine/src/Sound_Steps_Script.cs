/*
 * Plays footstep sounds for a character, paced by a countdown timer. StepSoundUpdate is called
 * with a movement speed, counts TimerStep down, and when it runs out calls PlaySound. PlaySound
 * picks a clip array from Step_Category and Step_Water, derives pitch and volume from the speed,
 * and plays the clip on StepAudio_Fact. With Step_2_Source set, StepCheredovanie switches
 * StepAudio_Fact between StepAudio and StepAudio2 after each step, and Awake and OnEnable reset it
 * to StepAudio. In PlayerMode the linked PlayerController affects timing, clip choice and gating,
 * and can trigger chain scratches and High_Sound_Activate.
 */
using UnityEngine;

public class Sound_Steps_Script : MonoBehaviour {
    
    /// <summary>
    /// Must be assigned whenever PlayerMode is true, because the PlayerMode branches read it
    /// without a null check.
    /// </summary>
    public PlayerController Player_Controller;
    public bool PlayerMode = false;
    
    public AudioSource StepAudio;
    public bool Step_2_Source = false;
    public bool Step_2_Source_Var = false;
    public AudioSource StepAudio2;
    /// <summary>
    /// Source the next ground step plays on; StepCheredovanie reassigns it between StepAudio and
    /// StepAudio2.
    /// </summary>
    public AudioSource StepAudio_Fact;
    public float Pitch_AgeLevel = 1f;
    
    public AudioSource StepAudio_Water1;
    public AudioSource StepAudio_Water2;
    /// <summary>
    /// Flips on every water step to alternate between StepAudio_Water1 and StepAudio_Water2.
    /// </summary>
    bool StepWater_ID;
    
    public float StepInterval = 1;
    /// <summary>
    /// Counts down by speed-scaled amounts each StepSoundUpdate call; a step fires at zero or
    /// below.
    /// </summary>
    float TimerStep = 1;
    
    int Step_Clip_ID;
    /// <summary>
    /// Last clip index chosen in category 0, reused by FastStepAfterJump; it starts at 0.
    /// </summary>
    int Step_Clip_ID_Cash;
    public AudioClip[] Step_Clip;
    public AudioClip[] Step_Clip_Hard;
    public AudioClip[] Step_Clip_floor;
    public AudioClip[] Step_Clip_Snow;
    public AudioClip[] Step_Clip_Metall;
    public AudioClip[] Step_Clip_Wood;
    public AudioClip[] Step_Clip_Vent;
    public AudioClip[] Step_Clip_Soft;
    public AudioClip[] Step_Clip_Pool;
    public AudioClip[] Step_Clip_Pool_Hard;
    public AudioClip[] Step_Clip_Kover;
    public AudioClip[] Step_Clip_WoodHard;
    public AudioClip[] Step_Chain;
    int Step_Chain_ID;
    
    public bool SecontMetallStep = false;
    public AudioClip[] Step_Clip_Metall2;
    
    public AudioClip[] Step_Clip_Water;
    public int Step_Water;
    public bool Water_And_Metall = false;
    /// <summary>
    /// Selects the surface: 0 default, 1 floor, 2 snow, 3 metal, 4 soft, 5 vent, 6 wood, 7
    /// carpet-like pitch boost, 8 hard wood; other values keep whatever clip the source already
    /// has.
    /// </summary>
    public int Step_Category;
    public float Pitch_Level;
    public float AddVolume;
    
    public ParticleSystem Smoke_Particle;
    public ParticleSystem Snow_Particle;
    
    int Hight_Sound_ID;
    
    public ParticleSystem Snow_Particle_Step1;
    public ParticleSystem Snow_Particle_Step2;
    public ParticleSystem Snow_Particle_Step3;
    
    public bool DualWater = true;
    public float WaterLevel = 1;
    
    public AudioSource ChainAudio;
    int Chain_Clip_ID;
    public AudioClip[] Chain_Clip;

    void OnEnable() {
        StepAudio_Fact = StepAudio;
    }
    
    void Awake() {
        StepAudio_Fact = StepAudio;
    }
    
    public void Chain_Step() {
            
        // Integer Random.Range excludes the upper bound, so this yields 0 to 7 and only 0 to 3
        // play, about half the calls; Step_Chain needs at least four clips.
        Step_Chain_ID = Random.Range(0,8);

        if (Step_Chain_ID <= 3) {
            Player_Controller.Player_SoundController.GorkaScratch.clip = Step_Chain[Step_Chain_ID];
            Player_Controller.Player_SoundController.GorkaScratch.volume = Random.Range(0.1f,0.7f);
            Player_Controller.Player_SoundController.GorkaScratch.pitch = Random.Range(0.9f,1.1f);
            Player_Controller.Player_SoundController.GorkaScratch.loop = false;
            Player_Controller.Player_SoundController.GorkaScratch.Play();
        }
    }
    
    public void StepSoundUpdate (float speed) {
        
        // Speed is capped at 4, which bounds both the timer drain and the volume and pitch derived
        // from it in PlaySound.
        if (speed >= 4)  {
            speed = 4;
        }
        
        if (!PlayerMode) {
            TimerStep -= 0.08f * speed;
        }

        if (PlayerMode) {
            if (!Player_Controller.SitState) {
                TimerStep -= 0.08f * speed;
            }
            else
            {
                // A sitting player drains the timer 1.5 times faster, so steps come more often at
                // the same speed.
                TimerStep -= 0.12f * speed;
            }
            
        }
        
        // Example: speed 4 drains 0.32 per call, so with StepInterval 1 the timer goes 0.68, 0.36,
        // 0.04, then -0.28 and fires on the fourth call.
        if (TimerStep <= 0) {
                    
            if (!PlayerMode || PlayerMode && Player_Controller.CanSoundPlay) {
                // Speed is passed as the volume input; _ID 0 means the per-foot snow particles
                // never fire from this path.
                PlaySound(speed,0);
            }
            
            // Resets to the full interval and discards any overshoot below zero.
            TimerStep = StepInterval;
        }
    }
    
    public void ChainSound() {

        // Chain_Clip must hold at least one clip, or this index is out of range.
        Chain_Clip_ID = Random.Range(0,Chain_Clip.Length);
        ChainAudio.pitch = Random.Range(0.8f,1f);
        ChainAudio.volume = Random.Range(0.7f,1f);
        ChainAudio.clip = Chain_Clip[Chain_Clip_ID];
        ChainAudio.Play();
    }

    public void PlaySound(float vol, int _ID) {

        if (StepAudio_Fact == null) {

            return;
        }
        
        // Example: speed 4 gives 4 / 5 + 0.4 = 1.2, which scales the random pitch component below.
        float vol_Fact = vol /5f + 0.4f;

        // && binds tighter than ||, so this plays ground clips on dry ground or when water and
        // metal sounds are both wanted.
        if (Step_Water == 0 || Step_Water == 1 && Water_And_Metall) {

            if (Player_Controller) {
                // Any other Kurtka_Kofta_ID keeps the previous Pitch_AgeLevel.
                if (Player_Controller.Kurtka_Kofta_ID == 0) {
                    Pitch_AgeLevel = 1f;
                }
                if (Player_Controller.Kurtka_Kofta_ID == 1) {
                    Pitch_AgeLevel = 1.2f;
                }
                
            }

            // Example: with Pitch_Level 0, age 1 and speed 4, the pitch lands between 0.6 * 1.2 +
            // 0.2 = 0.92 and 0.8 * 1.2 + 0.2 = 1.16; the volume is 4 / 6 + 0.05 ≈ 0.72 plus
            // AddVolume.
            StepAudio_Fact.pitch = (Random.Range(0.6f,0.8f) * vol_Fact + Pitch_Level + 0.2f) * Pitch_AgeLevel;
            StepAudio_Fact.volume = vol /6f + 0.05f + AddVolume;

            {

                if (Step_Category == 0) {
                    Step_Clip_ID = Random.Range(0,Step_Clip.Length);
                    Step_Clip_ID_Cash = Step_Clip_ID;

                    if (PlayerMode) {
                        
                        if (Player_Controller.Player_ID != 1) {
                            StepAudio_Fact.clip = Step_Clip[Step_Clip_ID];
                        }
                        
                        if (Player_Controller.Player_ID == 1) {
                            // The index is drawn from Step_Clip's length, so Step_Clip_Hard must
                            // be at least as long.
                            StepAudio_Fact.clip = Step_Clip_Hard[Step_Clip_ID];
                        }
                    }
                    
                    if (!PlayerMode) {
                        StepAudio_Fact.clip = Step_Clip[Step_Clip_ID];
                    }
                    
                    
                }

                if (Step_Category == 1) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_floor.Length);
                    StepAudio_Fact.clip = Step_Clip_floor[Step_Clip_ID];
                }

                if (Step_Category == 2) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_Snow.Length);
                    StepAudio_Fact.clip = Step_Clip_Snow[Step_Clip_ID];
                    
                    if (Snow_Particle) {

                        Snow_Particle.Play();
                    }
                    
                    // These per-foot bursts only fire when a caller passes _ID 1, 2 or 3.
                    if (_ID == 1 && Snow_Particle_Step1) {
                        
                        Snow_Particle_Step1.Play();
                    }
                    
                    if (_ID == 2 && Snow_Particle_Step2)  {
                        
                        Snow_Particle_Step2.Play();
                    }
                    
                    if (_ID == 3 && Snow_Particle_Step3)  {
                        
                        Snow_Particle_Step3.Play();
                    }
                    
                    
                }

                if (Step_Category == 3) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_Metall.Length);

                    if (!SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_Metall[Step_Clip_ID];
                    }

                    if (SecontMetallStep) {
                        // The index comes from Step_Clip_Metall's length, so Step_Clip_Metall2
                        // needs at least as many entries.
                        StepAudio_Fact.clip = Step_Clip_Metall2[Step_Clip_ID];
                    }

                }

                if (Step_Category == 6) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_Wood.Length);

                    if (!SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_Wood[Step_Clip_ID];
                    }

                    if (SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_Wood[Step_Clip_ID];
                    }

                }
                
                if (Step_Category == 8) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_WoodHard.Length);

                    if (!SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_WoodHard[Step_Clip_ID];
                    }

                    if (SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_WoodHard[Step_Clip_ID];
                    }

                }

                if (Step_Category == 5) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_Vent.Length);

                    if (!SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_Vent[Step_Clip_ID];
                    }

                    if (SecontMetallStep) {
                        StepAudio_Fact.clip = Step_Clip_Vent[Step_Clip_ID];
                    }

                }

                if (Step_Category == 4) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_Soft.Length);
                    StepAudio_Fact.clip = Step_Clip_Soft[Step_Clip_ID];
                }

                if (Step_Category == 7) {
                    Step_Clip_ID = Random.Range(0,Step_Clip_Kover.Length);
                    StepAudio_Fact.clip = Step_Clip_Kover[Step_Clip_ID];
                    StepAudio_Fact.pitch += 0.2f;
                }

                // Playing is skipped on an inactive source object, and the source swap happens
                // only after a step actually played.
                if (StepAudio_Fact.gameObject.activeInHierarchy) {
                    
                    StepAudio_Fact.Play();
                    
                    if (Step_2_Source) {
                        StepCheredovanie();
                    }
                }

            }
        }

        if (Step_Water == 1) {

            // With DualWater off, every other water step is silent because only the first branch
            // plays.
            StepWater_ID = !StepWater_ID;
            
            if (StepWater_ID) {

                Step_Clip_ID = Random.Range(0,Step_Clip_Water.Length);
                // Water volume follows the ground formula, then is boosted by 1.3 and scaled by
                // WaterLevel.
                StepAudio_Water1.volume = (vol /6f + 0.05f + AddVolume)*1.3f*WaterLevel;
                StepAudio_Water1.pitch = Random.Range(1f,1.2f);
                StepAudio_Water1.PlayOneShot(Step_Clip_Water[Step_Clip_ID],StepAudio_Water1.volume);
            }

            if (!StepWater_ID && DualWater) {

                Step_Clip_ID = Random.Range(0,Step_Clip_Water.Length);
                StepAudio_Water2.volume = (vol /6f + 0.05f + AddVolume)*1.3f*WaterLevel;
                StepAudio_Water2.pitch = Random.Range(1f,1.2f);
                StepAudio_Water2.PlayOneShot(Step_Clip_Water[Step_Clip_ID],StepAudio_Water2.volume);
            }
        }
        
        // The pool branch plays without the activeInHierarchy check used for ground steps, and
        // Step_Clip_Pool_Hard must be at least as long as Step_Clip_Pool.
        if (Step_Water == 2) {
            Step_Clip_ID = Random.Range(0,Step_Clip_Pool.Length);
            StepAudio_Fact.pitch = (Random.Range(0.6f,0.8f) * vol_Fact + Pitch_Level + 0.2f) * Pitch_AgeLevel;
            StepAudio_Fact.volume = vol /6f + 0.05f + AddVolume;
                    

            if (PlayerMode) {
                        
                        if (Player_Controller.Player_ID != 1) {
                            StepAudio_Fact.clip = Step_Clip_Pool[Step_Clip_ID];
                        }
                        
                        if (Player_Controller.Player_ID == 1) {
                            StepAudio_Fact.clip = Step_Clip_Pool_Hard[Step_Clip_ID];
                        }
                    }
                    
                    if (!PlayerMode) {
                        StepAudio_Fact.clip = Step_Clip_Pool[Step_Clip_ID];
                    }
                    StepAudio_Fact.Play();
                    
                    if (Step_2_Source) {
                        StepCheredovanie();
                    }
        }

        if (Player_Controller) {

            if (Player_Controller.Player_ID == 1) {

                Chain_Step();
            }
        }
        
        if (Player_Controller) {

            // Values 1 or 2 out of 0 to 2 pass, so roughly two steps in three qualify.
            Hight_Sound_ID = Random.Range(0,3);

            if (Hight_Sound_ID == 2 || Hight_Sound_ID == 1) {

                // Fires only when runSpeedDef is at least runSpeed minus 0.1.
                if (Player_Controller.runSpeedDef >= Player_Controller.runSpeed - 0.1f) {

                    Player_Controller.High_Sound_Activate(Player_Controller.PlayerCamera_TR.position);
                }
            }
        }
    }

    /// <summary>
    /// Works on StepAudio and StepAudio2 directly, ignoring StepAudio_Fact, and replays the last
    /// default-category clip on each source that is idle.
    /// </summary>
    public void FastStepAfterJump() {

        if (!StepAudio.isPlaying) {
            
            StepAudio.clip = Step_Clip[Step_Clip_ID_Cash];
            StepAudio.pitch = Random.Range(0.9f,1.2f);
            StepAudio.volume = Random.Range(0.6f,1f);
            StepAudio.Play();
        }
        
        
        
        if (!StepAudio2.isPlaying) {
            
            StepAudio2.clip = Step_Clip[Step_Clip_ID_Cash];
            StepAudio2.pitch = Random.Range(0.9f,1.2f);
            StepAudio2.volume = Random.Range(0.6f,1f);
            StepAudio2.Play();
        }
    }

    public void StepCheredovanie () {

        // Flipping before choosing means the source just used is replaced, so consecutive steps
        // alternate sources and can overlap instead of cutting each other off.
        Step_2_Source_Var = !Step_2_Source_Var;

            if (Step_2_Source_Var) {
                StepAudio_Fact = StepAudio2;
            }

            if (!Step_2_Source_Var) {
                StepAudio_Fact = StepAudio;
            }

    }
}
