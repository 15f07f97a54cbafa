/*
 * Runs the player's per-frame logic. It takes input from one of three sources, chosen by
 * KeyManager flags: legacy Input axes and keys, GamePad_Manager, or the controlsNew action maps.
 * That input drives the hand and camera animators, aiming FOV, on-screen progress bars, attacks,
 * blocking, Uzi fire, hand sway, throttled raycasts, crouch and run state, and finally
 * CharacterController movement, jumping, landing and gravity. Gamepad buttons that should act once
 * per press use a bool latch that is set while held and cleared on release. Several costly updates
 * run on countdown timers rather than every frame, and the landing logic depends on FlyTime having
 * been accumulated by the airborne branch earlier in the same frame.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Unity calls this once per frame. Most smoothing here is Mathf.Lerp(current, target,
    /// Time.deltaTime * k), which closes roughly k * deltaTime of the remaining gap each frame, so
    /// a larger k gives a faster response. At 60 fps, k = 6 closes about 10% of the gap per frame.
    /// </summary>
    private void Update()
    {
        // Both triggers default to 0, so when the new input mode is off or controlsNew is null,
        // every later ">= 0.5f" test on them fails. LeftTriggerAction is fed by the PlayerAttack
        // action and later drives attacks and Uzi fire. RightTriggerAction is fed by PlayerBlock
        // and later drives aiming, blocking and autotarget.
        float LeftTriggerAction = 0;
        float RightTriggerAction = 0;

        if (KeyManager.New_Input_Mode && controlsNew != null)
        {
            LeftTriggerAction = controlsNew.PlayerActions.PlayerAttack.ReadValue<float>();
            RightTriggerAction = controlsNew.PlayerActions.PlayerBlock.ReadValue<float>();
        }
        
        // hitObjects is emptied at the start of every frame, so it only holds entries added after
        // this point in the current frame.
        hitObjects.Clear();

        
        // MagnetGOUpdate runs only while both PhysicGO_RB and PhysicGO_Magnet are set, the same
        // pair of conditions that gates the held-object code further down.
        if (PhysicGO_RB && PhysicGO_Magnet)
        {
            MagnetGOUpdate();
        }
        if(InventarController.ToolState && !InventarController.PlayerBusy)
        {
            // The idle blend drifts towards 0.25 while ToolIdle_Uni3 is on and the hands are
            // unobstructed, and towards 0.167 otherwise. With a rate of deltaTime * 0.5, a 60 fps
            // frame covers under 1% of the 0.083 gap, so the change takes several seconds.
            if (ToolIdle_Uni3 && !HandsPregrada && !ToolPregradaRight)
            {
                ToolIdle_Uni3_Blend = Mathf.Lerp(ToolIdle_Uni3_Blend, 0.25f, Time.deltaTime * 0.5f);
            }
            else
            {
                ToolIdle_Uni3_Blend = Mathf.Lerp(ToolIdle_Uni3_Blend, 0.167f, Time.deltaTime * 0.5f);
            }
            HandsAnimator.SetFloat("ToolIdle_Blend", ToolIdle_Uni3_Blend);
        }

        // Attack
        if (InventarController.ToolState && !InventarController.PlayerBusy)
        {
            // включение
            Attack_Press_Lerp = Mathf.Lerp(Attack_Press_Lerp, Attack_Press * 0.6f, Time.deltaTime);
            // Layer 1's weight chases Attack_Press * 0.6. A fully charged press of 1 therefore
            // settles near 0.6, never a full weight of 1.
            HandsGlobalAnim.SetLayerWeight(1, Attack_Press_Lerp);
        }

        // выключение
        if (!InventarController.ToolState || InventarController.ToolState && InventarController.PlayerBusy) 
        {
            if (Attack_Press_Lerp >= 0.1f)
            {
                Attack_Press_Lerp -= Time.deltaTime;
                HandsGlobalAnim.SetLayerWeight(1, Attack_Press_Lerp);
            }
        }
        if (Player_Reflect) // рефлектор кинетики
        {
            // While reflecting, the controller gets this extra Move along Player_Reflect_Vector at
            // 1.2 times its length per second, on top of the normal Move later in the frame.
            controller.Move(Player_Reflect_Vector * Time.deltaTime* 1.2f);
            // FlyTime shrinks here at 1.5 per second only while the measured vertical speed is -5
            // or higher. Together with the +deltaTime the airborne branch adds later, FlyTime
            // falls by about 0.5 per second net during a slow reflect flight, which keeps it under
            // the landing thresholds checked further down.
            if(Speed_ForJump>=-5)
            {
                if (FlyTime >= 0.01f)
                {
                    FlyTime -= Time.deltaTime * 1.5f;
                }
                // Clamps the remainder to exactly 0 once it reaches 0.01 or less, so the decrement
                // above can never leave FlyTime negative.
                if (FlyTime <= 0.01f)
                {
                    FlyTime = 0;
                }
            }
            // TimerReflective measures how long the current reflect has lasted. The else branch
            // zeroes it only when it is nonzero, so it starts from 0 on the next reflect.
            TimerReflective += Time.deltaTime;
        }
        else if (TimerReflective != 0)
        {
            TimerReflective = 0;
        }
        // DronePush is called every frame for as long as _DronPush is set, so it must handle being
        // repeated.
        if(_DronPush) // запуск
        {
            DronePush();
        }
        // Zahvat_QTE_Button is polled every frame while Zahvat is set.
        if(Zahvat)//захват
        {
            Zahvat_QTE_Button();
        }
        
        // This timer uses unscaledDeltaTime, so it keeps counting when Time.timeScale is slowed or
        // 0. Both secondary updates run about five times per real second, whatever the frame rate.
        VFX_Update -= Time.unscaledDeltaTime;
        if(VFX_Update<=0)
        {
            VFX_Update_Func();
            Vtorostepennye_Updates();
            VFX_Update = 0.2f;
        }
       
        // Restart has to be held. RestartProgress runs on every frame the confirm input is down,
        // and any frame without it resets RestartGlow to empty, so progress never carries over
        // from an earlier press.
        if (Restart_Game_Menu.activeSelf&&CanRestart)
        {
            RestartButtonSet();
            // Precedence groups this as (legacy mode and (system gamepad button or Enter)) or (new
            // mode and (EnterAct or Enter)). The Enter key therefore works in both modes.
            if (KeyManager.New_Input_Mode == false && (GamePad_Manager.GetButton(KeyManager.GP_UseButton_Syst, PlayerIndex.One) || Input.GetKey(KeyManager.EnterKey)) || KeyManager.New_Input_Mode && (controlsNew != null && controlsNew.Menu_System.EnterAct.IsPressed() || Input.GetKey(KeyManager.EnterKey)))
            {
                RestartProgress();
            }
            else
            {
                RestartGlow.fillAmount = 0;
            }
        }
        if(ActFireBlock.activeSelf)
        {
            ActFire_Button_Set();
        }
        if(E_Button_Block.activeSelf)
        {
            // The key label is rebuilt every frame while the prompt is visible, so a rebound Enter
            // key shows at once.
            E_Button_Text_Str = KeyManager.GetKeyName(KeyManager.EnterKey.ToString(),1);
            E_Button_Set();

            // Only the upper end is clamped at 30. A negative ShkalaProgress would pass straight
            // into the height.
            if (ShkalaProgress >= 30)
            {
                ShkalaProgress = 30;
            }
            ShkalaCash = E_Button_Shkala.localPosition;
            // The bar's height equals the progress, and its y is shifted by half of the missing
            // part. Progress 10 gives height 10 and y -10; progress 30 gives height 30 and y 0. A
            // centre-pivoted bar therefore grows upward from a fixed lower edge at -15.
            ShkalaCash.y = (30 - ShkalaProgress) * -0.5f;
            // The current width is copied back unchanged, so only the height is driven by
            // progress.
            ShkalaRectCash.x = E_Button_Shkala.rect.width;
            ShkalaRectCash.y = ShkalaProgress;
            E_Button_Shkala.sizeDelta = ShkalaRectCash;
            E_Button_Shkala.localPosition = ShkalaCash;
        }
        if (ShkalaQTE_Block.activeSelf)
        {
            
            if (ShkalaQTEProgress >= 30)
            {
                ShkalaQTEProgress = 30;
            }
            ShkalaQTECash = ShkalaQTERect.localPosition;
            // This is the horizontal version of the bar above. Progress 20 gives width 20 and x
            // -5, so with a centre pivot the left edge stays at -15 while the bar grows to the
            // right.
            ShkalaQTECash.x =(30 - ShkalaQTEProgress)*-0.5f;
            ShkalaQTERectCash.y = ShkalaQTERect.rect.height;
            ShkalaQTERectCash.x = ShkalaQTEProgress;
            ShkalaQTERect.sizeDelta = ShkalaQTERectCash;
            ShkalaQTERect.localPosition = ShkalaQTECash;
            Shkala_Button_Set();
        }
        // While player control is off and a pose target exists, the player glides towards the
        // target at a rate of 2 * PoseLerpSpeed per second on each axis.
        if(!PlayerPoseControl&&PlayerPoseTarget)
        {
            // Without Y control, the target height is raised by half of PersHeightRef_Tool. With Y
            // control, the player lands exactly on the target's y.
            if(PlayerPose_Y_Control == false)
            {
                PlayerTR.position = new Vector3(Mathf.Lerp(PlayerTR.position.x, PlayerPoseTarget.position.x, Time.deltaTime * 2 * PoseLerpSpeed),
                Mathf.Lerp(PlayerTR.position.y, PlayerPoseTarget.position.y + (PersHeightRef_Tool * 0.5f), Time.deltaTime * 2 * PoseLerpSpeed),
                Mathf.Lerp(PlayerTR.position.z, PlayerPoseTarget.position.z, Time.deltaTime * 2 * PoseLerpSpeed));
            }
            if (PlayerPose_Y_Control == true)
            {
                PlayerTR.position = new Vector3(Mathf.Lerp(PlayerTR.position.x, PlayerPoseTarget.position.x, Time.deltaTime * 2 * PoseLerpSpeed),
                Mathf.Lerp(PlayerTR.position.y, PlayerPoseTarget.position.y, Time.deltaTime * 2 * PoseLerpSpeed),
                Mathf.Lerp(PlayerTR.position.z, PlayerPoseTarget.position.z, Time.deltaTime * 2 * PoseLerpSpeed));
            }
        }
        // In photo mode the whole aim, FOV and blur block is skipped, so the FOV keeps whatever
        // value it had.
        if (!Photomode_Mode)
        {
            if (InventarController.GunState || InventarController.UziState)
            {
                if (CameraControl && !InventarController.PlayerBusy && !Menu_Script.CutSceneOn && !Menu_Script.Menu_On)
                {
                    // For the mouse this reacts only on the frame the button goes down. For either
                    // trigger it is a held test, so AnimatorCamera is disabled again on every
                    // frame the trigger stays past 0.5.
                    if (Input.GetKeyDown(KeyManager.RightMouse) || (KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse) || (KeyManager.New_Input_Mode && RightTriggerAction >= 0.5f && KeyManager.GamepadCanUse))
                    {
                        AnimatorCamera.enabled = false;
                    }
                    if (Input.GetKey(KeyManager.RightMouse) || (KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.LT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse) ||( KeyManager.New_Input_Mode && RightTriggerAction >= 0.5f && KeyManager.GamepadCanUse))
                    {
                        // Aiming pulls the FOV towards FOV_FromMenu / 1.4 (for example 70 becomes
                        // 50) at rate 9. Releasing returns it to FOV_Ref at rate 5, and the
                        // blocked or unarmed branches return it at a slower 1.5.
                        PlayerCamera.fieldOfView = Mathf.Lerp(PlayerCamera.fieldOfView, FOV_FromMenu / 1.4f, (Time.deltaTime) * 9);

                        // gunPricelSet and uziPricelSet mirror the animator bools, so SetBool is
                        // called only when the state changes, not on every frame.
                        if (InventarController.GunState && !gunPricelSet)
                        {
                            HandsGlobalAnim.SetBool("GunPricel", true);
                            gunPricelSet = true;
                        }
                        if (InventarController.UziState && !uziPricelSet)
                        {
                            HandsGlobalAnim.SetBool("UziPricel", true);
                            uziPricelSet = true;
                        }
                        if (FOV_Blur.activeSelf == false)
                        {
                            FOV_Blur.SetActive(true);
                        }
                        // Bullet_GUI_On and Bullet_GUI_Off are called every frame of their branch,
                        // not just on change.
                        Bullet_GUI_On();
                    }
                    else
                    {
                        PlayerCamera.fieldOfView = Mathf.Lerp(PlayerCamera.fieldOfView, FOV_Ref, (Time.deltaTime) * 5);

                        if (gunPricelSet)
                        {
                            HandsGlobalAnim.SetBool("GunPricel", false);
                            gunPricelSet = false;
                        }
                        if (uziPricelSet)
                        {
                            HandsGlobalAnim.SetBool("UziPricel", false);
                            uziPricelSet = false;
                        }
                        Bullet_GUI_Off();

                        if (FOV_Blur.activeSelf)
                        {
                            FOV_Blur.SetActive(false);
                        }
                    }
                }
                else
                {
                    // When the camera is uncontrolled, the player is busy, or a cutscene or menu
                    // is up, aiming is cancelled the same way as on release, but the FOV recovers
                    // at the slower rate.
                    PlayerCamera.fieldOfView = Mathf.Lerp(PlayerCamera.fieldOfView, FOV_Ref, (Time.deltaTime * 1.5f));

                   
                    if (gunPricelSet)
                    {
                        HandsGlobalAnim.SetBool("GunPricel", false);
                        gunPricelSet = false;
                    }
                    if (uziPricelSet)
                    {
                        HandsGlobalAnim.SetBool("UziPricel", false);
                        uziPricelSet = false;
                    }
                    if (FOV_Blur.activeSelf)
                    {
                        FOV_Blur.SetActive(false);
                    }
                }
            }
            else
            {
                // With neither gun nor Uzi equipped, any leftover aim state is cleared so that
                // switching weapons cannot leave the animator in an aiming pose.
                PlayerCamera.fieldOfView = Mathf.Lerp(PlayerCamera.fieldOfView, FOV_Ref, (Time.deltaTime *1.5f));


                if (gunPricelSet)
                {
                    HandsGlobalAnim.SetBool("GunPricel", false);
                    gunPricelSet = false;
                }
                if (uziPricelSet)
                {
                    HandsGlobalAnim.SetBool("UziPricel", false);
                    uziPricelSet = false;
                }
                if (FOV_Blur.activeSelf)
                {
                    FOV_Blur.SetActive(false);
                }
            }
        }


        // Taking snow is a hold action. TakeSnowFunc runs on each frame the use input is down, and
        // the fill image resets to 0 on the first frame it is not.
        if (Snow_GUI.activeSelf)
        {
            if(KeyManager.NewGamepadInput == false)
            {
                if (Input.GetButton(KeyManager.Enter) || Input.GetKey(KeyManager.EnterKey))
                {
                    TakeSnowFunc();
                }
                else
                {
                    Snow_GUI_Image.fillAmount = 0;
                }
            }
            else
            {
                // Precedence groups this as (legacy mode and use button) or Enter or (new mode and
                // (PlayerUse or Enter)). The Enter key works whatever the mode.
                if (KeyManager.New_Input_Mode==false && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) || Input.GetKey(KeyManager.EnterKey) || (KeyManager.New_Input_Mode && (controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed() || Input.GetKey(KeyManager.EnterKey))))
                {
                    TakeSnowFunc();
                }
                else
                {
                    Snow_GUI_Image.fillAmount = 0;
                }
            }
        }

        // PlayerActionFunc must fire once per press. Keys use GetKeyDown for this, while gamepad
        // buttons report held state, so UseButtonState acts as a latch: it fires on the first held
        // frame and re-arms on release.
        if(KeyManager.NewGamepadInput==false)
        {
            if (Input.GetButtonDown(KeyManager.Enter) || Input.GetKeyDown(KeyManager.EnterKey))
            {
                PlayerActionFunc();
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyManager.EnterKey))
            {
                PlayerActionFunc();
            }
            
                // If Enter and the gamepad use button go down on the same frame, PlayerActionFunc
                // is called twice, once from each path.
                if (KeyManager.New_Input_Mode==false&& GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
                {
                    if (UseButtonState == false)
                    {
                        PlayerActionFunc();
                    }
                    UseButtonState = true;
                }
                else
                {
                    UseButtonState = false;
                }
            
        }        
        
        // While the held object floats with gravity off, it is pulled towards PhysicGO_Target. At
        // 60 fps a speed of 8 closes about 13% of the distance per frame, and 2 closes about 3%,
        // which is used while Magnet_Object_Collision reports contact.
        if (DoControllerGO&&PhysicGO_Magnet && PhysicGO_RB&&!PhysicGO_RB.useGravity)
        {
            if (PhysicGO_RB.gameObject.GetComponent<Magnet_Object_Collision>())
            {
                if (PhysicGO_RB.gameObject.GetComponent<Magnet_Object_Collision>().isColliding)
                {
                    RigidMagnetSpeed = 2;
                }
                else
                {
                    RigidMagnetSpeed = 8;
                }
            }
            else
            {
                RigidMagnetSpeed = 8;
            }
            PhysicGO_RB.gameObject.transform.position = Vector3.Lerp(PhysicGO_RB.gameObject.transform.position, PhysicGO_Target.position, Time.deltaTime * RigidMagnetSpeed);
            
            // These keep smoothed copies of the MouseLook input at rate 9 for as long as an object
            // is held.
            xMouseLerp = Mathf.Lerp(xMouseLerp, MouseLook.X_Input_Final, Time.deltaTime * 9);
            yMouseLerp = Mathf.Lerp(yMouseLerp, MouseLook.Y_Input_Final, Time.deltaTime * 9);
            RigidGO_Dist = Vector3.Distance(PhysicGO_RB.gameObject.transform.position, PhysicGO_Target.position);
            // Within 1 unit of the target, Sleep stops the rigidbody's simulation so the lerp
            // above can hold the object in place.
            if (RigidGO_Dist <= 1f)
            {
                
                PhysicGO_RB.Sleep();
            }
            // Torque about the camera's up axis follows the horizontal mouse axis, so the held
            // object spins as the view turns.
            PhysicGO_RB.AddTorque(CameraPose.transform.up * Input.GetAxis(KeyManager.Mouse_X) * Time.deltaTime*0.5f);

        }

        
        // The Uzi camera kick decays in two stages. The reference drops 3 per second until it is
        // under 0.01, and cam_Uzi_Shoot chases it at rate 8. A reference of 1 has faded after
        // about a third of a second, and the result is used as layer 2's weight.
        if (cam_Uzi_Shoot_Ref >= 0.01f)
        {
            cam_Uzi_Shoot_Ref -= Time.deltaTime * 3;
        }
        cam_Uzi_Shoot = Mathf.Lerp(cam_Uzi_Shoot, cam_Uzi_Shoot_Ref, Time.deltaTime * 8);
        CameraAnimator.SetLayerWeight(2, cam_Uzi_Shoot);//шаг 2

        // A mouse press fires the gun or Uzi once, unless HandsPregrada_Block is set. Held
        // automatic fire is handled separately further down.
        if (Input.GetKeyDown(KeyManager.LeftMouse) && Check_MenuPause()&&!Menu_Script.CutSceneOn && !InventarController.PlayerBusy && !Menu_Script.Photomode_GO.activeSelf)
        {
            if (InventarController.GunState || InventarController.UziState)
            {
                if(HandsPregrada_Block == false)
                {
                    AttackFunc(0);
                    Uzi_FirstShoot_Func();
                }
            }
        }

        // Releasing the mouse ends a tool or snow swing. An Attack_Press of 0.5 or more gives the
        // charged AttackFunc(1), anything lower gives AttackFunc(0). It is skipped while blocking,
        // because ToolBlock must be false.
        if (Input.GetKeyUp(KeyManager.LeftMouse) && Check_MenuPause() && !Menu_Script.CutSceneOn && !InventarController.PlayerBusy && !Menu_Script.Photomode_GO.activeSelf && HandsAnimator.GetBool("ToolBlock")==false)
        {
            if (InventarController.ToolState || (InventarController.SnowReady && InventarController.SnowComponents[0].activeSelf))
            {
                if (Attack_Press >= 0.5f)
                {
                    AttackFunc(1);
                }
                else
                {
                    AttackFunc(0);
                }
                // Zeroing Attack_Press after the swing means the next swing starts uncharged.
                Attack_Press = 0;
            }
            // The same release also shoots the magnet-held object, independent of the tool branch
            // above.
            if (PhysicGO_Magnet && PhysicGO_RB)
            {
                RigidShoot_Func();
            }
        }

        // While a tool is out and attack is held, SuperAttackFunc is called every frame. This is
        // the hold-to-charge path that runs before the release handlers.
        if (!Menu_Script.Menu_On&&!Menu_Script.CutSceneOn && !InventarController.PlayerBusy && InventarController.ToolState && HardAttack_Can && HandsAnimator.GetBool("ToolBlock") == false)
        {
            
                if (KeyManager.NewGamepadInput == false)
                {
                    if (Input.GetAxis(KeyManager.Attack_Gamepad) >= 0.5f || Input.GetKey(KeyManager.LeftMouse))
                    {
                        SuperAttackFunc();
                    }
                }
                else
                {
                // Unlike the legacy branch, the gamepad path also requires Check_MenuPause before
                // charging.
                if (KeyManager.New_Input_Mode== false && GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse || (KeyManager.New_Input_Mode && LeftTriggerAction >= 0.5f && KeyManager.GamepadCanUse) || Input.GetKey(KeyManager.LeftMouse))
                {
                    if(Check_MenuPause())
                    {
                        SuperAttackFunc();
                    }
                }
                }
            
        }

        // KeyManager.Attack_GamepadState is an edge latch. The shot fires on the first frame the
        // trigger passes 0.5, and the latch re-arms when the trigger drops below it.
        if (KeyManager.NewGamepadInput == false)
        {
            if (Input.GetAxis(KeyManager.Attack_Gamepad) >= 0.5f && !Menu_Script.Menu_On && !Menu_Script.CutSceneOn && !InventarController.PlayerBusy)
            {
                if (KeyManager.Attack_GamepadState == false)
                {
                    if (InventarController.GunState || InventarController.UziState)
                    {
                        AttackFunc(0);
                        Uzi_FirstShoot_Func();                        
                    }

                    KeyManager.Attack_GamepadState = true;
                }
            }
            else
            {
                KeyManager.Attack_GamepadState = false;
            }
        }
        else
        {
            // Legacy mode reads the RT axis and new mode reads the PlayerAttack value, and both
            // also need GamepadCanUse.
            if (KeyManager.New_Input_Mode==false&& (GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse) || (KeyManager.New_Input_Mode && LeftTriggerAction >= 0.5f && KeyManager.GamepadCanUse))
            {
                if(Check_MenuPause() && !Menu_Script.CutSceneOn && !InventarController.PlayerBusy && !Menu_Script.Photomode_GO.activeSelf)
                {
                    if (KeyManager.Attack_GamepadState == false)
                    {
                        if (InventarController.GunState || InventarController.UziState)
                        {
                            if (HandsPregrada_Block == false)
                            {
                                AttackFunc(0);
                                Uzi_FirstShoot_Func();
                            }                              
                        }

                        KeyManager.Attack_GamepadState = true;
                    }
                }
                else
                {
                    // If the trigger is held while paused, in a cutscene, busy or in photo mode,
                    // the latch is cleared rather than set. The shot then fires on the first frame
                    // those conditions end, without a fresh press.
                    KeyManager.Attack_GamepadState = false;
                }
            }
            else
            {
                KeyManager.Attack_GamepadState = false;
            }
        }


        
        // This mirrors the press latch for release. Attack_GamepadState_UP is set once the trigger
        // is at or below 0.5 and the release attack has been handled, and it is cleared whenever
        // the trigger goes above 0.5. The whole block is skipped while blocking.
        if (Check_MenuPause() && !Menu_Script.CutSceneOn && !InventarController.PlayerBusy && !Menu_Script.Photomode_GO.activeSelf && HandsAnimator.GetBool("ToolBlock") == false)
        {
            if (KeyManager.NewGamepadInput == false)
            {
                if (Input.GetAxis(KeyManager.Attack_Gamepad) <= 0.5f)
                {
                    if (!KeyManager.Attack_GamepadState_UP)
                    {
                        if (InventarController.ToolState || InventarController.SnowReady)
                        {
                            // The charge threshold matches the mouse release path: 0.5 or more
                            // gives a charged attack, and Attack_Press is then reset.
                            if (Attack_Press >= 0.5f)
                            {
                                AttackFunc(1);
                            }
                            else
                            {
                                AttackFunc(0);
                            }
                            Attack_Press = 0;
                        }

                        KeyManager.Attack_GamepadState_UP = true;
                    }
                }
                else
                {
                    KeyManager.Attack_GamepadState_UP = false;
                }
            }
            else
            {
                // This test also requires GamepadCanUse. While that is false the else branch keeps
                // the latch cleared, so a release is handled on the first frame it becomes true
                // again.
                if (KeyManager.New_Input_Mode==false&&(GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.One) <= 0.5f && KeyManager.GamepadCanUse )|| (KeyManager.New_Input_Mode && LeftTriggerAction <= 0.5f && KeyManager.GamepadCanUse))
                {
                    if (!KeyManager.Attack_GamepadState_UP)
                    {
                        if (InventarController.ToolState || (InventarController.SnowReady && InventarController.SnowComponents[0].activeSelf))
                        {
                            if (Attack_Press >= 0.5f)
                            {
                                AttackFunc(1);
                            }
                            else
                            {
                                AttackFunc(0);
                            }
                            Attack_Press = 0;
                        }
                        else
                        {
                            // With no tool or snow ready, releasing the trigger on this path
                            // shoots the magnet-held object instead.
                            if(PhysicGO_Magnet && PhysicGO_RB)
                            {
                                RigidShoot_Func();
                            }
                        }

                        KeyManager.Attack_GamepadState_UP = true;
                    }
                }
                else
                {
                    KeyManager.Attack_GamepadState_UP = false;
                }
            }
        }

        // ToolOffset rises at 3 per second while the tool is obstructed on the right, but only
        // while it is 0.9 or less. It can therefore stop anywhere from just above 0.9 up to 1, and
        // the clamp to 1 applies only if one step overshoots.
        if(InventarController.ToolState && ToolPregradaRight)
        {
            if(ToolOffset <= 0.9f)
            {
                ToolOffset += Time.deltaTime * 3;
                HandsAnimator.SetFloat("ToolOffset", ToolOffset);

                if(ToolOffset >= 1)
                {
                    ToolOffset = 1;
                    HandsAnimator.SetFloat("ToolOffset", ToolOffset);
                }
            }
        }
        else
        {
            // The return runs at 1 per second and only while the value is 0.02 or more, so it can
            // rest slightly above 0 (for example 0.03 - 0.0167 = 0.013). The snap to 0 only
            // catches values that reach 0 or below.
            if (ToolOffset >= 0.02f)
            {
                ToolOffset -= Time.deltaTime * 1;
                HandsAnimator.SetFloat("ToolOffset", ToolOffset);
            }

            if (ToolOffset <= 0.0f)
            {
                ToolOffset = 0;
                HandsAnimator.SetFloat("ToolOffset", ToolOffset);
            }
        }

        // Blocking starts once on entry, because the inner test requires ToolBlock to be false.
        // That frame plays the camera trigger and a sound, resets any attack and sets ToolBlock.
        // Releasing the input or failing the pause or menu check clears ToolBlock and plays
        // TakeItem.
        if (CanBlock && InventarController.ToolState)
        {
    
            if (Input.GetKey(KeyManager.RightMouse) || (KeyManager.New_Input_Mode == false &&GamePad_Manager.GetAxis(CAxis.LT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse) || (KeyManager.New_Input_Mode && RightTriggerAction >= 0.5f && KeyManager.GamepadCanUse))
            {
                if(Check_MenuPause() && !Menu_Script.Menu_On)
                {
                    if (!InventarController.PlayerBusy && CameraControl && controller.enabled && !Menu_Script.CutSceneOn && !HandsAnimator.GetBool("ToolBlock"))
                    {
                        CameraAnimator.SetTrigger("JumpSimple");
                        // One random value from 0.2 to 0.7 is passed twice, once raised by 0.7 (so
                        // 0.9 to 1.4), giving the block sound some per-use variation.
                        BlockRandom = Random.Range(0.2f, 0.7f);
                        Player_SoundController.Take_Item_Base_Off(0.7f + BlockRandom, BlockRandom);
                        ResetAttackState();
                        HandsAnimator.SetBool("ToolBlock", true);

                        ToolIdle_Uni3_Null();
                    }
                }
                else
                {
                    if (HandsAnimator.GetBool("ToolBlock"))
                    {
                        CameraAnimator.SetTrigger("TakeItem");
                        HandsAnimator.SetBool("ToolBlock", false);
                    }
                }
            }
            else
            {
                if (HandsAnimator.GetBool("ToolBlock"))
                {
                    CameraAnimator.SetTrigger("TakeItem");
                    HandsAnimator.SetBool("ToolBlock", false);
                }
            }
        }

        

        // Autotarget needs a gun or Uzi, the aim trigger held, the gamepad autotarget setting at
        // 1, not being in a car, and camera control. AutotargetRaycast then runs every 0.17 s
        // instead of every frame.
        if (InventarController.GunState || InventarController.UziState)
        {
            if (KeyManager.New_Input_Mode == false &&GamePad_Manager.GetAxis(CAxis.LT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse || (KeyManager.New_Input_Mode && RightTriggerAction >= 0.5f && KeyManager.GamepadCanUse))
            {

                if (Check_MenuPause() && Menu_Script.Gamepad_Autotarget == 1 && !InCar && CameraControl)
                {
                    CameraAutotargetUpdate -= Time.deltaTime;
                    if (CameraAutotargetUpdate <= 0)
                    {
                        AutotargetRaycast();
                        // A raycast that finds nothing leaves CameraAutotarget unchanged. Only the
                        // else branches below set it back to false.
                        if (CameraAutotarget_Target != null)
                        {
                            CameraAutotarget = true;
                        }
                        CameraAutotargetUpdate = 0.17f;
                    }

                }
                else
                {
                    CameraAutotarget = false;
                }
            }
            else
            {
                CameraAutotarget = false;
            }
        }
        else
        {
            CameraAutotarget = false;
        }
        // Automatic Uzi fire calls UziShootFunc on every held frame while bullets remain and
        // Uzi_AutomaticMode is 1. An empty magazine calls Uzi_AutoShoot_Stop instead, and so does
        // releasing the input in automatic mode.
        if(KeyManager.NewGamepadInput == false)
        {

            if (Input.GetKey(KeyManager.LeftMouse) || Input.GetAxis(KeyManager.Attack_Gamepad) >= 0.5f)
            {
                if (InventarController.UziState && !Menu_Script.Menu_On && !Menu_Script.CutSceneOn)
                {
                    if (InventarController.UziBullets >= 1)
                    {
                        if (InventarController.Uzi_AutomaticMode == 1)
                        {
                            UziShootFunc();
                        }
                    }
                    else
                    {
                        Uzi_AutoShoot_Stop();
                    }
                }
            }
            else
            {
                if (InventarController.Uzi_AutomaticMode == 1)
                {
                    Uzi_AutoShoot_Stop();
                }
            }
        }
        else
        {

            if (Input.GetKey(KeyManager.LeftMouse) || (KeyManager.New_Input_Mode == false && GamePad_Manager.GetAxis(CAxis.RT, PlayerIndex.One) >= 0.5f && KeyManager.GamepadCanUse)|| (KeyManager.New_Input_Mode && LeftTriggerAction >= 0.5f && KeyManager.GamepadCanUse))
            {
                if(Check_MenuPause())
                {
                    // The new-input path adds the photo mode and HandsPregrada_Block checks, and
                    // calls the stop routine whenever those conditions fail while the input is
                    // held.
                    if (InventarController.UziState && !Menu_Script.Menu_On && !Menu_Script.CutSceneOn && !Menu_Script.Photomode_GO.activeSelf && !HandsPregrada_Block)
                    {
                        if (InventarController.UziBullets >= 1)
                        {
                            if (InventarController.Uzi_AutomaticMode == 1)
                            {
                                UziShootFunc();
                            }
                        }
                        else
                        {
                            Uzi_AutoShoot_Stop();
                        }
                    }
                    else
                    {
                        Uzi_AutoShoot_Stop();
                    }
                }
                else
                {
                    if (InventarController.Uzi_AutomaticMode == 1)
                    {
                        Uzi_AutoShoot_Stop();
                    }
                }
            }
            else
            {
                if (InventarController.Uzi_AutomaticMode == 1)
                {
                    Uzi_AutoShoot_Stop();
                }
            }
        }



        // Sway sensitivity starts at 1. Drone camera fix or the book lowers it to 0.003, and an
        // aim bool that matches the equipped weapon lowers it to 0.01, which wins because it is
        // assigned later. With none of these it is 0.05. An aim bool without its weapon keeps it
        // at 1.
        if (CameraControl || InventarController.DronState || InBoat)
        {
            DronHandsSpeedMouse = 1;
            DronHandsSpeedGamepad = 1;
            if((InventarController.DronState && InventarController.DronCameraFix) || (InventarController.BookState||HandsGlobalAnim.GetBool("GunPricel")|| HandsGlobalAnim.GetBool("UziPricel")))
            {
                if ((InventarController.DronState && InventarController.DronCameraFix) || InventarController.BookState)
                {
                    DronHandsSpeedMouse = 0.003f;
                    DronHandsSpeedGamepad = 0.003f;
                }

                if ((HandsGlobalAnim.GetBool("GunPricel") && InventarController.GunState)|| (HandsGlobalAnim.GetBool("UziPricel")&& InventarController.UziState))
                {
                    DronHandsSpeedMouse = 0.01f;
                    DronHandsSpeedGamepad = 0.01f;
                }
            }
            else
            {
                DronHandsSpeedMouse = 0.05f;
                DronHandsSpeedGamepad = 0.05f;
            }

            if (KeyManager.NewGamepadInput == false)
            {
                // Mouse deltas are scaled by MouseLook.FPS_Count._fpsLerp * 0.002, while the
                // gamepad axes are not. For example, a mouse X of 2 at _fpsLerp 60 with speed 0.05
                // gives -2 * 60 * 0.002 * 0.05 = -0.012, before the multipliers below.
                factorX = -Input.GetAxis(KeyManager.Mouse_X) * MouseLook.FPS_Count._fpsLerp * 0.002f * DronHandsSpeedMouse - Input.GetAxis(KeyManager.Mouse_X_Gamepad) * DronHandsSpeedGamepad;
                factorY = -Input.GetAxis(KeyManager.Mouse_Y) * MouseLook.FPS_Count._fpsLerp * 0.002f * DronHandsSpeedMouse + Input.GetAxis(KeyManager.Mouse_Y_Gamepad) * DronHandsSpeedGamepad;
            }
            else
            {
                float LookX = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One);
                float LookY = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One);

                Vector2 rightStickInput = Vector2.zero; // Объявляем переменную всегда

                // === НОВАЯ СИСТЕМА INPUT SYSTEM ===
                if (KeyManager.New_Input_Mode)
                {
                    // The stick read here replaces the GamePad_Manager values entirely. Its y is
                    // negated before use, and on this path the gamepad terms get an extra factor
                    // of 1.3.
                    rightStickInput = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();

                    LookX = rightStickInput.x;
                    LookY = -rightStickInput.y;
                }

                factorX = -Input.GetAxis(KeyManager.Mouse_X) * MouseLook.FPS_Count._fpsLerp * 0.002f * DronHandsSpeedMouse - LookX * DronHandsSpeedGamepad * 1.3f;
                factorY = -Input.GetAxis(KeyManager.Mouse_Y) * MouseLook.FPS_Count._fpsLerp * 0.002f * DronHandsSpeedMouse + LookY * DronHandsSpeedGamepad * 1.3f;
            }
            // amount, the menu sensitivity and MouseLook.SpeedInventar all scale the sway. When
            // the outer condition is false, factorX and factorY are not recomputed, so last
            // frame's values flow into the clamps below.
            factorX *= amount * Menu_Script.MSensFloat * MouseLook.SpeedInventar;
            factorY *= amount * Menu_Script.MSensFloat * MouseLook.SpeedInventar;
            if (Menu_Script.YInvertID == 1)
            {
                factorY *= -1;
            }
        }
        // The flashlight target keeps these unclamped copies, so it can follow the view further
        // than the hands are allowed to move.
        factorXTar = factorX;
        factorYTar = factorY;
        
        if (factorX > maxAmount)  factorX = maxAmount;
        if (factorX < -maxAmount) factorX = -maxAmount;

        // The upward limit is tighter while blocking: 0.3 of maxAmount instead of 0.7. With
        // maxAmount 0.1, the hands can rise 0.03 when blocking and 0.07 otherwise, and they can
        // always drop the full 0.1.
        if (HandsAnimator.GetBool("ToolBlock"))
        {
            if (factorY > maxAmount * 0.3f) factorY = maxAmount * 0.3f;
        }
        else
        {
            if (factorY > maxAmount * 0.7f) factorY = maxAmount * 0.7f;
        }
        if (factorY < -maxAmount) factorY = -maxAmount;

        // When JumpOffset0 is raised elsewhere, JumpOffset follows it quickly at rate 45 while
        // JumpOffset0 itself decays at rate 15. The result is a short dip that is subtracted from
        // the hands' height below.
        JumpOffset = Mathf.Lerp(JumpOffset, JumpOffset0, Time.deltaTime * 45);
        JumpOffset0=  Mathf.Lerp(JumpOffset0, 0, Time.deltaTime *15);

        factorX0 = Mathf.Lerp(factorX0, def.x + factorX, Time.deltaTime * 10);
        if (InventarController.DetectorState)
        {
            // The detector keeps its own, slower-following copy of the horizontal offset.
            factorX0_DetectorLerp = Mathf.Lerp(factorX0_DetectorLerp, factorX0, Time.deltaTime * 8);
        }

        // Looking down (factorY at or below 0) is exaggerated by 1.5, so the hands move further
        // down than up for the same input.
        if (factorY <= 0)
        {
            factorY0 = Mathf.Lerp(factorY0, def.y + factorY * 1.5f - JumpOffset, Time.deltaTime * 10);
        }
        else
        {
            factorY0 = Mathf.Lerp(factorY0, def.y + factorY - JumpOffset, Time.deltaTime * 10);
        }
        
        if (InCar == false)
        {
            // When the hands are obstructed, the offset snaps to -0.1 for the gun or Uzi and to
            // -0.05 for other listed items. It eases back to 0 at rate 3 only when unobstructed or
            // busy. Obstructed with no listed item, it keeps its current value.
            if (HandsPregrada && !InventarController.PlayerBusy)
            {
                if (InventarController.GunState == true || InventarController.ToolState == true || InventarController.DetectorState == true || InventarController.UziState == true || Player_ID == 1)
                {
                    if (InventarController.GunState == true || InventarController.UziState == true)
                    {
                        HandsPregradaOffset = -0.1f; //Предмет в стене
                    }
                    else
                    {
                        HandsPregradaOffset = -0.05f; //детектор в стене
                    }
                }
            }
            else
            {
                HandsPregradaOffset = Mathf.Lerp(HandsPregradaOffset, 0, Time.deltaTime * 3);
            }

            // Charge lifts the hands and pulls them back. An Attack_Press of 1 with an offset of
            // -0.1 gives y = factorY0 - 0.05 and z = def.z - 0.12.
            Final = new Vector3(factorX0, factorY0 + HandsPregradaOffset + Attack_Press * 0.05f, def.z + HandsPregradaOffset - Attack_Press * 0.02f);
            FlexHands.localPosition = Vector3.Lerp(FlexHands.localPosition, Final, Time.deltaTime * smooth);

            // The flashlight target adds the clamped sway scaled by PhonarAmount on top of the
            // unclamped targets, and keeps defTar.z as its depth.
            FinalTar = new Vector3(factorXTar + factorX * PhonarAmount, factorYTar + factorY * PhonarAmount, defTar.z);
            PhonarTargetGO.localPosition = Vector3.Lerp(PhonarTargetGO.localPosition, FinalTar, Time.deltaTime * smooth);
        }

        if (InventarController.PlayerBusy == false || InBoat)
        {
            if (InventarController.ToolState || InventarController.DetectorState || InventarController.DronState || InventarController.GunState || InventarController.UziState)
            {              
                HandRotateCash = FlexHands.localEulerAngles;
                // PingPong makes ler bounce between -HandRot2 and +HandRot2. With HandRot2 = 2 and
                // RunSpeed_HandRotate = 1, it sweeps 4 units at 30 units per second, one full
                // cycle in about 0.27 s. The horizontal bounce runs at 17 instead of 30.
                ler = Mathf.PingPong(Time.time * 30 * RunSpeed_HandRotate, HandRot2 * 2f) - HandRot2;
                ler_Hor = Mathf.PingPong(Time.time * 17 * RunSpeed_HandRotate, HandRot2 * 2f) - HandRot2;
                if (SitState)
                {
                    if (RunState)
                    {
                        // These lerp factors use FactPlayerSpeed directly rather than deltaTime,
                        // and Mathf.Lerp clamps them to 1. At speed 0 the roll stops following.
                        // Sitting and running with a factor of 0.6 follows instantly from a speed
                        // of about 1.67 upward.
                        lerFin = Mathf.Lerp(lerFin, ler, FactPlayerSpeed * 0.6f);
                    }
                    else
                    {
                        lerFin = Mathf.Lerp(lerFin, ler, FactPlayerSpeed * 0.1f);
                    }
                }
                else
                {
                    lerFin = Mathf.Lerp(lerFin, ler, FactPlayerSpeed * 0.01f);
                }
                lerFin2 = Mathf.Lerp(lerFin2, lerFin, Time.deltaTime * 10);
                ler_HorFin = Mathf.Lerp(ler_HorFin, ler_Hor * 0.3f, FactPlayerSpeed * 0.01f);
                // The smoothed roll is clamped to plus or minus HandRot2, so the 10-per-second
                // lerp cannot overshoot the PingPong range.
                if (lerFin2 <= -HandRot2)
                {
                    lerFin2 = -HandRot2;
                }
                if (lerFin2 >= HandRot2)
                {
                    lerFin2 = HandRot2;
                }

                HandRotateCash.z = lerFin2;
                HandRotateCash.y = ler_HorFin;
                FlexHands.localEulerAngles = HandRotateCash;

            }
        }

        if (InventarController.PlayerBusy && !InBoat)
        {
            // While busy, only the roll eases to 0 at rate 3. The yaw stored in HandRotateCash
            // from the last sway frame is written back unchanged.
            HandRotateCash.z = Mathf.Lerp(HandRotateCash.z, 0, Time.deltaTime * 3);
            FlexHands.localEulerAngles = HandRotateCash;
        }
        if (InCar == false && InventarController.PhonarGO.activeSelf)
        {
            // The flashlight looks at PhonarTargetGO from a point shifted FlexPhonarOffset along
            // its own right axis, and turns at Slerp rate 5.
            Quaternion InitRot = Quaternion.LookRotation(PhonarTargetGO.position - FlexPhonar.position + FlexPhonar.right * FlexPhonarOffset);
            FlexPhonar.rotation = Quaternion.Slerp(FlexPhonar.rotation, InitRot, Time.deltaTime * 5);
        }

        // FallState is tested before PlayerSitLevel is refreshed from PlayerSitLevelRef, so it
        // reflects the value as it stood when Update began.
        if (PlayerSitLevel >= 0.1f)
        {
            FallState = true;
        }
        else
        {
            FallState = false;
        }
        PlayerSitLevel = PlayerSitLevelRef;

        //** Raycast **//
        RaycastUpdateTimer -= Time.deltaTime;
        // The interval is reloaded from RaycastUpdate rather than added to the timer, so any
        // overshoot is dropped and the real period is slightly longer than the interval.
        if (RaycastUpdateTimer <= 0)
        {
            RaycastFunc();
            Raycast_Foot();
            RaycastUpdateTimer = RaycastUpdate;
        }



        LookUpdateTimer -= Time.deltaTime;
        if(LookUpdateTimer <=0)
        {
            // DoRaycast is skipped in a car or while holding a magnet object. The shader global
            // _Player_World_Pose is still pushed at each tick.
            if (!InCar && !PhysicGO_Magnet)
            {
                DoRaycast();
            }
            Shader.SetGlobalVector("_Player_World_Pose", PlayerCamera_TR.position);

            // Step sounds update only when FlyTime is 0.25 or less, meaning on or near the ground,
            // and not while dead, in a car or on GorkaState.
            if (FlyTime <= 0.25f && !DamageController.Dead && !InCar && !GorkaState)
            {
                SoundStepsScript.StepSoundUpdate(FactPlayerSpeed);
            }
            LookUpdateTimer = LookUpdate;
        }
        
        // HandsRaycast runs every 0.14 s, but only while one of the listed items is equipped or
        // Player_ID is 1, the same set that the obstruction offset checks.
        if (InventarController.GunState==true || InventarController.ToolState == true || InventarController.DetectorState == true || InventarController.UziState == true || Player_ID == 1)
        {
            HandsPregradaUpdate -= Time.deltaTime;
            if (HandsPregradaUpdate <= 0)
            {
                HandsRaycast();
                HandsPregradaUpdate = 0.14f;
            }
        }

        // **SitCamera** //
        if (!InventarController.InventarOn && !(Menu_Script && Menu_Script.Menu_On) && !(Menu_Script && Menu_Script.CutSceneOn)&&!Photomode_Mode)
        {
            // The keyboard sit key uses GetKeyDown. The gamepad paths use SitStateCheck as a
            // latch, so holding the stick or button toggles only once.
            if (Input.GetKeyDown(KeyManager.SitKey))
            {
                SitSet();
            }
            if (KeyManager.NewGamepadInput == false)
            {
                // On the legacy path, sitting is the Sit_Gamepad axis pushed to -0.5 or below. On
                // the new path, it is button B or the PlayerSit action.
                if (Input.GetAxis(KeyManager.Sit_Gamepad) <= -0.5f)
                {
                    if (SitStateCheck == false)
                    {
                        SitSet();
                        SitStateCheck = true;
                    }
                }
                else
                {
                    SitStateCheck = false;
                }
            }
            else
            {
                if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(CButton.B, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerSit.IsPressed()))
                {
                    if (SitStateCheck == false)
                    {
                        SitSet();
                        SitStateCheck = true;
                    }
                }
                else
                {
                    SitStateCheck = false;
                }
            }
        }
        // These controller and camera values are only written while sitting. For example,
        // startCamPos 1.6 with PlayerSitLevel 0.2 gives a target camera height of 1.6 - 1 - 0.2 =
        // 0.4.
        if (SitState)
        {
            controller.skinWidth = 0.01f;
            controller.height = 1f;
            controller.center = new Vector3(0, -0.5f, 0);
            camPos = startCamPos - 1 - PlayerSitLevel;
        }
        if(!Photomode_Mode)
        {
            // SmoothDamp keeps its velocity in yVelocity between frames. Its smoothing time is 0.1
            // * Sit_Speed * Sit_Speed_photomode, which is 0.1 s when both factors are 1.
            newPos = Mathf.SmoothDamp(CameraPoseVect.y, camPos, ref yVelocity, 0.1f * Sit_Speed * Sit_Speed_photomode);
            CameraPoseVect.y = newPos;
            CameraPose.localPosition = CameraPoseVect;
        }
       
        // **RunCamera** //
        if (!KeyManager.NewGamepadInput)
        {
            // The gamepad run button toggles RunState, but not while the RunUstalost sound plays.
            // StayTimer is zeroed on every press, even when the toggle is refused.
            if (Input.GetButtonDown(KeyManager.Run_Gamepad))
            {
                if (CanRun == true && !Player_SoundController.RunUstalost.isPlaying)
                {
                    RunState = !RunState;
                }
                StayTimer = 0;
            }
        }
        else
        {
            // RunButtonState latches the held gamepad button, so RunState flips once per press.
            if ((!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(CButton.X, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerRun.IsPressed()))
            {
                if (RunButtonState == false)
                {
                    if (CanRun == true && !Player_SoundController.RunUstalost.isPlaying && !Photomode_Mode)
                    {
                        RunState = !RunState;
                    }
                    StayTimer = 0;
                }
                RunButtonState = true;
            }
            else
            {
                RunButtonState = false;
            }
        }

        // The keyboard key is hold-to-run: down sets RunState and up clears it. The key-up
        // therefore also ends a run started by the gamepad toggle.
        if (Input.GetKeyDown(KeyManager.RunKey))
        {
            if (CanRun == true&&!Player_SoundController.RunUstalost.isPlaying && !Photomode_Mode)
            {
                RunState = true;
            }
            StayTimer = 0;
        }
        if (Input.GetKeyUp(KeyManager.RunKey))
        {
            RunState = false;
        }
        // Running eases runSpeedDef towards runSpeed at rate 2. Standing up while running doubles
        // the sway range and raises the sway speed to 5. Sitting keeps the walking sway.
        if (RunState)
        {
            
                if (!SitState)
                {
                    RunSpeed_HandRotate = 5f;
                    HandRot2 = HandRot * 2;
                    runSpeedDef = Mathf.Lerp(runSpeedDef, runSpeed, Time.deltaTime * 2);
                }
                if (SitState) // if sit is run
                {
                    runSpeedDef = Mathf.Lerp(runSpeedDef, runSpeed, Time.deltaTime * 2);
                    RunSpeed_HandRotate = 1;
                    HandRot2 = HandRot;
                }     
        }
        else
        {
            RunSpeed_HandRotate = 1;
            HandRot2 = HandRot;
            // When not running, runSpeedDef eases back towards 1, so walking speed returns
            // gradually rather than at once.
            runSpeedDef = Mathf.Lerp(runSpeedDef, 1, Time.deltaTime * 2);
        }
        if (!Menu_Script.Photomode_GO.activeSelf)
        {
            // The keys give digital values of plus or minus 1. Back is checked after forward, so
            // holding both moves backward. The lerp further down supplies the smoothing.
            if (Input.GetKey(KeyManager.ForwMovKey)) //keyUsage
            {
                ForwWalkLerp = 1f;
            }
            if (Input.GetKey(KeyManager.BackMovKey))
            {
                ForwWalkLerp = -1f;
            }
            if (Input.GetKey(KeyManager.RightMovKey))
            {
                RightLeftWalkLerp = 1f;
                // Strafing sets BokovayaSpeed to 0.8, and that factor also scales the forward
                // component below, so any movement with a side key held is 20% slower.
                BokovayaSpeed = 0.8f;
            }
            if (Input.GetKey(KeyManager.LeftMovKey))
            {
                RightLeftWalkLerp = -1f;
                BokovayaSpeed = 0.8f;
            }
            if (!Input.GetKey(KeyManager.ForwMovKey) && !Input.GetKey(KeyManager.BackMovKey))
            {
                ForwWalkLerp = 0f;
            }
            if (!Input.GetKey(KeyManager.RightMovKey) && !Input.GetKey(KeyManager.LeftMovKey))
            {
                RightLeftWalkLerp = 0f;
                BokovayaSpeed = 1f;
            }
        }



        // **Player_Move + Gamepad** //
        if (KeyManager.NewGamepadInput == false)
        {
            // On the legacy path GamepasAxisX comes from the forward/back axis and GamepasAxisY
            // from left/right. Because X is subtracted below, a positive X means moving backward.
            GamepasAxisX = Input.GetAxis(KeyManager.ForwardBack_Mov);
            GamepasAxisY = Input.GetAxis(KeyManager.LeftRight_Mov);
        }
        else
        {
            if (!Menu_Script.Photomode_GO.activeSelf)
            {
                if (KeyManager.GamepadCanUse)
                {
                    
                        Vector2 leftStickInput = Vector2.zero;

                    if(KeyManager.New_Input_Mode)
                    {
                        leftStickInput = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();

                        // The stick's y is negated so the new input system feeds the same
                        // "positive is backward" value as GamePad_Manager's LY.
                        GamepasAxisX = -leftStickInput.y;
                        GamepasAxisY = leftStickInput.x;
                    }
                    else
                    {
                        GamepasAxisX = GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One);
                        GamepasAxisY = GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One);
                    }

                    
                }
                else
                {
                    // Zeroing both axes when the gamepad is unusable stops stale stick values from
                    // moving the player. In photo mode they are left as they were.
                    GamepasAxisX = 0;
                    GamepasAxisY = 0;
                }
            }                        
        }

        // A 0.15 dead zone on each axis keeps stick drift from moving the player.
        if (Mathf.Abs(GamepasAxisX) <= 0.15f)
        {
            GamepasAxisX = 0;
        }
        if (Mathf.Abs(GamepasAxisY) <= 0.15f)
        {
            GamepasAxisY = 0;
        }
        // Keyboard and stick inputs are summed before smoothing at rate 6. W with a neutral stick
        // gives a target of 1 and closes about 10% of the gap per 60 fps frame. The cached copy is
        // zeroed inside plus or minus 0.15.
        ForwWalk = Mathf.Lerp(ForwWalk, ForwWalkLerp - GamepasAxisX, Time.deltaTime * 6);
        ForwWalkCash = ForwWalk;
        if (ForwWalkCash <= 0.15f && ForwWalkCash >= -0.15f)
        {
            ForwWalkCash = 0;
        }
        RightLeftWalk = Mathf.Lerp(RightLeftWalk, RightLeftWalkLerp + GamepasAxisY, Time.deltaTime * 6);
        RightLeftWalkCash = RightLeftWalk;
        if (RightLeftWalkCash <= 0.15f && RightLeftWalkCash >= -0.15f)
        {
            RightLeftWalkCash = 0;
        }

        if (controller.enabled && PlayerPoseControl)
        {

                // This tests the raw smoothed sideways value, not the dead-zoned cached copy,
                // against 0.17.
                if (RightLeftWalk >= 0.17f || RightLeftWalk <= -0.17f)
                {
                    Step_Angle_level(0);//бег влево вправо
                }
                else
                {
                    Step_Angle_level(1);//всё стоп,всё в норме-распрямить ногу
                }
            
        }

        // A value of 0 also counts as backward, but with zero forward input the 0.6 factor
        // multiplies 0 and has no effect.
        if (ForwWalkCash <= 0)
        {
            BackWalk = 0.6f;
        }
        else
        {
            BackWalk = 1.0f;
        }


        ///Head Zoom for mirror
        if (InventarController.InLocker)
        {
            // CameraHead_Zoom is called every frame while the player is in a locker.
            CameraHead_Zoom();
        }
        
        //** Animate blend **//
        if (Debug_Jump)
        {
            Debug.Log("isGrounded  " + controller.isGrounded.ToString() +"  FlyTime "+ FlyTime+ "  Speed_ForJump " + Speed_ForJump);
        }

        // GroundContact_Timer gives a 0.25 s grace period after leaving the ground, during which
        // GroundContact_Jump still allows a jump. FlyTime counts air time up to about 5 s and
        // pauses during cutscenes.
        if (!controller.isGrounded && controller.enabled) //исключительно betweegn colls
        {
            GroundContact_Timer += Time.deltaTime;
            if (GroundContact_Timer >= 0.25f)
            {
                GroundContact_Jump = false;
            }
            GroundContact = false;
            if (FlyTime <= 5 && !(Menu_Script && Menu_Script.CutSceneOn))
            {
                FlyTime += Time.deltaTime;
            }
        }
        // With the controller disabled its velocity is not read, so FactPlayerSpeed decays at 3
        // per second until it is under 0.01.
        if (!controller.enabled&&FactPlayerSpeed>=0.01f)
        {
            FactPlayerSpeed -= Time.deltaTime*3;
        }

        if(controller.enabled && !DamageController.Dead && !InCar && !GorkaState&& !InventarController.PlayerBusy && !InBoat)
        {
            // Vertical speed comes from the change in y since lastY. Frames longer than 0.03 s are
            // divided by 0.03 instead of their real length, and a zero deltaTime skips the update.
            float deltaTime = Mathf.Min(Time.deltaTime, 0.03f); // Ограничиваем снизу
            if (deltaTime > 0f)
            {
                Speed_ForJump_First = (transform.position.y - lastY) / deltaTime;
            }
            // Плавная интерполяция, чтобы избежать резких изменений
            Speed_ForJump = Mathf.Lerp(Speed_ForJump, Speed_ForJump_First, Time.deltaTime * 3);
            // After smoothing at rate 3, anything within plus or minus 0.01 counts as 0.
            if (Speed_ForJump <= 0.01f && Speed_ForJump >= -0.01f)
            {
                Speed_ForJump = 0;
            }
            // lastY is only refreshed inside this branch. On the first frame after leaving a car,
            // GorkaState, a busy state or a boat, the measurement covers the whole change since
            // the branch last ran.
            lastY = transform.position.y; // Сохраняем текущую позицию Y для следующего кадра
           


        }




        if (controller.isGrounded)
        {
            if (controller.enabled)
            {
                // FactPlayerSpeed, which drives sounds, sway and camera bob, is only refreshed
                // from the controller's velocity while grounded.
                FactPlayerSpeed = controller.velocity.magnitude;
            }

            // This landing block runs once per touchdown, because GroundContact is set true right
            // after it and cleared only when airborne.
            if (!GroundContact)
            {
                if (Debug_Jump)
                {
                    Debug.Log("FlyTime _Ground ##################" + FlyTime);
                }

                _StepTag_Timer = 0;

                // Air times from 0.3 to 0.599 s count as a soft landing: a camera jolt, step
                // sound, hand spring and trail. Anything under 0.3 s has no landing effect.
                if (FlyTime >= 0.3f && FlyTime <= 0.599f)
                {

                    CameraAnimator.SetTrigger("JumpSimple");




                    if (CanSoundPlay)
                    {
                        SoundStepsScript.PlaySound(4f, 0);
                        if (Player_ID != 1)
                        {
                            Player_SoundController.Jump_End(0, FlyTime);
                        }
                    }
                    Player_Controller.HandsGlobalAnim.SetTrigger("HandSpring");
                    if (PlayerTrail.enabled == false)
                    {
                        PlayerTrail.enabled = true;
                    }
                }
                if (FlyTime >= 0.6f)
                {

                    // VerticalSpeed is the downward landing speed as a positive number. For
                    // example, a y velocity of -8 gives 8, and anything slower than -0.5 gives a
                    // floor of 0.5.
                    if (controller.velocity.y <= -0.5f)
                    {
                        VerticalSpeed = controller.velocity.y * -1;
                    }
                    else
                    {
                        VerticalSpeed = 0.5f;
                    }

                    if (CanSoundPlay)
                    {
                        if (FlyTime <= 0.699f)
                        {
                            // Air times from 0.6 to 0.699 s give a hard landing without damage.
                            HardJump_noDamage(1);
                        }
                        if (FlyTime >= 0.7f)
                        {
                            
                            // From 0.7 s up, a measured speed of -15 or faster forces FlyTime to
                            // 1.2 before the damage call. Damage needs Player_ID other than 1 and
                            // a speed of -4 or faster. For example, FlyTime 0.8 at -6 calls
                            // HardJump(VerticalSpeed, 0.8), while at -3 only the Jump_End sound
                            // plays.
                            if (Speed_ForJump <= -15)
                            {
                                FlyTime = 1.2f;
                            }
                           
                            if (Player_ID != 1 && Speed_ForJump <= -4)
                            {
                                HardJump(VerticalSpeed, FlyTime);
                            }
                            if (Player_ID == 1)
                            {
                                
                                HardJump_noDamage(1);
                            }
                        }
                        if (Player_ID != 1)
                        {

                            Player_SoundController.Jump_End(1, FlyTime);


                        }
                    }

                    if (PlayerTrail.enabled == false)
                    {
                        PlayerTrail.enabled = true;
                    }
                }
                // Resetting FlyTime here means the next flight starts counting from 0.
                FlyTime = 0;
            }
            if (GroundContact_Timer != 0)
            {
                GroundContact_Timer = 0;
            }
                // Both flags are set on every grounded frame. Only the airborne branch clears
                // them, GroundContact_Jump after 0.25 s.
                GroundContact = true;
                GroundContact_Jump = true;
                
            

            
            
            
            camFlex = Mathf.Lerp(camFlex, FactPlayerSpeed, Time.deltaTime * 5);
            // camFlex follows speed at rate 5. camFlex2 = (camFlex - 2) / 3, clamped at 0, so a
            // speed of 2 or less gives 0 and a speed of 5 gives 1. The bob weight reaches full
            // strength (times BobLevel) from a camFlex of about 3.33.
            camFlex2 = (camFlex - 2) / 3;

            
            CameraAnimator.SetLayerWeight(1, Mathf.Lerp(0, 1, camFlex * 0.3f)*BobLevel);
            CameraAnimator.SetFloat("Raskachka", Mathf.Lerp(0, 1, camFlex * 0.3f)*BobLevel);

            if (camFlex2 <= 0)
            {
                camFlex2 = 0;
            }
            CameraAnimator.SetFloat("RunAnimLerp", camFlex2);

            if (PlayerPoseControl && !CutScenePlayer)
            {

                // With runSpeedDef 1 and W+D held, this gives x 0.8 and z 0.8. Backward z is
                // further scaled by 0.6. The vector has y 0, so gravity starts again from zero on
                // each grounded frame.
                moveDirectionCash.x = RightLeftWalkCash * BokovayaSpeed * runSpeedDef;
                moveDirectionCash.y = 0;
                moveDirectionCash.z = ForwWalkCash * BokovayaSpeed * runSpeedDef * BackWalk;
                moveDirection = moveDirectionCash;
            }
            if (!PlayerPoseControl || CutScenePlayer)
            {
                // With player control off or a cutscene running, horizontal movement is zeroed,
                // but gravity is still applied below.
                moveDirection = new Vector3(0, 0, 0);
            }
            // We are grounded, so recalculate movedirection directly from axes
            if (SitState)
            {
                walkSpeed_Sit = 0.4f;
            }
            else
            {
                walkSpeed_Sit = 1f;
            }
            // Input is in local space and converted to world space here, then scaled by walkSpeed,
            // the sit factor (0.4 when sitting), Walk_Speed_Base and Walk_Speed_Chain. In the air
            // the last grounded vector is kept, so momentum carries.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= walkSpeed * walkSpeed_Sit * Walk_Speed_Base*Walk_Speed_Chain;


        }
        //JUMP///
        if (GroundContact_Jump && !Photomode_Mode&&!DamageController.Dead&&!_CarSurface)
        {
            // A jump needs GroundContact_Jump, so it also works within the 0.25 s grace period.
            // The cooldown is 1 s during reflect and 0.4 s otherwise, measured against
            // lastJumpTime.
            if (Player_Reflect) // рефлектор кинетики
            {
                jumpCooldown = 1;
            }
            else {
                jumpCooldown = 0.4f; 
            }

            

            if (Time.time - lastJumpTime >= jumpCooldown)
            {
                if (KeyManager.NewGamepadInput == false)
                {
                    if (Input.GetKeyDown(KeyManager.JumpKey) || Input.GetButtonDown(KeyManager.Jump_Gamepad))
                    {
                        JumpFunc();
                    }
                }
                else
                {
                    if (Input.GetKeyDown(KeyManager.JumpKey))
                    {
                        JumpFunc();
                    }

                    // JumpButtonState latches the gamepad jump so holding it jumps only once. The
                    // keyboard path uses GetKeyDown.
                    if ((KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(KeyManager.GP_JumpButton, PlayerIndex.One)) || (KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerJump.IsPressed()))
                    {
                        if (JumpButtonState == false)
                        {
                            JumpFunc();
                        }
                        JumpButtonState = true;
                    }
                    else
                    {
                        JumpButtonState = false;
                    }
                }
            }
        }

        // Apply gravity
        moveDirection.y -= gravity * Time.deltaTime;

            // Move the controller
        if (controller.enabled && !GorkaState)
        {
            // CanMov gates only the controller's Move. The magnet walk update still runs while
            // movement is blocked.
            if (CanMov)
            {
                controller.Move(moveDirection * Time.deltaTime);
            }          
            if (PhysicGO_RB && PhysicGO_Magnet)
            {
                MagnetGO_Walk_Baze();
            }
        }
        ///Push Back
        if (controller.enabled && Back_Push_State)
        {
            // The push-back moves along local -z at Back_Push_Power per second, in addition to the
            // Move above. moveDirection itself is replaced, so the vertical speed built up by
            // gravity restarts from zero next frame.
            moveDirectionCash.x = 0;
            moveDirectionCash.y = 0;
            moveDirectionCash.z = -1f;
            moveDirection = moveDirectionCash;
            moveDirection = transform.TransformDirection(moveDirection);
            if (!GorkaState)
            {
                controller.Move(moveDirection * Time.deltaTime * Back_Push_Power);
            }
        }


       


        // The walk loop's volume is speed * 0.1, so a speed of 3 gives 0.3. It is silent on
        // stairs, in photo mode or in a car. The volume is only forced to 0 while the controller
        // is enabled.
        if (FactPlayerSpeed >= 0.1f && StairsCanMov == false)
        {
            if(Photomode_Mode == false && InCar == false)
            {
                Player_SoundController.WalkLoop_Play(FactPlayerSpeed*0.1f);
            }
            
        }
        else
        {
            if (controller.enabled)
            {
                Player_SoundController.Walk_Loop.volume = 0;
            }
        }
        

        

        // While busy, camFlex decays at 1 per second and the bob is written without BobLevel,
        // overriding the grounded values set earlier this frame.
        if(InventarController.PlayerBusy == true)
        {
            camFlex = Mathf.Lerp(camFlex, 0, Time.deltaTime);
            CameraAnimator.SetLayerWeight(1, Mathf.Lerp(0, 1, camFlex * 0.3f));
            CameraAnimator.SetFloat("Raskachka", Mathf.Lerp(0, 1, camFlex * 0.3f));

           
            
        }

        /// fall damage
        if (FallPower_Marker_GO.activeSelf) //not nul predmet
        {
            // FallPower_Marker_Set is called every frame while the fall marker object is active.
            FallPower_Marker_Set();

        }
    }
}
