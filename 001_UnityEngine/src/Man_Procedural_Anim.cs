/*
 * Animates a face procedurally with periodic blinks, small random eye jumps, and jaw and cheek
 * movement driven by the loudness of an AudioSource. With Only_Material set, that loudness drives
 * a material glow instead. Update counts down the timers that start blinks, eye jumps, the
 * once-a-second volume compensation and the spectrum analysis, and these steps write target values
 * into cached fields. LateUpdate then applies the cached values to the bones after the frame's
 * animation, so they layer on top of it. In Talk_Dedushka mode the jaw result goes to Chelust_Ded,
 * and loud moments also fire random talk triggers on Animator_NPC.
 */
using System.Collections;
using UnityEngine;

public class Man_Procedural_Anim : MonoBehaviour
{

    readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    readonly WaitForSeconds wfs_015 = new WaitForSeconds(0.15f);

    float[] spectrum;

    public Transform[] Veki;
    public Transform[] Eyes;

    public bool Optimize = true;
    public bool VekiAnim = true;
    public bool EyesAnim = true;
    public bool EyesAnim_2 = true;
    public float Eyes_Offset = 3f;
    public float Eyes_Timer_Max = 1f;
    private float Timer = 1f;
    private float TimerEyes = 1f;
    private float Timer_Update_Volume = 1f;
    public float RandMorganieInter = 3f;
    int i;
    float sum;
    float fSample;

    int Eyes_int;

    [Header("  Rot _____________________________________________________________")]
    public bool Talk;
    public float Talk_Base_Level = 1f;

    public Vector3 VekiRotation;
    private Vector3 VekiRotationCash;
    private Vector3 VekiRotationCash2;
    private Vector3 VekiRotationDef;
    private Vector3 VekiRotationDef2;
    private Vector3 EyesRotationCash;
    private Vector3 EyesRotationCash2;
    private Vector3 EyesRotationDef;
    private Vector3 EyesRotationDef2;

    [Header(" Вариант деда_______________________________________________")]
    public bool Talk_Dedushka;
    public bool ProceduralAnimTalk_Ded = true;
    public Animator Animator_NPC;
    int AnimID;
    int AnimID_Cash;
    bool TalkAnim_Pause;
    public Transform Chelust_Ded;

    public Transform Chelust;
    public AudioSource ChelustAudio;
    public AudioSource OtherAudio;
    public Vector3 ChelustRotation;
    public Vector3 ChelustRotation_Offset;
    public Vector3 ChelustRotationCash;
    private Vector3 ChelustRotationDef;

    public float ChelustPower = 1f;
    public float ChelustPowerPredel = 1f;

    float StartTimer = 3f;

    public bool Rot_Ugly = true;
    [Header(" ________________________________________________")]
    [Header(" _____________")]
    public float RotUgly_Power = 3f;
    private float Rot_Power = 1f;
    public float RotUgly_OffsetBack = -0.2f;
    public Transform Rot_R;
    public Transform Rot_L;
    public float LerpLevel = 1f;
    public float LerpLevel2 = 1f;
    [HideInInspector]
    public float Rot_PowerCash = 1f;

    /// <summary>
    /// Passed as the buffer length to GetSpectrumData, which requires a power of two from 64 to
    /// 8192.
    /// </summary>
    public int qSamples = 1024;
    [HideInInspector]
    public float rmsValue;
    public float AudioListenerVolume;

    public float TimerSpectrum = 0.33f;

    [Header(" Material Glow_______________________________________________")]
    public bool Only_Material;
    public Material Robot_Material;
    public Color Robot_Material_Color = Color.white;
    public float GlowBase_Level = 1f;
    public float Add_Level = 1f;
    public bool LateUpdate_Mode;

    void Start()
    {
        if (!Only_Material)
        {
            Rot_PowerCash = 0f;

            if (VekiAnim)
            {
                // Rest rotations are recorded once; Veki and Eyes need at least two entries when
                // their flags are on.
                VekiRotationDef = Veki[0].localEulerAngles;
                VekiRotationDef2 = Veki[1].localEulerAngles;
            }
            if (EyesAnim_2)
            {
                EyesRotationDef = Eyes[0].localEulerAngles;
                EyesRotationDef2 = Eyes[1].localEulerAngles;
            }
        }
        // Chelust is read here even in Only_Material mode, so it must be assigned in both cases.
        if (Chelust || Only_Material)
        {
            ChelustRotationDef = Chelust.localEulerAngles;
            if (Chelust_Ded)
            {
                // When Chelust_Ded is set, its rest rotation is used instead, matching LateUpdate,
                // which writes the jaw result to Chelust_Ded in that mode.
                ChelustRotationDef = Chelust_Ded.localEulerAngles;
            }

            spectrum = new float[qSamples];

            fSample = AudioSettings.outputSampleRate; 
            // The analysed source is OtherAudio when it is set, otherwise the AudioSource on the
            // Chelust object.
            if (OtherAudio == null)
            {
                ChelustAudio = Chelust.GetComponent<AudioSource>();
            }
            else
            {
                ChelustAudio = OtherAudio;
            }
        }
    }

