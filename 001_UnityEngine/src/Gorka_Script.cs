/*
 * Drives the player down a slide while they stand in its trigger near UpPoint. The trigger
 * callbacks cache the PlayerController and Transform and set InTrigger. Update raises SpeedLerp by
 * 1.5 per second while Active inside the trigger and lowers it by 1 per second outside. On every
 * frame where SpeedLerp is at least 0.02, it calls GorkaRun with either the fixed Target vector or
 * the direction from Start_Object toward Target_Object. TimerCheck ends a ride after 4 seconds and
 * turns the collider off for a second. The player's GorkaState marks an active ride.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class Gorka_Script : MonoBehaviour
{
    public CutScene_Controller CutScene_ContComp;
    public bool InTrigger;
    public float SpeedLerp;
    public bool Active;
    public string NameGO = "PlayerPrefab";
    public PlayerController Player_Controller;
    public Transform Player_TR;
    public bool Target_Default = true;
    public Vector3 Target;
    public float Predel = 3f;
    /// <summary>
    /// Passed to GorkaRun on every call, but only refreshed while Player_TR is set.
    /// </summary>
    float distance = 1f;
    public float distancePredel = 1f;
    public Transform Target_Object;
    public Transform Start_Object;
    public Vector3 Target_Object_Cash;
    public Transform UpPoint;
    public float _TimerGorka;
    public bool GorkaStata;
    public int SoundVar;
    void Start()
    {
    }

    public void GorkaState_False_Fast()
    {
        _TimerGorka = 0f;
        Player_Controller.GorkaState = false;
        Player_Controller.GorkaScratchSound_Off();
    }


    /// <summary>
    /// With the collider off for a second, OnTriggerStay cannot set InTrigger again right after a
    /// timeout ends the ride.
    /// </summary>
    IEnumerator ColliderOff()
    {
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1);
        GetComponent<BoxCollider>().enabled = true;
    }

    public void TimerCheck()
    {
        // Time builds up only on riding frames and is reset by GorkaState_False_Fast. At 60 fps a
        // ride is cut off after 240 frames.
        _TimerGorka += Time.deltaTime;
        if (_TimerGorka >= 4)
        {
            SpeedLerp = 0f;
            InTrigger = false;
            StartCoroutine(ColliderOff());
            GorkaState_False_Fast();
        }
    }

    void Update()
    {
        // Speed decays only outside the trigger. From 1.0 it takes about a second to reach the
        // 0.01 stop floor.
        if (InTrigger == false)
            if (Player_Controller)
                if (SpeedLerp >= 0.01)
                {
                    SpeedLerp -= Time.deltaTime;
                }

        if (SpeedLerp <= 0.01)
        {
            SpeedLerp = 0f;
            if (Active == true)
            {
                Active = false;
                if (Player_Controller.GorkaState == true)
                {
                    GorkaState_False_Fast();
                }
            }
        }

        if (InTrigger)
            if (Player_Controller)
            {
                if (Player_TR)
                {
                    distance = Vector3.Distance(UpPoint.position, Player_TR.position);
                    // A ride starts only within distancePredel of UpPoint. The kick to 0.05 puts
                    // SpeedLerp above both the 0.02 run threshold and the 0.01 stop threshold, so
                    // the ramp starts at once.
                    if (distance <= distancePredel)
                    {
                        Active = true;
                        if (SpeedLerp <= 0.02f)
                            SpeedLerp = 0.05f;
                    }
                }

                if (Active == true)
                    if (SpeedLerp <= 1f)
                    {
                        // Speed grows while it is at most 1, so the last step can leave it
                        // slightly above 1.
                        SpeedLerp += Time.deltaTime * 1.5f;
                    }
            }

        if (Player_Controller)
            if (Active)
                if (SpeedLerp >= 0.02f)
                {
                    if (Target_Default)
                    {
                        {
                            // The camera jump and stats fire only on the first riding frame,
                            // because GorkaState is set to true right after.
                            if (Player_Controller.GorkaState == false)
                            {
                                Player_Controller.CameraAnimator.SetTrigger("JumpSimple");
                                if (GorkaStata)
                                    CutScene_ContComp.Stats_Activation_Kid_Gorka();
                            }

                            TimerCheck();
                            Player_Controller.GorkaState = true;
                            Player_Controller.GorkaRun(Target, Predel, distance, SpeedLerp);
                        }
                    }

                    if (Target_Default == false)
                    {
                        {
                            if (Player_Controller.GorkaState == false)
                            {
                                Player_Controller.CameraAnimator.SetTrigger("JumpSimple");
                                if (GorkaStata)
                                    CutScene_ContComp.Stats_Activation_Kid_Gorka();
                            }

                            TimerCheck();
                            Player_Controller.GorkaState = true;
                            // The direction is recomputed every frame, so moving Start_Object or
                            // Target_Object during a ride changes the run direction.
                            Start_Object.LookAt(Target_Object);
                            Player_Controller.GorkaRun(Start_Object.TransformDirection(Vector3.forward), Predel, distance,
                                SpeedLerp);
                        }
                    }
                }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The named object must carry a PlayerController. On the very first entry no sound plays,
        // because Player_Controller is only cached later in OnTriggerStay.
        if (other.gameObject.name == NameGO && (other.gameObject.GetComponent<PlayerController>().InCar == false))
        {
            SpeedLerp = 0f;
            if(Player_Controller)
                Player_Controller.GorkaSound(SoundVar);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == NameGO)
        {
            if (other.gameObject.GetComponent<PlayerController>().InCar == false)
            {
                InTrigger = true;
                if (Player_Controller == null)
                {
                    Player_Controller = other.gameObject.GetComponent<PlayerController>();
                }

                if (Player_TR == null)
                {
                    Player_TR = other.gameObject.transform;
                }
            }

            // Getting into a car clears InTrigger, which lets the decay branch in Update stop the
            // ride.
            if (other.gameObject.GetComponent<PlayerController>().InCar == true)
            {
                InTrigger = false;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == NameGO)
        {
            InTrigger = false;
        }
    }

    IEnumerator GorkaState_False()
    {
        yield return new WaitForSeconds(0.2f);
        _TimerGorka = 0f;
        Player_Controller.GorkaState = false;
        Player_Controller.GorkaScratchSound_Off();
    }
}
