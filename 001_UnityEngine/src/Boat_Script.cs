/*
 * Drives a player-steered boat. Each Update while Control is on, it reads input from the mouse
 * plus one of three gamepad sources: legacy Input axes, GamePad_Manager, or New_Input actions. It
 * turns that input into forces and torques on BoatRigid and into smoothed values for Animator
 * parameters and the motor sound. Every frame it also sends the boat position to global shader
 * floats, and it renders a trail camera at a rate set by how far the player camera is. BoatStart
 * enables control after one second and pins the player to the boat one second later. Prichal and
 * PrichalFast dock the boat by making the rigidbody kinematic at PrichalPose. CheckSpeed runs on a
 * 0.4 s tick for particles, the sinking-nose death check and the difficulty refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boat_Script : MonoBehaviour
{
    /// <summary>
    /// While this is null, Update calls Find_GO on every 0.4 s tick until the menu chain supplies a
    /// controller. Most of the input code is skipped without it.
    /// </summary>
    public PlayerController Player_Controller;
    public Key_Manager KeyManager;

    public Transform PlayerTR;
    /// <summary>
    /// Follows Scene_Loaded, then Menu_Script, then Player_Controller, checking each link first. If
    /// any link is missing, Player_Controller keeps its current value and the next 0.4 s tick tries
    /// again.
    /// </summary>
    public void Find_GO()
    {
        // Поиск сцены лоадед
        if (GameObject.Find("Scene_Loaded"))
        { Scene_Loaded = GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>(); }

        // Поиск КонтролПанелей
        if (Scene_Loaded && Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Player_Controller)
        { Player_Controller = Scene_Loaded.Menu_Script.Player_Controller; }
    }
    /// <summary>
    /// Runs TranslateBoatPose from gizmo drawing, so the shader globals and the trail camera also
    /// follow the boat in the editor scene view outside play mode.
    /// </summary>
    private void OnDrawGizmos()
    {
        TranslateBoatPose();
    }
    public SceneLoaded Scene_Loaded;
    /// <summary>
    /// Common multiplier on every AddForce and AddTorque call in this class, including the
    /// autorotate torque.
    /// </summary>
    public float FixedUpdate_Step = 1f;
    /// <summary>
    /// Difficulty tier 0, 1 or 2, read by Forward_Move_Add and by the turn methods. CheckSpeed
    /// overwrites it from CutSceneController when one is present. Any other value gives no current
    /// push and a turn power of 1.
    /// </summary>
    public int DifID = 1;
    /// <summary>
    /// Gates CameraTrailRender and CameraTrail_On. CameraTrail_Off does not check it.
    /// </summary>
    public bool WaterRender = true;
    public bool CanHitSound = true;
    public bool Control_Add = true;

    public ParticleSystem WngineWaterPart;
    /// <summary>
    /// The play and stop methods index 0 to 2, so this array needs at least three elements.
    /// </summary>
    public ParticleSystem[] WaterVave;
    /// <summary>
    /// CheckSpeed and the play/stop methods index 0 to 3, so this array needs at least four
    /// elements.
    /// </summary>
    public ParticleSystem[] Water_DistortPart;

    public void WaterVave_Play ()
    {
        WaterVave[0].Play();
        WaterVave[1].Play();
        WaterVave[2].Play();

    }
    public void WaterVave_Stop_All()
    {
        WaterVave[0].Stop();
        WaterVave[1].Stop();
        WaterVave[2].Stop();
    }
    /// <summary>
    /// Leaves element 0 playing and stops only elements 1 and 2.
    /// </summary>
    public void WaterVave_Stop_2_3()
    {
        WaterVave[1].Stop();
        WaterVave[2].Stop();
    }
    public float Prichal_Otskok_Power = 1f;
    /// <summary>
    /// When true, the trail camera is enabled so it renders by itself, and it is disabled beyond 16
    /// units. When false, it stays as is and Update calls Render on a timer instead.
    /// </summary>
    public bool Camera_AlwaysRender;
    public bool SoundOffFade;
    /// <summary>
    /// Grows by 0.5 on each CheckSpeed call while the player is dead. At 2, which is four calls or
    /// about 1.6 s, the boat is frozen.
    /// </summary>
    public float DeadTimer;

    float Mouse_XSt;
    float Mouse_YSt;

    public Transform PlayerTarget;
    public Transform CameraTarget;
    public Transform CameraTargetNew;
    public Transform CameraTargetNew_Rot;
    /// <summary>
    /// Scratch vector shared by the look methods and Prichal_Timer. It holds a local position or
    /// local euler angles, depending on which method filled it.
    /// </summary>
    Vector3 CameraTargetCash;

    /// <summary>
    /// Local-position limits used by LookUpDown and LookLeftRight. Right is mirrored, so x stays
    /// within ±14 by default.
    /// </summary>
    public float Look_Up_Predel = 3f;
    public float Look_Down_Predel = -0.7f;
    public float Look_Right_Predel = 14f;

    float GamepasAxisX;
    float GamepasAxisY;
    /// <summary>
    /// Right-stick values after the dead zone and the acceleration curve in Update. The look
    /// methods add them straight into angles or positions.
    /// </summary>
    float Mouse_XGamepad_ST;
    float Mouse_YGamepad_ST;
    /// <summary>
    /// Target look acceleration per axis: 1, 2.5 past half tilt, and 6.25 past 0.8 tilt. The _Lerp
    /// fields ease toward it at rate 2 per second.
    /// </summary>
    float multyX;
    float multyY;
    float multyX_Lerp;
    float multyY_Lerp;

    /// <summary>
    /// Cached waits reused by the coroutines, so no new WaitForSeconds is made per call.
    /// </summary>
    private readonly WaitForSeconds wfs_03 = new WaitForSeconds(0.3f);
    private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    private readonly WaitForSeconds wfs_15 = new WaitForSeconds(1.5f);
    private readonly WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);

    /// <summary>
    /// Yaw-only variant with no sensitivity scaling. LookUpDown_New already applies yaw, so it is
    /// not needed on the same frame.
    /// </summary>
    public void LookLeftRight_New()
    {
        CameraTargetCash = CameraTargetNew_Rot.localEulerAngles;
        CameraTargetCash.y += (Mouse_XSt * 0.2f) + Mouse_XGamepad_ST;
        CameraTargetNew_Rot.localEulerAngles = CameraTargetCash;
    }
    /// <summary>
    /// Rotates the CameraTargetNew_Rot pivot. Euler x runs 0 to 360, so looking up lies near 360.
    /// Values from 100 to 293 snap to 293, and values from 50 to 90 snap to 50. For example, x =
    /// 296 minus 6 gives 290, which snaps to 293, and x = 45 plus 8 gives 53, which snaps to 50.
    /// </summary>
    public void LookUpDown_New()
    {
        CameraTargetCash = CameraTargetNew_Rot.localEulerAngles;
        // Mouse Y is negated, so moving the mouse up lowers x and pitches the view up. Mouse terms
        // are scaled by 0.3 (pitch) or 0.2 (yaw) times MSensFloat, and gamepad terms by 0.5 times
        // MSensFloat.
        CameraTargetCash.x += (-Mouse_YSt * 0.3f * Player_Controller.Menu_Script.MSensFloat) + Mouse_YGamepad_ST*Player_Controller.Menu_Script.MSensFloat*0.5f;
        CameraTargetCash.y += (Mouse_XSt * 0.2f* Player_Controller.Menu_Script.MSensFloat)+ Mouse_XGamepad_ST*Player_Controller.Menu_Script.MSensFloat*0.5f;

        if (CameraTargetCash.x <= 293f && CameraTargetCash.x >= 100f)
        {
            CameraTargetCash.x = 293f;
        }
        if (CameraTargetCash.x >= 50f && CameraTargetCash.x <=90f)
        {
            CameraTargetCash.x = 50f;
        }
        CameraTargetNew_Rot.localEulerAngles = CameraTargetCash;
    }
    #region Camera_Translate
    /// <summary>
    /// Moves CameraTarget sideways in local space instead of rotating it. Time.deltaTime makes the
    /// step frame-rate independent, and the result is clamped to ±Look_Right_Predel.
    /// </summary>
    public void LookLeftRight()
    {
        CameraTargetCash = CameraTarget.localPosition;
        CameraTargetCash.x += Time.deltaTime * Mouse_XSt * 0.5f + Mouse_XGamepad_ST * Time.deltaTime;

        if (CameraTargetCash.x >= Look_Right_Predel)
        {
            CameraTargetCash.x = Look_Right_Predel;
        }
        if (CameraTargetCash.x<=-Look_Right_Predel)
        {
            CameraTargetCash.x = -Look_Right_Predel;
        }
        CameraTarget.localPosition = CameraTargetCash ;
    }
    /// <summary>
    /// Snaps the player every controlled frame once LinkBoatBody is set. The player goes to
    /// PlayerTarget, raised by half of PersHeightRef_Tool, and physics does not move them away from
    /// it.
    /// </summary>
    public void PlayerLinkToBoatHard()
    {
        if (PlayerTR)
        {
            PlayerTR.position = new Vector3(PlayerTarget.position.x, PlayerTarget.position.y + (Player_Controller.PersHeightRef_Tool * 0.5f), PlayerTarget.position.z);
        }
    }
    public void LookUpDown()
    {
        CameraTargetCash = CameraTarget.localPosition;
        // The gamepad Y term is subtracted, so stick and mouse move the target in opposite senses
        // for the same sign.
        CameraTargetCash.y += Time.deltaTime * Mouse_YSt * 0.5f - Mouse_YGamepad_ST * Time.deltaTime;
        if (CameraTargetCash.y >= Look_Up_Predel)
        {
            CameraTargetCash.y = Look_Up_Predel;
        }
        if (CameraTargetCash.y <= Look_Down_Predel)
        {
            CameraTargetCash.y = Look_Down_Predel;
        }
        CameraTarget.localPosition = CameraTargetCash;
        
    }
    #endregion

    public void BoatStart ()
    {
        // Cleared first, so the player is not snapped to the boat until LinkToBoatHard sets it
        // again two seconds later.
        LinkBoatBody = false;
        // Запуск эффектов разрезания воды
         WaterVave_Play();
        // Даем управление лодкой
        StartCoroutine(LinkToBoatHard());
        // Вкл звук
        SoundBoatMotor_Movie.Play();
        // The idle and moving motor loops both start here. SoundMotorPlay then sets the moving
        // loop's pitch and volume every frame.
        SoundBoatMotor_Idle.Play();
        BoatMarkerDetector.gameObject.SetActive(true);


    }
    /// <summary>
    /// Runs two waits in a row: control starts after 1 s, and hard linking of the player starts
    /// after 2 s in total.
    /// </summary>
    IEnumerator LinkToBoatHard()
    {
        yield return wfs_1;
        Control = true;
        yield return wfs_1;
        LinkBoatBody = true;
    }
    /// <summary>
    /// Clears only Control. Sounds, wave particles and LinkBoatBody are left unchanged, and Update
    /// stops reading input and stops snapping the player.
    /// </summary>
    public void BoatStop ()
    {
        // Выключение управления
        Control = false;
    }
    public bool LinkBoatBody;
    public bool Control;
    
    public bool Prichal_State;
    public Transform PrichalPose;

    public bool Prichal_Otskok;
    public Vector3 Prichal_Otskok_Vector;
    /// <summary>
    /// Starts docking. The timed steps are in Prichal_Timer, and the glide toward PrichalPose
    /// happens in Update while Prichal_State is true.
    /// </summary>
    public void Prichal ()
    {
        
        StartCoroutine(Prichal_Timer());
        
    }
    /// <summary>
    /// For 1.5 s the rigidbody is kinematic with gravity off, and Update lerps the position toward
    /// PrichalPose at rate 4. After that the rotation snaps, the pivot and lean are reset, and
    /// movement values are zeroed. They are zeroed again after 0.2 s, which clears anything
    /// Update's input code wrote in between.
    /// </summary>
    IEnumerator Prichal_Timer()
    {
        BoatRigid.useGravity = false;
        BoatRigid.isKinematic = true;
        Prichal_State = true;
        yield return wfs_15;
        Prichal_State = false;
        BoatTR.eulerAngles = PrichalPose.eulerAngles;
        // Layers 1 and 2 are the left and right lean layers, which Update otherwise drives from
        // LLayer_Lerp and RLayer_Lerp.
        BoatAnim.SetLayerWeight(2, 0f);
        BoatAnim.SetLayerWeight(1, 0f);
        CameraTargetCash = new Vector3(0f,0f,0f);
        CameraTargetNew_Rot.localEulerAngles = CameraTargetCash;
        LerpFloat_Null();
        yield return wfs_02;
        LerpFloat_Null();
    }
    /// <summary>
    /// Zeroes both raw and smoothed movement values and the four Animator floats that
    /// Body_Raskachka writes, so the body does not keep swaying after docking.
    /// </summary>
    public void LerpFloat_Null()
    {
        Vector_Mov_Lerp = 0f;
        Vector_Mov = 0f;
        Vector_LeftRight = 0f;
        Vector_LeftRight_Lerp = 0f;
        BoatAnim.SetFloat("Forward_Lerp_Up", 0f);
        BoatAnim.SetFloat("Forward_Lerp_Down", 0f);
        BoatAnim.SetFloat("Right", 0f);
        BoatAnim.SetFloat("Left", 0f);
    }
    public void Boat_VaveAnim()
    {
        BoatAnim.SetFloat("SpeedVave", 1f);
    }
    public Transform CenterOfMass;
    public GameObject EngineStartTrigger;
    public Transform Target_Ref;
    public Transform Target_Ref_Lerp;
    public GameObject[] TrailRenderGO;
    /// <summary>
    /// Forward/back drive value. Forward_Move raises it and Back_Move lowers it, capping it near
    /// ±1. Update zeroes it once input is released, and Body_Raskachka smooths it into Animator
    /// floats.
    /// </summary>
    public float Vector_Mov;
    float Vector_Mov_Lerp;
    /// <summary>
    /// Turn value that goes up on Right_Move and down on Left_Move, twice as fast as Vector_Mov. It
    /// is zeroed when the turn input is released.
    /// </summary>
    public float Vector_LeftRight;
    float Vector_LeftRight_Lerp;
    public float Base_Speed = 1f;
    public float Forward_Speed = 3f;
    public float Rotation_Speed = 0.5f;
    public Rigidbody BoatRigid;
    public Transform BoatTR;
    public Transform BoatBody;
    public Rigidbody BoatBodyRigid;
    public Transform BoatMarker;
    public Animator BoatAnim;
    public Transform BoatMarkerDetector;
    /// <summary>
    /// Countdown for sampling the marker distance. Update resets it to 0.1 s after each sample.
    /// </summary>
    public float TimerDist_Up = 0.2f;
    public float MarkerDist  = 0.2f;
    /// <summary>
    /// Smoothed copy of MarkerDist. It speeds up the marker's follow rate in Update.
    /// </summary>
    public float MarkerDist_Fin = 0.2f;
    public float Naklon = 10f;
    public float RotateSpeed = 0.3f;
    public Vector3 direction;
    Vector3 BodyVector;
    /// <summary>
    /// Lean targets of 0 or 1 set by the turn input. The _Lerp copies ease toward them and become
    /// layer weights of up to 0.7.
    /// </summary>
    float RLayer;
    float RLayer_Lerp;
    float LLayer;
    float LLayer_Lerp;
    /// <summary>
    /// Set again on each turn call from DifID and AddTechenie before the torque is applied.
    /// </summary>
    float RotatePower = 1f;

    public Transform TargetRotation;

    public float Boat_Texture_Offset_X;
    public float Boat_Texture_Offset_Z;
    public float BoatScale_Texture = 1f;
    public Transform BoatCamera;
    public Camera BoatCamera_Cam;
    /// <summary>
    /// Countdown until the next trail-camera render. Update resets it to a shorter interval the
    /// nearer the player camera is.
    /// </summary>
    float CameraUpdate = 0.17f;
    float CameraDist;
    public Vector3 BoatCameraRot;
    Vector3 BoatCameraPos;

    /// <summary>
    /// Places the trail camera 2 units above the boat's x and z with the fixed rotation
    /// BoatCameraRot. All three position components are overwritten, so its previous position has
    /// no effect.
    /// </summary>
    public void BoatCamera_RotSet ()
    {
        BoatCamera.eulerAngles = BoatCameraRot;
        BoatCameraPos = BoatCamera.position;
        BoatCameraPos.x = transform.position.x;
        BoatCameraPos.z = transform.position.z;
        BoatCameraPos.y = transform.position.y + 2f;
        BoatCamera.position = BoatCameraPos;
    }

    /// <summary>
    /// Sends the boat's world x and z, the trail texture scale and the offsets to global shader
    /// floats. Any shader reading these names sees them, and then the trail camera is moved. It
    /// runs every Update and from OnDrawGizmos.
    /// </summary>
    public void TranslateBoatPose ()
    {
        Shader.SetGlobalFloat("_Boat_X", transform.position.x);
        Shader.SetGlobalFloat("_Boat_Z", transform.position.z);

        Shader.SetGlobalFloat("_BoatScale", BoatScale_Texture);

        Shader.SetGlobalFloat("_Boat_Texture_Offset_X", Boat_Texture_Offset_X);
        Shader.SetGlobalFloat("_Boat_Texture_Offset_Z", Boat_Texture_Offset_Z);

        BoatCamera_RotSet();
    }
    /// <summary>
    /// Renders the trail camera once on demand. Update calls this on its distance timer when
    /// Camera_AlwaysRender is off.
    /// </summary>
    public void CameraTrailRender()
    {
        if(WaterRender)
        BoatCamera_Cam.Render();
    }
    /// <summary>
    /// The WaterRender check covers the whole nested if, so the camera is never enabled while water
    /// rendering is off.
    /// </summary>
    public void CameraTrail_On ()
    {
        if(WaterRender)
        if (!BoatCamera_Cam.enabled)
        {
            BoatCamera_Cam.enabled = true;
        }
    }
    public void CameraTrail_Off()
    {
        if (BoatCamera_Cam.enabled)
        {
            BoatCamera_Cam.enabled = false;
        }
    }

    public Transform Nos;

    /// <summary>
    /// While set, Update applies ±500 yaw torque per second, scaled by FixedUpdate_Step, for the
    /// hand-straightening rotation.
    /// </summary>
    public bool Autorotate_Right;
    public bool Autorotate_Left;

    public Vector3 angularVelocity;

    /// <summary>
    /// controlsNew is set only when an InputManager instance exists. The New_Input_Mode branches in
    /// Update read from it.
    /// </summary>
    void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
        // Detaching the marker lets it trail behind the boat in world space instead of moving
        // rigidly with it. Its lag then sets MarkerDist.
        BoatMarker.parent = null;
        TrailRenderGO[0].SetActive(true);
        TrailRenderGO[1].SetActive(true);
    }
    /// <summary>
    /// Passes the boat's yaw angular velocity to MouseLook, so the player's view can follow the
    /// boat's turning.
    /// </summary>
    void RotationBoatTranslate(float _RotateZ)
    {
        Player_Controller.MouseLook.RotationBoatTranslate(_RotateZ);
    }
    /// <summary>
    /// Starts a push away from a pier. Update then moves the boat by this vector times deltaTime,
    /// Prichal_Otskok_Power and 0.6 each frame, as long as the flag stays true.
    /// </summary>
    public void Prichal_Otskok_Set (Vector3 _Vector_Otskok)
    {
        Prichal_Otskok_Vector = _Vector_Otskok;
        Prichal_Otskok = true;
    }
    public Transform BoatUpPoint;
    public Transform BoatDownPoint;
    public bool AddTechenie;

    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    float SpeedUpdate = 0.4f;
    /// <summary>
    /// Order per frame: current push, trail camera timing, sound fade, the 0.4 s tick, pier push
    /// and docking glide, autorotate, shader pose, controlled input, then marker, lean layers and
    /// body sway.
    /// </summary>
    void Update()
    {
        if (AddTechenie)
        {
            Forward_Move_Add();
        }
        if (Player_Controller)
        {
            // Gravity is off while docked or frozen, so the view is not turned with the boat then.
            if (Player_Controller.InBoat && BoatRigid.useGravity)
            {
                angularVelocity = BoatRigid.angularVelocity;
                RotationBoatTranslate(angularVelocity.y);
            }


            CameraDist = Vector3.Distance(Player_Controller.PlayerCamera_TR.position, BoatTR.position);

            // Example: at 8 units the timer resets to 0.05 s, about 20 renders per second. Within
            // 6 units it resets to 0.018 s if controlled and 0.03 s otherwise. Past 16 units the
            // timer pauses and nothing is rendered.
            if (CameraDist <= 16f)
            {
                CameraUpdate -= Time.deltaTime;
                if (CameraUpdate <= 0f)
                {
                    if (Camera_AlwaysRender)
                    {

                        CameraTrail_On();

                    }
                    else
                    {
                        CameraTrailRender();
                    }

                    if (CameraDist <= 11f)
                    {
                        if (CameraDist <= 6f)
                        {
                            if (Control)
                            {
                                CameraUpdate = 0.018f;
                            }
                            else
                            {
                                CameraUpdate = 0.030f;
                            }

                        }
                        else
                        {
                            CameraUpdate = 0.05f;
                        }
                    }
                    else
                    {
                        CameraUpdate = 0.12f;
                    }

                }
            }
            else
            {
                // Past 16 units only the always-render mode needs an action, since the manual mode
                // simply stops calling Render.
                if (Camera_AlwaysRender)
                {

                    CameraTrail_Off();

                }
            }
        }


        // Fades both loops at 0.5 per second and stops once a volume drops below 0.01. A loop at
        // full volume goes quiet in about 2 s. SoundMotorPlay skips its own volume write during
        // the fade.
        if (SoundOffFade)
        {
            if (SoundBoatMotor_Movie.volume >=0.01f)
            SoundBoatMotor_Movie.volume -= Time.deltaTime * 0.5f;

            if (SoundBoatMotor_Idle.volume >= 0.01f)
            SoundBoatMotor_Idle.volume -= Time.deltaTime * 0.5f;
        }
        SoundMotorPlay();

        
        // Shared 0.4 s tick that runs the speed checks and, while no controller is known, the
        // scene lookup.
        SpeedUpdate -= Time.deltaTime;
        if (SpeedUpdate <= 0f)
        {
            CheckSpeed();
            if (!Player_Controller)
            {
                Find_GO();
            }

            SpeedUpdate = 0.4f;
        }


        if (Prichal_Otskok)
        {
            BoatTR.position = BoatTR.position + Prichal_Otskok_Vector * Time.deltaTime * Prichal_Otskok_Power*0.6f;
        }



        // Если при парковке, то подлетать к точке 
        if (Prichal_State)
        {
            // The lerp at rate 4 closes most of the gap within the 1.5 s docking window. Smoothed
            // movement values decay toward zero at the same time.
            BoatTR.position = Vector3.Lerp(BoatTR.position, PrichalPose.position, Time.deltaTime * 4f);

            Vector_Mov_Lerp = Mathf.Lerp(Vector_Mov_Lerp, 0f, Time.deltaTime);
            Vector_LeftRight_Lerp = Mathf.Lerp(Vector_LeftRight_Lerp, 0f, Time.deltaTime);
        }

        // Выпрямление в руками.
        if (Autorotate_Right)
        {     
            // Uses Time.deltaTime inside Update, so the torque added per frame shrinks as the
            // frame rate rises.
            BoatRigid.AddTorque(transform.up * Time.deltaTime * 500f * FixedUpdate_Step);
        }
        if (Autorotate_Left)
        {
            BoatRigid.AddTorque(transform.up * Time.deltaTime * -500f * FixedUpdate_Step);
        }

        TranslateBoatPose();
        if (Control)
        {
            // LinkBoatBody is only set two seconds after BoatStart, so the player is snapped only
            // after that delay.
            if(LinkBoatBody)
            {
            PlayerLinkToBoatHard();
            }
            // Если есть контролпанели
            if (Player_Controller && !Player_Controller.DamageController.Dead && !Player_Controller.Photomode_Mode && Player_Controller.Menu_Script && !Player_Controller.Menu_Script.Menu_On)
            {
                // Ротация геймпадом
                if (!KeyManager.NewGamepadInput)
                {
                    Mouse_XGamepad_ST = Input.GetAxis(KeyManager.Mouse_X_Gamepad);
                    Mouse_YGamepad_ST = Input.GetAxis(KeyManager.Mouse_Y_Gamepad);
                }
                else if (Player_Controller.KeyManager.GamepadCanUse)
                {
                    if (!KeyManager.New_Input_Mode)
                    {
                        Mouse_XGamepad_ST = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.Any);
                        Mouse_YGamepad_ST = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.Any);
                    }
                    if (KeyManager.New_Input_Mode)
                    {
                        Vector2 readValue = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();

                        Mouse_XGamepad_ST = readValue.x;
                        // The new-input Y is negated, while the GamePad_Manager value is used as
                        // read.
                        Mouse_YGamepad_ST = -readValue.y;
                    }
                }
                else
                {
                    Mouse_XGamepad_ST = 0f;
                    Mouse_YGamepad_ST = 0f;
                }

                // A ±0.1 dead zone keeps a resting stick from drifting the camera.
                if (Mouse_XGamepad_ST <= 0.1f && Mouse_XGamepad_ST >= -0.1f)
                {
                    Mouse_XGamepad_ST = 0f;
                }
                if (Mouse_YGamepad_ST <= 0.1f && Mouse_YGamepad_ST >= -0.1f)
                {
                    Mouse_YGamepad_ST = 0f;
                }


                // Acceleration curve. Example: a stick held at 0.9 lets multyX_Lerp approach 6.25,
                // so the stored value becomes 0.9 × 6.25 × 2 = 11.25. LookUpDown_New then scales
                // this by MSensFloat × 0.5.
                multyX = 1f;
                multyY = 1f;

                if (Mouse_XGamepad_ST >= 0.5f || Mouse_XGamepad_ST <= -0.5f)
                {
                    multyX *= 2.5f;
                }
                if (Mouse_YGamepad_ST >= 0.5f || Mouse_YGamepad_ST <= -0.5f)
                {
                    multyY *= 2.5f;
                }

                if (Mouse_XGamepad_ST >= 0.8f || Mouse_XGamepad_ST <= -0.8f)
                {
                    multyX *= 2.5f;
                }
                if (Mouse_YGamepad_ST >= 0.8f || Mouse_YGamepad_ST <= -0.8f)
                {
                    multyY *= 2.5f;
                }

                multyX_Lerp = Mathf.Lerp(multyX_Lerp, multyX, Time.deltaTime * 2f);
                multyY_Lerp = Mathf.Lerp(multyY_Lerp, multyY, Time.deltaTime * 2f);

                Mouse_XGamepad_ST *= multyX_Lerp * 2f;
                Mouse_YGamepad_ST *= multyY_Lerp * 2f;


                Mouse_XSt = Input.GetAxis(KeyManager.Mouse_X);
                Mouse_YSt = Input.GetAxis(KeyManager.Mouse_Y);

                // This one call applies both pitch and yaw from mouse and stick. The
                // position-based look methods are not used here.
                LookUpDown_New();

                // Movement axes: GamepasAxisX is forward/back, where negative means forward, and
                // GamepasAxisY is left/right. The new-input stick's y is negated to match this.
                if (!KeyManager.NewGamepadInput)
                {
                    GamepasAxisX = Input.GetAxis(KeyManager.ForwardBack_Mov);
                    GamepasAxisY = Input.GetAxis(KeyManager.LeftRight_Mov);
                }
                else if (Player_Controller.KeyManager.GamepadCanUse)
                {
                    if (!KeyManager.New_Input_Mode)
                    {
                        GamepasAxisX = GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.Any);
                        GamepasAxisY = GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.Any);
                    }
                    if (KeyManager.New_Input_Mode)
                    {
                        Vector2 readValue = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
                        GamepasAxisX = -readValue.y;
                        GamepasAxisY = readValue.x;
                    }
                }
                else
                {
                    GamepasAxisX = 0f;
                    GamepasAxisY = 0f;
                }

                // ПЕРЕДВИЖЕНИ
                if (Input.GetKey(KeyManager.ForwMovKey) || GamepasAxisX <= -0.2f)
                {
                    Forward_Move();
                }
                if (Input.GetKey(KeyManager.BackMovKey) || GamepasAxisX >= 0.2f)
                {
                    Back_Move();
                }
                // With no key held and the stick within ±0.19, Vector_Mov is zeroed at once.
                // Body_Raskachka's smoothing makes the visible change gradual.
                if (Input.GetKey(KeyManager.ForwMovKey) == false && Input.GetKey(KeyManager.BackMovKey) == false && (GamepasAxisX <= 0.19f && GamepasAxisX >= -0.19f))
                {
                    Vector_Mov = 0f;
                }

                // Right
                if (Input.GetKey(KeyManager.RightMovKey) || (GamepasAxisY >= 0.3f))
                {
                    if (GamepasAxisY >= 0.3f)
                    {
                        Right_Move(GamepasAxisY);
                    }
                    else
                    {
                        Right_Move(1f);
                    }
                    RLayer = 1f;
                }
                else
                {
                    RLayer = 0f;
                }
                // Left
                if (Input.GetKey(KeyManager.LeftMovKey) || (GamepasAxisY <= -0.3f))
                {
                    if (GamepasAxisY <= -0.3f)
                    {
                        // GamepasAxisY is negative here, so it is negated to give Left_Move a
                        // positive power.
                        Left_Move(-GamepasAxisY);
                    }
                    else
                    {
                        Left_Move(1f);
                    }
                    LLayer = 1f;
                }
                else
                {
                    LLayer = 0f;
                }
                // The turn value drops straight to zero once both keys are up and the stick is
                // inside ±0.29.
                if (Input.GetKey(KeyManager.LeftMovKey) == false && Input.GetKey(KeyManager.RightMovKey) == false && (GamepasAxisY <= 0.29f && GamepasAxisY >= -0.29f))
                {
                    Vector_LeftRight = 0f;
                }

            }

        }
       
        // Маркер с нос
       
        BoatMarker.position = Vector3.Lerp(BoatMarker.position, BoatTR.position, Time.deltaTime * 1f * (MarkerDist_Fin + 0.5f));

        // Лоаки
        RLayer_Lerp = Mathf.Lerp(RLayer_Lerp, RLayer, Time.deltaTime);
        // Lean layers never exceed a weight of 0.7, even at full turn.
        BoatAnim.SetLayerWeight(2, RLayer_Lerp * 0.7f);
        LLayer_Lerp = Mathf.Lerp(LLayer_Lerp, LLayer, Time.deltaTime);
        BoatAnim.SetLayerWeight(1, LLayer_Lerp * 0.7f);

        // Кружение от нос до маркера
        TimerDist_Up -= Time.deltaTime;
        // The distance is sampled every 0.1 s and then eased into MarkerDist_Fin each frame.
        if(TimerDist_Up <= 0f)
        {
            UpdteDistMarker();
            TimerDist_Up = 0.1f;
        }
        MarkerDist_Fin = Mathf.Lerp(MarkerDist_Fin, MarkerDist, Time.deltaTime);

        // Раскачка лодки игрока — боди    
        Body_Raskachka();

    }

    /// <summary>
    /// Mutes all four motor and hit sources outright instead of fading them. Nothing in this class
    /// sets mute back to false.
    /// </summary>
    public void BoatSoundOff_Hard ()
    {
        SoundBoatMotor_Movie.mute = true;
        SoundBoatMotor_Idle.mute = true;
        SoundBoatHit.mute = true;
        SoundBoatHit2.mute = true;
    }
    float SpeedFact_Particle = 0.4f;
    public float SpeedFact = 1f;

    /// <summary>
    /// Particle start speed is 0.4 times the velocity magnitude, capped at 1.5. At 2.5 m/s it gives
    /// 1.0, and at 5 m/s it gives 1.5. Values at or below 0.1 become 0.5, so 0.2 m/s gives 0.5.
    /// Distortion particles play from 1 m/s, and start speeds are written from 0.2 m/s.
    /// </summary>
    public void CheckSpeed()
    {
        SpeedFact = BoatRigid.velocity.magnitude;

        SpeedFact_Particle = SpeedFact * 0.4f;

        if (SpeedFact_Particle >= 1.5f)
        {
            SpeedFact_Particle = 1.5f;
        }
        if(SpeedFact_Particle <= 0.1f)
        {
            SpeedFact_Particle = 0.5f;
        }

        if (SpeedFact >= 1f)
        {
            Water_DistortPart_Play();
        }
        else
        {
            Water_DistortPart_Stop();
        }

        if (SpeedFact >= 0.2f)
        {
            var tmain_A = Water_DistortPart[0].main;
            tmain_A.startSpeed = SpeedFact_Particle;
            
            var tmain_B = Water_DistortPart[1].main;
            tmain_B.startSpeed = SpeedFact_Particle;

            var tmain_C = Water_DistortPart[2].main;
            tmain_C.startSpeed = SpeedFact_Particle;

            var tmain_D = Water_DistortPart[3].main;
            tmain_D.startSpeed = SpeedFact_Particle;
        }



        // Условие — как нос погрузился на излишек — вылетает игрок и умирает

        if (Player_Controller)
        {
            // The nose counts as sunk when BoatDownPoint rises to or above BoatUpPoint. The player
            // is then thrown out dead, but only while alive and in the boat, so this fires once
            // per death.
            if((BoatDownPoint.position.y >= BoatUpPoint.position.y) && Player_Controller.DamageController && !Player_Controller.DamageController.Dead && Player_Controller.InBoat)
            {
                Player_Controller.HandsAnimator.gameObject.SetActive(false);
                Player_Controller.DamageController.Dead_From_Fall(1f,3f);
            }
            if (Player_Controller.DamageController && Player_Controller.DamageController.Dead)
            {
                DeadTimer += 0.5f;
                if(DeadTimer >= 2f)
                {
                    BoatRigid.useGravity = false;
                    BoatRigid.isKinematic = true;
                }
            }
            if (Player_Controller.CutSceneController)
            {
                // Difficulty follows the cutscene controller on each tick, so values set elsewhere
                // on DifID are replaced here.
                DifID = Player_Controller.CutSceneController.DifID;
            }
        }
    }
    public void Water_DistortPart_Play ()
    {
        Water_DistortPart[0].Play();
        Water_DistortPart[1].Play();
        Water_DistortPart[2].Play();
        Water_DistortPart[3].Play();
    }
    public void Water_DistortPart_Stop ()
    {
        Water_DistortPart[0].Stop();
        Water_DistortPart[1].Stop();
        Water_DistortPart[2].Stop();
        Water_DistortPart[3].Stop();
    }
    public void UpdteDistMarker ()
    {
        MarkerDist = Vector3.Distance(BoatMarker.position, BoatTR.position);
    }

    
    // ДВИГАТЕЛЬ ЛОДКИ — ИЗМЕНЕНИЕ ПОЛОЖЕНИЯ. ПОВОРОТ ТД
    public void Forward_Move()
    {
        // Forward force uses factor 50 and Base_Speed. Vector_Mov grows by deltaTime while it is
        // at most 1, so it can end slightly above 1.
        BoatRigid.AddForce(transform.forward * Forward_Speed * Time.deltaTime * 50f *Base_Speed* FixedUpdate_Step);
        if (Vector_Mov <= 1f)
        {
            Vector_Mov += Time.deltaTime;
        }
    }
    /// <summary>
    /// Constant current push along the boat's forward axis, with factor 10, 20 or 30 for DifID 0, 1
    /// or 2. Update calls it each frame while AddTechenie is set, whether or not Control is on.
    /// </summary>
    public void Forward_Move_Add ()
    {
        if(DifID == 0)
        {
            BoatRigid.AddForce(transform.forward * Forward_Speed * Time.deltaTime * 10f * FixedUpdate_Step);
        }
        if (DifID == 1)
        {
            BoatRigid.AddForce(transform.forward * Forward_Speed * Time.deltaTime * 20f * FixedUpdate_Step);
        }
        if (DifID == 2)
        {
            BoatRigid.AddForce(transform.forward * Forward_Speed * Time.deltaTime * 30f * FixedUpdate_Step);
        }
    }


    /// <summary>
    /// The target level is 0.3 + 0.85·|Vector_Mov| + |Vector_LeftRight|, eased at rate 1. At full
    /// forward with no turn it reaches 1.15, giving pitch 1.035. With a full turn added it reaches
    /// 2.15, and pitch is capped at 1.3.
    /// </summary>
    public void SoundMotorPlay()
    {
        if(SoundBoatMotor_Movie.volume >= 0.7f)
        {
            // Water particles start once the moving loop is loud enough. Play is called again
            // every frame while the volume stays at or above 0.7.
            WngineWaterPart.Play();
        }
        ForwMov_ABS = Mathf.Abs(Vector_Mov);
        RightMov_ABS = Mathf.Abs(Vector_LeftRight);

        SoundBoatMotor_Lerp = Mathf.Lerp(SoundBoatMotor_Lerp, 0.3f + (ForwMov_ABS * 0.85f) + RightMov_ABS, Time.deltaTime);

        SoundBoatMotor_Movie.pitch = SoundBoatMotor_Lerp *0.9f;
        if(SoundBoatMotor_Movie.pitch >= 1.3f)
        {
            SoundBoatMotor_Movie.pitch = 1.3f;
        }

        if (!SoundOffFade)
        {
            // AudioSource volume is limited to the 0 to 1 range, so targets above 1 play at full
            // volume.
            SoundBoatMotor_Movie.volume = SoundBoatMotor_Lerp;
        }
    }
    
    /// <summary>
    /// Reverse force uses factor -40 and no Base_Speed, so Base_Speed changes only forward thrust.
    /// </summary>
    public void Back_Move()
    {
        BoatRigid.AddForce(transform.forward * Forward_Speed * Time.deltaTime * -40f * FixedUpdate_Step);
        if (Vector_Mov >= -1f)
        {
            Vector_Mov -= Time.deltaTime;
        }
    }
    /// <summary>
    /// Matp shifts the speed term away from zero. Vector_Mov 0.5 gives 2.5, -0.5 gives -2.5, and
    /// values between -0.1 and 0 give no shift. A negative Matp flips the torque, so steering
    /// reverses while going backward.
    /// </summary>
    public void Right_Move(float _RotatePowerGamepad)
    {
        // Here the difficulty multiplier applies only with AddTechenie. Left_Move does the same
        // but uses 1.1 at DifID 2, so the two turning directions can differ in strength there.
        RotatePower = 1f;
        // Сорва направо
        if (AddTechenie)
        {
            if (DifID == 0)
            {
                RotatePower = 1.6f;
            }
            if (DifID == 1)
            {
                RotatePower = 1.5f;
            }
            if (DifID == 2)
            {
                RotatePower = 1.0f;
            }
        }
        float Matp = Vector_Mov;
        if (Vector_Mov >= 0)
        {
            Matp = Matp + 2f;
        }
        if (Vector_Mov <= -0.1f)
        {
            Matp = Matp - 2f;
        }
        BoatRigid.AddTorque(transform.up * Time.deltaTime * 50f * Forward_Speed * Matp * Rotation_Speed * RotatePower * _RotatePowerGamepad * FixedUpdate_Step);

        if (Vector_LeftRight <= 1f)
        {
            Vector_LeftRight += Time.deltaTime * 2f;
        }
    }
    /// <summary>
    /// Mirror of Right_Move with negative torque. The DifID power is chosen first and then reset to
    /// 1 when AddTechenie is off, which matches Right_Move's AddTechenie gate.
    /// </summary>
    public void Left_Move (float _RotatePowerGamepad)
    {
        RotatePower = 1f;

        if (DifID == 0)
        {
            RotatePower = 1.6f;
        }
        if(DifID == 1)
        {
            RotatePower = 1.5f;
        }
        if (DifID == 2)
        {
            RotatePower = 1.1f;
        }
        if (!AddTechenie)
        {
            RotatePower = 1f;
        }
        float Matp = Vector_Mov;
        if (Vector_Mov >= 0)
        {
            Matp = Matp + 2f;
        }
        if (Vector_Mov <= -0.1f)
        {
            Matp = Matp - 2f;
        }
        BoatRigid.AddTorque(transform.up * Time.deltaTime * -50f * Forward_Speed * Matp * Rotation_Speed  *RotatePower* _RotatePowerGamepad * FixedUpdate_Step);


        if (Vector_LeftRight >= -1f)
        {
            Vector_LeftRight -= Time.deltaTime * 2f;
        }

    }
    /// <summary>
    /// Moves the visual body onto the boat transform each frame. It eases the movement values,
    /// forward at rate 1 and turn at rate 1.6, into paired Animator floats, one positive and one
    /// negated.
    /// </summary>
    public void Body_Raskachka ()
    {
        BoatBody.position = BoatTR.position;

        Vector_Mov_Lerp = Mathf.Lerp(Vector_Mov_Lerp, Vector_Mov, Time.deltaTime * 1f);
        Vector_LeftRight_Lerp = Mathf.Lerp(Vector_LeftRight_Lerp, Vector_LeftRight, Time.deltaTime * 1.6f);

        BoatAnim.SetFloat("Forward_Lerp_Up", Vector_Mov_Lerp);
        BoatAnim.SetFloat("Forward_Lerp_Down", -Vector_Mov_Lerp);
        BoatAnim.SetFloat("Right", Vector_LeftRight_Lerp);
        BoatAnim.SetFloat("Left", -Vector_LeftRight_Lerp);

    }
    public AudioSource SoundBoatMotor_Movie;
    public AudioSource SoundBoatMotor_Idle;
    public AudioSource SoundStartEngine;
    public AudioSource SoundStartEngine2;
    public AudioSource SoundSetBenz;
    public AudioSource SoundSetKarbur;

    public bool SoundBoatHit_Var;
    public AudioSource SoundBoatHit;
    public AudioSource SoundBoatHit2;
    public AudioSource SoundBoatSit;
    public AudioSource SoundBoatOut;

    public AudioClip[] HitSound; // 0 -5
    float SoundBoatMotor_Lerp;
    float ForwMov_ABS;
    float RightMov_ABS;
    /// <summary>
    /// Power is 0.4 times the impact speed, clamped to 0.6 to 1.4. An impact at 2 m/s gives 0.8,
    /// pitch 0.8 to 1.0 and volume 1.12. Random.Range with ints excludes its upper bound, so
    /// HitSound clips 0 to 4 are picked. Two sources alternate, so a new hit does not cut off the
    /// previous one.
    /// </summary>
    public void SoundHitPlay(float _power, float _id, Vector3 _Pose)
    {
        float Power = _power * 0.4f;

        if(Power >= 1.4f)
        {
            Power = 1.4f;
        }
        if (Power <= 0.6f)
        {
            Power = 0.6f;
        }
        int _RandomInt = Random.Range(
            0, 5);
        SoundBoatHit_Var = !SoundBoatHit_Var;
        if (SoundBoatHit_Var)
        {
            SoundBoatHit.gameObject.transform.position = _Pose;
            SoundBoatHit.clip = HitSound[_RandomInt];
            SoundBoatHit.pitch = Random.Range(Power, Power + 0.2f);
            SoundBoatHit.volume = Power * 1.4f;
            SoundBoatHit.Play();
        }
        if (!SoundBoatHit_Var)
        {
            SoundBoatHit2.gameObject.transform.position = _Pose;

            SoundBoatHit2.clip = HitSound[_RandomInt];
            SoundBoatHit2.pitch = Random.Range(Power, Power + 0.2f);
            SoundBoatHit2.volume = Power * 1.4f;
            SoundBoatHit2.Play();
        }


    }
    /// <summary>
    /// Water-tagged colliders are ignored, and layer 24 counts only through a CapsuleCollider.
    /// Impacts must exceed 0.6 m/s. The first sounding contact clears CanHitSound, so each
    /// collision plays at most one sound.
    /// </summary>
    private void OnCollisionEnter(Collision _Colision)
    {

        // Проигрывание звука удара не слишторганического

        foreach (ContactPoint hit in _Colision.contacts)
        {
            if (!_Colision.gameObject.CompareTag("RiverWater"))
                if (
                (_Colision.gameObject.layer == 24) == false
                ||
                (_Colision.gameObject.layer == 24 && _Colision.collider is CapsuleCollider)
                )

                {
                    if (_Colision.relativeVelocity.magnitude > 0.6f)
                    {
                        if (CanHitSound)
                        {
                            SoundHitPlay(_Colision.relativeVelocity.magnitude, 1f, hit.point);
                            StartCoroutine(CanHitSoundPause());
                        }
                    }
                }
        }
    }
    /// <summary>
    /// Blocks further hit sounds for 0.3 s after each one is played.
    /// </summary>
    IEnumerator CanHitSoundPause ()
    {
        CanHitSound = false;
        yield return wfs_03;
        CanHitSound = true;
    }
    /// <summary>
    /// Plays the start and idle sounds and enables the marker detector, but does not grant control
    /// or start wave effects; BoatStart does that.
    /// </summary>
    public void MotorStart_First()
    {
        SoundStartEngine.Play();
        SoundStartEngine2.Play();
        SoundBoatMotor_Idle.Play();
        BoatMarkerDetector.gameObject.SetActive(true);
    }
    /// <summary>
    /// Instant docking: the boat is made kinematic and snapped to PrichalPose at once. Unlike
    /// Prichal, Prichal_State is not set and the lean layers and movement values are not reset.
    /// </summary>
    public void PrichalFast()
    {
        BoatRigid.useGravity = false;
        BoatRigid.isKinematic = true;
        BoatTR.position = PrichalPose.position;
        BoatTR.eulerAngles = PrichalPose.eulerAngles;
    }
}