    void LateUpdate()
    {
        if (!Only_Material)
        {
            if (VekiAnim)
            {
                // Lerp with t of deltaTime times 30 closes about half the gap per frame at 60 fps,
                // so blinks settle within a few frames.
                Veki[0].localEulerAngles = Vector3.Lerp(Veki[0].localEulerAngles, VekiRotationCash, Time.deltaTime * 30f);
                Veki[1].localEulerAngles = Vector3.Lerp(Veki[1].localEulerAngles, VekiRotationCash2, Time.deltaTime * 30f);
            }
            if (EyesAnim)
            {
                // Eye offsets are added once and then zeroed, so each EyesRot call makes one step.
                // The steps add up until every fourth call resets the eyes.
                Eyes[0].localEulerAngles += EyesRotationCash;
                Eyes[1].localEulerAngles += EyesRotationCash2;

                EyesRotationCash *= 0;
                EyesRotationCash2 *= 0;
            }
            if (Talk && Talk_Dedushka == false)
            {
                Chelust.localEulerAngles = ChelustRotationCash;
                // The cheek points move apart by Rot_PowerCash every frame rather than being set
                // to a position, so a negative Rot_PowerCash draws them back.
                Rot_R.localPosition = new Vector3(Rot_R.localPosition.x - Rot_PowerCash, Rot_R.localPosition.y, Rot_R.localPosition.z);
                Rot_L.localPosition = new Vector3(Rot_L.localPosition.x + Rot_PowerCash, Rot_L.localPosition.y, Rot_L.localPosition.z);
            }

            if (Talk && Talk_Dedushka && Chelust_Ded)
            {
                Chelust_Ded.localEulerAngles = ChelustRotationCash;
                
                if (Rot_Ugly)
                {
                    Rot_R.localPosition = new Vector3(Rot_R.localPosition.x - Rot_PowerCash, Rot_R.localPosition.y, Rot_R.localPosition.z);
                    Rot_L.localPosition = new Vector3(Rot_L.localPosition.x + Rot_PowerCash, Rot_L.localPosition.y, Rot_L.localPosition.z);
                }
            }
        }

        if (LateUpdate_Mode)
        {
            if (Only_Material)
            {
                Robot_Material_Set(ChelustPower);
            }
        }
    }

    void Update()
    {
        if (StartTimer >= 0)
        {
            StartTimer -= Time.deltaTime;
        }        

        Timer -= Time.deltaTime;
        TimerEyes -= Time.deltaTime;

        // && binds before ||, so this reads (ChelustAudio && Talk) || Only_Material.
        if (ChelustAudio && Talk || Only_Material)
        {
            Timer_Update_Volume -= Time.deltaTime;
        }
 
        if (!Only_Material)
        {
            if (Timer <= 0f)
            {
                StartCoroutine(Morganie());
                // The next blink comes after RandMorganieInter to RandMorganieInter plus 4
                // seconds, which is 3 to 7 with the default.
                Timer = Random.Range(RandMorganieInter, RandMorganieInter + 4f);
            }

            if (TimerEyes <= 0f)
            {
                if (EyesAnim_2)
                {
                    EyesRot();
                }
                TimerEyes = Random.Range(0.1f, Eyes_Timer_Max);
            }
        }

        if (ChelustAudio && Talk || Only_Material)
        {
            if (Timer_Update_Volume <= 0)
            {
                VolumeCorrect();                
                Timer_Update_Volume = 1f;
            }
        }

        if (ChelustAudio && Talk || Only_Material)
        {
            if (Optimize == true)
            {
                // With Optimize on, analysis runs only while the source is playing or during the
                // first 3 seconds. Otherwise ChelustPower is dropped to 0 once and the glow is
                // updated.
                if (ChelustAudio.isPlaying || StartTimer >= 0f)
                {
                    AnalyzeSound();
                }
                else
                {
                    if (ChelustPower != 0)
                    {
                        ChelustPower = 0;
                        if (Only_Material)
                        {
                            Robot_Material_Set(ChelustPower);
                        }
                    }
                }
            }
            else
            {
                AnalyzeSound();
            }
        }
    }

    IEnumerator Morganie()
    {
        // Sets the blink target to rest plus VekiRotation, holds it for 0.15 s, then returns to
        // rest; LateUpdate eases the lids toward each target.
        VekiRotationCash = VekiRotationDef + VekiRotation;
        VekiRotationCash2 = VekiRotationDef2 + VekiRotation;

        yield return wfs_015;

        VekiRotationCash = VekiRotationDef;
        VekiRotationCash2 = VekiRotationDef2;

    }

    public void EyesRot()
    {
        // Both eyes get the same random offset, with each axis within plus or minus Eyes_Offset.
        EyesRotationCash = new Vector3(Random.Range(-Eyes_Offset, Eyes_Offset), Random.Range(-Eyes_Offset, Eyes_Offset), Random.Range(-Eyes_Offset, Eyes_Offset));
        EyesRotationCash2 = EyesRotationCash;
        Eyes_int++;
        if (Eyes_int >= 4)
        {
            Eyes[0].localEulerAngles = EyesRotationDef;
            Eyes[1].localEulerAngles = EyesRotationDef2;
            Eyes_int = 0;
        }

    }
    
