/*
 * Plays an NPC's voice, servo, alert, attack and death sounds through separate AudioSources, and
 * most calls pick a random clip and pitch. When Sound_GO_OffOn is set, Sound_GO is switched off on
 * wake and switched on one second later by Sounds_On, which OnEnable also starts. Several methods
 * share one source, so a later call cuts off what that source was playing. A few methods remember
 * the last clip index to make an immediate repeat less likely. Many clip pickers index with fixed
 * or inspector bounds, so each array must be at least that long.
 */
using System.Collections;
using UnityEngine;

public class NPC_Sound_Controller : MonoBehaviour
{
    public GameObject Sound_GO;
    public bool Sound_GO_OffOn=true;

    public AudioSource Cry;
    public AudioClip[] CryClip;
    public int CryID_Max = 3;
    public AudioClip DeadAlertClip;
    /// <summary>
    /// One-shot guard: DeadSound plays its clip only the first time it is called.
    /// </summary>
    private bool DeadAlert_State = true;
    private int CryID;
    private int CryIDCash;
    private int Cry_ClipID;
    /// <summary>
    /// With 0 a cry plays on about two of three calls; with 1 a cry plays on every call, with a
    /// repeat check.
    /// </summary>
    public int Cry_Var = 0;


    public AudioSource AttackVoice;
    public AudioClip[] AttackVoiceClip;
    private int AttackVoiceClipID;
    private int AttackVoiceClipIDCash;

    public AudioSource Servo;
    public AudioClip[] ServoClip;
    private int ServoID;


    public AudioSource ServoAttack;
    public AudioClip[] ServoAttackClip;
    private int ServoAttackID;
    

    public AudioSource MashineLoop;

    public AudioSource DetectAlert;
    public AudioClip[] DetectAlertClip;
    [Header("   ________________________________________________________")]
    public int DetectAlert_MaxInt = 5;

    public AudioSource AlertZahvat;

    [Header("   ________________________________________________________")]
    public AudioClip[] Collision_Sound;
    public float Collision_Pitch = 1f, Collision_Volume = 1f;

    [Header("   ________________________________________________________")]
    public AudioSource SoundClick;
    public AudioClip[] SoundClick_Clip;

    [Header("   ________________________________________________________")]
    public AudioSource Sound_VoiceClick;
    public AudioClip[] Sound_VoiceClick_Clip;

    public AudioSource SoundUnfreazeAlert;

    public AudioSource SpiderScreamAttack;
    public AudioClip[] SpiderScreamAttackClip;

    public AudioSource SpiderAttackHit;
    public AudioClip[] SpiderAttackHitClip;

    public AudioClip[] SpiderDeadScreamClip;

    [Header("  Random Alert ________________________________________________________")]
    public AudioSource Sound_Random_Alert;
    public AudioClip[] Sound_Random_Alert_Clip;
    public int Sound_Random_AlertID_Cash;

    public AudioSource JumpSound, JumpSoundFin, AttackAirSound,KnifeKillSound,KnifeSliceSound;
    
    void Awake()
    {

        // Awake and the OnEnable that follows each start Sounds_On, and both only switch the
        // object on after one second.
        if (Sound_GO_OffOn)
        {
            Sound_GO.SetActive(false);
            StartCoroutine(Sounds_On());
        }
    }

    public void JumpSoundPlay()
    {
        JumpSound.Play();
    }
    public void JumpSoundFinPlay()
    {
        JumpSoundFin.Play();
    }
    public void AttackAir()
    {
        // The random pitch stays on the source for later plays.
        AttackAirSound.pitch = Random.Range(0.75f,1f);
        AttackAirSound.Play();
    }


    void OnEnable()
    {
        // Re-enabling restarts the one-second switch-on but does not switch Sound_GO off first.
        StartCoroutine(Sounds_On());
    }

    IEnumerator Sounds_On()
    {
        yield return new WaitForSeconds(1f);
        Sound_GO.SetActive(true);
    }


    public void CrySound()
    {
        // Only a result of 1 or 2 out of 0..2 plays a cry when Cry_Var is 0.
        CryID = Random.Range(0, 3);

        if (Cry_Var == 0)
        {
            if (CryID == 1 || CryID == 2)
            {
                Cry_ClipID = Random.Range(0, CryID_Max);

                Cry.clip = CryClip[Cry_ClipID];
                Cry.Play();
            }
        }

        if (Cry_Var == 1)
        {
            Cry_ClipID = Random.Range(0, CryID_Max);

            // A clip equal to the last one is rerolled once, so a repeat is less likely but still
            // possible.
            if(CryIDCash== Cry_ClipID)
            {
                Cry_ClipID = Random.Range(0, CryID_Max);
            }

            Cry.clip = CryClip[Cry_ClipID];
            Cry.Play();
        }

        // When Cry_Var 0 chose no cry, this keeps the previous index.
        CryIDCash = Cry_ClipID;
    }

