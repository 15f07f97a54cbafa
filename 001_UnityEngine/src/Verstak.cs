/*
 * Runs a workbench screen where the player cycles through copies of owned items, turns them, aims
 * a cursor ray at loose upgrade parts, fits a part through a rotation puzzle, or holds a button to
 * craft consumables. On() starts CreateGOVerstak, which destroys the old copies, rebuilds
 * ItemGOPrefab slots 0–6 from inventory flags and only then sets Control. While Control is set,
 * Update reads mouse, legacy gamepad or new-input sticks, moves the cursor through
 * RaycastCursoreUpdate, and switches or spins items; presses go to DetailCheck and
 * Check_Details_ForCraft, holds go to HoldMouse_Act. Picking a part (DetailTake) sets TakeDetail,
 * clicking its trigger starts UpgradePuzzleOn, and UpgradeSetFunc writes the upgrade to inventory
 * and restores the view. Off(0) tears the state down and schedules the light off and a second
 * Off(1) pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Verstak : MonoBehaviour
{
    /// <summary>
    /// Edge latch for the gamepad use button: a press only counts when this was false on the
    /// previous frame. ItemSet sets it true under NewGamepadInput, so a button still held across a
    /// switch does not fire DetailCheck again.
    /// </summary>
    public bool UseButtonState;
    /// <summary>
    /// When 1, finishing the detector upgrade also calls
    /// CutSceneController.SpawnDronesAfterDetectorUp; any other value skips that call.
    /// </summary>
    public int _Event = -1;
    public ToolAction Tool_Action;
    public PlayerController Player_Controller;
   
    /// <summary>
    /// Latch so hover sound _Sound[2] plays once when the cursor first lands on a selectable
    /// DoController; RaycastCursoreUpdate clears it whenever the hit is not selectable or the ray
    /// misses.
    /// </summary>
    public bool SelectSound;
    /// <summary>
    /// Gate for all input in Update; CreateGOVerstak sets it after its 0.8 s of waits and Off
    /// clears it.
    /// </summary>
    public bool Control;
    /// <summary>
    /// Index into both ItemGOPrefab and Item_Icon for the item on show: 0 tool, 1 drone, 2
    /// detector, 3 gun and 4 key carry upgrade parts, 5 and 6 are the craft objects. AllOff resets
    /// it to 0.
    /// </summary>
    public int ItemID;
    /// <summary>
    /// Parent that the rotate input spins about local Y; while PuzzleMode is set, Update overwrites
    /// its yaw every frame.
    /// </summary>
    public Transform ItemRot;
    /// <summary>
    /// Scratch copy because localEulerAngles has to be read, changed and written back as a whole
    /// vector.
    /// </summary>
    Vector3 ItemRotCash;

    /// <summary>
    /// Parents for the item copies that CreateGOVerstak spawns; each copy gets zero local position
    /// and rotation under its pose, and slots 5 and 6 share MedicPose.
    /// </summary>
    public Transform ToolPose;
    public Transform DronPose;
    public Transform GunPose;
    public Transform KeyPose;
    public Transform DetectorPose;
    public Transform MedicPose;

    /// <summary>
    /// Camera target given back to the player once an upgrade puzzle completes; UpgradePuzzleOn
    /// points the camera at the item's trigger in the meantime.
    /// </summary>
    public Transform CameraTarget1;
    public Transform CameraTarget2;
    /// <summary>
    /// Screen transform shifted beside the camera target in UpgradePuzzleOn and put back to origin
    /// with Z scale 1.2 by the completion coroutine and AllOff.
    /// </summary>
    public Transform Ekran;
    public Transform EkranPoseTarget;

    /// <summary>
    /// Latches that make a stick or axis held past ±0.4 switch items once per push instead of every
    /// frame; they clear when the axis returns inside the threshold.
    /// </summary>
    bool LeftBut;
    bool RightBut;
    float MouseScroll;

    [Header(" выставляем количество модифицируемых предметов ________________________________________________________")]
    public GameObject[] ItemGOPrefab;
    /// <summary>
    /// IconsOn reads ItemGOPrefab at the same index as each icon, so this array must not be longer
    /// than ItemGOPrefab.
    /// </summary>
    public Image[] Item_Icon;

    /// <summary>
    /// One-shot flags: On starts the matching comment coroutine and clears the flag, so each
    /// comment plays at most once per set flag.
    /// </summary>
    public bool Comment_Village;
    public bool Comment_RAN;

    /// <summary>
    /// Gates for building slot 5 and slot 6 in CreateGOVerstak; turning one on takes effect only at
    /// the next rebuild, since an existing slot is never rebuilt otherwise.
    /// </summary>
    public bool can_Medic_Craft;
    public bool can_GunPatron_Craft;

    [Header(" префабы деталей ________________________________________________________")]
    public GameObject[] UpgradeDetailPref;
    [Header(" _______________________________________________________")]

    public GameObject AllUpDetails;

    /// <summary>
    /// Loose upgrade part for the tool, spawned once from UpgradeDetailPref[0] while
    /// InventarController.ItemsAll[9] is set. UpgradeSetFunc_Corut and UpgradePuzzleOn pick their
    /// branch by comparing TakeDetailGO with this reference; the drone, detector, gun and key
    /// blocks below follow the same pattern with ItemsAll 10, 11, 12 and 13.
    /// </summary>
    public GameObject ToolUpgrade1_GO;
    public Transform UpDetailToolPose;
    /// <summary>
    /// Passed as the third argument to QTERotation_On when this part's puzzle starts.
    /// </summary>
    public int ToolUpgrade1_Puzzle_ID;
    [Header(" _________ ")]
    public GameObject DronUpgrade1_GO;
    public Transform UpDetailDronPose;
    public int DronUpgrade1_Puzzle_ID;
    [Header(" _________ ")]
    public GameObject DetectorUpgrade1_GO;
    public Transform UpDetailDetectPose;
    public int DetectorUpgrade1_Puzzle_ID;
    [Header(" _________ ")]
    public GameObject GunUpgrade1_GO;
    public Transform UpDetailGunPose;
    public int GunUpgrade1_Puzzle_ID;
    [Header(" _________ ")]
    public GameObject KeyUpgrade1_GO;
    public Transform UpDetailKeyPose;
    public int KeyUpgrade1_Puzzle_ID;

    [Header("  ____________________________________")]
    public GameObject ToolUpgrade_AddMesh;
    public GameObject DronUpgrade_AddMesh;
    public GameObject DetectorUpgrade_AddMesh;
    public GameObject GunUpgrade_AddMesh;
    public GameObject KeyUpgrade_AddMesh;
    
    
    [Header("  ____________________________________")]
    public GameObject ToolUpgrade_Cont;
    public GameObject DronUpgrade_Cont;
    public GameObject DetectorUpgrade_Cont;
    public GameObject GunUpgrade_Cont;
    public GameObject KeyUpgrade_Cont;

    [Header(" Raycast ________________________________________________________")]
    public Transform RaycastCursore;
    public Vector3 RaycastCursoreCash;

    /// <summary>
    /// Kept as a field so DetailCheck and DetailTake, called later in the same
    /// RaycastCursoreUpdate, read this frame's hit.
    /// </summary>
    RaycastHit hit;
    public LayerMask Layer_Mask;

    /// <summary>
    /// Placed at the hit point each frame; its appearance is driven through MarkerMat floats.
    /// </summary>
    public Transform Marker;
    /// <summary>
    /// Enabled only while a part is carried; its two ends are refreshed every frame from the marker
    /// to UpDetailToolPose.
    /// </summary>
    public LineRenderer Line_Renderer;

    /// <summary>
    /// Right-stick values after the ±0.05 dead zone; RaycastCursoreUpdate multiplies them by
    /// Time.deltaTime, so a full tilt of 1 moves the cursor 1 local unit per second.
    /// </summary>
    public float Mouse_XGamepad;
    public float Mouse_YGamepad;

    public GameObject TargetRaycast;
    /// <summary>
    /// Selectable object under the cursor this frame, or null; DetailCheck and DetailTake use it to
    /// tell a pickable part or trigger from anything else.
    /// </summary>
    public DoController DoControllerGO;
    /// <summary>
    /// Last object highlighted through OnlyMeshOn, kept so OnlyMeshOff can be called after the
    /// cursor moves away and DoControllerGO is already null.
    /// </summary>
    DoController DoControllerGOCash;

    Quaternion quater;
    Quaternion quaterKey;

    [Header(" Inteface ________________________________________________________")]
    public Material MarkerMat;

    /// <summary>
    /// True from a successful DetailTake until DetailLost, AllOff or puzzle completion; an
    /// UpgradeTrigger only counts as selectable and clickable while it is set.
    /// </summary>
    public bool TakeDetail;
    public bool GamepadTake;

    /// <summary>
    /// The picked part's GameObject; the upgrade branches compare it by reference with the five
    /// *Upgrade1_GO fields.
    /// </summary>
    public GameObject TakeDetailGO;

    /// <summary>
    /// Look used for slot 5 when medkits are in stock; CreateGOVerstak overwrites it with the
    /// spawned copy's own material, and ConturSimple is used when the count is zero.
    /// </summary>
    public Material Medic_Material;
    public Material ConturSimple;

    [Header(" Puzzle Mode ________________________________________________________")]
    public bool PuzzleMode;
    public int Puzzle_Detail_Task;

    /// <summary>
    /// FOV given back to the player when a puzzle ends; ItemSet uses Tool_Action.CameraFOV instead.
    /// </summary>
    public float CameraFOV = 40;

    /// <summary>
    /// Passed as the first argument to QTERotation_On.
    /// </summary>
    public float RotationTask_Win_Score = 10f;

    /// <summary>
    /// Part cost of the part currently carried, set by DetailTake and deducted through Detail_Minus
    /// only when the upgrade completes, not when the part is picked.
    /// </summary>
    int detNeed;

    /// <summary>
    /// Costs per craft: base details and Himoz for one medkit, and the same for one batch of ammo.
    /// </summary>
    public int detNeed_Medic = 2;
    public int himNeed_Medic = 1;
    public int detNeed_Gun = 1;
    public int himNeed_Gun = 1;

    [Header(" Medic Shpriz ________________________________________________________")]
    public float Medic_Craft_Timer;
    /// <summary>
    /// True for 2 s after a craft completes, blocking both a new craft and the hover prompt, so a
    /// held button does not chain crafts.
    /// </summary>
    bool Medic_Craft_Pause;

    [Header(" GunPatron ________________________________________________________")]
    public GameObject GunPatronPrefab;
    public Material Gun_Material;

    [Header(" Effect ________________________________________________________")]
    public Light_On_Off _Light_On_Off;

    [Header(" Sound ________________________________________________________")]
    public AudioSource[] _Sound;

    [Header(" Param ________________________________________________________")]
    public int _Event_Craft = 0;

    [Header("New_Input  ________________________________________________________")]
    New_Input controlsNew;

    void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }

        // The marker starts hidden with its renderer enabled, so the later SetActive(true) in
        // CreateGOVerstak is enough to show it.
        Marker.gameObject.SetActive(false);
        Marker.gameObject.GetComponent<MeshRenderer>().enabled = true;
        MarkerMat.SetFloat("_Size", 0.5f);
        quater = ItemRot.rotation;
        quaterKey = new Quaternion(quater.x, quater.y + 50, quater.z, quater.w);

        // The light component is optional, and every use null-checks it.
        if(_Light_On_Off)
        {
            _Light_On_Off.Light_Off();
        }

    }
    /// <summary>
    /// Rebuilds the bench view for ItemID: resets craft progress and prompt, shows only the
    /// selected slot, runs the upgrade check for the selected item and hides the other items' loose
    /// parts, then refreshes icons and description and drops any carried part. ItemGOPrefab[ItemID]
    /// must be non-null; LeftItem and RightItem step over empty slots before calling this.
    /// </summary>
    public void ItemSet()
    {
        if(Player_Controller.KeyManager.NewGamepadInput)
        {
            UseButtonState = true;
        }

        // Base FOV; slots 4, 5 and 6 override it to 90%, so a CameraFOV of 40 becomes 36.
        Player_Controller.FOV_Ref = Tool_Action.CameraFOV;

        Medic_Craft_Timer = 0;
        Medic_Craft_Pause = false;
        // Hides the craft prompt; RaycastCursoreUpdate shows it again the next time a
        // Craft_Verstak object is hovered.
        Player_Controller.Verstak_Craft_Off();

        foreach (GameObject GO in ItemGOPrefab)
        {
            if (GO != null)
            {
                GO.gameObject.SetActive(false);
            }
        }

        ItemGOPrefab[ItemID].SetActive(true);

        // Each item runs its own check only when selected; otherwise its loose part is hidden, so
        // at most one item's part is visible.
        if(ItemID == 0)
        {
            ToolUpgradeCheck();
        }
        else
        {
            if(ToolUpgrade1_GO)
            {
                ToolUpgrade1_GO.SetActive(false);
            }
        }

        if (ItemID == 1)
        {
            DronUpgradeCheck();
        }
        else
        {
            if (DronUpgrade1_GO)
            {
                DronUpgrade1_GO.SetActive(false);
            }
        }

        if (ItemID == 2)
        {
            DetectorUpgradeCheck();
        }
        else
        {
            if (DetectorUpgrade1_GO)
            {
                DetectorUpgrade1_GO.SetActive(false);
            }
        }

        if (ItemID == 3)
        {
            GunUpgradeCheck();
        }
        else
        {
            if (GunUpgrade1_GO)
            {
                GunUpgrade1_GO.SetActive(false);
            }
        }

        if (ItemID == 4)
        {
            Player_Controller.FOV_Ref = Tool_Action.CameraFOV * 0.9f;
            KeyUpgradeCheck();
        }
        else
        {
            if (KeyUpgrade1_GO)
            {
                KeyUpgrade1_GO.SetActive(false);
            }
        }

        if (ItemID == 5)
        {
            Player_Controller.FOV_Ref = Tool_Action.CameraFOV * 0.9f;
            Check_Medic_Mat();
        }

        if (ItemID == 6)
        {
            Player_Controller.FOV_Ref = Tool_Action.CameraFOV * 0.9f;
            Check_Gun_Mat();
        }

        IconsOn(ItemID);
        Verstak_Descript_Set();
        // Switching items drops a carried part, so a part picked on one item cannot be fitted to
        // another.
        DetailLost();

    }
    /// <summary>
    /// Shows the stocked material on slot 5 when MedicPack is at least 1, and the outline material
    /// at 0.
    /// </summary>
    public void Check_Medic_Mat()
    {
        if(Player_Controller.InventarController.MedicPack >= 1)
        {
            ItemGOPrefab[5].GetComponent<Renderer>().sharedMaterial = Medic_Material;
        }
        else
        {
            ItemGOPrefab[5].GetComponent<Renderer>().sharedMaterial = ConturSimple;
        }
    }
    /// <summary>
    /// Uses the sum of loaded and spare bullets: 0 + 0 shows the outline, while 0 + 2 shows
    /// Gun_Material.
    /// </summary>
    public void Check_Gun_Mat()
    {
        if(Player_Controller.InventarController.GunBullets + Player_Controller.InventarController.GunBulletsAll >= 1)
        {
            ItemGOPrefab[6].GetComponent<Renderer>().sharedMaterial = Gun_Material;
        }
        else
        {
            ItemGOPrefab[6].GetComponent<Renderer>().sharedMaterial = ConturSimple;
        }
    }
    /// <summary>
    /// Steps to the previous occupied slot with wrap-around. With seven slots and ItemID 0 it wraps
    /// to 6, and if slot 6 is empty the loop moves on to 5.
    /// </summary>
    public void LeftItem()
    {
        ItemID--;
                
        if (ItemID <= -1)
        {
            ItemID = ItemGOPrefab.Length - 1;
        }

        while(ItemGOPrefab[ItemID] == null)
        {
            ItemID--;
        }
        
        if (ItemID <= -1)
        {
            ItemID = ItemGOPrefab.Length - 1;
        }

        _Sound[6].Play();
        ItemSet();
    }
    /// <summary>
    /// Steps to the next occupied slot, wrapping inside the loop so the search runs around the end.
    /// With seven slots, ItemID 4 and slots 5 and 6 empty, it goes 5, 6, wraps to 0 and stops
    /// there.
    /// </summary>
    public void RightItem()
    {
        ItemID++;

        if (ItemID >= ItemGOPrefab.Length)
        {
            ItemID = 0;
        }

        while (ItemGOPrefab[ItemID] == null)
        {
            ItemID++;

            if (ItemID >= ItemGOPrefab.Length)
            {
                ItemID = 0;
            }
        }

        _Sound[6].Play();
        ItemSet();
    }
    void Update()
    {

        // Puzzle view pins the yaw every frame: 140 degrees for the key and 0 for any other item.
        if (PuzzleMode)
        {
            if (ItemID == 4)
            {
                Vector3 RotSet = new Vector3(0, 140f, 0);
                ItemRot.localEulerAngles = RotSet;
            }
            if (ItemID != 4)
            {
                Vector3 RotSet = new Vector3(0, 0, 0);
                ItemRot.localEulerAngles = RotSet;
            }

            // With ProfilerGO present, the Win_Fast key completes the current puzzle at once
            // through UpgradeSetFunc.
            if (Player_Controller.Menu_Script.ProfilerGO && Input.GetKeyDown(Player_Controller.KeyManager.Win_Fast))
            {                
                UpgradeSetFunc();                
            }
        }

        if (Control)
        {
            if (Player_Controller.Menu_Script.ProfilerGO && Input.GetKeyDown(Player_Controller.KeyManager.Win_Fast))
            {

                // Same key outside puzzles unlocks the ammo craft; slot 6 only appears at the next
                // CreateGOVerstak.
                can_GunPatron_Craft = true;
            }


            // Bench input pauses while the inventory or the menu is open.
            if (!Player_Controller.InventarController.InventarOn && !Player_Controller.Menu_Script.Menu_On)
            {

                // Picks the stick source: legacy axes scaled by 0.8, GamePad_Manager, or the new
                // input system, whose Y value is negated before it is stored. Without a usable
                // gamepad both values are zeroed.
                if (!Player_Controller.KeyManager.NewGamepadInput)
                {
                    Mouse_XGamepad = Input.GetAxis(Player_Controller.KeyManager.Mouse_X_Gamepad) * 0.8f;
                    Mouse_YGamepad = Input.GetAxis(Player_Controller.KeyManager.Mouse_Y_Gamepad) * 0.8f;
                }
                else
                {
                    if (Player_Controller.KeyManager.GamepadCanUse)
                    {

                        if (!Player_Controller.KeyManager.New_Input_Mode)
                        {
                            Mouse_XGamepad = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One);
                            Mouse_YGamepad = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One);
                        }

                        if (Player_Controller.KeyManager.New_Input_Mode)
                        {
                            Vector2 Mouse = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
                            Mouse_XGamepad = Mouse.x;
                            Mouse_YGamepad = -Mouse.y;
                        }
                    }
                    else
                    {
                        Mouse_XGamepad = 0;
                        Mouse_YGamepad = 0;
                    }
                }

                // Dead zone: readings within ±0.05 become 0, so 0.04 is dropped and 0.06 is kept.
                if (Mouse_XGamepad <= 0.05f && Mouse_XGamepad >= -0.05f)
                {
                    Mouse_XGamepad = 0;
                }

                if (Mouse_YGamepad <= 0.05f && Mouse_YGamepad >= -0.05f)
                {
                    Mouse_YGamepad = 0;
                }

                // Cursor and click handling run every frame here, even in PuzzleMode; only
                // switching and turning below are skipped in puzzles.
                RaycastCursoreUpdate();

                if (!PuzzleMode)
                {
                    // Scroll up of 0.1 or more goes to the previous item, and 0.1 or more down
                    // goes to the next.
                    MouseScroll = Input.GetAxis(Player_Controller.KeyManager.MouseScrollWheel);

                    if (MouseScroll >= 0.1f)
                    {
                        LeftItem();
                        MouseScroll = 0;
                    }

                    if (MouseScroll <= -0.1f)
                    {
                        RightItem();
                        MouseScroll = 0;
                    }

                    if (!Player_Controller.KeyManager.NewGamepadInput)
                    {
                        
                        if (Input.GetAxis(Player_Controller.KeyManager.LeftRight) <= -0.4f)
                        {
                            if (LeftBut == false)
                            {
                                LeftItem();
                            }
                            LeftBut = true;
                        }
                        else
                        {
                            LeftBut = false;
                        }

                        if (Input.GetAxis(Player_Controller.KeyManager.LeftRight) >= 0.4f)
                        {
                            if (RightBut == false)
                            {
                                RightItem();
                            }
                            RightBut = true;
                        }
                        else
                        {
                            RightBut = false;
                        }
                    }
                    else
                    {
                        // Stays zero when controlsNew is missing, so the new-input branch then
                        // never switches items.
                        Vector2 MenuMov = Vector2.zero;

                        if(Player_Controller.KeyManager.New_Input_Mode)
                        {
                            if (controlsNew != null)
                            {
                                MenuMov = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
                            }
                        }

                        if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f ) || 
                            (Player_Controller.KeyManager.New_Input_Mode && MenuMov.x <= -0.4f))
                        {
                            if (LeftBut == false)
                            {
                                LeftItem();
                            }
                            LeftBut = true;
                        }
                        else
                        {
                            LeftBut = false;
                        }

                        if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f) ||
                            (Player_Controller.KeyManager.New_Input_Mode && MenuMov.x >= 0.4f))
                        {
                            if (RightBut == false)
                            {
                                RightItem();
                            }
                            RightBut = true;
                        }
                        else
                        {
                            RightBut = false;
                        }
                    }

                    // Keyboard switch keys act in every input mode.
                    if (Input.GetKeyDown(Player_Controller.KeyManager.RightKey))
                    {
                        RightItem();
                    }
                    if (Input.GetKeyDown(Player_Controller.KeyManager.LeftKey))
                    {
                        LeftItem();
                    }

                    if (!Player_Controller.KeyManager.NewGamepadInput)
                    {
                        // Turns at 100 degrees per second; at 60 fps that is about 1.67 degrees
                        // per frame. Keys or the movement axis past ±0.3 drive it.
                        if (Input.GetKey(Player_Controller.KeyManager.RightMovKey) || Input.GetAxis(Player_Controller.KeyManager.LeftRight_Mov) >= 0.3f)
                        {
                            ItemRotCash = ItemRot.localEulerAngles;
                            ItemRotCash.y += Time.deltaTime * 100;
                            ItemRot.localEulerAngles = ItemRotCash;
                        }
                        if (Input.GetKey(Player_Controller.KeyManager.LeftMovKey) || Input.GetAxis(Player_Controller.KeyManager.LeftRight_Mov) <= -0.3f)
                        {
                            ItemRotCash = ItemRot.localEulerAngles;
                            ItemRotCash.y -= Time.deltaTime * 100;
                            ItemRot.localEulerAngles = ItemRotCash;
                        }
                    }
                    else
                    {
                        // The gamepad turn reads the left stick: GamePad_Manager LX in legacy
                        // mode, or LeftStick_Mov in new-input mode, with the same ±0.3 threshold.
                        Vector2 RotMov = Vector2.zero;
                        if (Player_Controller.KeyManager.New_Input_Mode)
                        {
                            RotMov = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
                        }

                        if (Input.GetKey(Player_Controller.KeyManager.RightMovKey) || (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.3f )
                            || (Player_Controller.KeyManager.New_Input_Mode && RotMov.x >= 0.3f))
                        {
                            ItemRotCash = ItemRot.localEulerAngles;
                            ItemRotCash.y += Time.deltaTime * 100;
                            ItemRot.localEulerAngles = ItemRotCash;
                        }
                        if (Input.GetKey(Player_Controller.KeyManager.LeftMovKey) || (!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.3f)
                            || (Player_Controller.KeyManager.New_Input_Mode && RotMov.x <= -0.3f))
                        {
                            ItemRotCash = ItemRot.localEulerAngles;
                            ItemRotCash.y -= Time.deltaTime * 100;
                            ItemRot.localEulerAngles = ItemRotCash;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the cursor, casts the selection ray, updates hover state, routes presses and holds,
    /// and redraws the carry line. Mouse input adds 0.003 per axis unit each frame, so an axis of
    /// 10 moves 0.03; stick input adds value times deltaTime. Both offsets are clamped to ±0.5, and
    /// Y subtracts the stick value while Z adds it.
    /// </summary>
    public void RaycastCursoreUpdate()
    {
        RaycastCursoreCash = RaycastCursore.localPosition;
        RaycastCursoreCash.y += (Input.GetAxis(Player_Controller.KeyManager.Mouse_Y) * 0.003f) - (Mouse_YGamepad * Time.deltaTime);
        if (RaycastCursoreCash.y >= 0.5f)
        {
            RaycastCursoreCash.y = 0.5f;
        }
        if (RaycastCursoreCash.y <= -0.5f)
        {
            RaycastCursoreCash.y = -0.5f;
        }

        RaycastCursoreCash.z += (Input.GetAxis(Player_Controller.KeyManager.Mouse_X) * 0.003f) + (Mouse_XGamepad * Time.deltaTime);
        if (RaycastCursoreCash.z >= 0.5f)
        {
            RaycastCursoreCash.z = 0.5f;
        }
        if (RaycastCursoreCash.z <= -0.5f)
        {
            RaycastCursoreCash.z = -0.5f;
        }

        RaycastCursore.localPosition = RaycastCursoreCash;
        // After LookAt, the cursor's forward axis points at the camera, so the Vector3.back ray
        // below runs away from the camera into the bench, up to 10 units, against Layer_Mask only.
        RaycastCursore.LookAt(Player_Controller.CameraPose.position);        

        if (Physics.Raycast(RaycastCursore.position, RaycastCursore.TransformDirection(Vector3.back), out hit, 10f, Layer_Mask))
        {
           
            Marker.position = hit.point;
            TargetRaycast = hit.collider.gameObject;
            Debug.DrawLine(RaycastCursore.position, hit.point, Color.red);

            // Slots 5 and 6 carry this tag from CreateGOVerstak. Hovering one shows the craft
            // prompt unless a craft just finished, and plays the hover sound only when the prompt
            // was hidden before.
            if (hit.collider.CompareTag("Craft_Verstak"))
            {
                
                if (Medic_Craft_Pause == false)
                {
                    if (Player_Controller.Verstak_Craft_GO.activeSelf == false)
                    {
                        _Sound[2].Play();
                    }
                    Player_Controller.Verstak_Craft_On();
                }

                // Tool_Action.Exit is zeroed for as long as a craft object is hovered.
                if(Tool_Action.Exit != 0)
                {
                    Tool_Action.Exit = 0;
                }
            }
            else
            {
                
                // Any other hit hides the prompt and stops the looping craft sound.
                Player_Controller.Verstak_Craft_Off();

                _Sound[8].Stop();
            }

            // A Subject is selectable when it has a DoController plus a TakeItem, or a
            // DoController whose UpgradeTrigger is set while a part is carried. The selection is
            // highlighted and cached for later unhighlighting.
            if (hit.collider.CompareTag("Subject"))
            {
                if ((hit.collider.gameObject.GetComponent<DoController>() && hit.collider.gameObject.GetComponent<TakeItem>())
                    || (hit.collider.gameObject.GetComponent<DoController>() && hit.collider.gameObject.GetComponent<DoController>().UpgradeTrigger && TakeDetail))
                {
                    DoControllerGO = hit.collider.gameObject.GetComponent<DoController>();
                    DoControllerGO.OnlyMeshOn();

                    if (SelectSound == false)
                    {
                        _Sound[2].Play();
                    }
                        
                    DoControllerGOCash = DoControllerGO;

                    MarkerMat.SetFloat("_Level", 1f);

                    SelectSound = true;
                }
                else
                {
                    // Non-selectable Subject: the selection is cleared and the previous highlight
                    // removed.
                    DoControllerGO = null;
                    if (DoControllerGOCash != null)
                    {
                        DoControllerGOCash.OnlyMeshOff();
                        MarkerMat.SetFloat("_Level", 0);
                    }

                    SelectSound = false;
                }
            }
            else
            {
                // Hit on something that is not a Subject: same clearing as above.
                MarkerMat.SetFloat("_Level", 0);
                DoControllerGO = null;

                SelectSound = false;
                if (DoControllerGOCash != null)
                {
                    DoControllerGOCash.OnlyMeshOff();
                }
            }
        }
        else
        {
            // A miss only clears SelectSound; DoControllerGO, the highlight and the marker
            // position stay as they were.
            SelectSound = false;
        }

        if (Input.GetAxis(Player_Controller.KeyManager.Attack_Gamepad) >= 0.5f)
        {
            if (GamepadTake == false)
            {
                GamepadTake = true;
            }
        }
        else
        {
            GamepadTake = false;
        }

        // Legacy input: a press runs the pick/puzzle check and the craft feedback check, a hold
        // drives crafting, and a release with any progress resets the timer, prompt, sound and
        // pause.
        if (!Player_Controller.KeyManager.NewGamepadInput)
        {

            if (Input.GetButtonDown(Player_Controller.KeyManager.Enter) || Input.GetKeyDown(Player_Controller.KeyManager.EnterKey) || Input.GetKeyDown(Player_Controller.KeyManager.LeftMouse))
            {
                DetailCheck();
                Check_Details_ForCraft();
            }

            if (Input.GetButton(Player_Controller.KeyManager.Enter) || Input.GetKey(Player_Controller.KeyManager.EnterKey) || Input.GetKey(Player_Controller.KeyManager.LeftMouse))
            {
                HoldMouse_Act();
            }
            else
            {
                if (Medic_Craft_Timer >= 0.001f)
                {
                    Medic_Craft_Timer = 0;
                    Player_Controller.Craft_Medic_Reset();
                    _Sound[8].Stop();
                    Medic_Craft_Pause = false;
                }
            }
        }
        else
        {
            // New gamepad input: keyboard and mouse presses use GetKeyDown, and the gamepad use
            // button uses the UseButtonState edge latch. A hold from any of these sources drives
            // crafting.
            if (Input.GetKeyDown(Player_Controller.KeyManager.EnterKey) || Input.GetKeyDown(Player_Controller.KeyManager.LeftMouse))
            {
                DetailCheck();
                Check_Details_ForCraft();
            }

            if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(Player_Controller.KeyManager.GP_UseButton, PlayerIndex.One))
                || (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed()))
            {
                if(UseButtonState == false )
                {
                    DetailCheck();
                    Check_Details_ForCraft();
                }
                UseButtonState = true ;
            }
            else
            {
                UseButtonState = false;
            }

            if ((!Player_Controller.KeyManager.New_Input_Mode && GamePad_Manager.GetButton(Player_Controller.KeyManager.GP_UseButton, PlayerIndex.One))
                || (Player_Controller.KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed())
                || Input.GetKey(Player_Controller.KeyManager.EnterKey) || Input.GetKey(Player_Controller.KeyManager.LeftMouse))
            {
                HoldMouse_Act();
            }
            else
            {
                if (Medic_Craft_Timer >= 0.001f)
                {
                    Medic_Craft_Timer = 0;
                    Player_Controller.Craft_Medic_Reset();
                    _Sound[8].Stop();
                    Medic_Craft_Pause = false;
                }
            }
        }

        // The line ends are updated even while the renderer is disabled, so it appears in the
        // right place the moment DetailTake enables it.
        Line_Renderer.SetPosition(0, Marker.position);
        Line_Renderer.SetPosition(1, UpDetailToolPose.position);
    }
    /// <summary>
    /// Applies the tool upgrade to the item and inventory without hiding the part, ending the
    /// puzzle or restoring the view, which UpgradeSetFunc_Corut does.
    /// </summary>
    public void UpgradeSet()
    {
        if (TakeDetailGO == ToolUpgrade1_GO)
        {
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger.SetActive(false);
            Player_Controller.InventarController.ToolUpgrade = 1;
            Player_Controller.InventarController.ItemsAll[9] = false;
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade.SetActive(true);
        }
    }
    /// <summary>
    /// Public path to the same completion as the Win_Fast key.
    /// </summary>
    public void Fast_Puzzle_Done()
    {
        UpgradeSetFunc();
    }
    /// <summary>
    /// Plays the success sound at once; the inventory change and the 1 s restore follow in the
    /// coroutine.
    /// </summary>
    public void UpgradeSetFunc()
    {
        _Sound[0].Play();
        StartCoroutine(UpgradeSetFunc_Corut());
    }
    /// <summary>
    /// Finds the part by reference and, for that item, hides its trigger, sets its inventory
    /// upgrade to 1, clears its ItemsAll flag so the part is not spawned again, shows the upgrade
    /// mesh, hides the part and runs the done hook. The teardown after the branches runs whether or
    /// not any branch matched.
    /// </summary>
    IEnumerator UpgradeSetFunc_Corut()
    {

        if (TakeDetailGO == ToolUpgrade1_GO)
        {
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger.SetActive(false);
            Player_Controller.InventarController.ToolUpgrade = 1;
            Player_Controller.InventarController.ItemsAll[9] = false;
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade.SetActive(true);
            ToolUpgrade1_GO.SetActive(false);
            ToolUpgrade1_Done();
        }

        if (TakeDetailGO == DronUpgrade1_GO)
        {
            ItemGOPrefab[1].GetComponent<ItemController>().DronUpgradeTrigger.SetActive(false);
            Player_Controller.InventarController.DronUpgrade = 1;
            Player_Controller.InventarController.ItemsAll[10] = false;
            ItemGOPrefab[1].GetComponent<ItemController>().DronUpgrade.SetActive(true);
            DronUpgrade1_GO.SetActive(false);
            DronUpgrade1_Done();
        }

        if (TakeDetailGO == DetectorUpgrade1_GO)
        {
            ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgradeTrigger.SetActive(false);
            Player_Controller.InventarController.DetectorUpgrade = 1;
            Player_Controller.InventarController.ItemsAll[11] = false;
            ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgrade.SetActive(true);
            DetectorUpgrade1_GO.SetActive(false);
            // Detector range label changes with the upgrade, matching the 25M / 50M choice in
            // CreateGOVerstak.
            ItemGOPrefab[2].GetComponent<ItemController>().Detector_Dist.text = "50M";

            if(_Event == 1)
            {
                Player_Controller.CutSceneController.SpawnDronesAfterDetectorUp();
            }

            DetectorUpgrade1_Done();
        }

        if (TakeDetailGO == GunUpgrade1_GO)
        {
            ItemGOPrefab[3].GetComponent<ItemController>().GunUpgradeTrigger.SetActive(false);
            Player_Controller.InventarController.GunUpgrade = 1;
            Player_Controller.InventarController.ItemsAll[12] = false;
            // Pose is applied before activation so the mesh never shows at its prefab transform.
            GunUpgrade_Pose(ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade.transform);
            ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade.SetActive(true);
            GunUpgrade1_GO.SetActive(false);
            GunUpgrade1_Done();
        }

        if (TakeDetailGO == KeyUpgrade1_GO)
        {
            ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgradeTrigger.SetActive(false);
            Player_Controller.InventarController.KeyUpgrade = 1;
            Player_Controller.InventarController.ItemsAll[13] = false;
            ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade.SetActive(true);
            KeyUpgrade1_GO.SetActive(false);
            Key_Upgrade1_Done();
        }

        DisableAllContur();

        Player_Controller.QTERotation_Off();
        MarkerMat.SetFloat("_Size", 0.5f);

        // Camera and screen stay on the puzzle view for 1 s before they are restored.
        yield return wfs_1;

        Ekran.localScale = new Vector3(1, 1, 1.2f);
        Ekran.localPosition = new Vector3(0, 0, 0);

        TakeDetail = false;
        PuzzleMode = false;

        Player_Controller.CameraTarget = CameraTarget1;

        Player_Controller.FOV_Ref = CameraFOV;

        Player_Controller.SelectBlock.SetActive(true);
        Player_Controller.RotBlock.SetActive(true);

        // Deducts the cost recorded by DetailTake when the part was picked.
        Player_Controller.Detail_Minus(detNeed);
        Verstak_Descript_Set();
        Marker.gameObject.SetActive(true);
    }
    /// <summary>
    /// Enters puzzle mode for the carried part: hides the selection UI, narrows the FOV to 21 (17
    /// for the key), points the camera at the item's trigger, hides the trigger and the marker,
    /// shows the item's contour, and picks that part's puzzle ID. Sec stays 0 when TakeDetailGO
    /// matches no part.
    /// </summary>
    public void UpgradePuzzleOn()
    {
        _Sound[3].Play();

        Player_Controller.SelectBlock.SetActive(false);
        Player_Controller.RotBlock.SetActive(false);
        Player_Controller.FOV_Ref = 21;
        PuzzleMode = true;

        int Sec = 0;

        if (TakeDetailGO == ToolUpgrade1_GO)
        {
            Player_Controller.CameraTarget = ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger.transform;
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger.SetActive(false);
            Debug.Log("Camera Target - ToolUpgradeTrigger");

            Sec = ToolUpgrade1_Puzzle_ID;

            ToolUpgrade_Cont.SetActive(true);

            Marker.gameObject.SetActive(false);
        }

        if (TakeDetailGO == DronUpgrade1_GO)
        {
            Player_Controller.CameraTarget = ItemGOPrefab[1].GetComponent<ItemController>().DronUpgradeTrigger.transform;
            ItemGOPrefab[1].GetComponent<ItemController>().DronUpgradeTrigger.SetActive(false);
            Debug.Log("Camera Target - DronUpgradeTrigger");

            Sec = DronUpgrade1_Puzzle_ID;

            DronUpgrade_Cont.SetActive(true);

            Marker.gameObject.SetActive(false);
        }

        if (TakeDetailGO == DetectorUpgrade1_GO)
        {
            Player_Controller.CameraTarget = ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgradeTrigger.transform;
            ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgradeTrigger.SetActive(false);
            Debug.Log("Camera Target - DetectorUpgradeTrigger");

            Sec = DetectorUpgrade1_Puzzle_ID;

            DetectorUpgrade_Cont.SetActive(true);

            Marker.gameObject.SetActive(false);
        }

        if (TakeDetailGO == GunUpgrade1_GO)
        {
            Player_Controller.CameraTarget = ItemGOPrefab[3].GetComponent<ItemController>().GunUpgradeTrigger.transform;
            ItemGOPrefab[3].GetComponent<ItemController>().GunUpgradeTrigger.SetActive(false);
            Debug.Log("Camera Target - GunUpgradeTrigger");

            Sec = GunUpgrade1_Puzzle_ID;

            GunUpgrade_Cont.SetActive(true);

            Marker.gameObject.SetActive(false);
        }

        if (TakeDetailGO == KeyUpgrade1_GO)
        {
            Player_Controller.CameraTarget = ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgradeTrigger.transform;
            ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgradeTrigger.SetActive(false);
            Debug.Log("Camera Target - KeyUpgradeTrigger");

            Sec = KeyUpgrade1_Puzzle_ID;

            Player_Controller.FOV_Ref = 17f;

            KeyUpgrade_Cont.SetActive(true);

            Marker.gameObject.SetActive(false);
        }

        // Moving EkranPoseTarget to the camera target turns that world point into its local
        // coordinates; Ekran is then placed 5 units further along local X from there.
        EkranPoseTarget.position = Player_Controller.CameraTarget.position;
        Ekran.localPosition = new Vector3(EkranPoseTarget.localPosition.x + 5, EkranPoseTarget.localPosition.y, EkranPoseTarget.localPosition.z);
        // Recentres the cursor and shrinks the marker for the puzzle view.
        RaycastCursore.localPosition = new Vector3(0, 0, 0);

        MarkerMat.SetFloat("_Size", 0.2f);
        StartCoroutine(Puzzle_Enable(Sec));
    }
    /// <summary>
    /// Waits 1 s, then starts the rotation QTE with the win score, 1 and the puzzle ID, and hands
    /// it this GameObject as GO_Message.
    /// </summary>
    IEnumerator Puzzle_Enable(int ID)
    {
        yield return wfs_1;

        Player_Controller.QTERotation_On(RotationTask_Win_Score, 1, ID);
        Player_Controller.QTERotationComp.GO_Message = gameObject;
    }
    /// <summary>
    /// Shows message entry 70 for 1 s; the caller checks activeSelf first so a second press does
    /// not start another run while it is visible.
    /// </summary>
    IEnumerator NetMesta()
    {
        Player_Controller.NetMesta.SetActive(true);
        Player_Controller.NetMesta.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[70];
        yield return wfs_1;
        Player_Controller.NetMesta.SetActive(false);
    }
    /// <summary>
    /// Feedback only; crafting itself happens in HoldMouse_Act. The medkit craft fails when base
    /// details or Himoz are short, or when MedicPack is above MedicShpric_Max - 1; with a max of 3
    /// and 3 medkits, 3 &gt; 2 fails and the no-room message shows. The ammo craft has no cap.
    /// </summary>
    public void Check_Details_ForCraft()
    {

        if (ItemID == 5 && Player_Controller.Verstak_Craft_GO.activeSelf)
        {
            if (Player_Controller.InventarController.Details_Base < detNeed_Medic || Player_Controller.InventarController.Himoz_Craft < himNeed_Medic || Player_Controller.InventarController.MedicPack > Player_Controller.MedicShpric_Max -1)
            {
                Craft_Error_Sound();

                if(Player_Controller.InventarController.MedicPack >= Player_Controller.MedicShpric_Max)
                {
                    if(!Player_Controller.NetMesta.activeSelf)
                    StartCoroutine(NetMesta());
                }
            }
        }

        if (ItemID == 6 && Player_Controller.Verstak_Craft_GO.activeSelf)
        {
            if (Player_Controller.InventarController.Details_Base < detNeed_Gun || Player_Controller.InventarController.Himoz_Craft < himNeed_Gun)
            {
                Craft_Error_Sound();
            }
        }
    }
    public void Craft_Error_Sound()
    {
        Player_Controller.Player_SoundController.NeedDet_Play();
    }
    /// <summary>
    /// Crafts only while the prompt is visible, no cooldown is running and the same limits as
    /// Check_Details_ForCraft pass. Both slots go through Craft_Medic, which branches on ItemID
    /// when the timer completes.
    /// </summary>
    public void HoldMouse_Act()
    {
        if (ItemID == 5 && Player_Controller.Verstak_Craft_GO.activeSelf && Medic_Craft_Pause == false && Player_Controller.InventarController.Details_Base >= detNeed_Medic && Player_Controller.InventarController.Himoz_Craft >= himNeed_Medic
            && Player_Controller.InventarController.MedicPack <= Player_Controller.MedicShpric_Max-1)
        {
            Craft_Medic();
        }

        if (ItemID == 6 && Player_Controller.Verstak_Craft_GO.activeSelf && Medic_Craft_Pause == false && Player_Controller.InventarController.Details_Base >= detNeed_Gun && Player_Controller.InventarController.Himoz_Craft >= himNeed_Gun)
        {
            Craft_Medic();
        }
    }
    /// <summary>
    /// Runs on a press for items 0–4 only, as three independent checks in order: a carried part
    /// clicked on its trigger starts the puzzle, a pickable part is taken, and anything else drops
    /// the carried part. When the clicked trigger has no TakeItem, the third check also runs after
    /// UpgradePuzzleOn; PuzzleMode is already set then, so DetailLost keeps the 0.2 marker size.
    /// </summary>
    public void DetailCheck()
    {
        if (ItemID != 5 && ItemID != 6)
        {
            if (hit.collider.tag == "Subject" && DoControllerGO && DoControllerGO.UpgradeTrigger && TakeDetail)
            {
                UpgradePuzzleOn();
            }

            if (hit.collider.tag == "Subject" && DoControllerGO && hit.collider.gameObject.GetComponent<TakeItem>())
            {
                DetailTake();
            }

            if (hit.collider.tag != "Subject" || DoControllerGO == null || !hit.collider.gameObject.GetComponent<TakeItem>())
            {
                DetailLost();
            }
        }
    }
    /// <summary>
    /// Called once per held frame: adds deltaTime to the timer and raises the loop sound's pitch by
    /// 0.4 + t and its volume by 0.1 + 0.6t. At t = 1 that is pitch 1.4 and volume 0.7; AudioSource
    /// caps volume at 1. At 2 s, slot 5 completes as ID 0 and slot 6 as ID 1.
    /// </summary>
    public void Craft_Medic()
    {
        Medic_Craft_Timer += Time.deltaTime;

        Tool_Action.Exit_Shkala_OFF();

        _Sound[8].pitch = 0.4f + Medic_Craft_Timer;
        _Sound[8].volume = 0.1f + (Medic_Craft_Timer * 0.6f);

        if (!_Sound[8].isPlaying)
        {
            _Sound[8].Play();
        }

        Player_Controller.Verstak_Craft_Progress(Medic_Craft_Timer);

        if(Medic_Craft_Timer >= 2)
        {
            if(ItemID == 5)
            {
                Craft_Medic_Done(0);
            }
            if(ItemID == 6)
            {
                Craft_Medic_Done(1);
            }
        }
    }
    /// <summary>
    /// The timer is reset first, so the next frame's hold starts a fresh craft. ID 0 adds one
    /// medkit and ID 1 adds 2 spare bullets, and the stocked material is restored on the slot.
    /// </summary>
    public void Craft_Medic_Done(int _ID)
    {
        Medic_Craft_Timer = 0;

        
        if(_ID == 0)
        {
            Player_Controller.InventarController.MedicPack++;
            ItemGOPrefab[5].GetComponent<Renderer>().sharedMaterial = Medic_Material;
        }

        if(_ID == 1)
        {
            Player_Controller.InventarController.GunBulletsAll += 2;
            ItemGOPrefab[6].GetComponent<Renderer>().sharedMaterial = Gun_Material;
        }

        if(_Event_Craft == 1)
        {
            if (Player_Controller.Menu_Script.FactLevelNumber == 7)
            {
                Player_Controller.Menu_Script.FactLevelNumber = 6;
                Player_Controller.DamageController.MetkaCascade_Save = true;
            }
        }

        _Sound[0].Play();        
        // Starts the 2 s cooldown that blocks the next craft and the hover prompt.
        StartCoroutine(Medic_Craft_Pause_Corut());

        // Costs are deducted after the item is added, and the description is rewritten with the
        // new count.
        if (_ID == 0)
        {
            Player_Controller.Himoz_Minus(himNeed_Medic);
            Player_Controller.Detail_Minus(detNeed_Medic);
            Write_Medic_Details_Himoz_In(0);
        }
        if(_ID == 1)
        {
            Player_Controller.Himoz_Minus(himNeed_Gun);
            Player_Controller.Detail_Minus(detNeed_Gun);
            Write_Medic_Details_Himoz_In(1);
        }

        Player_Controller.Detail_Write();
        Player_Controller.Verstak_Craft_Done_Anim();
        Craft_Medic_Reset();
        _Sound[8].Stop();
    }
    public void Craft_Medic_Reset()
    {
        Medic_Craft_Timer = 0;

        Player_Controller.Craft_Medic_Reset();

        MarkerMat.SetFloat("_Size", 0.5f);              

        _Sound[8].Stop();
    }
    IEnumerator Medic_Craft_Pause_Corut()
    {
        Medic_Craft_Pause = true;
        yield return wfs_2;
        Medic_Craft_Pause = false;
    }
    /// <summary>
    /// Drops the last character of the subtitle entry and appends " - " and the count, so with
    /// MedicPack 2 the text ends in " - 2". The entry needs at least one character, since Length -
    /// 1 is the Substring length.
    /// </summary>
    public void Write_Medic_Details_Himoz_In(int _ID)
    {
        if(_ID == 0)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[21].Substring(0, Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[21].Length - 1) + " - " + Player_Controller.InventarController.MedicPack;
        }

        if( _ID == 1)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[52].Substring(0, Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[52].Length - 1) + " - " + (Player_Controller.InventarController.GunBullets + Player_Controller.InventarController.GunBulletsAll);
        }
    }
    /// <summary>
    /// Sets the part cost from the TakeItem flags in order, each later flag overriding: key 3, tool
    /// 4, detector 5, drone 6, gun 6, and 0 for none. Nothing is deducted here. With 4 base
    /// details, a detector part (5) fails and only the need display and the error sound follow.
    /// </summary>
    public void DetailTake()
    {
        detNeed = 0;

        if (hit.collider.gameObject.GetComponent<TakeItem>().KeyUp)
        {
            detNeed = 3;
        }

        if (hit.collider.gameObject.GetComponent<TakeItem>().ToolUp)
        {
            detNeed = 4;
        }

        if (hit.collider.gameObject.GetComponent<TakeItem>().DetectorUp)
        {
            detNeed = 5;
        }

        if (hit.collider.gameObject.GetComponent<TakeItem>().DronUp)
        {
            detNeed = 6;
        }

        if (hit.collider.gameObject.GetComponent<TakeItem>().GunUp)
        {
            detNeed = 6;
        }

        // A cost of 0 always succeeds; otherwise the base detail count must reach the cost.
        if (Player_Controller.InventarController.Details_Base >= detNeed || detNeed == 0)
        {
            TakeDetail = true;
            TakeDetailGO = DoControllerGO.gameObject;

            Line_Renderer.enabled = true;
            MarkerMat.SetFloat("_Size", 0.3f);

            _Sound[5].Play();

            Player_Controller.Need_Detail_Show(detNeed);
           
        }
        else
        {
            Player_Controller.Need_Detail_Show(detNeed);

            Check_Details_ForCraft();

            if(ItemID != 5 && ItemID != 6)
            {
                Craft_Error_Sound();
            }
        }
    }
    /// <summary>
    /// Drops the carried part and hides the line; the marker size is left alone in PuzzleMode so
    /// the 0.2 puzzle size survives.
    /// </summary>
    public void DetailLost()
    {
        TakeDetail = false;
        Line_Renderer.enabled = false;

        if (!PuzzleMode)
        {
            MarkerMat.SetFloat("_Size", 0.5f);
        }
    }
    /// <summary>
    /// Shows the select and rotate hints and sets their button glyphs.
    /// </summary>
    public void GUI_On()
    {
        Player_Controller.SelectBlock.SetActive(true);
        Player_Controller.RotBlock.SetActive(true);

        Player_Controller.Select_Button_Set();
        Player_Controller.Rot_Button_Set(0, 4, 0);
    }
    /// <summary>
    /// Opens the bench: icons stay hidden until CreateGOVerstak calls Icons_Active, the cursor is
    /// recentred, and the rebuild coroutine starts alongside the UI.
    /// </summary>
    public void On()
    {

        Icons_DeActive();

        RaycastCursoreCash = new Vector3(0, 0, 0);
        RaycastCursore.localPosition = new Vector3(0, 0, 0);
        StartCoroutine(CreateGOVerstak());
        GUI_On();        
        Verstak_Descript_Set();
        _Sound[1].Play();

        // The first comment needs its flag set and no drone upgrade yet.
        if(Comment_RAN && Player_Controller.InventarController.DronUpgrade == 0)
        {
            StartCoroutine(Comment_RAN_Corut());
            Comment_RAN = false;
        }

        // The second comment needs its flag, quest item 12 not set, Elements_Act[31]'s box
        // collider enabled and Elements_Act[56]'s BoatStarter false.
        if (Comment_Village && Player_Controller.InventarController.Items_Quest[12] == false && Player_Controller.CutSceneController.Elements_Act[31].GetComponent<BoxCollider>().enabled == true
            && Player_Controller.CutSceneController.Elements_Act[56].GetComponent<TakeItem>().BoatStarter == false)
        {
            StartCoroutine(Comment_Village_Corut());
            Comment_Village = false;
        }

    }
    /// <summary>
    /// Closes the bench: hides copies, marker and parts group, clears Control, carry and puzzle
    /// state, hides UI and contours, and stops crafting. With _ID 0 it also schedules Off_Corut,
    /// whose own call passes 1, so the teardown runs at most twice and does not loop.
    /// </summary>
    public void Off(int _ID)
    {
        foreach (GameObject GO in ItemGOPrefab)
        {
            if (GO != null)
            {
                GO.gameObject.SetActive(false);
            }
        }
        Marker.gameObject.SetActive(false);
        AllUpDetails.SetActive(false);
        Control = false;
        DetailLost();
        AllOff();
        Player_Controller.SelectBlock.SetActive(false);
        Player_Controller.RotBlock.SetActive(false);
        Player_Controller.QTERotation_Off();
        DisableAllContur();

        Player_Controller.Need_Detail_Off();
        Player_Controller.Need_Himoz_Off();

        Medic_Craft_Timer = 0;
        Medic_Craft_Pause = false;
        Player_Controller.Craft_Medic_Reset();
        _Sound[8].Stop();

        if (_ID == 0)
        {
            StartCoroutine(Off_Corut());
        }
    }
    /// <summary>
    /// After 0.5 s turns the light off with its sound, then 0.6 s later repeats the teardown once
    /// more, 1.1 s after Off(0).
    /// </summary>
    IEnumerator Off_Corut()
    {
        yield return wfs_05;

        if (_Light_On_Off)
        {
            _Light_On_Off.Light_Off();
            _Sound[10].Play();
        }


        yield return wfs_06;
        Off_GUI_Add();

    }
    public void Off_GUI_Add()
    {
        Off(1);
    }
    /// <summary>
    /// Hides whichever contour references are set; they may belong to item copies assigned during
    /// CreateGOVerstak.
    /// </summary>
    public void DisableAllContur()
    {
        if (KeyUpgrade_Cont)
        {
            KeyUpgrade_Cont.SetActive(false);
        }
        if (ToolUpgrade_Cont)
        {
            ToolUpgrade_Cont.SetActive(false);
        }
        if (DetectorUpgrade_Cont)
        {
            DetectorUpgrade_Cont.SetActive(false);
        }
        if (DronUpgrade_Cont)
        {
            DronUpgrade_Cont.SetActive(false);
        }
        if (GunUpgrade_Cont)
        {
            GunUpgrade_Cont.SetActive(false);
        }
    }
    /// <summary>
    /// Mirrors DetectorUpgrade (0 or 1) on the item's upgrade mesh. While the part is still to be
    /// found (ItemsAll[11]), it is spawned once under UpDetailDetectPose with scale 0.05 and
    /// rotation (-90, 35, 0), and it is visible only while slot 2 is selected. The part is not in
    /// ItemGOPrefab, so CreateGOVerstak's destroy loop leaves it alive between openings.
    /// </summary>
    public void DetectorUpgradeCheck()
    {
        if (Player_Controller.InventarController.DetectorUpgrade == 0)
        {
            ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgrade.SetActive(false);
        }
        if (Player_Controller.InventarController.DetectorUpgrade == 1)
        {
            ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgrade.SetActive(true);
        }

        if (Player_Controller.InventarController.ItemsAll[11])
        {
            if (DetectorUpgrade1_GO == null)
            {
                if (DetectorUpgrade1_GO == null)
                {
                    DetectorUpgrade1_GO = Instantiate(UpgradeDetailPref[2], transform.position, transform.rotation);
                    DetectorUpgrade1_GO.transform.parent = UpDetailDetectPose;

                    DetectorUpgrade1_GO.transform.localPosition = new Vector3(0, 0, 0);
                    DetectorUpgrade1_GO.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    DetectorUpgrade1_GO.transform.localEulerAngles = new Vector3(-90, 35, 0);

                    DetectorUpgrade1_GO.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }

            if (DetectorUpgrade1_GO)
            {
                if (ItemID == 2)
                {
                    DetectorUpgrade1_GO.SetActive(true);
                }
                else
                {
                    DetectorUpgrade1_GO.SetActive(false);
                }
            }
        }
        else
        {
            if (DetectorUpgrade1_GO)
            {
                DetectorUpgrade1_GO.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Fixed local scale and position for the gun's upgrade mesh, applied each time before it is
    /// shown.
    /// </summary>
    public void GunUpgrade_Pose(Transform GunUpgrade_TR)
    {

        GunUpgrade_TR.localScale = new Vector3(0.14f, 0.14f, 0.1228f);

        GunUpgrade_TR.localPosition = new Vector3(-0.0001f, -0.5139f, 0.079f);
    }
    /// <summary>
    /// Same pattern as the detector check for the gun: ItemsAll[12], UpgradeDetailPref[3] under
    /// UpDetailGunPose, visible only while slot 3 is selected.
    /// </summary>
    public void GunUpgradeCheck()
    {
        if (Player_Controller.InventarController.GunUpgrade == 0)
        {
            ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade.SetActive(false);
        }
        if (Player_Controller.InventarController.GunUpgrade == 1)
        {
            GunUpgrade_Pose(ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade.transform);
            ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade.SetActive(true);
        }

        if (Player_Controller.InventarController.ItemsAll[12])
        {
            if (GunUpgrade1_GO == null)
            {
                if (GunUpgrade1_GO == null)
                {
                    GunUpgrade1_GO = Instantiate(UpgradeDetailPref[3], transform.position, transform.rotation);
                    GunUpgrade1_GO.transform.parent = UpDetailGunPose;

                    GunUpgrade1_GO.transform.localPosition = new Vector3(0, 0, 0);
                    GunUpgrade1_GO.transform.localEulerAngles = new Vector3(0, 0, 0);

                    GunUpgrade1_GO.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }

            if (GunUpgrade1_GO)
            {
                if (ItemID == 3)
                {
                    GunUpgrade1_GO.SetActive(true);
                }
                else
                {
                    GunUpgrade1_GO.SetActive(false);
                }
            }
        }
        else
        {
            if (GunUpgrade1_GO)
            {
                GunUpgrade1_GO.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pattern for the drone: ItemsAll[10], UpgradeDetailPref[1] under UpDetailDronPose at
    /// scale 0.1 and rotation (-90, 0, 0), visible only while slot 1 is selected.
    /// </summary>
    public void DronUpgradeCheck()
    {
        if (Player_Controller.InventarController.DronUpgrade == 0)
        {
            ItemGOPrefab[1].GetComponent<ItemController>().DronUpgrade.SetActive(false);
        }
        if (Player_Controller.InventarController.DronUpgrade == 1)
        {
            ItemGOPrefab[1].GetComponent<ItemController>().DronUpgrade.SetActive(true);
        }

        if (Player_Controller.InventarController.ItemsAll[10])
        {
            if (DronUpgrade1_GO == null)
            {
                if (DronUpgrade1_GO == null)
                {
                    DronUpgrade1_GO = Instantiate(UpgradeDetailPref[1], transform.position, transform.rotation);
                    DronUpgrade1_GO.transform.parent = UpDetailDronPose;

                    DronUpgrade1_GO.transform.localPosition = new Vector3(0, 0, 0);
                    DronUpgrade1_GO.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    DronUpgrade1_GO.transform.localEulerAngles = new Vector3(-90, 0, 0);

                    DronUpgrade1_GO.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }

            if (DronUpgrade1_GO)
            {
                if (ItemID == 1)
                {
                    DronUpgrade1_GO.SetActive(true);
                }
                else
                {
                    DronUpgrade1_GO.SetActive(false);
                }
            }
        }
        else
        {
            if (DronUpgrade1_GO)
            {
                DronUpgrade1_GO.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Tool version: when the upgrade is done it also hides ToolUpgradeTrigger. Unlike the other
    /// checks it shows ToolUpgrade1_GO without looking at ItemID; ItemSet only calls it for slot 0,
    /// and hides the part for other slots.
    /// </summary>
    public void ToolUpgradeCheck()
    {
        if (Player_Controller.InventarController.ToolUpgrade == 0)
        {
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade.SetActive(false);
        }
        if (Player_Controller.InventarController.ToolUpgrade == 1)
        {
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade.SetActive(true);
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger.SetActive(false);
        }
                

        if (Player_Controller.InventarController.ItemsAll[9])
        {
            if (ToolUpgrade1_GO == null)
            {
                if (ToolUpgrade1_GO == null)
                {
                    ToolUpgrade1_GO = Instantiate(UpgradeDetailPref[0], transform.position, transform.rotation);
                                       
                    ToolUpgrade1_GO.transform.parent = UpDetailToolPose;
                    
                    ToolUpgrade1_GO.transform.localPosition = new Vector3(0, 0, 0);
                    ToolUpgrade1_GO.transform.localEulerAngles = new Vector3(0, 0, 0);
                    

                    ToolUpgrade1_GO.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;                        
                    
                }
            }

            if (ToolUpgrade1_GO)
            {                
                ToolUpgrade1_GO.SetActive(true);                
            }
        }
        else
        {
            if (ToolUpgrade1_GO)
            {
                ToolUpgrade1_GO.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Key version: ItemsAll[13], UpgradeDetailPref[4] under UpDetailKeyPose, visible only while
    /// slot 4 is selected. CreateGOVerstak does not call it, so the key part first appears through
    /// ItemSet.
    /// </summary>
    public void KeyUpgradeCheck()
    {
        if (Player_Controller.InventarController.KeyUpgrade == 0)
        {
            ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade.SetActive(false);
        }
        if (Player_Controller.InventarController.KeyUpgrade == 1)
        {
            ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade.SetActive(true);
        }

        if (Player_Controller.InventarController.ItemsAll[13])
        {
            if (KeyUpgrade1_GO == null)
            {
                if (KeyUpgrade1_GO == null)
                {
                    KeyUpgrade1_GO = Instantiate(UpgradeDetailPref[4], transform.position, transform.rotation);
                    KeyUpgrade1_GO.transform.parent = UpDetailKeyPose;

                    KeyUpgrade1_GO.transform.localPosition = new Vector3(0, 0, 0);
                    KeyUpgrade1_GO.transform.localEulerAngles = new Vector3(0, 0, 0);

                    KeyUpgrade1_GO.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
            }

            if (KeyUpgrade1_GO)
            {
                if (ItemID == 4)
                {
                    KeyUpgrade1_GO.SetActive(true);
                }
                else
                {
                    KeyUpgrade1_GO.SetActive(false);
                }
            }
        }
        else
        {
            if (KeyUpgrade1_GO)
            {
                KeyUpgrade1_GO.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Rebuilds the item copies. Destroy takes effect after the frame, and the 0.1 s and 0.7 s
    /// waits come before any slot is refilled, so the == null checks below see the destroyed copies
    /// as null. Slot 0 is always rebuilt; the other slots depend on inventory flags or the craft
    /// gates.
    /// </summary>
    IEnumerator CreateGOVerstak()
    {

        ItemRot.localEulerAngles = new Vector3(0, 0, 0);

        foreach (GameObject GO in ItemGOPrefab)
        {
            if (GO != null)
            {
                Destroy(GO);
            }
        }

        // A drone owned but not spawned in the world is spawned first, so there is something to
        // copy for slot 1.
        if(Player_Controller.InventarController.ItemsAll[3] && Player_Controller.InventarController.DroneGO == null)
        {
            Player_Controller.InventarController.InstanteDron();
        }

        yield return wfs_01;

        // The world drone is hidden while the bench is open.
        if(Player_Controller.InventarController.DroneGO)
        {
            Player_Controller.InventarController.DroneGO.SetActive(false);
        }

        yield return wfs_07;

        if (_Light_On_Off)
        {
            _Light_On_Off.Light_On();
            _Sound[9].Play();
        }

        // Sets the interaction prompt text to InGame_Inteface entry 2 and shows the prompt.
        Player_Controller.E_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.InGame_Inteface[2];

        Player_Controller.E_Button_Block.SetActive(true);


        AllUpDetails.SetActive(true);

        Control = true;

        // Slot 0 has no ownership check and stays active after spawning; slots 1–6 are created
        // inactive and shown through ItemSet.
        if (ItemGOPrefab[0] == null)
        {
            ItemGOPrefab[0] = Instantiate(Player_Controller.InventarController.ToolGO, transform.position, transform.rotation);
            ItemGOPrefab[0].SetActive(true);
            ItemGOPrefab[0].transform.parent = ToolPose;

            ItemGOPrefab[0].transform.localPosition = new Vector3(0, 0, 0);
            ItemGOPrefab[0].transform.localEulerAngles = new Vector3(0, 0, 0);
            ItemGOPrefab[0].transform.localScale = new Vector3(1, 1, 1);

            ItemGOPrefab[0].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

            if (ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade_Cont != null)
            {
                ToolUpgrade_Cont = ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgrade_Cont;
            }

            ToolUpgradeCheck();
        }

        // The drone copy has its controller, DoController, TakeItem, physics and motor sound
        // turned off, and its tag set to Untagged, so the selection ray does not treat it as a
        // Subject.
        if (ItemGOPrefab[1] == null && Player_Controller.InventarController.DroneGO != null)
        {
            if (Player_Controller.InventarController.ItemsAll[3])
            {
                ItemGOPrefab[1] = Instantiate(Player_Controller.InventarController.DroneGO, transform.position, transform.rotation);
                ItemGOPrefab[1].SetActive(false);

                ItemGOPrefab[1].GetComponent<DronController>().enabled = false;

                ItemGOPrefab[1].GetComponent<DoController>().OffFunc();

                ItemGOPrefab[1].GetComponent<DoController>().enabled = false;
                ItemGOPrefab[1].GetComponent<TakeItem>().enabled = false;
                ItemGOPrefab[1].tag = "Untagged";

                ItemGOPrefab[1].GetComponent<Rigidbody>().useGravity = false;
                ItemGOPrefab[1].GetComponent<Rigidbody>().isKinematic = true;

                ItemGOPrefab[1].GetComponent<DronController>().SoundMotor.gameObject.SetActive(false);

                ItemGOPrefab[1].transform.parent = DronPose;
                ItemGOPrefab[1].transform.localPosition = new Vector3(0, 0, 0);
                ItemGOPrefab[1].transform.localEulerAngles = new Vector3(0, 0, 0);
                ItemGOPrefab[1].transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

                ItemGOPrefab[1].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                if (ItemGOPrefab[1].GetComponent<ItemController>().DronUpgrade_Cont != null)
                {
                    DronUpgrade_Cont = ItemGOPrefab[1].GetComponent<ItemController>().DronUpgrade_Cont;
                }

                DronUpgradeCheck();
            }
        }

        if (ItemGOPrefab[2] == null)
        {
            if (Player_Controller.InventarController.ItemsAll[4])
            {
                ItemGOPrefab[2] = Instantiate(Player_Controller.InventarController.DetectorGO, transform.position, transform.rotation);
                ItemGOPrefab[2].SetActive(false);
                ItemGOPrefab[2].transform.parent = DetectorPose;

                ItemGOPrefab[2].transform.localPosition = new Vector3(0, 0, 0);
                ItemGOPrefab[2].transform.localEulerAngles = new Vector3(0, 0, 0);
                ItemGOPrefab[2].transform.localScale = new Vector3(1, 1, 1);

                ItemGOPrefab[2].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                ItemGOPrefab[2].GetComponent<ItemController>().DetectorScreen.SetActive(false);
                ItemGOPrefab[2].GetComponent<ItemController>().Detector_Dist.gameObject.SetActive(true);

                // Range label by upgrade level; DetectorUpgradeCheck then syncs the upgrade mesh
                // and part.
                if (Player_Controller.InventarController.DetectorUpgrade == 0)
                {
                    ItemGOPrefab[2].GetComponent<ItemController>().Detector_Dist.text = "25M";
                }
                if (Player_Controller.InventarController.DetectorUpgrade == 1)
                {
                    ItemGOPrefab[2].GetComponent<ItemController>().Detector_Dist.text = "50M";
                }

                if (ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgrade_Cont != null)
                {
                    DetectorUpgrade_Cont = ItemGOPrefab[2].GetComponent<ItemController>().DetectorUpgrade_Cont;
                }

                DetectorUpgradeCheck();
            }
        }

        if (ItemGOPrefab[3] == null)
        {
            if (Player_Controller.InventarController.ItemsAll[5])
            {
                ItemGOPrefab[3] = Instantiate(Player_Controller.InventarController.GunGO, transform.position, transform.rotation);
                ItemGOPrefab[3].SetActive(false);
                ItemGOPrefab[3].transform.parent = GunPose;

                ItemGOPrefab[3].transform.localPosition = new Vector3(0, 0, 0);
                ItemGOPrefab[3].transform.localEulerAngles = new Vector3(0, 0, 0);
                ItemGOPrefab[3].transform.localScale = new Vector3(1, 1, 1);

                ItemGOPrefab[3].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                ItemGOPrefab[3].GetComponent<ItemController>().GunSmoke.SetActive(false);

                if (ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade_Cont != null)
                {
                    GunUpgrade_Cont = ItemGOPrefab[3].GetComponent<ItemController>().GunUpgrade_Cont;
                }

                GunUpgradeCheck();
            }
        }

        if (ItemGOPrefab[4] == null)
        {
            if (Player_Controller.InventarController.ItemsAll[6])
            {
                ItemGOPrefab[4] = Instantiate(Player_Controller.InventarController.KeyGO, transform.position, transform.rotation);
                ItemGOPrefab[4].SetActive(false);
                ItemGOPrefab[4].transform.parent = KeyPose;

                ItemGOPrefab[4].transform.localPosition = new Vector3(0, 0, 0);
                ItemGOPrefab[4].transform.localEulerAngles = new Vector3(0, 0, 0);
                ItemGOPrefab[4].transform.localScale = new Vector3(1, 1, 1);

                ItemGOPrefab[4].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                // Scales the key's pose to 1.4, enlarging the key relative to its pose, and hides
                // the copy's ShadowOff object.
                KeyPose.localScale = new Vector3(1.4f, 1.4f, 1.4f);

                ItemGOPrefab[4].GetComponent<ItemController>().ShadowOff.SetActive(false);

                if (ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade_AddMesh != null)
                {
                    KeyUpgrade_AddMesh = ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade_AddMesh;
                    KeyUpgrade_AddMesh.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                }
                ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                if (ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade_Cont != null)
                {
                    KeyUpgrade_Cont = ItemGOPrefab[4].GetComponent<ItemController>().KeyUpgrade_Cont;
                }
            }
        }

        // Slot 5 gets a CapsuleCollider and the Craft_Verstak tag so the selection ray treats it
        // as a craft target. Its own material becomes Medic_Material, which Check_Medic_Mat
        // restores when medkits are in stock.
        if (ItemGOPrefab[5] == null)
        {
            if (can_Medic_Craft)
            {
                ItemGOPrefab[5] = Instantiate(Player_Controller.InventarController.MedicComponents, transform.position, transform.rotation);
                ItemGOPrefab[5].SetActive(false);
                ItemGOPrefab[5].transform.parent = MedicPose;

                ItemGOPrefab[5].transform.localPosition = new Vector3(0, 0, 0);
                ItemGOPrefab[5].transform.localEulerAngles = new Vector3(0, 0, 0);
                ItemGOPrefab[5].transform.localScale = new Vector3(1, 1, 1);

                ItemGOPrefab[5].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                ItemGOPrefab[5].AddComponent<CapsuleCollider>();
                ItemGOPrefab[5].tag = "Craft_Verstak";

                Medic_Material = ItemGOPrefab[5].GetComponent<Renderer>().sharedMaterial;
            }
        }

        // Slot 6 follows the slot 5 setup, shares MedicPose with it, and stores its material as
        // Gun_Material.
        if (ItemGOPrefab[6] == null)
        {
            if (can_GunPatron_Craft)
            {
                ItemGOPrefab[6] = Instantiate(GunPatronPrefab, transform.position, transform.rotation);
                ItemGOPrefab[6].SetActive(false);
                ItemGOPrefab[6].transform.parent = MedicPose;

                ItemGOPrefab[6].transform.localPosition = new Vector3(0, 0, 0);
                ItemGOPrefab[6].transform.localEulerAngles = new Vector3(0, 0, 0);
                ItemGOPrefab[6].transform.localScale = new Vector3(1, 1, 1);

                ItemGOPrefab[6].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;

                ItemGOPrefab[6].AddComponent<CapsuleCollider>();
                ItemGOPrefab[6].tag = "Craft_Verstak";

                Gun_Material = ItemGOPrefab[6].GetComponent<Renderer>().sharedMaterial;
            }
        }

        ItemRot.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        Verstak_Descript_Set();

        // Highlights icon 0 to match the ItemID of 0 that AllOff left when the bench last closed.
        IconsOn(0);

        Icons_Active();

        // The marker appears 0.1 s after the items.
        yield return wfs_01;
        Marker.gameObject.SetActive(true);
    }
    /// <summary>
    /// Shows the three description panels. The need panels are hidden for items 0–4 and show fixed
    /// costs for 5 and 6; the text is a subtitle entry chosen by ItemID, with the current count
    /// appended for the two craft slots.
    /// </summary>
    public void Verstak_Descript_Set()
    {

        Player_Controller.Verstak_Descript.SetActive(true);
        Player_Controller.Verstak_Descript_Detail.SetActive(true);
        Player_Controller.Verstak_Descript_Himoz.SetActive(true);

        if (ItemID != 5 && ItemID != 6)
        {
            Player_Controller.Need_Detail_Off();
            Player_Controller.Need_Himoz_Off();
        }

        if(ItemID == 5 || ItemID == 6)
        {            
            if(ItemID == 5)
            {
                Player_Controller.Need_Detail_Show_Simple(detNeed_Medic);
                Player_Controller.Need_Himoz_Show_Simple(himNeed_Medic);
            }

            if (ItemID == 6)
            {
                Player_Controller.Need_Detail_Show_Simple(detNeed_Gun);
                Player_Controller.Need_Himoz_Show_Simple(himNeed_Gun);
            }
        }

        if(ItemID == 0)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[59];
        }

        if (ItemID == 1)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[60];
        }

        if (ItemID == 2)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[61];
        }

        if (ItemID == 3)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[62];
        }

        if (ItemID == 4)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[38];
        }

        if (ItemID == 5)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[21].Substring(0, Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[21].Length -1) + " - " + Player_Controller.InventarController.MedicPack;
        }

        if (ItemID == 6)
        {
            Player_Controller.Verstak_Descript.GetComponent<Text>().text = Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[52].Substring(0, Player_Controller.SubtitlesInterface.Subtitles_Inventar_Item_Settings[52].Length - 1) + " - " + (Player_Controller.InventarController.GunBullets + Player_Controller.InventarController.GunBulletsAll);
        }


        Player_Controller.Detail_Write();
    }

    /// <summary>
    /// Resets view and carry state, hides the tool trigger and every spawned part, returns ItemID
    /// to 0 and hides the description panels.
    /// </summary>
    public void AllOff()
    {
        Ekran.localScale = new Vector3(1, 1, 1.2f);
        Ekran.localPosition = new Vector3(0, 0, 0);
        MarkerMat.SetFloat("_Size", 0.5f);
        TakeDetail = false;
        PuzzleMode = false;

        if(ItemGOPrefab[0] != null)
        {
            ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger.SetActive(false);
        }

        if (DronUpgrade1_GO)
        {
            DronUpgrade1_GO.SetActive(false);
        }

        if (ToolUpgrade1_GO)
        {
            ToolUpgrade1_GO.SetActive(false);
        }

        if (DetectorUpgrade1_GO)
        {
            DetectorUpgrade1_GO.SetActive(false);
        }

        if (GunUpgrade1_GO)
        {
            GunUpgrade1_GO.SetActive(false);
        }

        if (KeyUpgrade1_GO)
        {
            KeyUpgrade1_GO.SetActive(false);
        }

        ItemID = 0;

        Player_Controller.Verstak_Descript.SetActive(false);
        Player_Controller.Verstak_Descript_Detail.SetActive(false);
        Player_Controller.Verstak_Descript_Himoz.SetActive(false);
    }
    /// <summary>
    /// Sets KeyUpgrade and KeyHacker and zeroes main task state 13; the cut-scene element and
    /// MolodecDorveno call run only when CutSceneController exists.
    /// </summary>
    public void Key_Upgrade1_Done()
    {
        Debug.Log("Key_Upgrade1_Done");
        Player_Controller.InventarController.KeyUpgrade = 1;
        Player_Controller.InventarController.KeyHacker = true;
        Player_Controller.InventarController.Tasks_Main_State[13] = 0;

        if(Player_Controller.CutSceneController)
        {
            Player_Controller.CutSceneController.Elements_Act[57].SetActive(true);
            Player_Controller.CutSceneController.MolodecDorveno();
        }


    }
    public void DetectorUpgrade1_Done()
    {

        Player_Controller.CutSceneController.Ach_Activation(28, 1);
    }
    /// <summary>
    /// Calls Ach_Activation(29, 1), then after 1 s plays Dorveno_Wow once through the subtitle
    /// controller's audio source.
    /// </summary>
    public void DronUpgrade1_Done()
    {

        Player_Controller.CutSceneController.Ach_Activation(29, 1);
        StartCoroutine(DronUpgrade1_Done_Wow());
    }
    IEnumerator DronUpgrade1_Done_Wow()
    {
        yield return new WaitForSeconds(1);
        Player_Controller.SubTextController.Dorveno_Sound.PlayOneShot(Player_Controller.Player_SoundController.Dorveno_Wow,1);
    }
    public void GunUpgrade1_Done()
    {

        Player_Controller.CutSceneController.Ach_Activation(30, 1);
    }
    /// <summary>
    /// Sets ToolUpgrade to 1 and calls Ach_Activation(12, 1).
    /// </summary>
    public void ToolUpgrade1_Done()
    {
        Debug.Log("ToolUpgrade1_Done");
        Player_Controller.InventarController.ToolUpgrade = 1;

        Player_Controller.CutSceneController.Ach_Activation(12, 1);
    }
    public void Icons_DeActive()
    {
        foreach (Image Icon in Item_Icon)
        {
            Icon.gameObject.SetActive(false);
        }
    }
    public void Icons_Active()
    {
        foreach (Image Icon in Item_Icon)
        {
            Icon.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Greys every icon and enables each one only where the same ItemGOPrefab slot holds an object,
    /// using UnityEngine.Object's bool conversion, which is also false for destroyed objects. The
    /// _ID icon is then whitened.
    /// </summary>
    public void IconsOn(int _ID)
    {
        
        for (int A = 0; A < Item_Icon.Length; A++)
        {
            Item_Icon[A].color = Color.gray;

            if (ItemGOPrefab[A] == true)
            {
                Item_Icon[A].enabled = true;
            }
            else
            {
                Item_Icon[A].enabled = false;
            }
        }
        Item_Icon[_ID].color = Color.white;
    }
    /// <summary>
    /// Calls Dorveno_Mind_Uni with 43 after 2 s and with 44 after 5 more; Comment_Village_Corut
    /// makes the same calls.
    /// </summary>
    IEnumerator Comment_RAN_Corut()
    {
        yield return new WaitForSeconds(2);

        Player_Controller.CutSceneController.Dorveno_Mind_Uni(43,0);

        yield return new WaitForSeconds(5);

        Player_Controller.CutSceneController.Dorveno_Mind_Uni(44, 0);
    }
    IEnumerator Comment_Village_Corut()
    {
        yield return new WaitForSeconds(2);

        Player_Controller.CutSceneController.Dorveno_Mind_Uni(43,0);

        yield return new WaitForSeconds(5);

        Player_Controller.CutSceneController.Dorveno_Mind_Uni(44,0);
    }

    /// <summary>
    /// WaitForSeconds instances are created once and reused by every coroutine here instead of
    /// being allocated on each yield.
    /// </summary>
    readonly WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    readonly WaitForSeconds wfs_05 = new WaitForSeconds(0.5f);
    readonly WaitForSeconds wfs_06 = new WaitForSeconds(0.6f);
    readonly WaitForSeconds wfs_07 = new WaitForSeconds(0.7f);
    readonly WaitForSeconds wfs_1 = new WaitForSeconds(1);
    readonly WaitForSeconds wfs_2 = new WaitForSeconds(2);

    public void Speed_Translate()
    {

    }
}