    public void AnalyzeSound()
    {
        TimerSpectrum -= Time.deltaTime;
        if (TimerSpectrum <= 0)
        {
            // Every 0.33 s the buffer is rebuilt if qSamples has changed. The timer resets to 0.33
            // whatever value was set on the component.
            if (spectrum == null || spectrum.Length != qSamples)
            {
                spectrum = new float[qSamples];
            }
            TimerSpectrum = 0.33f;
        }
        ChelustAudio.GetSpectrumData(spectrum, 0, FFTWindow.Triangle);
        sum = 0;
        for (int i = 0; i < qSamples; i++)
        {
            // Cubes, not squares, are summed before the root. An rmsValue of 0.001 with
            // AudioListenerVolume 1 gives a ChelustPower of 0.2 before the ChelustPowerPredel cap.
            sum += spectrum[i] * spectrum[i] * spectrum[i];
        }
        rmsValue = Mathf.Sqrt(sum / qSamples);

        ChelustPower = rmsValue * 200 * AudioListenerVolume;
        if (ChelustPower >= ChelustPowerPredel)
        {
            ChelustPower = ChelustPowerPredel;
        }

        // Only powers from 0.2 to 0.5 push the cheeks. With RotUgly_Power 3, power 0.3 and
        // Talk_Base_Level 1, Rot_Power is 0.9 and Rot_PowerCash heads for 0.0054; outside that
        // band it heads for RotUgly_OffsetBack times 0.006.
        if (ChelustPower >= 0.2f && ChelustPower <= 0.5f)
        {
            Rot_Power = RotUgly_Power * ChelustPower * Talk_Base_Level;
        }
        else
        {
            Rot_Power = RotUgly_OffsetBack;
        }

        // TalkAnim_Pause, held by Animation_Talk for 0.3 s, stops the frames in between from
        // starting another gesture.
        if (Talk_Dedushka && ChelustPower >= 0.05f && TalkAnim_Pause == false)
        {
            StartCoroutine(Animation_Talk());
        }

        Rot_PowerCash = Mathf.Lerp(Rot_PowerCash, Rot_Power * 0.006f, Time.deltaTime * 5f * LerpLevel);

        // The jaw target is rest plus ChelustRotation scaled by power and Talk_Base_Level, plus
        // the offset, eased at deltaTime times 5 times LerpLevel2.
        ChelustRotationCash = Vector3.Lerp(ChelustRotationCash, ChelustRotationDef + ChelustRotation * ChelustPower * Talk_Base_Level + ChelustRotation_Offset, Time.deltaTime * 5f * LerpLevel2);
        if (Only_Material)
        {
            Robot_Material_Set(ChelustPower);
            
        }
    }

    public void Robot_Material_Set(float Level)
    {
        Robot_Material.SetColor("_EmissionColor", Robot_Material_Color * (GlowBase_Level + Level * Add_Level));
    }

    public void VolumeCorrect()
    {
        // Compensation grows as the listener volume drops: volume 1 gives 1 and 0.5 gives 4.5. At
        // 0.06 or below the result is multiplied by 12, so 0.05 gives 7.65 times 12, which is
        // 91.8.
        AudioListenerVolume = 8f - (AudioListener.volume * 7f);
        if (AudioListener.volume >= 0.07 && AudioListener.volume <= 0.11)
        {
            Debug.Log("AudioListenerVolume " + AudioListener.volume);
        }
        if (AudioListener.volume <= 0.06)
        {
            AudioListenerVolume *= 12f;
        }
    }

    IEnumerator Animation_Talk()
    {
        if (ProceduralAnimTalk_Ded)
        {
            TalkAnim_Pause = true;
            // Integer Random.Range excludes 6, so picks run from 0 to 5 and are rerolled up to
            // three times while they equal the last pick. A pick of 1 sets no trigger.
            AnimID = Random.Range(0, 6);
            if (AnimID_Cash == AnimID)
            {
                AnimID = Random.Range(0, 6);
            }
            if (AnimID_Cash == AnimID)
            {
                AnimID = Random.Range(0, 6);
            }
            if (AnimID_Cash == AnimID)
            {
                AnimID = Random.Range(0, 6);
            }
            if (AnimID == 0)
            {
                Animator_NPC.SetTrigger("Ded_talk_1");
            }
            if (AnimID == 2 || AnimID == 3)
            {
                Animator_NPC.SetTrigger("Ded_talk_2");
            }
            if (AnimID == 4 || AnimID == 5 || AnimID == 6)
            {
                Animator_NPC.SetTrigger("Ded_talk_3");
            }
            AnimID_Cash = AnimID;
            yield return wfs_03;
            TalkAnim_Pause = false;
        }
    }
}
