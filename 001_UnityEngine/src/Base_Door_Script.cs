/*
 * Drives a hinged physics door, or an animated hatch, by setting the sign of a ConstantForce
 * torque: minus DoorSpeed opens and plus DoorSpeed closes, and OpenInvert swaps the two. Open (0
 * or 1) and OpenBool mirror each other as the door state. Update polls the use input while Control
 * is on and sends each press to Act_1 and then Act_2. Act_2 either plays locked-door feedback
 * through ItIsClose when CloseID is positive, or toggles the door through OpenCloseAct or OpenAct.
 * Update also snaps the hinge angle to rest values, freezes the body near the closed angle,
 * refreshes the occlusion portal and auto-closes the door once the player is far enough away.
 * LoadState rebuilds the pose from a stored Open value, and a linked Base_Door_Other receives Open
 * and OpenBool after OpenCloseAct and LoadState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Base_Door_Script : MonoBehaviour
{
    /// <summary>
    /// Edge detector for the gamepad use button, so that holding the button triggers the door once
    /// and not every frame.
    /// </summary>
    private bool UseButtonState = false;
    /// <summary>
    /// When set, Update unfreezes the body while the tag is "Subject" or "DinamicDoor" with CloseID
    /// 0. Otherwise it freezes the body once the z angle falls inside DoorClosePredel.
    /// </summary>
    public bool FreeseInUpdate_ByTag;
    public bool FreeseInUpdate_WoodDoska;
    /// <summary>
    /// While this collider is not a trigger, the wood-board mode keeps the door unfrozen.
    /// </summary>
    public BoxCollider DoskaState;
    public AudioSource SoundClosed_ifDoska;
    /// <summary>
    /// Forces an unfreeze in the wood-board mode and also clears CloseID, so a locked door becomes
    /// usable.
    /// </summary>
    public bool DoorHardOpen;
    public Rigidbody DoorRigid;
    /// <summary>
    /// Set by FreeseTimerOn one second after OnEnable; both freeze checks in Update wait for it.
    /// </summary>
    public bool FreeseTimer = false;
    /// <summary>
    /// When set, Act_1 and Act_2 clear the tag for 1.2 seconds. TimerPause_State stops a second
    /// pause from starting while one is running.
    /// </summary>
    public bool TimerPause = false;
    public bool TimerPause_State = false;
    /// <summary>
    /// The angle snapping in Update runs only when this and DoorTransformStrahovka are both true.
    /// </summary>
    public bool StrahovkaUpdate;
    public bool DoorTransformStrahovka;
    public bool DoorTransformStrahovkaDebug = false;
    [Header("  ________________________________________________________")]
    public bool ParticlePlay;
    public ParticleSystem ParticleSystemDust;
    public AudioSource ParticleSound;
    /// <summary>
    /// When set, every Act_1 raises DoorPause for one second through Pause_CarDoor.
    /// </summary>
    public bool BoxColliderOff;
    /// <summary>
    /// Blocks the Enter key and the gamepad use button on the new-gamepad input path only; the
    /// legacy path ignores it.
    /// </summary>
    public bool DoorPause;
    public bool DoorContainerComment;
    public bool CloseIdleOff;
    /// <summary>
    /// Disables the BoxCollider only when OpenCloseAct opens the door. ColliderOff disables it in
    /// either direction.
    /// </summary>
    public bool ColliderOffMode = false;
    public DoController Do_Controller;
    public PlayerController Player_Controller;
    public SceneLoaded Scene_Loaded;
    public Key_Manager KeyManager;
    /// <summary>
    /// Input is read only while this is true; On and Off set it.
    /// </summary>
    public bool Control;
    /// <summary>
    /// Stored door state: 0 is closed and 1 is open. OpenCloseAct reads it before flipping, and any
    /// other value leaves OpenBool unchanged there.
    /// </summary>
    public int Open;
    [HideInInspector]
    public bool OpenBool;
    public bool OpenInvert;
    /// <summary>
    /// Its relativeTorque is what actually swings the door: the sign selects the direction and
    /// DoorSpeed the strength.
    /// </summary>
    public ConstantForce Constant_Force;
    /// <summary>
    /// With Open at 0, Start snaps the door to CloseRotVec and zeroes the rotation of the
    /// ConstantForce's object.
    /// </summary>
    public bool StartClose;
    public Animator AnimComp;
    public bool ColliderOff;
    public Base_Door_Script Base_Door_Other;
    public GameObject KeyAnimationGO;
    [Header("  States  ________________________________________________________")]
    public bool GarageDoor;
    /// <summary>
    /// Quest step advanced on opening: element Tasks-1 of Tasks_Main_State becomes 0 and element
    /// Tasks becomes 1. For example, 3 clears element 2 and sets element 3. It is then set to -1 so
    /// this happens only once, and the value 5 only counts on a GarageDoor.
    /// </summary>
    public int Tasks;
    /// <summary>
    /// 0 toggles the door open and closed. 1 only opens it through OpenAct and removes the tag.
    /// </summary>
    public int DoorVariant;
    /// <summary>
    /// Value 2 makes the CloseID 4, 5 or 6 paths play Subtitles_ID once. Value 15 makes ItIsClose
    /// play thought 14. Each resets it to 0.
    /// </summary>
    public int Subtitles;
    public bool TalkDetector;
    public bool TagNull = false;
    public bool TagNull_WhenAnim;
    public bool CanLoadCloseState = true;
    /// <summary>
    /// Lock mode: any value of 1 or more blocks toggling and plays the locked feedback. 2 waits for
    /// Items_Quest[1], 4 also plays the "ItsClose" animation, 5 unlocks with Items_Quest[3], and 6
    /// only plays subtitles.
    /// </summary>
    public int CloseID;
    public bool KeyAnim;
    public bool CanSave = true;
    /// <summary>
    /// Distance from the player beyond which an open door closes itself; values below 0.1 switch
    /// this off.
    /// </summary>
    public float AutoClose = 0f;
    public int Subtitles_Zaklinilo;
    [Header("  Freeze Close Door Mode________________________________________________________")]
    public bool CanCloseSound = true;
    private bool CanCloseSoundAct = true;
    [Header("    ________________________________________________________")]
    private Transform Trans;
    public OcclusionPortal OcclusPortal;
    /// <summary>
    /// Bounds on the quaternion z component, not on an angle, and they may be given in either
    /// order. For example, (-0.05, 0.05) treats z = 0.02 as closed and closes the portal.
    /// </summary>
    public Vector2 CloseInterval;
    /// <summary>
    /// Freeze window on localEulerAngles.z, with x as the upper bound and y as the lower. Euler
    /// angles read back in the range 0 to 360, so the defaults match 0 to 0.5 degrees.
    /// </summary>
    public Vector3 DoorClosePredel = new Vector3(0.5f, -0.5f, 1f);
    /// <summary>
    /// Snap targets for Update. With the defaults, a z of 30 lies in DoorClose_Diap (0 to 50) and
    /// snaps to 359, and a z of 220 lies between DoorOpen_Diap.y and .x (200 to 249) and snaps to
    /// 250.
    /// </summary>
    public float DoorClose_Ref = 359f;
    public float DoorOpen_Ref = 250f;
    public Vector3 DoorClose_Diap = new Vector3(0f, 50f, 0f);
    public Vector3 DoorOpen_Diap = new Vector3(249f, 200f, 0f);
    public Transform PlayerTR;
    public bool DoorClose;
    public Vector3 DoorSpeed = new Vector3(0f, 0f, 1f);
    /// <summary>
    /// Torque multiplier used only by OpenDoor_State. OpenDoor_Enemy_Corut raises it to 4 for two
    /// seconds.
    /// </summary>
    private float DoorSpeed_Enemy = 1f;
    public GameObject[] GO;
    /// <summary>
    /// Line id used by the subtitle paths. Door_Close_Anim replaces it with 35 while Items_Quest[2]
    /// is held.
    /// </summary>
    public int Subtitles_ID = -1;
    public Vector3 CloseRotVec = new Vector3(0f, 0f, 0f);
    public Vector3 OpenRot_Vec = new Vector3(0f, 0f, -55f);
    /// <summary>
    /// The first occlusion check runs after 0.5 seconds and later ones every 0.2 seconds. The
    /// auto-close check runs every 0.5 seconds.
    /// </summary>
    private float Timer = 0.5f;
    private float Timer_AutoClose = 0.5f;
    public float Rot = 1f;

    /// <summary>
    /// Cached waits that are reused on every call: one second for DoorUnLock and 1.2 seconds for
    /// TimerPause_Corut.
    /// </summary>
    private readonly WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    private readonly WaitForSeconds wfs_2 = new WaitForSeconds(1.2f);


    [Header("  _________________________")]
    public bool CorrectAxis;
    private Vector3 AxisCash;
    private SoftJointLimit angularZLimit_Cash;
    private Vector3 lastRot;
    [Header("  _________________________")]
    public float ActID = -1f;
    public Vector3 AxisCorrect = new Vector3(0f, 0f, -55f);
    private float Lim = -1f;
    [Header(" Автоматическое открытие типа люка вентиляции____________________________________________")]
    public Animator Anim_Automat;
    public BoxCollider BoxCollider_Automat;
    public AudioSource Sound_OpenClose;
    public AudioSource Sound_CloseScript;
    [Header("  Sound  ________________________________________________________")]
    public bool CanSound = true;
    /// <summary>
    /// The pitch is drawn from the range from this value to this value plus 0.2.
    /// </summary>
    public float Sound_Open_Pitch = 0.9f;
    public float Sound_Close_Pitch = 0.9f;
    private int Sound_Open_Clip_ID;
    private int Sound_Close_Clip_ID;
    [Header("  Скрип при открытии______")]
    public AudioClip[] Sound_Open_Clip;
    [Header("  Удар при закрытии, контакте____")]
    public AudioClip[] Sound_Close_Clip;
    public bool CollisionSound;
    public AudioSource CollisionSound_Source;
    public AudioClip ItIsClose_Sound;
    public AudioClip Unlock_Sound;
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;
    /// <summary>
    /// The clip indices are drawn once, so a given door always uses the same creak and the same
    /// slam. With an int range the upper bound is exclusive.
    /// </summary>
    private void Awake()
    {
        CanSound = false;
        StartCoroutine(SoundOn());
        Sound_Open_Clip_ID = Random.Range(0, Sound_Open_Clip.Length);
        Sound_Close_Clip_ID = Random.Range(0, Sound_Close_Clip.Length);
    }
    private IEnumerator SoundOn()
    {
        yield return new WaitForSeconds(2f);
        CanSound = true;
    }
    private void OnEnable()
    {
        if (CorrectAxis)
        {
            // The current pose is saved and restored around the joint step, so the visible angle
            // does not change.
            lastRot = transform.localEulerAngles;
            transform.localEulerAngles = AxisCorrect;
            GetComponent<ConfigurableJoint>().axis = GetComponent<ConfigurableJoint>().axis;
            transform.localEulerAngles = lastRot;
        }
        // Sets CanSound to true two seconds after each enable.
        StartCoroutine(SoundOn());
        if (FreeseInUpdate_ByTag || FreeseInUpdate_WoodDoska)
        {
            StartCoroutine(FreeseTimerOn());
        }
    }
    private void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
        Trans = gameObject.transform;
        if (StartClose && Open == 0)
        {
            OpenBool = false;
            Constant_Force.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            gameObject.transform.localEulerAngles = CloseRotVec;
        }
        // A door saved or placed as open starts with its opening torque already applied.
        if (Open == 1)
        {
            OpenBool = true;
            Constant_Force.relativeTorque = -DoorSpeed;
            if (OpenInvert)
            {
                Constant_Force.relativeTorque = DoorSpeed;
            }
        }
        // A Rigidbody on this object replaces whatever DoorRigid held in the inspector.
        if (gameObject.GetComponent<Rigidbody>())
        {
            DoorRigid = gameObject.GetComponent<Rigidbody>();
        }
    }
    /// <summary>
    /// Side effects of a press that run before Act_2 on the same input.
    /// </summary>
    public void Act_1()
    {
        if (TimerPause && !TimerPause_State)
        {
            StartCoroutine(TimerPause_Corut());
        }
        if (ParticlePlay)
        {
            ParticleSystemDust.Play();
            ParticlePlay = false;
            ParticleSound.Play();
        }
        if (BoxColliderOff)
        {
            StartCoroutine(Pause_CarDoor());
        }
        if (CloseID == 2 && !Do_Controller.Player_Controller.InventarController.Items_Quest[1] && TalkDetector)
        {
            Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(4);
            TalkDetector = false;
        }
        if (CloseID == 2 && Do_Controller.Player_Controller.InventarController.Items_Quest[1])
        {
            CloseID = 0;
        }
    }
    public void Act_2()
    {
        if (TimerPause && !TimerPause_State)
        {
            StartCoroutine(TimerPause_Corut());
        }
        // While frozen (CanCloseSound false), a press plays the board's closed sound.
        if (FreeseInUpdate_WoodDoska && !CanCloseSound)
        {
            SoundClosed_ifDoska.Play();
        }
        if (CloseID >= 1)
        {
            ItIsClose();
        }
        if (CloseID == 4)
        {
            // CloseID 4 runs ItIsClose and then this animation.
            Door_Close_Anim();
        }
        if (CloseID <= 0)
        {
            if (DoorVariant == 0)
            {
                if (!FreeseInUpdate_WoodDoska)
                {
                    OpenCloseAct();
                }
                // A frozen (kinematic) board door does not move. It plays the locked sound
                // instead, unless that source is already playing.
                if (FreeseInUpdate_WoodDoska)
                {
                    if (!DoorRigid.isKinematic)
                    {
                        OpenCloseAct();
                    }
                    if (DoorRigid.isKinematic && !Sound_OpenClose.isPlaying)
                    {
                        Sound_OpenClose.clip = ItIsClose_Sound;
                        Sound_OpenClose.Play();
                    }
                }
            }
            if (DoorVariant == 1)
            {
                OpenAct();
                gameObject.tag = "Untagged";
            }
        }
    }
    /// <summary>
    /// Pins the door and also mutes CloseSound until DoorFreeze_Off restores it.
    /// </summary>
    public void DoorFreeze()
    {
        DoorRigid.isKinematic = true;
        DoorRigid.useGravity = false;
        CanCloseSound = false;
        CanCloseSoundAct = false;
    }
    public void DoorFreeze_Off()
    {
        DoorRigid.isKinematic = false;
        DoorRigid.useGravity = true;
        if (!CanCloseSoundAct)
        {
            StartCoroutine(CanCloseSound_On());
            CanCloseSoundAct = true;
        }
    }
    private IEnumerator CanCloseSound_On()
    {
        yield return new WaitForSeconds(0.5f);
        CanCloseSound = true;
    }
    private IEnumerator Pause_CarDoor()
    {
        DoorPause = true;
        yield return new WaitForSeconds(1f);
        DoorPause = false;
    }
    private IEnumerator FreeseTimerOn()
    {
        yield return new WaitForSeconds(1f);
        FreeseTimer = true;
    }
    /// <summary>
    /// Runs the angle snapping, the freeze modes, the timed checks and finally the input, in that
    /// order. The input part is skipped when KeyManager is missing.
    /// </summary>
    private void Update()
    {
        if (DoorTransformStrahovkaDebug)
        {
            Debug.Log("Door Rotat" + Trans.localEulerAngles.z);
        }
        if (DoorTransformStrahovka && StrahovkaUpdate)
        {
            if (Trans.localEulerAngles.z <= DoorClose_Diap.y && Trans.localEulerAngles.z >= DoorClose_Diap.x)
            {
                Trans.localEulerAngles = new Vector3(Trans.localEulerAngles.x, Trans.localEulerAngles.y, DoorClose_Ref);
                DoorRigid.Sleep();
            }
            if (Trans.localEulerAngles.z <= DoorOpen_Diap.x && Trans.localEulerAngles.z >= DoorOpen_Diap.y)
            {
                Trans.localEulerAngles = new Vector3(Trans.localEulerAngles.x, Trans.localEulerAngles.y, DoorOpen_Ref);
                DoorRigid.Sleep();
            }
        }
        if (FreeseInUpdate_ByTag && FreeseTimer && Trans)
        {
            // && binds tighter than ||, so this reads as (Subject and CloseID 0) or (DinamicDoor
            // and CloseID 0).
            if (gameObject.tag == "Subject" && CloseID == 0 || gameObject.tag == "DinamicDoor" && CloseID == 0)
            {
                DoorFreeze_Off();
            }
            else if (Trans.localEulerAngles.z <= DoorClosePredel.x && Trans.localEulerAngles.z >= DoorClosePredel.y)
            {
                DoorFreeze();
            }
        }
        if (FreeseInUpdate_WoodDoska && FreeseTimer && Trans)
        {
            if (!DoskaState.isTrigger || DoorHardOpen)
            {
                if (DoorHardOpen && CloseID != 0)
                {
                    CloseID = 0;
                }
                DoorFreeze_Off();
            }
            else if (Trans.localEulerAngles.z <= DoorClosePredel.x && Trans.localEulerAngles.z >= DoorClosePredel.y)
            {
                DoorFreeze();
            }
        }
        Timer -= Time.deltaTime;
        if (Timer <= 0f)
        {
            Check_Occlusion_AndSound();
            Timer = 0.2f;
        }
        // Auto-close starts only after Check_Occlusion_AndSound has found the player transform.
        if (PlayerTR && AutoClose >= 0.1f)
        {
            Timer_AutoClose -= Time.deltaTime;
            if (Timer_AutoClose <= 0f)
            {
                AutoCloseFunc();
                Timer_AutoClose = 0.5f;
            }
        }
        if (!KeyManager)
        {
            return;
        }
        // Legacy input: the Enter button or key fires both blocks on the same press, so Act_1 runs
        // and then Act_2.
        if (!KeyManager.NewGamepadInput)
        {
            if (Control)
            {
                if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey))
                {
                    if (Check_MenuPause())
                    {
                        Act_1();
                    }
                }
            }
            if (Control && (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey)) && Check_MenuPause())
            {
                Act_2();
                return;
            }
        }
        else if (Control)
        {
            // New-gamepad path: only the Enter key is checked here, and DoorPause suppresses it.
            if (Input.GetKeyDown(KeyManager.EnterKey) && !DoorPause && Check_MenuPause())
            {
                Act_1();
                Act_2();
            }
            // The old gamepad manager or the new input action, depending on New_Input_Mode.
            // UseButtonState makes a held button act only on its first frame.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
            {
                if (!UseButtonState && !DoorPause && Check_MenuPause())
                {
                    Act_1();
                    Act_2();
                }
                UseButtonState = true;
            }
            else
            {
                UseButtonState = false;
            }
        }
    }
    /// <summary>
    /// Returns false when KeyManager or its menu is missing, or when the menu is open or the game
    /// is paused. This blocks all door input.
    /// </summary>
    public bool Check_MenuPause()
    {
        if (!KeyManager || !KeyManager.Menu_Script || KeyManager.Menu_Script.Menu_On || KeyManager.Menu_Script.PauseAct)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Runs the scripted action chosen by ActID, then resets it to -1 so it runs only once. The
    /// `!(x &gt;= 0)` test also stops NaN.
    /// </summary>
    public void ActionGO()
    {
        if (!(ActID >= 0f))
        {
            return;
        }
        if (ActID == 0f)
        {
            GO[0].GetComponent<Action_Trigger>().DoorCloseCorut_Start();
            ActID = -1f;
        }
        if (ActID == 1f)
        {
            Player_Controller.CutSceneController.Music[2].Play();
            Player_Controller.CutSceneController.Music[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
            GO[0].SetActive(true);
            ActID = -1f;
        }
        if (ActID == 2f)
        {
            gameObject.tag = "DinamicDoor";
            Player_Controller.CutSceneController.Gram_End();
            gameObject.GetComponent<BoxCollider>().enabled = false;
            ActID = -1f;
        }
        if (ActID == 3f)
        {
            GO[0].SetActive(false);
            ActID = -1f;
        }
        if (ActID == 4f)
        {
            Player_Controller.InventarController.Dron_Autooff();
            Player_Controller.CutSceneController.ComeHome(1f);
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Player_Controller.CutSceneController.Music[14].Play();
            gameObject.tag = "DinamicDoor";
            Player_Controller.InventarController.Tasks_Main_State[16] = 0;
            ActID = -1f;
        }
        if (ActID == 5f)
        {
            Player_Controller.CutSceneController.Elements_Act[66].SetActive(value: true);
            ActID = -1f;
        }
        if (ActID == 6f)
        {
            Player_Controller.CanKashel = false;
            ActID = -1f;
        }
    }
    /// <summary>
    /// Sets the open state and torque directly, with no sound, no animator and no OpenInvert check.
    /// </summary>
    public void YashikOpenFast()
    {
        OpenBool = true;
        Open = 1;
        Constant_Force.relativeTorque = -DoorSpeed;
    }
    /// <summary>
    /// Derives OpenBool from Open and then flips it. For example, Open 1 gives OpenBool true, which
    /// flips to false, so the door gets the closing torque and Open becomes 0. ActionGO runs first,
    /// on every toggle.
    /// </summary>
    public void OpenCloseAct()
    {
        ActionGO();
        if (Open == 0)
        {
            OpenBool = false;
        }
        if (Open == 1)
        {
            OpenBool = true;
        }
        OpenBool = !OpenBool;
        if (OpenBool)
        {
            Open = 1;
            Constant_Force.relativeTorque = -DoorSpeed;
            if ((bool)AnimComp)
            {
                if (CloseIdleOff)
                {
                    AnimComp.SetBool("CloseIdle", value: false);
                }
                AnimComp.SetBool("Open", value: true);
                if (TagNull_WhenAnim)
                {
                    gameObject.tag = "Untagged";
                }
            }
            if (OpenInvert)
            {
                Constant_Force.relativeTorque = DoorSpeed;
            }
            // Tasks 5 advances only on a GarageDoor; every other positive value advances on any
            // door.
            if (Tasks >= 1 && (Tasks != 5 || (Tasks == 5 && GarageDoor)))
            {
                Player_Controller.InventarController.Tasks_Main_State[Tasks - 1] = 0;
                Player_Controller.InventarController.Tasks_Main_State[Tasks] = 1;
                Tasks = -1;
                if ((bool)Base_Door_Other)
                {
                    Base_Door_Other.Tasks = -1;
                }
            }
            if (ColliderOffMode)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            OpenSound();
        }
        if (!OpenBool)
        {
            Open = 0;
            Constant_Force.relativeTorque = DoorSpeed;
            if ((bool)AnimComp)
            {
                AnimComp.SetBool("Open", value: false);
            }
            if (OpenInvert)
            {
                Constant_Force.relativeTorque = -DoorSpeed;
            }
            CloseScript_Play();
        }
        // Runs for both directions, unlike ColliderOffMode.
        if (ColliderOff)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        if ((bool)Base_Door_Other)
        {
            Base_Door_Other.Open = Open;
            Base_Door_Other.OpenBool = OpenBool;
        }
    }
    /// <summary>
    /// Open-only path that leaves the torque alone, so any motion comes from the animator.
    /// </summary>
    public void OpenAct()
    {
        OpenBool = true;
        Open = 1;
        if (TagNull)
        {
            gameObject.tag = "Untagged";
        }
        if ((bool)AnimComp)
        {
            AnimComp.SetBool("Open", value: true);
        }
        OpenSound();
        if (Tasks >= 1 && (Tasks != 5 || (Tasks == 5 && GarageDoor)))
        {
            Player_Controller.InventarController.Tasks_Main_State[Tasks - 1] = 0;
            Player_Controller.InventarController.Tasks_Main_State[Tasks] = 1;
            Tasks = -1;
            if ((bool)Base_Door_Other)
            {
                Base_Door_Other.Tasks = -1;
            }
        }
        if (ColliderOff)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void On()
    {
        Control = true;
    }
    public void Off()
    {
        Control = false;
    }
    /// <summary>
    /// Marks the door closed when the quaternion z lies inside CloseInterval and updates the portal
    /// to match. It also looks up Scene_Loaded by name on each tick until found, and from it the
    /// player transform.
    /// </summary>
    public void Check_Occlusion_AndSound()
    {
        if ((bool)OcclusPortal)
        {
            Rot = Trans.localRotation.z;
            if ((Trans.localRotation.z >= CloseInterval.x && Trans.localRotation.z <= CloseInterval.y) || (Trans.localRotation.z <= CloseInterval.x && Trans.localRotation.z >= CloseInterval.y))
            {
                if ((bool)OcclusPortal)
                {
                    OcclusPortal.open = false;
                }
                DoorClose = true;
            }
            else
            {
                if ((bool)OcclusPortal)
                {
                    OcclusPortal.open = true;
                }
                DoorClose = false;
            }
        }
        if (!Scene_Loaded && (bool)GameObject.Find("Scene_Loaded"))
        {
            Scene_Loaded = GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>();
        }
        if (!PlayerTR && (bool)Scene_Loaded && (bool)Scene_Loaded.Player_TR)
        {
            PlayerTR = Scene_Loaded.Player_TR;
        }
    }
    /// <summary>
    /// Opening torque scaled by DoorSpeed_Enemy, which is 4 inside the OpenDoor_Enemy window and 1
    /// otherwise.
    /// </summary>
    public void OpenDoor_State()
    {
        OpenSound();
        Open = 1;
        OpenBool = true;
        Constant_Force.relativeTorque = -DoorSpeed * DoorSpeed_Enemy;
        if (OpenInvert)
        {
            Constant_Force.relativeTorque = DoorSpeed * DoorSpeed_Enemy;
        }
    }
    public void OpenDoor_Enemy()
    {
        StartCoroutine(OpenDoor_Enemy_Corut());
    }
    /// <summary>
    /// The BoxCollider is disabled for the two seconds in which the faster torque applies.
    /// </summary>
    private IEnumerator OpenDoor_Enemy_Corut()
    {
        DoorSpeed_Enemy = 4f;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(2f);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        DoorSpeed_Enemy = 1f;
    }
    /// <summary>
    /// Snaps the pose and the animator to the stored Open value. Open values other than 0 or 1
    /// change nothing here except what is copied to the linked door.
    /// </summary>
    public void LoadState()
    {
        if (Open == 1)
        {
            OpenBool = true;
            if ((bool)Constant_Force)
            {
                Constant_Force.relativeTorque = -DoorSpeed;
                if (OpenInvert)
                {
                    Constant_Force.relativeTorque = DoorSpeed;
                }
            }
            if ((bool)AnimComp)
            {
                AnimComp.SetBool("Open", value: true);
            }
            gameObject.transform.localEulerAngles = OpenRot_Vec;
        }
        if (Open == 0)
        {
            OpenBool = false;
            if ((bool)Constant_Force)
            {
                Constant_Force.relativeTorque = DoorSpeed;
                if (OpenInvert)
                {
                    Constant_Force.relativeTorque = -DoorSpeed;
                }
            }
            gameObject.transform.localEulerAngles = CloseRotVec;
            if ((bool)AnimComp)
            {
                AnimComp.SetBool("Open", value: false);
            }
        }
        if ((bool)Base_Door_Other)
        {
            Base_Door_Other.Open = Open;
            Base_Door_Other.OpenBool = OpenBool;
        }
    }
    /// <summary>
    /// Sets only the torque, so the door swings to its saved state under physics instead of
    /// snapping.
    /// </summary>
    public void LoadState_Slow()
    {
        if (Open == 1)
        {
            OpenBool = true;
            Constant_Force.relativeTorque = -DoorSpeed;
            if (OpenInvert)
            {
                Constant_Force.relativeTorque = DoorSpeed;
            }
        }
        if (Open == 0)
        {
            OpenBool = false;
            Constant_Force.relativeTorque = DoorSpeed;
            if (OpenInvert)
            {
                Constant_Force.relativeTorque = -DoorSpeed;
            }
        }
    }
    /// <summary>
    /// For example, with AutoClose 5 and the player 6 units away, an open door gets Open 0 and the
    /// closing torque.
    /// </summary>
    public void AutoCloseFunc()
    {
        if ((Open == 1 || OpenBool) && Vector3.Distance(PlayerTR.position, base.transform.position) >= AutoClose)
        {
            Open = 0;
            LoadState_Slow();
        }
    }
    /// <summary>
    /// With CloseID 4 and Subtitles 2, the partner line plays once.
    /// </summary>
    public void Door_Close_Anim()
    {
        AnimComp.SetTrigger("ItsClose");
        if (CloseID == 4 && Subtitles == 2)
        {
            if (Do_Controller.Player_Controller.InventarController.Items_Quest[2])
            {
                Subtitles_ID = 35;
            }
            Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(Subtitles_ID);
            Subtitles = 0;
        }
    }
    /// <summary>
    /// Opens through the animator only and clears the lock, with no torque and no sound.
    /// </summary>
    public void BaseVorotaOpen()
    {
        CloseID = 0;
        OpenBool = true;
        Open = 1;
        AnimComp.SetBool("Open", value: true);
    }
    /// <summary>
    /// Plays only for Untagged colliders, and only after the two-second mute has ended.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (CollisionSound && other.collider.tag == "Untagged" && CanSound)
        {
            CollisionSound_Play();
        }
    }
    public void CollisionSound_Play()
    {
        if (CollisionSound_Source.gameObject.activeSelf)
        {
            CollisionSound_Source.Play();
        }
    }
    /// <summary>
    /// Uses the clip index picked in Awake with a fresh random pitch each time.
    /// </summary>
    public void OpenSound()
    {
        if (CanSound)
        {
            Sound_OpenClose.pitch = Random.Range(Sound_Open_Pitch, Sound_Open_Pitch + 0.2f);
            Sound_OpenClose.clip = Sound_Open_Clip[Sound_Open_Clip_ID];
            Sound_OpenClose.Play();
        }
    }
    public void CloseSound()
    {
        if (CanSound && CanCloseSound)
        {
            Sound_OpenClose.pitch = Random.Range(Sound_Close_Pitch, Sound_Close_Pitch + 0.2f);
            Sound_OpenClose.clip = Sound_Close_Clip[Sound_Close_Clip_ID];
            if (Sound_OpenClose.gameObject.activeInHierarchy)
            {
                Sound_OpenClose.Play();
            }
        }
    }
    public void CloseScript_Play()
    {
        if ((bool)Sound_CloseScript && CanSound)
        {
            Sound_CloseScript.Play();
        }
    }
    /// <summary>
    /// Feedback for a press on a locked door. With CloseID 5 and Items_Quest[3] held, it consumes
    /// the item and unlocks instead of playing the locked sound.
    /// </summary>
    public void ItIsClose()
    {
        if (Subtitles_Zaklinilo == 1)
        {
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind_Start(15);
            Subtitles_Zaklinilo = 0;
        }
        if ((CloseID != 5 || (CloseID == 5 && !Do_Controller.Player_Controller.InventarController.Items_Quest[3])) && !Sound_OpenClose.isPlaying)
        {
            Sound_OpenClose.clip = ItIsClose_Sound;
            Sound_OpenClose.Play();
        }
        // The item is consumed here. DoorUnLock keeps CloseID at 1 for one second, so a press
        // during the key animation still counts as locked.
        if (CloseID == 5 && Do_Controller.Player_Controller.InventarController.Items_Quest[3])
        {
            StartCoroutine(DoorUnLock());
            Do_Controller.Player_Controller.InventarController.Items_Quest[3] = false;
            Subtitles = 0;
        }
        if (CloseID == 5 && Subtitles == 2)
        {
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind_Start(Subtitles_ID);
            Subtitles = 0;
        }
        if (CloseID == 6 && Subtitles == 2)
        {
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind_Start(Subtitles_ID);
            Subtitles = 0;
        }
        if (Subtitles == 15)
        {
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind_Start(14);
            if (DoorContainerComment)
            {
                StartCoroutine(DoorContainerComment_Play());
                DoorContainerComment = false;
            }
            Subtitles = 0;
        }
    }
    private IEnumerator DoorContainerComment_Play()
    {
        yield return new WaitForSeconds(5f);
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind_Start(15);
    }
    /// <summary>
    /// After one second CloseID becomes 0, so the next Act_2 toggles the door.
    /// </summary>
    private IEnumerator DoorUnLock()
    {
        if (KeyAnim)
        {
            GO[0].SetActive(value: true);
        }
        if ((bool)KeyAnimationGO)
        {
            KeyAnimationGO.SetActive(true);
        }
        CloseID = 1;
        Unlock_Sound_Play();
        yield return wfs_1;
        CloseID = 0;
        yield return new WaitForSeconds(0.5f);
    }
    public void Unlock_Sound_Play()
    {
        Sound_OpenClose.clip = Unlock_Sound;
        Sound_OpenClose.Play();
    }
    /// <summary>
    /// After 1.2 seconds the tag is always set to "Subject", whatever it was before.
    /// </summary>
    private IEnumerator TimerPause_Corut()
    {
        gameObject.tag = "Untagged";
        TimerPause_State = true;
        yield return wfs_2;
        gameObject.tag = "Subject";
        TimerPause_State = false;
    }
}
