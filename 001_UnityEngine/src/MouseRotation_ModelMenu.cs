/*
 * Turns and zooms a menu model viewer from mouse and gamepad input, and loads, shows and frees the
 * displayed models. Each Update smooths the mouse axes, applies a 0.1 dead zone to the right
 * stick, turns the trigger pair into a zoom value, rotates HorizontalRoot for yaw and VerticalRoot
 * for pitch, and then calls ScrollAct to ease the scale. _ID selects the current model and indexes
 * the per-model arrays ModelScale_Predel, Y_Pose and FloorScale_Float, so those need an entry for
 * every model. LoadPrefab loads models by the names in Model_Name_List, which CopyName fills from
 * the prefab list.
 */
using UnityEngine;

public class MouseRotation_ModelMenu : MonoBehaviour
{
    public Key_Manager KeyManager;
    public MenuScriptMain Menu_Script;

    public Transform VerticalRoot;
    public Transform HorizontalRoot;

    public float X_Speed = 5;
    public float Y_Speed = 5;

    public float Y_Limit_1 = 20;
    public float Y_Limit_2 = -20;

    Vector3 TransformCash;
    float Mouse_X;
    float Mouse_Y;

    float Mouse_XGamepad;
    float Mouse_YGamepad;

    float Mouse_XGamepad_ST;
    float Mouse_YGamepad_ST;

    float Mouse_X_Cash;
    float Mouse_Y_Cash;


    public Transform ScaleTR;
    float ScaleScene = 1;
    public float MouseScroll;
    float Gamepad_Scroll;
    Vector3 ScaleTR_lerp;

    public Transform FloorScale;
    public float[] FloorScale_Float;


    public float[] Y_Pose;


    public GameObject[] Model_PrefabList;
    public GameObject[] ModelList;


    public string[] Model_Name_List;
    public Transform ModelRoot;
    public float[] ModelScale_Predel;
    public int _ID;
    public bool CopyNameDone;





    [Header("New_Input  ________________________________________________________")]
    New_Input controlsNew;


    void Start()
    {
        // Takes the shared input action set from the InputManager singleton when it exists.
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
    }

    public void ScaleDef()
    {
        ScaleScene = 1;
        ScrollFast();
    }


