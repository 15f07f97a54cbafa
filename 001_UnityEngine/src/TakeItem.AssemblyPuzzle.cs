/*
 * Turns mouse and gamepad look input into per-frame deltas and uses them to slide a raycast
 * pointer over a rotatable puzzle, whose pieces are picked and linked to target triggers with a
 * line renderer. Update_Mouse writes Mouse_X_mouse and Mouse_Y_mouse, and Puzzle_Sborka_Update
 * reads the values it last wrote to move the pointer; PuzzleRaycast, throttled to every 0.1 s,
 * highlights the piece or trigger under the ray. Puzzle_Select_Detail either places the held piece
 * or changes the selection. A piece with a task value runs a rotation QTE whose success comes back
 * through Fast_Puzzle_Done, and the final DetailSet starts a finishing coroutine. The rest handles
 * the slot machine, toy car and cable scenes by toggling colliders, ActionGO objects and prompts
 * between short waits.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public partial class TakeItem : MonoBehaviour {
    public void Update_Mouse() {
        // All four deltas are reset each call, so an axis inside the ±0.05 dead zone adds nothing
        // this frame instead of keeping last frame's value.
        Mouse_X_mouse = 0f;
        Mouse_Y_mouse = 0f;
        Mouse_XGamepad = 0f;
        Mouse_YGamepad = 0f;
        if (!KeyManager.NewGamepadInput) {
            if (Input.GetAxis(KeyManager.Mouse_X_Gamepad) >= 0.05f || Input.GetAxis(KeyManager.Mouse_X_Gamepad) <= -0.05f)
                Mouse_XGamepad = Input.GetAxis(KeyManager.Mouse_X_Gamepad) * 1.5f;
            if (Input.GetAxis(KeyManager.Mouse_Y_Gamepad) >= 0.05f || Input.GetAxis(KeyManager.Mouse_Y_Gamepad) <= -0.05f)
                Mouse_YGamepad = Input.GetAxis(KeyManager.Mouse_Y_Gamepad) * 1.5f;
            if (Input.GetAxis(KeyManager.Mouse_X) >= 0.05f || Input.GetAxis(KeyManager.Mouse_X) <= -0.05f)
                Mouse_X_mouse = Input.GetAxis(KeyManager.Mouse_X);
            if (Input.GetAxis(KeyManager.Mouse_Y) >= 0.05f || Input.GetAxis(KeyManager.Mouse_Y) <= -0.05f)
                Mouse_Y_mouse = Input.GetAxis(KeyManager.Mouse_Y);
            // The legacy stick is scaled twice, by 1.5 when read and 1.5 here, for 2.25 in total:
            // a stick at 0.4 adds 0.9. Y is subtracted, so stick Y works against mouse Y.
            Mouse_X_mouse += Mouse_XGamepad * 1.5f;
            Mouse_Y_mouse -= Mouse_YGamepad * 1.5f;
        } else {
            // With NewGamepadInput on, the right stick comes from GamePad_Manager or, in
            // New_Input_Mode, from the input-system action. The branches are exclusive, so only
            // one source fills Mouse_XGamepad and Mouse_YGamepad.
            if (!KeyManager.New_Input_Mode) {
                if (GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) >= 0.05f || GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) <= -0.05f)
                    Mouse_XGamepad = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) * 1.5f;
                if (GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) >= 0.05f || GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) <= -0.05f)
                    Mouse_YGamepad = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) * 1.5f;
            }
            if (KeyManager.New_Input_Mode) {
                Vector2 Right_Mov = Vector2.zero;
                Right_Mov = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
                if (Right_Mov.x >= 0.05f || Right_Mov.x <= -0.05f)
                    Mouse_XGamepad = Right_Mov.x * 1.5f;
                if (Right_Mov.y >= 0.05f || Right_Mov.y <= -0.05f)
                    Mouse_YGamepad = Right_Mov.y * -1.5f;
            }
            if (Input.GetAxis(KeyManager.Mouse_X) >= 0.05f || Input.GetAxis(KeyManager.Mouse_X) <= -0.05f)
                Mouse_X_mouse = Input.GetAxis(KeyManager.Mouse_X);
            if (Input.GetAxis(KeyManager.Mouse_Y) >= 0.05f || Input.GetAxis(KeyManager.Mouse_Y) <= -0.05f)
                Mouse_Y_mouse = Input.GetAxis(KeyManager.Mouse_Y);
            // When GamepadCanUse is false, the stick values read above are dropped and only the
            // mouse counts. Example: Right_Mov.x 0.5, GamepadSpeed 1, LebedkaPuzzle set: 0.5*1.5 =
            // 0.75, then 0.75*1.5*1*11 = 12.375 added to X.
            if (KeyManager.GamepadCanUse) {
                GamepadPower = 1f;
                if (LebedkaPuzzle)
                    GamepadPower = 11f;
                Mouse_X_mouse += Mouse_XGamepad * 1.5f * GamepadSpeed * GamepadPower;
                Mouse_Y_mouse -= Mouse_YGamepad * 1.5f * GamepadSpeed * GamepadPower;
            }
        }
    }

    public void Puzzle_Sborka_Update() {
        Puzzle_RotateAct = false;
        if (!KeyManager.NewGamepadInput) {
            if (Input.GetKey(KeyManager.LeftMovKey) || Input.GetAxis(KeyManager.LeftRight_Mov) <= -0.4f) {
                Puzzle_RotateAct = true;
                Puzzle_Rotate_Vector = -1f;
                RotatePress();
            }
            if (Input.GetKey(KeyManager.RightMovKey) || Input.GetAxis(KeyManager.LeftRight_Mov) >= 0.4f) {
                Puzzle_RotateAct = true;
                Puzzle_Rotate_Vector = 1f;
                RotatePress();
            }
        } else {
            // Left_Mov stays zero unless New_Input_Mode is on, and the conditions below only read
            // it when that mode is on.
            Vector2 Left_Mov = Vector2.zero;
            if (KeyManager.New_Input_Mode)
                Left_Mov = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
            // Keyboard keys rotate without any gamepad gate. Stick input beyond ±0.4 rotates only
            // while GamepadCanUse holds.
            if (
                Input.GetKey(KeyManager.LeftMovKey) ||
                (((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f) || (KeyManager.New_Input_Mode && Left_Mov.x <= -0.4f))
                && Player_Controller.KeyManager.GamepadCanUse)) {
                Puzzle_RotateAct = true;
                Puzzle_Rotate_Vector = -1f;
                RotatePress();
            }
            if (
                Input.GetKey(KeyManager.RightMovKey) ||
                (((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f) || (KeyManager.New_Input_Mode && Left_Mov.x >= 0.4f))
                && Player_Controller.KeyManager.GamepadCanUse)) {
                Puzzle_RotateAct = true;
                Puzzle_Rotate_Vector = 1f;
                RotatePress();
            }
        }
        // Clearing the ramp means the next press starts slowly again instead of resuming at full
        // speed.
        if (!Puzzle_RotateAct)
            Puzzle_Rotate_Lerp = 0f;
        // The pointer turns toward the camera each frame. The up hint in LookAt is Vector3.back,
        // and its local back axis is the ray direction in PuzzleRaycast.
        if (RaycastTR.gameObject.activeSelf) {
            RaycastTR.LookAt(Do_Controller.Player_Controller.CameraPose, Vector3.back);
            // The raycast runs at most once per 0.1 s of game time, not every frame.
            PuzzleRaycast_Timer = PuzzleRaycast_Timer - Time.deltaTime;
            if (PuzzleRaycast_Timer <= 0f) {
                PuzzleRaycast();
                PuzzleRaycast_Timer = 0.1f;
            }
            Raycast_Pose_Cash = RaycastTR.localPosition;
            // Mouse Y moves the pointer along local x and mouse X along local z, at 0.001 units
            // per unit of delta. Example: Mouse_X_mouse 2 moves z by +0.002. Local x is clamped to
            // ±PuzzleRaycastTR_PredelY and z to ±PuzzleRaycastTR_Predel.
            Raycast_Pose_Cash.x = Raycast_Pose_Cash.x - Mouse_Y_mouse * 0.001f;
            Raycast_Pose_Cash.z = Raycast_Pose_Cash.z + Mouse_X_mouse * 0.001f;
            if (Raycast_Pose_Cash.x >= PuzzleRaycastTR_PredelY)
                Raycast_Pose_Cash.x = PuzzleRaycastTR_PredelY;
            if (Raycast_Pose_Cash.x <= -PuzzleRaycastTR_PredelY)
                Raycast_Pose_Cash.x = -PuzzleRaycastTR_PredelY;
            if (Raycast_Pose_Cash.z >= PuzzleRaycastTR_Predel)
                Raycast_Pose_Cash.z = PuzzleRaycastTR_Predel;
            if (Raycast_Pose_Cash.z <= -PuzzleRaycastTR_Predel)
                Raycast_Pose_Cash.z = -PuzzleRaycastTR_Predel;
            RaycastTR.localPosition = Raycast_Pose_Cash;
        }
        // While a piece is held, the line is redrawn from the pointer to SelectedDetail each
        // frame. Puzzle_Select_Detail sets both together.
        if (Line_Renderer.enabled) {
            Line_Renderer.SetPosition(0, RaycastTR.position);
            Line_Renderer.SetPosition(1, SelectedDetail.position);
        }
    }
    /// <summary>
    /// The ramp eases toward 2 by a fraction deltaTime*2 of the gap each frame. At dt 0.02 it goes
    /// 0, 0.08, then 0.08+(1.92*0.04) = 0.1568. Rotation per frame is Vector*dt*-Speed*ramp, so a
    /// Vector of -1 (left) increases local y.
    /// </summary>
    public void RotatePress() {
        Puzzle_Rotate_Lerp = Mathf.Lerp(Puzzle_Rotate_Lerp, 2f, Time.deltaTime * 2f);
        Puzzle_Rotate_Cash = Puzzle_Rotate.localEulerAngles;
        Puzzle_Rotate_Cash.y = Puzzle_Rotate_Cash.y + Puzzle_Rotate_Vector * Time.deltaTime * -Puzzle_Rotate_Speed * Puzzle_Rotate_Lerp;
        Puzzle_Rotate.localEulerAngles = Puzzle_Rotate_Cash;
    }
    public void PuzzleRaycast() {
        // The ray goes from the pointer along its local back, up to 10 units, against RaycastMask.
        // On a miss, RaycastTarget and SelectedTrigger keep their previous values.
        if (Physics.Raycast(RaycastTR.position, RaycastTR.TransformDirection(Vector3.back), out hit, 10f, RaycastMask)) {
            RaycastTarget = hit.collider.gameObject.transform;
            // SelectedTrigger falls back to 0 on every hit. It ends up as the last index whose
            // trigger object was hit while the line is shown.
            SelectedTrigger = 0;
            for (int i = 0; i < Puzzle_Detail.Length; i++) {
                if (RaycastTarget == Puzzle_Detail[i]) {
                    // The hover click sound plays only when the hovered outline was off, so
                    // holding the ray on one piece does not repeat it.
                    if (!Puzzle_Detail_Contur[i].enabled) {
                        Sound[1].pitch = 1.1f;
                        Sound[1].Play();
                    }
                    Puzzle_Detail_Contur[i].enabled = true;
                } else {
                    // Outlines of pieces not under the ray go off unless the piece is the selected
                    // one, which stays highlighted.
                    if (!Puzzle_Detail_Select[i])
                        Puzzle_Detail_Contur[i].enabled = false;
                }
                // A trigger is enabled only while a piece is held and the ray is on that trigger's
                // object. Placement in Puzzle_Select_Detail depends on this flag.
                if (RaycastTarget.gameObject == Puzzle_Detail_Trigger[i].gameObject && Line_Renderer.enabled)
                    Puzzle_Detail_Trigger[i].enabled = true;
                else
                    Puzzle_Detail_Trigger[i].enabled = false;
                if (RaycastTarget.gameObject == Puzzle_Detail_Trigger[i].gameObject && Line_Renderer.enabled)
                    SelectedTrigger = i;
            }
        }
        Debug.DrawRay(RaycastTR.position, RaycastTR.TransformDirection(Vector3.back) * 10f, Color.green);
    }
    public void Puzzle_Select_Detail() {
        // Placement phase, which runs only when a piece is already held. A normal piece i is
        // placed when it is selected and its own trigger is enabled, that is, the ray is on its
        // own slot.
        if (Line_Renderer.enabled) {
            for (int i = 0; i < Puzzle_Detail_Select.Length; i++) {
                if (!Puzzle_Det_NoUniversal[i]) {
                    if (Puzzle_Detail_Select[i] && Puzzle_Detail_Trigger[i].enabled)
                        Puzzle_DetailSet(i);
                }
                // For NoUniversal pieces, any selected flagged piece can fill the slot at
                // SelectedTrigger if that slot is also flagged and its trigger is enabled. The
                // piece placed is the one indexed by SelectedTrigger, not i.
                if (Puzzle_Det_NoUniversal[i]) {
                    if (Puzzle_Detail_Select[i] && Puzzle_Det_NoUniversal[i] == Puzzle_Det_NoUniversal[SelectedTrigger] && Puzzle_Detail_Trigger[SelectedTrigger].enabled)
                        Puzzle_DetailSet(SelectedTrigger);
                }
            }
            // This sound plays on every click while a piece is held, whether or not anything was
            // placed.
            Sound[1].pitch = 0.9f;
            Sound[1].Play();
        }
        // Selection phase: the line is collapsed and hidden and the selection cleared, then
        // rebuilt if the ray's last target is a piece. A click on nothing therefore drops the held
        // piece.
        Line_Renderer.SetPosition(0, RaycastTR.position);
        Line_Renderer.SetPosition(1, RaycastTR.position);
        Line_Renderer.enabled = false;
        SelectedDetail = null;
        for (int i = 0; i < Puzzle_Detail_Contur.Length; i++) {
            if (RaycastTarget == Puzzle_Detail[i]) {
                Puzzle_Detail_Select[i] = true;
                Line_Renderer.enabled = true;
                SelectedDetail = RaycastTarget;
                Sound[2].Play();
            } else
                Puzzle_Detail_Select[i] = false;
        }
    }
    public void Puzzle_DetailSet(int DetIndex) {
        // The index is kept for Fast_Puzzle_Done_Corut, which places this piece once the QTE
        // succeeds.
        DetIndexCash = DetIndex;
        // A task value of 1 or more opens the rotation QTE with task-1 as its last argument, so a
        // task of 2 passes 1. The pointer and line are hidden and a ghost outline marks the slot.
        // Task 0 places the piece at once, and a negative task does neither.
        if (Puzzle_Detail_Task[DetIndex] >= 1) {
            Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score, 1, Puzzle_Detail_Task[DetIndex] - 1);
            Do_Controller.Player_Controller.QTERotationComp.GO_Message = this.gameObject;
            Line_Renderer.enabled = false;
            RaycastTR.gameObject.SetActive(false);
            Puzzle_Detail_Trigger[DetIndex].enabled = false;
            CreateContur(DetIndex);
        }
        if (Puzzle_Detail_Task[DetIndex] == 0)
            DetailSet(DetIndex);
    }
    public void DetailSet(int DetIndex) {
        // The piece snaps to its stored local pose, and its collider is turned off so later rays
        // no longer hit it.
        Puzzle_Detail[DetIndex].localPosition = Puzzle_Detail_Pose[DetIndex];
        Puzzle_Detail[DetIndex].localEulerAngles = Puzzle_Detail_Rot[DetIndex];
        Puzzle_Detail[DetIndex].gameObject.GetComponent<BoxCollider>().enabled = false;
        Puzzle_Detail[DetIndex].SendMessage("OffShadow", SendMessageOptions.DontRequireReceiver);
        Puzzle_Detail_Done[DetIndex] = true;
        Puzzle_Detail_Contur[DetIndex].gameObject.SetActive(false);
        Puzzle_Detail_Trigger[DetIndex].gameObject.SetActive(false);
        Line_Renderer.enabled = false;
        Puzzle_Detail_Select[DetIndex] = false;
        Sound[3].Play();
        // Puzzle_Done starts at 1 and drops to 0 if any piece is unfinished. Only
        // Puzzle_Fin_Variant 0 or 1 starts a finishing coroutine; other values start none.
        Puzzle_Done = 1;
        for (int i = 0; i < Puzzle_Detail_Done.Length; i++) {
            if (!Puzzle_Detail_Done[i])
                Puzzle_Done = 0;
        }
        if (Puzzle_Done == 1) {
            if (Puzzle_Fin_Variant == 0)
                StartCoroutine(Puzzle_Done_Func());
            if (Puzzle_Fin_Variant == 1)
                StartCoroutine(Puzzle_Done_Func_Car());
        }
    }
    public void CreateContur(int DetIndex) {
        // The clone is spawned and then parented under the piece's parent, so the stored local
        // pose and scale put it on the target slot. SimpleContur_Mat marks it as a ghost. Only the
        // latest clone is held in Detail_Contur_Cash.
        Detail_Contur_Cash = Instantiate(Puzzle_Detail_Contur[DetIndex].gameObject.transform, transform.position, Quaternion.identity);
        Detail_Contur_Cash.parent = Puzzle_Detail[DetIndex].parent;
        Detail_Contur_Cash.localPosition = Puzzle_Detail_Pose[DetIndex];
        Detail_Contur_Cash.localEulerAngles = Puzzle_Detail_Rot[DetIndex];
        Detail_Contur_Cash.localScale = Puzzle_Detail[DetIndex].localScale;
        Detail_Contur_Cash.gameObject.GetComponent<MeshRenderer>().material = SimpleContur_Mat;
    }
    /// <summary>
    /// Cancels the current pick: closes the QTE, destroys the ghost if one exists, and clears every
    /// selection flag and outline.
    /// </summary>
    public void Puzzle_Select_Off() {
        Line_Renderer.enabled = false;
        SelectedDetail = null;
        Do_Controller.Player_Controller.QTERotation_Off();
        if (Detail_Contur_Cash != null)
            Destroy(Detail_Contur_Cash.gameObject);
        for (int i = 0; i < Puzzle_Detail_Contur.Length; i++) {
            Puzzle_Detail_Select[i] = false;
            Puzzle_Detail_Contur[i].enabled = false;
        }
    }
    public void Fast_Puzzle_Done() {
        StartCoroutine(Fast_Puzzle_Done_Corut());
        // This clears the GO_Message link that Puzzle_DetailSet set on the QTE component.
        Do_Controller.Player_Controller.QTERotationComp.GO_Message = null;
    }
    /// <summary>
    /// Only Puzzle_Sborka_ID 2 reacts: VentilRot spins about local z at _Speed*220 degrees per
    /// second. _Speed 0.5 at dt 0.02 gives 2.2 degrees.
    /// </summary>
    public void Speed_Translate(float _Speed) {
        if (Puzzle_Sborka_ID == 2) {
            VentilRot_Cash = VentilRot.localEulerAngles;
            VentilRot_Cash.z = VentilRot_Cash.z + _Speed * 220f * Time.deltaTime;
            VentilRot.localEulerAngles = VentilRot_Cash;
        }
    }

    IEnumerator Fast_Puzzle_Done_Corut() {
        // Puzzle_Sborka_ID picks the success path, and IDs outside 0–6 do nothing. ID 0 waits 0.3
        // s, closes the QTE, brings back the pointer, places the cached piece and removes its
        // ghost. The line enabled here is hidden again by DetailSet.
        if (Puzzle_Sborka_ID == 0) {
            yield return new WaitForSeconds(0.3f);
            Do_Controller.Player_Controller.QTERotation_Off();
            Line_Renderer.enabled = true;
            RaycastTR.gameObject.SetActive(true);
            DetailSet(DetIndexCash);
            Destroy(Detail_Contur_Cash.gameObject);
        }
        // IDs 1, 2, 4 and 5 close the QTE and start their win coroutine only when that scene's
        // flag is set. IDs 3 and 6 always proceed.
        if (Puzzle_Sborka_ID == 1) {
            Do_Controller.Player_Controller.QTERotation_Off();
            if (Velobike_Rul_On)
                StartCoroutine(Velobike_Rul_Win());
        }
        if (Puzzle_Sborka_ID == 2) {
            Do_Controller.Player_Controller.QTERotation_Off();
            if (Plotina_Ventil_On)
                StartCoroutine(Plotina_Ventil_Win());
        }
        if (Puzzle_Sborka_ID == 3) {
            Do_Controller.Player_Controller.QTERotation_Off();
            Do_Controller.Player_Controller.CutSceneController.ScenePechka();
        }
        if (Puzzle_Sborka_ID == 4) {
            Do_Controller.Player_Controller.QTERotation_Off();
            if (Mina_Lipuchka_On)
                StartCoroutine(Mina_Lipuchka_Win());
        }
        if (Puzzle_Sborka_ID == 5) {
            Do_Controller.Player_Controller.QTERotation_Off();
            if (NivaPredohl_Puzzle_State)
                StartCoroutine(PredohlPuzzle_CarDone());
        }
        if (Puzzle_Sborka_ID == 6) {
            Do_Controller.Player_Controller.QTERotation_Off();
            StartCoroutine(MetallBox_Puzzle_Win());
        }
    }
    IEnumerator Detector_Done_NeedSleep() {
        // After 30 s, partner sound 39 plays only if FactGlavaNumber is 2, Level_ID is 1 and
        // element 0's ToolAction has not set SleepDone.
        yield return new WaitForSeconds(30);
        if (Do_Controller.Player_Controller.CutSceneController.Scene_Loaded.FactGlavaNumber == 2)
            if (Do_Controller.Player_Controller.CutSceneController.Scene_Loaded.Level_ID == 1)
                if (!Do_Controller.Player_Controller.CutSceneController.Elements_Act[0].GetComponent<ToolAction>().SleepDone)
                    Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(39);
    }
    IEnumerator Puzzle_Done_Func() {
        Puzzle_Win_Sound.Play();
        // The outline mesh is swapped to NewGlobalMesh and hidden, puzzle mode ends, and On_State
        // becomes 2.
        Do_Controller.MeshContur[0].gameObject.GetComponent<MeshFilter>().sharedMesh = NewGlobalMesh;
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        Puzzle_Sborka = false;
        On_State = 2;
        // Puzzle_Fin_Variant_2 selects the outcome. Variant 0 sets task state 2 to 0 and 20 to 1
        // and activates element 0. Variants 1 and 2 call their cutscene handlers.
        if (Puzzle_Fin_Variant_2 == 0) {
            Do_Controller.Player_Controller.InventarController.Tasks_Main_State[2] = 0;
            Do_Controller.Player_Controller.InventarController.Tasks_Main_State[20] = 1;
            if (Do_Controller.Player_Controller.CutSceneController)
                Do_Controller.Player_Controller.CutSceneController.Elements_Act[0].GetComponent<DoController>().ActiveInteract();
        }
        if (Puzzle_Fin_Variant_2 == 1)
            Do_Controller.Player_Controller.CutSceneController.DiafilmSborka_Done();
        if (Puzzle_Fin_Variant_2 == 2)
            Do_Controller.Player_Controller.CutSceneController.StarterSborka_Done();
        if (Puzzle_Sborka_NeedDet >= 1)
            Do_Controller.Player_Controller.Detail_Minus_Show(Puzzle_Sborka_NeedDet);
        // Puzzle_Sborka_Off_Func runs 0.6 s after the win. The follow-ups come 2 s later, and only
        // variants 0 and 2 show the outline again.
        yield return new WaitForSeconds(0.6f);
        Puzzle_Sborka_Off_Func();
        yield return new WaitForSeconds(2f);
        if (Puzzle_Fin_Variant_2 == 0) {
            if (Do_Controller.Player_Controller.CutSceneController) {
                Do_Controller.Player_Controller.CutSceneController.Partner_Sound_Play(3);
                StartCoroutine(Detector_Done_NeedSleep());
            }
            DetectorForSale = true;
            Do_Controller.MeshContur[0].gameObject.SetActive(true);
        }
        if (Puzzle_Fin_Variant_2 == 2) {
            BoatStarter = true;
            Do_Controller.MeshContur[0].gameObject.SetActive(true);
            StartCoroutine(Molodec_Dorveno());
        }
    }
    IEnumerator Molodec_Dorveno() {
        // The voice line plays 1.2 s after it is started from Puzzle_Done_Func.
        yield return new WaitForSeconds(1.2f);
        Do_Controller.Player_Controller.CutSceneController.Partner_UinversalVoice(28);
    }
    IEnumerator Puzzle_Done_Func_Car() {
        // Finishing path for Puzzle_Fin_Variant 1: On_State becomes 5, quest item 2 is cleared
        // after leaving puzzle mode, and ActionGO objects switch in timed steps.
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        Puzzle_Sborka = false;
        On_State = 5;
        if (UslovieGO)
            Player_Controller.CutSceneController.SunEvening_Garage();
        yield return new WaitForSeconds(0.6f);
        Puzzle_Sborka_Off_Func();
        Player_Controller.InventarController.Items_Quest[2] = false;
        yield return new WaitForSeconds(2f);
        ActionGO[3].SetActive(true);
        yield return new WaitForSeconds(1f);
        ActionGO[4].SetActive(false);
        ActionGO[2].SetActive(true);
        ActionGO[1].SetActive(true);
        // The partner text depends on the On_State of ActionGO[5] and [6]. Text 17 plays when only
        // [5] is at 5, and text 19 plays whenever [6] is at 5.
        if (ActionGO[5].GetComponent<TakeItem>().On_State == 5 && ActionGO[6].GetComponent<TakeItem>().On_State != 5)
            Player_Controller.CutSceneController.Partner_Timer_Text(17, 1);
        if (ActionGO[6].GetComponent<TakeItem>().On_State == 5)
            Player_Controller.CutSceneController.Partner_Timer_Text(19, 1);
        if (UslovieGO) {
            Do_Controller.Player_Controller.CutSceneController.GarageScore++;
            Do_Controller.Player_Controller.CutSceneController.CarGarage_Door_Activate();
        }
    }
    /// <summary>
    /// Applies the finished result without sounds or waits: every piece is snapped to its pose with
    /// its collider off, and the outline mesh is swapped.
    /// </summary>
    public void Puzzle_Sborka_LoadWin() {
        Puzzle_Sborka = false;
        Do_Controller.MeshContur[0].gameObject.GetComponent<MeshFilter>().sharedMesh = NewGlobalMesh;
        for (int i = 0; i < Puzzle_Detail.Length; i++) {
            Puzzle_Detail[i].localPosition = Puzzle_Detail_Pose[i];
            Puzzle_Detail[i].localEulerAngles = Puzzle_Detail_Rot[i];
            Puzzle_Detail[i].gameObject.GetComponent<BoxCollider>().enabled = false;
            Puzzle_Detail[i].SendMessage("OffShadow", SendMessageOptions.DontRequireReceiver);
        }
        if (Puzzle_Fin_Variant_2 == 0) {
            DetectorForSale = true;
            Player_Controller.CutSceneController.HermoDoor_Ready();
        }
        if (Puzzle_Fin_Variant_2 == 2)
            BoatStarter = true;
    }
    public void Tros_Kreplenie_Func() {
        // Without quest item 7, only a remark plays. With it, the item is consumed, this collider
        // is disabled and ActionGO[0] is shown.
        if (!Do_Controller.Player_Controller.InventarController.Items_Quest[7])
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(2);
        if (Do_Controller.Player_Controller.InventarController.Items_Quest[7]) {
            Do_Controller.Player_Controller.InventarController.Items_Quest[7] = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            ActionGO[0].SetActive(true);
            // The branch follows CondensatorPower: 1 or more runs the final scene, and 0.99 or
            // less waits for energy. A value such as 0.995 matches neither branch.
            if (Do_Controller.Player_Controller.InventarController.Items_Quest[8] && Do_Controller.Player_Controller.InventarController.CondensatorPower >= 1f) {
                Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(3);
                Do_Controller.Player_Controller.CutSceneController.SweetHome_Final(2f);
                Start_Scene = true;
            }
            if (Do_Controller.Player_Controller.InventarController.Items_Quest[8] && Do_Controller.Player_Controller.InventarController.CondensatorPower <= 0.99f) {
                Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(3);
                StartCoroutine(NeedEnergy_Corut());
            }
            // The magnitola prompt runs only when no final scene started and item 8 is missing.
            if (!Start_Scene)
                if (!Do_Controller.Player_Controller.InventarController.Items_Quest[8]) {
                    StartCoroutine(NeedMagnitola_Corut());
                }
            SoundTake.Play();
        }
    }
    /// <summary>
    /// Disables the coin slot's collider, then enables ActionGO[1] and, after a second wait, opens
    /// the session and the collider of ActionGO[0].
    /// </summary>
    IEnumerator Slotmashine_Coin_Done() {
        Slot_Mashine._Sound[0].Play();
        gameObject.GetComponent<BoxCollider>().enabled = false;
        yield return wfs_05;
        ActionGO[1].SetActive(true);
        yield return wfs_05;
        Slot_Mashine.Slotmashine_Session = true;
        ActionGO[0].GetComponent<BoxCollider>().enabled = true;
        Slot_Mashine._Sound[6].Play();
    }
    IEnumerator Slotmashine_On() {
        // The controller and key references are handed to Slot_Mashine before it starts. Control
        // is set last, after the prompt is shown.
        Slot_Mashine.Player_Controller = Do_Controller.Player_Controller;
        SlotmashineState = true;
        Slot_Mashine.On_Func();
        CameraAnimTarget_Uni();
        Do_Controller.Player_Controller.SitState = false;
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Slot_Mashine.KeyManager = KeyManager;
        yield return wfs_05;
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[2];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        Slot_Mashine.Control = true;
    }
    /// <summary>
    /// Leaves the machine, hides ActionGO[0] and re-enables the coin receiver's collider 7 s later.
    /// </summary>
    public void SlotmashineOff_Automat() {
        StartCoroutine(Slotmashine_OFF());
        StartCoroutine(Reload_CoinReciver());
        ActionGO[0].SetActive(false);
    }
    IEnumerator Reload_CoinReciver() {
        yield return new WaitForSeconds(7f);
        ActionGO[1].GetComponent<BoxCollider>().enabled = true;
    }
    IEnumerator Slotmashine_OFF() {
        // Control is revoked before the camera is released. After wfs_1 the outline returns, and
        // this collider comes back only while a session is still open.
        Slot_Mashine.Control = false;
        SlotmashineState = false;
        Control = false;
        PuzzleOn_UniCamera_Off();
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Exit = 0f;
        yield return wfs_1;
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        if (Slot_Mashine.Slotmashine_Session)
            gameObject.GetComponent<BoxCollider>().enabled = true;
    }
    IEnumerator Car_Toy_Func() {
        // Car_Toy_Kurtka values of 0 and 1 set Kurtka_Kofta_ID, and any other value leaves it as
        // it is.
        Car_Toy_Component.CarScreenMat.SetFloat("_LogoLevel", 1f);
        ActionGO[0].SetActive(false);
        Do_Controller.Player_Controller.InventarController.GUI_Dron.SetActive(false);
        if (Car_Toy_Kurtka == 1) {
            Do_Controller.Player_Controller.Kurtka_Kofta_ID = 1;
            Do_Controller.Player_Controller.Set_Kurtka_Kofta();
        }
        if (Car_Toy_Kurtka == 0) {
            Do_Controller.Player_Controller.Kurtka_Kofta_ID = 0;
            Do_Controller.Player_Controller.Set_Kurtka_Kofta();
        }
        Do_Controller.Player_Controller.SitState = false;
        Car_Toy_State = true;
        Do_Controller.Player_Controller.InventarController.RightItemTake(1);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // PlayerBusy stays set for the whole session and is cleared only in Car_Toy_Off. The car
        // component is enabled after one wait and the prompt after a second.
        Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
        yield return wfs_05;
        Car_Toy_Component.KurtkaID = Car_Toy_Kurtka;
        Car_Toy_Component.enabled = true;
        yield return wfs_05;
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
    }
    IEnumerator Car_Toy_Off() {
        // Car_Toy_Can stays false until both waits finish. The collider and PlayerBusy are
        // restored after wfs_1.
        Car_Toy_Can = false;
        Car_Toy_State = false;
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.InventarController.InventarReset();
        Car_Toy_Component.CarCamera.gameObject.SetActive(false);
        ActionGO[0].SetActive(true);
        Car_Toy_Component.enabled = false;
        PuzzleOn_UniCamera_Off();
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        yield return wfs_1;
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        gameObject.GetComponent<BoxCollider>().enabled = true;
        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
        yield return wfs_05;
        Car_Toy_Can = true;
    }
    IEnumerator NeedMagnitola_Corut() {
        // Plays remark 3 now and remark 4 six seconds later.
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(3);
        yield return new WaitForSeconds(6f);
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(4);
    }
    IEnumerator NeedEnergy_Corut() {
        // After 6 s, low power plays remark 5; otherwise element 68's collider is enabled. Four
        // seconds later that collider is enabled in either case, unless SweetHome_Final_Cut is
        // set.
        yield return new WaitForSeconds(6f);
        if (Do_Controller.Player_Controller.InventarController.CondensatorPower <= 0.99f)
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(5);
        else
            Do_Controller.Player_Controller.CutSceneController.Elements_Act[68].GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(4f);
        if (!Do_Controller.Player_Controller.CutSceneController.Elements_Act[68].GetComponent<Action_Trigger>().SweetHome_Final_Cut)
            Do_Controller.Player_Controller.CutSceneController.Elements_Act[68].GetComponent<BoxCollider>().enabled = true;
    }
}
