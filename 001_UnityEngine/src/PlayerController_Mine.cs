/*
 * Extends the player controller with a partial class that handles surface contact, one-shot
 * effects and a set of interface and camera state switches, mostly called from outside through
 * small public methods. OnControllerColliderHit runs on each CharacterController contact. It sorts
 * the surface under the feet into a footstep category, pushes loose rigidbodies, provokes NPCs and
 * decides whether the player should slide off steep ground. Timed effects share a pattern: a
 * public method starts a coroutine that sets a flag or shows an object, waits on a cached wait
 * field, then clears it. The QTE, grab-struggle, crafting and restart flows each keep their
 * progress in shared fields that later calls read and reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class PlayerController : MonoBehaviour {

    /// <summary>
    /// Mutes the walking loop after the wfs_02 wait rather than at once; PlayerWalkLoop_Def undoes
    /// it after its own wfs_05 wait.
    /// </summary>
    public void PlayerWalkLoop_Mute() {
        StartCoroutine(PlayerWalkLoop_Mute_Corut());
    }
    IEnumerator PlayerWalkLoop_Mute_Corut() {
        yield return wfs_02;
        Player_SoundController.Walk_Loop.mute = true;
    }

    public void PlayerWalkLoop_Def() {
        StartCoroutine(PlayerWalkLoop_Def_Corut());
    }
    IEnumerator PlayerWalkLoop_Def_Corut() {
        yield return wfs_05;
        Player_SoundController.Walk_Loop.mute = false;
    }




    /// <summary>
    /// Raises JumpState_forBot only after a first wait and drops it after a second. Other code
    /// reading the flag sees a short pulse that starts a little after the jump, not at the jump
    /// itself.
    /// </summary>
    IEnumerator JumpState_forBot_Corut() {
        yield return wfs_03;
        JumpState_forBot = true;
        yield return wfs_03;
        JumpState_forBot = false;
    }

    /// <summary>
    /// lastJumpTime is stamped before the pose, inventory and cutscene checks. A jump that is
    /// refused still counts as an attempt for anything reading that time.
    /// </summary>
    public void JumpFunc() {

        if (!JumpState_forBot) {
            StartCoroutine(JumpState_forBot_Corut());
        }

        lastJumpTime = Time.time;


        // The jump applies only when the pose allows it and no inventory, cutscene, tank or
        // cutscene-player state blocks it. It then sets vertical speed and a camera offset and
        // spends run stamina.
        if (PlayerPoseControl && !InventarController.InventarOn && !Menu_Script.CutSceneOn && !TankEsh && !CutScenePlayer) {
            JumpOffset0 = JumpOffsetLevel;
            moveDirection.y = jumpSpeed;

            PowerForRun_Minus(1, true);
            // The start sound is skipped for the player whose Player_ID is 1, even when sounds are
            // allowed.
            if (CanSoundPlay && Player_ID != 1) {
                Player_SoundController.Jump_Start();
            }


        }
    }

    public void HardJump_SimpleJumpNull() {

    }

    /// <summary>
    /// Fires the hard-landing camera trigger and gamepad rumble. It passes the impact strength and
    /// time in the air to the damage controller, which decides the fall damage.
    /// </summary>
    public void HardJump(float powerContact, float timeFly) {

        GlobalCameraAnimator.SetTrigger("JumpHard");

        HardJump_SimpleJumpNull();
        // The offset is the negative of the jump level, so the camera dips down on landing where
        // JumpFunc lifts it.
        JumpOffset0 = -Player_Controller.JumpOffsetLevel;
        Vibro_Gamepad.Vibro_Car_Big();
        DamageController.Fall_Damage(powerContact, timeFly);
    }

    /// <summary>
    /// Same landing feedback as HardJump but without damage. It feeds the landing speed to the
    /// camera animator's Speed parameter before the trigger fires, so the animation reads the new
    /// value.
    /// </summary>
    public void HardJump_noDamage(float _speed) {
        GlobalCameraAnimator.SetFloat("Speed", _speed);

        Vibro_Gamepad.Vibro_Car_Big();
        GlobalCameraAnimator.SetTrigger("JumpHard");

        HardJump_SimpleJumpNull();
        JumpOffset0 = -Player_Controller.JumpOffsetLevel;
        if (CanSoundPlay) {
            Player_SoundController.Fall_1_Sound();
        }

    }

    /// <summary>
    /// Clearing FlyTime resets the time in the air; GorkaRun also zeroes it while sliding.
    /// </summary>
    public void Player_NotJump() {
        FlyTime = 0;
    }


    //QTE



    public void CameraDinamic_Null() {
        // Mathf.Lerp(0, 1, 0) evaluates to 0, so the camera's layer 1 weight is cleared along with
        // the Raskachka swing value.
        CameraAnimator.SetLayerWeight(1, Mathf.Lerp(0, 1, 0));
        CameraAnimator.SetFloat("Raskachka", 0);

    }

    /// <summary>
    /// QTE_Var picks the interface for the rotation minigame: 0, 1, 2 and 3 each enable one panel.
    /// Any other value shows no panel but still activates the shared QTERotation object and its
    /// sounds.
    /// </summary>
    public void QTERotation_On(float Win_Score, int spriteProgress, int QTE_Var) {

        if (QTE_Var == 0) {
            QTERotationGUI.SetActive(true);
        }

        if (QTE_Var == 1) {
            QTERotationGUI_Center.SetActive(true);
        }

        if (QTE_Var == 2) {
            QTERotationGUI_LR.SetActive(true);
        }
        if (QTE_Var == 3) {
            QTERotationGUI_RotThree.SetActive(true);
        }




        QTERotation.SetActive(true);

        // The component is reset for the chosen variant before difficulty, progress sprite and win
        // score are applied, so those settings are not overwritten by the reset.
        QTERotationComp.DefaultState(QTE_Var);


        // Difficulty comes from the cutscene controller when one exists, and is 1 otherwise.
        if (CutSceneController) {
            QTERotationComp.DifficultSet(CutSceneController.DifID);
        }
        else {
            QTERotationComp.DifficultSet(1);
        }


        // Only 1 and 0 change the progress sprite; any other value keeps whatever state the
        // component already had.
        if (spriteProgress == 1) {
            QTERotationComp.ProgressSpriteOn();
        }

        if (spriteProgress == 0) {
            QTERotationComp.ProgressSpriteOff();
        }

        QTERotationComp.Win_Score = Win_Score;


        Player_SoundController.QTE_On_Play();
        Player_SoundController.QTE_Loop.Play();
    }


    public void QTERotation_Off() {

        // The closing sound plays only if the variant-0 panel was showing. Closing a variant 1 to
        // 3 QTE is silent, as is calling this when no QTE is open.
        if (QTERotationGUI.activeSelf) {
            Player_SoundController.QTE_Off_Play();
        }


        // Every panel is disabled whichever variant was used, so this is safe to call without
        // knowing which QTE is open.
        QTERotationGUI.SetActive(false);
        QTERotationGUI_LR.SetActive(false);
        QTERotationGUI_Center.SetActive(false);
        QTERotationGUI_RotThree.SetActive(false);
        QTERotation.SetActive(false);

        Player_SoundController.QTE_Loop.Stop();
        QTERotationComp.SoundMetallRotScrip.Stop();

        Player_SoundController.QTE_Shkala_Stop();
        // Resets the mouse-look axes so input built up while turning during the QTE does not carry
        // over into normal camera control.
        MouseLook.X_Y_Null();


    }


    public void IconAnim(int _IconID) {
        StartCoroutine(IconAnim_Corut(_IconID));
    }

    /// <summary>
    /// ID 1 shows a full icon and ID 0 a partly filled one at 0.45. Any other ID keeps the previous
    /// fill. The icon hides itself after the wfs_4 wait.
    /// </summary>
    IEnumerator IconAnim_Corut(int _IconID) {

        if (_IconID == 1) {
            SaveIcon_Sprite.fillAmount = 1;
        }
        if (_IconID == 0) {
            SaveIcon_Sprite.fillAmount = 0.45f;
        }


        SaveIcon.gameObject.SetActive(true);
        yield return wfs_4;
        SaveIcon.gameObject.SetActive(false);
    }

    public void IconAnimOn() {
        SaveIcon.gameObject.SetActive(true);
    }
    public void IconAnimOff() {
        SaveIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Forwards the achievement ID only when a loader is assigned; without one the call does
    /// nothing.
    /// </summary>
    public void Activate_Ach(int ID) {
        if (Loader_Script) {
            Loader_Script.Activate_Ach(ID);
        }
    }




    /// <summary>
    /// Called by Unity for each collider the CharacterController touches during a Move. It can run
    /// several times per frame, which is why the surface and reflect checks below are throttled by
    /// timers.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit) {

        // Remembers the last object touched, whichever part of the body hit it.
        Rigid_Stend = hit.collider.gameObject;


        Rigidbody Rindex = hit.collider.attachedRigidbody;



        // Only contacts at most 0.03 above the foot point count as ground for footsteps, so walls
        // and ceilings do not change the step sound.
        if (hit.point.y <= FootPoint.position.y + 0.03f) {
            // The surface is sampled at most once per 0.1 s of contact time, since the timer
            // counts down only while hits arrive.
            _StepTag_Timer -= Time.deltaTime;
            if (_StepTag_Timer <= 0f) {
                if (hit.collider.CompareTag("Untagged")) {
                    // The tag ID is one higher than the resulting sound category for IDs 1 to 7.
                    // For example, Floor is ID 2 and gives Step_Category 1. StepCategory_Fact
                    // keeps the ID itself for other code.
                    StepCategory_Optimize(1);
                    StepCategory_Fact = 1;
                }
                if (hit.collider.CompareTag("Floor")) {
                    StepCategory_Optimize(2);
                    StepCategory_Fact = 2;
                }
                if (hit.collider.CompareTag("SnowTerrain")) {
                    StepCategory_Optimize(3);
                    StepCategory_Fact = 3;
                }

                if (hit.collider.CompareTag("Metall_Surface") || hit.collider.CompareTag("Otskok_Surface_Metall")) {
                    StepCategory_Optimize(4);
                    StepCategory_Fact = 4;
                }

                if (hit.collider.CompareTag("SoftSurface")) {
                    StepCategory_Optimize(5);
                    StepCategory_Fact = 5;
                }
                if (hit.collider.CompareTag("VentMetall")) {
                    StepCategory_Optimize(6);
                    StepCategory_Fact = 6;
                }

                if (hit.collider.CompareTag("Wood_Surface") || hit.collider.CompareTag("Wood_Surface_Otskok")) {
                    StepCategory_Optimize(7);
                    StepCategory_Fact = 7;
                }

                // _CarSurface is recomputed on every sampled ground hit, so stepping off the car
                // onto any other tagged or untagged surface clears it.
                if (hit.collider.CompareTag("CarNiva")) {
                    StepCategory_Optimize(8);
                    StepCategory_Fact = 8;
                    _CarSurface = true;
                }
                else {
                    _CarSurface = false;
                }

                if (hit.collider.CompareTag("Kover")) {
                    StepCategory_Optimize(9);
                    StepCategory_Fact = 9;
                }
                if (hit.collider.CompareTag("WoodHard")) {
                    StepCategory_Optimize(10);
                    StepCategory_Fact = 10;
                }

                // The timer is reset only when a ground contact was sampled, so side contacts do
                // not delay the next footstep check.
                _StepTag_Timer = 0.1f;
            }
        }




        // _DronPush is cleared when touching anything outside layer 28, so it stays true only
        // while in contact with layer 28 objects.
        if (hit.collider.gameObject.layer != 28) {
            _DronPush = false;
        }
        // Pushing needs a non-kinematic body outside layer 17 that either uses gravity or is on
        // layer 28. It also needs a component that supplies its own push strength, stored in
        // RigidPush.
        if (Rindex != null) {
            if (!Rindex.isKinematic && Rindex && Rindex.gameObject.layer != 17) {
                if (Rindex.useGravity || Rindex.gameObject.layer == 28) {
                    if (Rindex.gameObject.TryGetComponent(out RigidPush)) {

                        // Objects are pushed only while the player moves faster than 0.2 along at
                        // least one axis, so standing against a box does not nudge it.
                        if (moveDirection.x >= 0.2f || moveDirection.x <= -0.2f || moveDirection.y >= 0.2f || moveDirection.y <= -0.2f || moveDirection.z >= 0.2f || moveDirection.z <= -0.2f) {
                            PushRigid++;



                            // Ordinary bodies get the player's motion scaled by both push powers,
                            // applied once per contact call.
                            if (Rindex.gameObject.layer != 28) {
                                Rindex.AddForce(moveDirection * PushPower * RigidPush.PushPower);
                                _DronPush = false;
                            }



                            // Layer 28 bodies are pushed only when DronState is off. Standing on
                            // top of one marks _DronPush.
                            if (Rindex.gameObject.layer == 28 && !InventarController.DronState) {

                                _force = moveDirection * PushPower * RigidPush.PushPower;

                                if (hit.point.y <= FootPoint.position.y + 0.03f) {
                                    // A downward push while standing on it is strengthened. For
                                    // example, _force (1, -1, 0.5) becomes (2, -40, 1), since y is
                                    // multiplied by 20 and then has 20 taken away.
                                    if (_force.y <= -0.1f) {
                                        _force = new Vector3(_force.x * 2, _force.y * 20 - 20, _force.z * 2);
                                    }
                                    _DronPush = true;
                                }
                                else {
                                    _DronPush = false;

                                    // Side contacts with a layer 28 body double every component
                                    // instead, for example (1, -1, 0.5) becomes (2, -2, 1).
                                    _force = new Vector3(_force.x * 2, _force.y * 2, _force.z * 2);
                                }



                                Rindex.AddForce(_force);
                            }
                        }
                    }
                }
            }
        }

        // This timer throttles NPC provocation and slope checks. It is reset to 0.2 only inside
        // the ReflectMode branch, so with ReflectMode off the NPC check runs on every contact.
        _Tag_Timer2 -= Time.deltaTime;
        if (_Tag_Timer2 <= 0) {
            // Touching any object with an NPC_Connector that has a controller starts that NPC's
            // aggression, unless global collision is off or the object is on layer 17.
            if (CanCollision_Global && hit.gameObject.layer != 17) {
                if (hit.gameObject.TryGetComponent(out NPC_Connector NPC_Connector)) {
                    if (NPC_Connector.BuratinoController != null) {
                        NPC_Connector.BuratinoController.Agression_Start();
                    }
                }
            }



            if (ReflectMode) {
                if (hit.collider.CompareTag("Otskok_Surface") || hit.collider.CompareTag("Otskok_Surface_Metall") || hit.collider.CompareTag("Wood_Surface_Otskok")) {
                    isReflectSurface = true;
                }
                else {
                    isReflectSurface = false;
                }
                FootHitDist = Vector3.Distance(hit.point, FootPoint_Down.position);

                // Sliding is considered on reflect-tagged surfaces with normal.y up to 0.6, and on
                // any surface whose normal.y lies between 0 and 0.3, meaning steep slopes facing
                // up. Ceilings with a negative normal.y only qualify when reflect-tagged.
                if ((hit.normal.y <= 0.6f && isReflectSurface) || (hit.normal.y <= 0.3f && hit.normal.y >= 0f)) {


                    // The slide starts only when the feet are airborne and the contact is at least
                    // 0.2 from the lower foot point. The reflected vector gets y forced to -1 so
                    // the player is carried down. stepOffset drops to 0.05 so the controller
                    // cannot climb the slope; 0.21 is the normal value restored in every other
                    // branch.
                    if (FootFly && FootHitDist >= 0.2f) {
                        Vector3 reflection = Vector3.Reflect(hit.point - transform.position, hit.normal);
                        Player_Reflect_Vector = reflection;
                        Player_Reflect_Vector.y = -1f;
                        Player_Reflect = true;
                        controller.stepOffset = 0.05f;
                    }
                    else {
                        Player_Reflect = false;
                        controller.stepOffset = 0.21f;
                    }


                }
                else {

                    Player_Reflect = false;
                    controller.stepOffset = 0.21f;
                }


                // On untagged or non-reflect surfaces, any normal.y of 0.301 or more counts as
                // walkable ground and ends a slide.
                if (isReflectSurface == false) {
                    if (hit.normal.y >= 0.301f) {
                        Player_Reflect = false;
                    }
                }

                _Tag_Timer2 = 0.2f;
            }
        }




    }  //Col




    /// <summary>
    /// Selects which scratch clip the slide sound uses; values other than 0 and 1 keep the current
    /// clip.
    /// </summary>
    public void GorkaSound(int _VarSound) {
        if (_VarSound == 0) {
            Player_SoundController.GorkaScratch.clip = Player_SoundController.GorkaScratch_Sound1;
        }
        if (_VarSound == 1) {
            Player_SoundController.GorkaScratch.clip = Player_SoundController.GorkaScratch_Sound2;
        }
    }


   

    /// <summary>
    /// Moves the player by one frame of a fixed local direction (3, -5, 0), turned into world space
    /// by the player's rotation, so the shove is always to the player's right and down.
    /// </summary>
    public void DronePush() {
        moveDirectionCash.x = 3f;
        moveDirectionCash.y = -5f;
        moveDirectionCash.z = 0f;
        moveDirection = moveDirectionCash;
        moveDirection = transform.TransformDirection(moveDirection);
        controller.Move(moveDirection * Time.deltaTime * 1f);
    }




    /// <summary>
    /// Moves the player opposite to the given direction, scaled by speed, and presses down with y
    /// set to -10. For example, direction (1, 0, 0) at speed 2 moves by (-2, -10, 0) per second of
    /// frame time.
    /// </summary>
    public void Skolshenie(Vector3 Mov_Direction, float SpeedMov) {
        moveDirection_Skolshenie = Mov_Direction;
        moveDirection_Skolshenie *= -SpeedMov;
        moveDirection_Skolshenie.y = -10;
        controller.Move(moveDirection_Skolshenie * Time.deltaTime);

    }



    /// <summary>
    /// Back_Push_State with Back_Push_Power stays raised for the wfs_03 wait. Other code reads the
    /// pair to apply the knockback.
    /// </summary>
    public void PushBack(float power) {
        Back_Push_Power = power;
        Back_Push_State = true;
        StartCoroutine(PushBack_Corut());
    }

    IEnumerator PushBack_Corut() {
        yield return wfs_03;
        Back_Push_State = false;
    }

    /// <summary>
    /// Slides the player along a slope. FlyTime is zeroed so sliding is not counted as falling, and
    /// later hard landings do not trigger from it.
    /// </summary>
    public void GorkaRun(Vector3 GorkaDirection, float Predel, float dist, float SpeedGorka) {



        FlyTime = 0;

        // Each axis is clamped to the range -1 to 1, so a long input vector cannot speed up the
        // slide. For example, (2, -0.5, -3) becomes (1, -0.5, -1).
        if (GorkaDirection.x >= 1f) {
            GorkaDirection.x = 1;
        }
        if (GorkaDirection.x <= -1f) {
            GorkaDirection.x = -1;
        }


        if (GorkaDirection.y >= 1f) {
            GorkaDirection.y = 1;
        }
        if (GorkaDirection.y <= -1f) {
            GorkaDirection.y = -1;
        }



        if (GorkaDirection.z >= 1f) {
            GorkaDirection.z = 1;
        }
        if (GorkaDirection.z <= -1f) {
            GorkaDirection.z = -1;
        }


        moveDirection_Gorka = GorkaDirection;



        controller.Move(moveDirection_Gorka * Time.deltaTime * Predel * SpeedGorka);
        // The scratch volume follows slide speed at 0.3 per unit. AudioSource clamps volume to 1,
        // so speeds above about 3.3 sound the same.
        Player_SoundController.GorkaScratch.volume = SpeedGorka * 0.3f;
        if (Player_SoundController.GorkaScratch.isPlaying == false) {
            Player_SoundController.GorkaScratch.Play();
        }

        // At speeds of 0.2 or less the volume is 0.06 or lower, and the sound just started above
        // is stopped within the same call.
        if (Player_SoundController.GorkaScratch.volume <= 0.06f) {
            Player_SoundController.GorkaScratch.Stop();


        }
    }

    public void GorkaScratchSound_Off() {
        Player_SoundController.GorkaScratch.Stop();
    }





    /// <summary>
    /// The two SubtitlesOrder methods raise or lower the whole interface canvas in sorting order so
    /// subtitles draw above or below other canvases.
    /// </summary>
    public void SubtitlesOrder_1() {
        GUI_All_GO.GetComponent<Canvas>().sortingOrder = 1;
    }
    public void SubtitlesOrder_0() {
        GUI_All_GO.GetComponent<Canvas>().sortingOrder = 0;
    }

    //Camera Layers
    public void NewLayers() {

        // NewLayers saves the current mask before swapping in the no-player mask, and DefLayers
        // restores it. The two must alternate: calling NewLayers twice would save the swapped mask
        // and the original could not be restored.
        CashCamera_Layers = PlayerCamera.cullingMask;
        PlayerCamera.cullingMask = Camera_Layer_NoPlayer;
    }
    public void DefLayers() {
        PlayerCamera.cullingMask = CashCamera_Layers;
    }


    /// <summary>
    /// Opens the death restart menu with localized texts 29 and 30 and an empty progress glow.
    /// CanRestart lets RestartProgress fill it.
    /// </summary>
    public void RestartWindow() {
        CutSceneController.AllSubtitlesOff();
        SignalLost.text = SubtitlesInterface.UI_Comment[29];
        ReloadLastFile.text = SubtitlesInterface.UI_Comment[30];
        RestartButtonSet();
        CanRestart = true;
        Restart_Game_Menu.SetActive(true);
        RestartGlow.fillAmount = 0;
        CutSceneController.AllSubtitlesOff();

    }

    /// <summary>
    /// Fills the restart glow at 0.7 per second while called each frame. About 1.4 s of holding
    /// reaches 0.98, which triggers the restart and empties the glow again.
    /// </summary>
    public void RestartProgress() {
        RestartGlow.fillAmount += Time.deltaTime * 0.7f;
        if (RestartGlow.fillAmount >= 0.98f) {

            Restart_AfterDead();
            RestartGlow.fillAmount = 0;
        }
    }



    /// <summary>
    /// Hides the vignette and restart menu and blocks further restart progress before handing the
    /// actual restart to the damage controller.
    /// </summary>
    public void Restart_AfterDead() {
        VignetScreenAnim.SetBool("VignetOn", false);
        CanRestart = false;
        Restart_Game_Menu.SetActive(false);
        DamageController.Restart();


    }




    /// <summary>
    /// Marks a loud noise at the camera's position for the wfs_1 wait. Other code can read
    /// High_Sound and High_Sound_Pose while the flag is up.
    /// </summary>
    public void High_Sound_Activate(Vector3 TargetTransform) {

        High_Sound = true;
        High_Sound_Pose = PlayerCamera_TR.position;
        StartCoroutine(High_Sound_Activate_Corut());
    }

    IEnumerator High_Sound_Activate_Corut() {
        yield return wfs_1;
        High_Sound = false;
    }




    /// <summary>
    /// Step_Water is 1 for shallow water and 2 for the pool variant, and both Off methods set it
    /// back to 0. Water is kept separate from Step_Category, so the surface category is kept while
    /// in water.
    /// </summary>
    public void StepCategory_Water_On() {
        SoundStepsScript.Step_Water = 1;
    }
    public void StepCategory_Water_Off() {
        SoundStepsScript.Step_Water = 0;
    }



    public void StepCategory_WaterPool_On() {
        SoundStepsScript.Step_Water = 2;
    }
    public void StepCategory_WaterPool_Off() {
        SoundStepsScript.Step_Water = 0;
    }


    /// <summary>
    /// Maps a tag name to the same footstep categories that StepCategory_Optimize uses for tag IDs
    /// 1 to 7. Tags not listed leave the category unchanged.
    /// </summary>
    public void StepCategory(string tagFloor) {

        if (tagFloor == "Untagged") {
            SoundStepsScript.Step_Category = 0;
        }
        if (tagFloor == "Floor") {
            SoundStepsScript.Step_Category = 1;
        }
        if (tagFloor == "SnowTerrain") {
            SoundStepsScript.Step_Category = 2;
        }

        if (tagFloor == "Metall_Surface" || tagFloor == "Otskok_Surface_Metall") {
            SoundStepsScript.Step_Category = 3;
        }

        if (tagFloor == "SoftSurface") {
            SoundStepsScript.Step_Category = 4;
        }

        if (tagFloor == "VentMetall") {
            SoundStepsScript.Step_Category = 5;
        }

        if (tagFloor == "Wood_Surface" || tagFloor == "Wood_Surface_Otskok") {
            SoundStepsScript.Step_Category = 6;
        }


    }
    /// <summary>
    /// Numeric version of the tag mapping, used by the contact handler so tags are compared only
    /// once. IDs 1 to 7 give categories 0 to 6. ID 8, the car, reuses metal category 3. IDs 9 and
    /// 10 give categories 7 and 8.
    /// </summary>
    public void StepCategory_Optimize(int tag_ID) {

        if (tag_ID == 1) {
            SoundStepsScript.Step_Category = 0;
        }
        if (tag_ID == 2) {
            SoundStepsScript.Step_Category = 1;
        }
        if (tag_ID == 3) {
            SoundStepsScript.Step_Category = 2;
        }

        if (tag_ID == 4) {
            SoundStepsScript.Step_Category = 3;
        }

        if (tag_ID == 5) {
            SoundStepsScript.Step_Category = 4;
        }

        if (tag_ID == 6) {
            SoundStepsScript.Step_Category = 5;
        }

        if (tag_ID == 7) {
            SoundStepsScript.Step_Category = 6;
        }
        if (tag_ID == 8) {
            SoundStepsScript.Step_Category = 3;
        }

        if (tag_ID == 9) {
            SoundStepsScript.Step_Category = 7;
        }

        if (tag_ID == 10) {
            SoundStepsScript.Step_Category = 8;
        }
    }

    /// <summary>
    /// The detector beeps only when the beep is not already playing, the detector is on and the NPC
    /// is within the detector's current range. Calling it every frame therefore repeats the beep at
    /// the clip's own length.
    /// </summary>
    public void DistToNPC(float DistToNPC_Float) {
        if (!Player_SoundController.Detector_Bip_Sound.isPlaying && InventarController) {
            if (InventarController.DetectorState && DistToNPC_Float <= InventarController.Detector_Dist_Fact) {
                Player_SoundController.Detector_Bip();
            }
        }
    }
    /// <summary>
    /// The camera zooms while forward input is 0.3 or more. Sideways input from -1 to 1 is remapped
    /// to 0 to 1 for the Zoom parameter: -1 gives 0, 0 gives 0.5 and 1 gives 1.
    /// </summary>
    public void CameraHead_Zoom() {
        if (ForwWalk >= 0.3f) {
            CameraAnimator.SetBool("CameraZoom", true);
        }
        else {
            CameraAnimator.SetBool("CameraZoom", false);
        }



        CameraAnimator.SetFloat("Zoom", (RightLeftWalk + 1) / 2);

    }

    /// <summary>
    /// Visibility is the sum of the light probe's red, green and blue plus Light_Forward. At 0.02
    /// or more, or while the flashlight object is active, the player counts as seen and the hand
    /// glows gray; otherwise the hand goes black. With light analysis off the player is always
    /// visible.
    /// </summary>
    public void Vizibled_Set(Color Light_Probe_Col) {
        Light_Probe_Color = Light_Probe_Col;

        if (Can_LightAnalize) {
            float Aindex = Light_Probe_Color.r;
            float Bindex = Light_Probe_Color.g;
            float Cindex = Light_Probe_Color.b;
            Light_Probe_Power = Aindex + Bindex + Cindex + Light_Forward;
            if (Light_Probe_Power >= 0.02f || InventarController.PhonarGO.activeSelf) {
                Vizibled = true;
                HandMaterial.SetColor("_EmissionColor", Color.gray);
            }
            else {
                Vizibled = false;
                HandMaterial.SetColor("_EmissionColor", Color.black);
            }
        }
        else {
            Vizibled = true;
        }
    }


    /// <summary>
    /// Shows the missing-parts message from localized entry 19 with its last character removed,
    /// followed by two spaces and the count, without the timed hide of Need_Detail_Show.
    /// </summary>
    public void Need_Detail_Show_Simple(int Detail) {
        Need_Detail_TextGO.SetActive(true);
        Need_Detail_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[19].Substring(0, SubtitlesInterface.Subtitles_Inventar_Item_Settings[19].Length - 1) + "  " + Detail;
    }

    public void Need_Himoz_Show_Simple(int Himoz) {
        Need_Himoz_TextGO.SetActive(true);
        Need_Himoz_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[22].Substring(0, SubtitlesInterface.Subtitles_Inventar_Item_Settings[22].Length - 1) + "  " + Himoz;
    }

    public void Need_Detail_Off() {
        Need_Detail_TextGO.SetActive(false);
    }

    public void Need_Himoz_Off() {
        Need_Himoz_TextGO.SetActive(false);
    }

    public void StopDetailCoroutine() {
        if (DetailCoroutine != null) {
            StopCoroutine(DetailCoroutine);
            DetailCoroutine = null;
        }
    }



    /// <summary>
    /// Starts the timed message only when it is not already showing, so repeated calls do not stack
    /// coroutines or reset the timer.
    /// </summary>
    public void Need_Detail_Show(int Detail) {

        if (!Need_Detail_TextGO.activeSelf) {
            StartCoroutine(Need_Detail_Show_Corut(Detail));
        }
    }

    IEnumerator Need_Detail_Show_Corut(int Detail) {
        Need_Detail_TextGO.SetActive(true);
        Need_Detail_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[19].Substring(0, SubtitlesInterface.Subtitles_Inventar_Item_Settings[19].Length - 1) + "  " + Detail;
        yield return wfs_2;
        // The parts message stays up after its wait if the other resource message is showing, so
        // both disappear together when hidden manually.
        if (!Need_Himoz_TextGO.activeSelf) {
            Need_Detail_TextGO.SetActive(false);


        }
    }

    public void Need_Himoz_Show(int Himoz) {
        if (!Need_Himoz_TextGO.activeSelf) {
            StartCoroutine(Need_Himoz_Show_Corut(Himoz));
        }

    }

    IEnumerator Need_Himoz_Show_Corut(int Himoz) {
        Need_Himoz_TextGO.SetActive(true);
        Need_Himoz_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[22].Substring(0, SubtitlesInterface.Subtitles_Inventar_Item_Settings[22].Length - 1) + "  " + Himoz;
        yield return wfs_2;

        Need_Himoz_TextGO.SetActive(false);


    }




    /// <summary>
    /// Subtracts the spent parts and clamps at zero; Himoz_Minus does the same for the other craft
    /// resource.
    /// </summary>
    public void Detail_Minus(int Detail) {
        InventarController.Details_Base -= Detail;
        if (InventarController.Details_Base <= 0) {
            InventarController.Details_Base = 0;
        }
    }

    public void Himoz_Minus(int Himoz) {
        InventarController.Himoz_Craft -= Himoz;
        if (InventarController.Himoz_Craft <= 0) {
            InventarController.Himoz_Craft = 0;
        }
    }


    public void Detail_Minus_Show(int Detail) {

        StartCoroutine(Detail_Minus_Show_Corut(Detail));
    }

    /// <summary>
    /// Shows the old count, waits, subtracts and shows the new count, then hides after a second
    /// wait, so the player sees the amount drop.
    /// </summary>
    IEnumerator Detail_Minus_Show_Corut(int Detail) {
        Verstak_Descript_Detail.SetActive(true);
        Detail_Write();
        yield return wfs_1;
        Detail_Minus(Detail);
        Detail_Write();
        yield return wfs_1;
        Verstak_Descript_Detail.SetActive(false);

    }

    /// <summary>
    /// Refreshes both resource labels from the inventory, each prefixed with two spaces to match
    /// the other counters.
    /// </summary>
    public void Detail_Write() {
        Verstak_Descript_Detail.GetComponent<Text>().text = "  " + InventarController.Details_Base;
        Verstak_Descript_Himoz.GetComponent<Text>().text ="  "+ InventarController.Himoz_Craft;
    }




    /// <summary>
    /// ID 0 plays the light blood color once. ID 1 switches to the heavy color and adds three quick
    /// bursts from BloodEffect_Double. Every call also flashes the damage screen and the gamepad's
    /// damage light.
    /// </summary>
    public void BloodEffect(int ID) {
        if (ID == 0) {
            BloodEffect_Part.startColor = Blood_Lite;
        }
        if (ID == 1) {
            BloodEffect_Part.startColor = Blood_Hard;
            StartCoroutine(BloodEffect_Double());
        }
        BloodEffect_Part.Play();
        DamageScreen_Set();
        Vibro_Gamepad.Dual_ColorRed_Damage();
    }



    IEnumerator BloodEffect_Double() {
        BloodEffect_Part.Play();
        yield return wfs_01;
        BloodEffect_Part.Play();
        yield return wfs_01;
        BloodEffect_Part.Play();
    }

    /// <summary>
    /// Louder, higher beeps come with stronger radiation. At power 0.5 the beep volume is 0.7 and
    /// the pitch about 0.81. The heavy layer rises with the fourth power, 0.5 to 0.1875, so it is
    /// near silent at low power.
    /// </summary>
    public void RadiationBip(float power, float dist) {

        Player_SoundController.RadiationBip.volume = 0.15f + power * 1.1f;
        Player_SoundController.RadiationBip_Hard.volume = power * power * power * power * 3f;
        Player_SoundController.RadiationBip.pitch = 0.5f + power / 1.6f;
        Radiation_Part.Play();
        if (Player_SoundController.RadiationBip.isPlaying == false) {
            Player_SoundController.RadiationBip.Play();
        }

        if (Player_SoundController.RadiationBip_Hard.isPlaying == false) {
            Player_SoundController.RadiationBip_Hard.Play();
        }

    }




    /// <summary>
    /// While grabbed and the button prompt is shown, the escape gauge drains at 0.5 per second. It
    /// stops draining once below zero, so it can end slightly negative.
    /// </summary>
    public void Zahvat_QTE_Button() {

        if (Zahvat) {
            if (E_Button_Block.activeSelf) {
                if (Zahvat_Shkala >= 0f) {
                    Zahvat_Shkala -= Time.deltaTime * 0.5f;
                }
                Zahvat_Shkala_Progress();
            }
        }
    }

    /// <summary>
    /// Each press adds 0.15 and shakes the camera a random amount. Starting from 0 without drain,
    /// the seventh press reaches 1.05 and frees the player.
    /// </summary>
    public void Zahvat_QTE_Push() {
        if (E_Button_Block.activeSelf) {
            this.MouseLook.CameraHit_Noise(Random.Range(0.01f, 0.3f));
            Zahvat_Shkala += 0.15f;
            Player_SoundController.ZahvatTryFunc();
            Zahvat_Shkala_Progress();
        }
    }

    /// <summary>
    /// ShkalaProgress is the gauge scaled by 30 for display; reaching 0.99 ends the grab.
    /// </summary>
    public void Zahvat_Shkala_Progress() {
        ShkalaProgress = Zahvat_Shkala * 30f;
        if (Zahvat_Shkala >= 0.99f) {
            Zahvat_Off_Func();
        }
    }

    /// <summary>
    /// Releases the NPC's grab, plays the win sound and clears both gauge values and the grab flag
    /// so the next grab starts from zero.
    /// </summary>
    public void Zahvat_Off_Func() {

        BuratinoController.Zahvat_Off_FromPlayer();
        Player_SoundController.ZahvatWinFunc();
        ShkalaProgress = 0f;
        Zahvat_Shkala = 0f;
        Zahvat = false;
        VignetScreenOff();
    }

    /// <summary>
    /// Resets the attack state and takes the item back into the hand based on Zahvat_ItemCash;
    /// value 1 restores the upper item.
    /// </summary>
    public void Zahvat_Off_RestartItemInHand() {

        ResetAttackState();
        if (Zahvat_ItemCash == 1) {
            InventarController.UpItemTake();
        }
        if (Zahvat_ItemCash == 2) {
            InventarController.LeftItemTake();
        }
        if (Zahvat_ItemCash == 3) {
            InventarController.LeftItemTake();
        }

    }

    /// <summary>
    /// The grab ends at once, but a new grab is allowed only after the wfs_3 wait.
    /// </summary>
    public void Zahvat_Off() {
        Player_Controller.Zahvat = false;
        StartCoroutine(Zahvat_Off_Corut());
    }

    IEnumerator Zahvat_Off_Corut() {
        yield return wfs_3;
        Player_Controller.Can_Zahvat = true;
    }


  

    /// <summary>
    /// Moves the hands object and all its children, including inactive ones, to layer 11;
    /// Hands_Layer_Trigger puts the same set on layer 9.
    /// </summary>
    public void Hands_Layer_Player() {
        foreach (Transform T in ParentHands_0.gameObject.GetComponentsInChildren<Transform>(true))
        {
            T.gameObject.layer = 11;
        }
    }

    public void Hands_Layer_Trigger() {
        foreach (Transform T in ParentHands_0.gameObject.GetComponentsInChildren<Transform>(true))
        {
            T.gameObject.layer = 9;
        }
    }




    /// <summary>
    /// Opens the workbench craft panel with localized entry 23 and sets the bar height to zero,
    /// keeping its current width.
    /// </summary>
    public void Verstak_Craft_On() {
        Craft_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[23];
        Verstak_Craft_GO.SetActive(true);

        Verstak_Craft_Shkala_Cash.x = Verstak_Craft_Shkala.rect.width;
        Verstak_Craft_Shkala_Cash.y = 0;
        Verstak_Craft_Shkala.sizeDelta = Verstak_Craft_Shkala_Cash;
    }

    public void Verstak_Craft_Off() {
        Verstak_Craft_GO.SetActive(false);
    }

    /// <summary>
    /// The bar height is the progress times 35 and the width stays unchanged. For example, 0.5
    /// gives a bar 17.5 high.
    /// </summary>
    public void Verstak_Craft_Progress(float shkala) {
        Verstak_Craft_Shkala_Cash.x = Verstak_Craft_Shkala.rect.width;
        Verstak_Craft_Shkala_Cash.y = shkala * 35f;
        Verstak_Craft_Shkala.sizeDelta = Verstak_Craft_Shkala_Cash;
    }

    public void Craft_Medic_Reset() {
        Verstak_Craft_GO.SetActive(false);
        Verstak_Craft_Shkala_Cash.x = Verstak_Craft_Shkala.rect.width;
        Verstak_Craft_Shkala_Cash.y = 0;
        Verstak_Craft_Shkala.sizeDelta = Verstak_Craft_Shkala_Cash;
    }

    public void Verstak_Craft_Done_Anim() {
        StartCoroutine(Verstak_Craft_Done_Anim_Corut());
    }

    /// <summary>
    /// Element 0 stays visible while elements 1, 2 and 3 are shown one after another, one wfs_01
    /// wait each, before element 0 is hidden.
    /// </summary>
    IEnumerator Verstak_Craft_Done_Anim_Corut() {
        Verstak_Craft_Done[1].SetActive(true);
        Verstak_Craft_Done[2].SetActive(false);
        Verstak_Craft_Done[3].SetActive(false);
        Verstak_Craft_Done[0].SetActive(true);
        yield return wfs_01;
        Verstak_Craft_Done[1].SetActive(false);
        Verstak_Craft_Done[2].SetActive(true);
        Verstak_Craft_Done[3].SetActive(false);
        yield return wfs_01;
        Verstak_Craft_Done[1].SetActive(false);
        Verstak_Craft_Done[2].SetActive(false);
        Verstak_Craft_Done[3].SetActive(true);
        yield return wfs_01;
        Verstak_Craft_Done[0].SetActive(false);
    }




    /// <summary>
    /// Each call adds 0.05 red while the level is at or below the maximum, so it can pass the
    /// maximum by up to one step. Reaching the maximum kills the player once, since the Dead check
    /// stops repeat calls.
    /// </summary>
    public void PixelationGlitch_AddRed() {
        if (PixelationGlitch.RedLevel <= MaxRedLevel) {
            PixelationGlitch.RedLevel += 0.05f;
        }

        if (DamageController.Dead == false) {
            if (PixelationGlitch.RedLevel >= MaxRedLevel) {
                DamageController.Dead_FromMuhomor();
            }
        }

    }


    /// <summary>
    /// Every call shows the glitch and plays its sound. With ID 1, Random.Range(0, 5) returns 0 to
    /// 4, so damage and camera shake come in 2 of 5 calls. A scream follows in 2 of 5 of those, 4
    /// in 25 calls overall.
    /// </summary>
    public void GlitchAct(int _ID) {

        PixelationGlitch.GlitchAct();
        
        Pixelation_Glitch_Sound(0);


        if (_ID == 1) {
            int randIndex = Random.Range(0, 5);
            if (randIndex == 1 || randIndex == 2) {
                float randPower = Random.Range(0.1f, 1.2f);
                MouseLook.CameraHit_Noise(randPower);
                DamageController.MuhomorDamage();

                randIndex = Random.Range(0, 5);
                if (randIndex == 1 || randIndex == 2) {
                    Player_SoundController.Damage_Scream_Play(4);
                }
            }
        }
    }



    /// <summary>
    /// MotionBlur_Set and SSAO_Tonk_Set accept only 0 and 1; any other value leaves the effect as
    /// it was.
    /// </summary>
    public void MotionBlur_Set(int MB_ID) {
        if (MB_ID == 0) {
            Motion_Blur.enabled = false;
        }

        if (MB_ID == 1) {
            Motion_Blur.enabled = true;
        }
    }

    public void SSAO_Tonk_Set(int SSAO_Tonk_ID) {
        if (SSAO_Tonk_ID == 0) {
            SSAO_Tonk.enabled = false;
        }

        if (SSAO_Tonk_ID == 1) {
            SSAO_Tonk.enabled = true;
        }
    }

    /// <summary>
    /// Outside flashback mode the VHS effect follows the requested state. In flashback mode an
    /// active cutscene flashback keeps it on whatever is requested.
    /// </summary>
    public void VHS_Set(int VHS_State) {

        if (!Menu_Script.FlashBack_VHS) {
            if (VHS_State == 1) {
                VHS_Effect_New.enabled = true;
            }

            if (VHS_State == 0) {
                VHS_Effect_New.enabled = false;
            }
        }


        if (Menu_Script.FlashBack_VHS) {
            if (CutSceneController.FlashBack_VHS_On) {
                VHS_Effect_New.enabled = true;
            }

            if (!CutSceneController.FlashBack_VHS_On) {
                if (VHS_State == 1) {
                    VHS_Effect_New.enabled = true;
                }

                if (VHS_State == 0) {
                    VHS_Effect_New.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Clears both the Raskachka swing value and the weight of camera layer 1 that it drives.
    /// </summary>
    public void Raskachka_null() {
        CameraAnimator.SetFloat("Raskachka", 0);
        CameraAnimator.SetLayerWeight(1, 0);
    }


    public void CarTransmission_Gide() {
        StartCoroutine(CarTransmission_Gide_Corut());
    }
    public void Fast_Fog_Blur_On() {
        Fast_Fog_Blur.enabled = true;
    }

    public void Fast_Fog_Blur_Off() {
        Fast_Fog_Blur.enabled = false;
    }

    /// <summary>
    /// Turns off the mind hint button and its label and empties the hint text.
    /// </summary>
    public void CarTransmission_Gide_Off() { 
        SubTextController.Dorveno_Mind_Button.enabled = false;
        SubTextController.Dorveno_Mind_Button_Text.enabled = false;
        SubTextController.Dorveno_Mind_Text.text = "";
    }
}