    void Update()
    {
        Mouse_X = Input.GetAxis(KeyManager.Mouse_X);
        Mouse_Y = Input.GetAxis(KeyManager.Mouse_Y);

        // Exponential smoothing: each frame moves the cached value toward the raw axis by a factor
        // of unscaledDeltaTime × 15, which is about a quarter of the gap at 60 fps.
        Mouse_X_Cash = Mathf.Lerp(Mouse_X_Cash, Mouse_X, Time.unscaledDeltaTime * 15);
        Mouse_Y_Cash = Mathf.Lerp(Mouse_Y_Cash, Mouse_Y, Time.unscaledDeltaTime * 15);


        if (KeyManager.New_Input_Mode == false)
        {
            Mouse_XGamepad = GamePad_Manager.GetAxis(CAxis.RX) * 3;
            Mouse_YGamepad = GamePad_Manager.GetAxis(CAxis.RY) * 3;
        }

        if (KeyManager.New_Input_Mode)
        {
            Vector2 pos = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();

            Mouse_XGamepad = pos.x * 3;
            // Both paths scale the stick by 3, and the new-input vertical value is also negated.
            Mouse_YGamepad = pos.y * -3;
        }





        // Stick values within ±0.1 count as zero, so a resting stick does not turn the model.
        Mouse_XGamepad_ST = Mouse_XGamepad;
        if (Mouse_XGamepad_ST <= 0.1f && Mouse_XGamepad_ST >= -0.1f)
        {
            Mouse_XGamepad_ST = 0;
        }

        Mouse_YGamepad_ST = Mouse_YGamepad;
        if (Mouse_YGamepad_ST <= 0.1f && Mouse_YGamepad_ST >= -0.1f)
        {
            Mouse_YGamepad_ST = 0;
        }




        // Legacy path: the right trigger pushes Gamepad_Scroll up and the left trigger pushes it
        // down while each is at least 0.2. The bound is checked before adding, so one step can
        // overshoot, for example 0.9 + 1 = 1.9. Releasing both triggers resets the value to 0.
        if (KeyManager.New_Input_Mode == false)
        {
            if (GamePad_Manager.GetAxis(CAxis.RT) >= 0.2f && Gamepad_Scroll <= 1)
            {
                Gamepad_Scroll += GamePad_Manager.GetAxis(CAxis.RT);
            }

            if (GamePad_Manager.GetAxis(CAxis.LT) >= 0.2f && Gamepad_Scroll >= -1)
            {
                Gamepad_Scroll -= GamePad_Manager.GetAxis(CAxis.LT);
            }

            if (GamePad_Manager.GetAxis(CAxis.LT) <= 0.19f && GamePad_Manager.GetAxis(CAxis.RT) <= 0.19f)
            {
                Gamepad_Scroll = 0;
            }
        }

        // New-input path: the block action raises the value and the attack action lowers it, with
        // the same thresholds.
        if (KeyManager.New_Input_Mode && controlsNew != null)
        {
            float Scroll1 = 0;
            float Scroll2 = 0;

            Scroll2 = controlsNew.PlayerActions.PlayerAttack.ReadValue<float>();
            Scroll1 = controlsNew.PlayerActions.PlayerBlock.ReadValue<float>();


            if (Scroll1 >= 0.2f && Gamepad_Scroll <= 1)
            {
                Gamepad_Scroll += Scroll1;
            }

            if (Scroll2 >= 0.2f && Gamepad_Scroll >= -1)
            {
                Gamepad_Scroll -= Scroll2;
            }

            if (Scroll2 <= 0.19f && Scroll1 <= 0.19f)
            {
                Gamepad_Scroll = 0;
            }
        }


        if (Gamepad_Scroll <= 0.1f && Gamepad_Scroll >= -0.1f)
        {
            Gamepad_Scroll = 0;
        }







        TransformCash = HorizontalRoot.localEulerAngles;
        TransformCash.y -= (Mouse_X_Cash + Mouse_XGamepad_ST) * Time.unscaledDeltaTime * X_Speed;
        HorizontalRoot.localEulerAngles = TransformCash;

        TransformCash = VerticalRoot.localEulerAngles;
        TransformCash.x += (Mouse_Y_Cash - Mouse_YGamepad_ST) * Time.unscaledDeltaTime * Y_Speed;
        if (TransformCash.x <= Y_Limit_1)
        {
            TransformCash.x = Y_Limit_1;
        }
        if (TransformCash.x >= Y_Limit_2)
        {
            TransformCash.x = Y_Limit_2;
        }
        VerticalRoot.localEulerAngles = TransformCash;


        // Zoom input is wheel × 4 minus Gamepad_Scroll × 0.02. A Gamepad_Scroll of 1 gives −0.02
        // per frame, which shrinks ScaleScene by 0.004 in ScrollAct.
        MouseScroll = Input.GetAxis(KeyManager.MouseScrollWheel) * 4;
        MouseScroll -= Gamepad_Scroll * 0.02f;
        ScrollAct();
    }