    public void AttackVoiceSound()
    {
        // Bounded by CryID_Max, so AttackVoiceClip needs at least CryID_Max entries.
        AttackVoiceClipID = Random.Range(0, CryID_Max);

        if (AttackVoiceClipIDCash == AttackVoiceClipID)
        {
            AttackVoiceClipID = Random.Range(0, CryID_Max);
        }

        AttackVoice.clip = AttackVoiceClip[AttackVoiceClipID];
        AttackVoice.Play();
        AttackVoiceClipIDCash = AttackVoiceClipID;
    }

    public void Detect_Alert()
    {
        // An alert that is already playing is not restarted, so repeated detection calls neither
        // stack nor cut it off.
        if(DetectAlert.isPlaying==false)
        {
            ServoID = Random.Range(0, DetectAlert_MaxInt);

            DetectAlert.clip = DetectAlertClip[ServoID];
            DetectAlert.pitch = Random.Range(0.9f, 1.1f);
            DetectAlert.Play();
        }
    }

    public void ServoSound()
    {
        // Clip and pitch are set even while the object is inactive; only playback is skipped.
        ServoID = Random.Range(0, 3);
        Servo.pitch = Random.Range(0.9f, 1.2f);
        Servo.clip = ServoClip[ServoID];
        if(Servo.gameObject.activeInHierarchy==true)
        {
            Servo.Play();
        }

    }

    public void ServoAttackSound()
    {
        ServoAttackID = Random.Range(0, 2);
        ServoAttack.pitch = Random.Range(0.8f, 1.1f);
        ServoAttack.clip = ServoAttackClip[ServoAttackID];
        ServoAttack.Play();
    }

    public void DeadSound()
    {
        if(DeadAlert_State==true)
        {
            // Uses the Cry source, so it replaces any cry in progress.
            Cry.clip = DeadAlertClip;
            Cry.Play();

            DeadAlert_State = false;
        }
    }

    public void SoundClick_Play(int ID)
    {

        int ccc = Random.Range(0, SoundClick_Clip.Length - 1);
        SoundClick.pitch=Random.Range(0.8f,1.2f);
        SoundClick.clip = SoundClick_Clip[ccc];


        SoundClick.Play();
    }

    public void Sound_VoiceClick_Play()
    {
        // Skipped when no voice-click source is assigned; the AlertZahvat methods guard the same
        // way.
        if(Sound_VoiceClick)
        {
            int ccc = Random.Range(0, Sound_VoiceClick_Clip.Length - 1);

            Sound_VoiceClick.clip = Sound_VoiceClick_Clip[ccc];
            Sound_VoiceClick.pitch = Random.Range(0.9f, 1.2f);
            Sound_VoiceClick.Play();
        }

    }

    public void AlertZahvat_Play()
    {
        if (AlertZahvat)
        {
            AlertZahvat.Play();
        }
    }
    public void AlertZahvat_Stop()
    {
        if (AlertZahvat)
        {
            AlertZahvat.Stop();
        }
    }

    public void KnifeKill()
    {
        KnifeKillSound.Play();
    }

    public void KnifeSlice()
    {
        KnifeSliceSound.Play();
    }
    public void KnifeSliceHelper()
    {
        // Unlike KnifeSlice, this sets a random pitch, and that pitch stays on the source for
        // later KnifeSlice calls.
        KnifeSliceSound.pitch = Random.Range(0.8f, 1.1f);
        KnifeSliceSound.Play();
    }


    public void SpiderScreamAttack_Play()
    {
        int ccc = Random.Range(0, SpiderScreamAttackClip.Length - 1);

        SpiderScreamAttack.pitch = Random.Range(0.9f, 1.1f);
        SpiderScreamAttack.clip = SpiderScreamAttackClip[ccc];
        SpiderScreamAttack.Play();
    }

    public void Sound_Random_Alert_Play()
    {
        int ccc = Random.Range(0, Sound_Random_Alert_Clip.Length - 1);

        // The same single reroll against the last index as in CrySound.
        if(Sound_Random_AlertID_Cash == ccc)
        {
            ccc = Random.Range(0, Sound_Random_Alert_Clip.Length - 1);
        }

        Sound_Random_Alert.pitch = Random.Range(0.9f, 1.1f);
        Sound_Random_Alert.clip = Sound_Random_Alert_Clip[ccc];
        Sound_Random_Alert.Play();

        Sound_Random_AlertID_Cash = ccc;
    }


    public void SpiderAttackHit_Play()
    {
        int ccc = Random.Range(0, SpiderAttackHitClip.Length - 1);

        SpiderAttackHit.pitch = Random.Range(0.9f, 1.1f);
        SpiderAttackHit.clip = SpiderAttackHitClip[ccc];
        SpiderAttackHit.Play();
    }

    public void SpiderDeadScream_Play()
    {
        int ccc = Random.Range(0, SpiderDeadScreamClip.Length - 1);

        // Shares the scream-attack source, so a death scream cuts off an attack scream.
        SpiderScreamAttack.pitch = Random.Range(0.9f, 1.1f);
        SpiderScreamAttack.clip = SpiderDeadScreamClip[ccc];
        SpiderScreamAttack.Play();
    }
}