    /// <summary>
    /// Runs once. It records each prefab's name and drops the reference so
    /// Resources.UnloadUnusedAssets can release it, then forces a garbage collection.
    /// Model_Name_List must be at least as long as the prefab list.
    /// </summary>
    public void CopyName()
    {
        if (CopyNameDone == false)
        {
            for (int i = 0; i < Model_PrefabList.Length; i++)
            {
                Model_Name_List[i] = Model_PrefabList[i].name;
                Model_PrefabList[i] = null;
            }

            CopyNameDone = true;

            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }


    /// <summary>
    /// Destroys every loaded model instance. The loop runs to the length of Model_PrefabList, so
    /// ModelList must be at least that long. The slots keep their references, which Unity's null
    /// comparison treats as null once destruction completes, so LoadPrefab will load them again.
    /// </summary>
    public void Destroy_Prefabs()
    {
        for (int i = 0; i < Model_PrefabList.Length; i++)
        {
            if (ModelList[i] != null)
            {
                Destroy(ModelList[i]);
            }
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }





    /// <summary>
    /// Loads only when the slot is empty and State is true. The Resources asset is instantiated
    /// into a temporary copy, and the kept instance is cloned from that copy. The kept instance is
    /// parented under ModelRoot with zero local position and rotation and unit scale, and the
    /// temporary copy is destroyed.
    /// </summary>
    public void LoadPrefab(int ID_Model, bool State)
    {
        if (ModelList[ID_Model] == null && State == true)
        {
            GameObject PrefabTemp = Instantiate(Resources.Load("Models_For_MenuMusey/" + Model_Name_List[ID_Model], typeof(GameObject))) as GameObject;
            ModelList[ID_Model] = Instantiate(PrefabTemp, new Vector3(0, 0, 0), Quaternion.identity);
            ModelList[ID_Model].transform.parent = ModelRoot;
            ModelList[ID_Model].transform.localPosition = new Vector3(0, 0, 0);
            ModelList[ID_Model].transform.localEulerAngles = new Vector3(0, 0, 0);
            ModelList[ID_Model].transform.localScale = new Vector3(1, 1, 1);
            Destroy(PrefabTemp);
        }
    }





    /// <summary>
    /// Adds MouseScroll × 0.2 to ScaleScene and clamps it between 1 and the current model's
    /// ModelScale_Predel limit. It then eases the actual scale toward that value by a factor of
    /// unscaledDeltaTime × 5 per frame.
    /// </summary>
    public void ScrollAct()
    {
        ScaleScene += MouseScroll * 0.2f;
        if (ScaleScene >= ModelScale_Predel[_ID])
        {
            ScaleScene = ModelScale_Predel[_ID];
        }
        if (ScaleScene <= 1)
        {
            ScaleScene = 1;
        }

        ScaleTR_lerp = new Vector3(ScaleScene, ScaleScene, ScaleScene);
        ScaleTR.localScale = Vector3.Lerp(ScaleTR.localScale, ScaleTR_lerp, Time.unscaledDeltaTime * 5);
    }

    /// <summary>
    /// Snaps the scale without easing and moves the root to the model's Y_Pose height; only the
    /// upper limit is applied here.
    /// </summary>
    public void ScrollFast()
    {
        if (ScaleScene >= ModelScale_Predel[_ID])
        {
            ScaleScene = ModelScale_Predel[_ID];
        }

        ScaleTR_lerp = new Vector3(ScaleScene, ScaleScene, ScaleScene);
        ScaleTR.localScale = ScaleTR_lerp;
        ScaleTR.localPosition = new Vector3(ScaleTR.localPosition.x, Y_Pose[_ID], ScaleTR.localPosition.z);
    }


    /// <summary>
    /// Loads the model if needed, switches _ID, hides every loaded model, then shows the requested
    /// one only when state is true. Scale, height and floor are updated for the new _ID afterwards.
    /// </summary>
    public void SetModel(int ID, bool state)
    {
        LoadPrefab(ID, state);

        _ID = ID;

        for (int i = 0; i < ModelList.Length; i++)
        {
            if (ModelList[i] != null)
            {
                ModelList[i].SetActive(false);
            }
        }

        if (state == true)
        {
            ModelList[ID].SetActive(true);
        }

        ScrollFast();
        FloorScale_Set();
    }

    public void FloorScale_Set()
    {
        FloorScale.localScale = new Vector3(FloorScale_Float[_ID], FloorScale_Float[_ID], FloorScale_Float[_ID]);
    }
}
