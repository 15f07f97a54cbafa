// The menu scene as the engine would load it: "AllSystem" with the "Menu Main" object (MenuScriptMain) and the
// game's systems it works with, wired to each other as the scene wires them, and blank objects for the art and
// children they touch. There is no scene file and no art: a placeholder is an empty object named after its field.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.PostProcessing;

public static class MenuScene
{
    // Builds the scene inactive, then switches it on: every Awake runs once all fields are set, as on a load.
    public static MenuScriptMain Build()
    {
        GameObject allSystem = new GameObject("AllSystem");
        allSystem.SetActive(false);
        Transform root = allSystem.transform;

        MenuScriptMain menu = Part<MenuScriptMain>(root, "Menu Main");
        Config config = Part<Config>(root, "Config");
        Key_Manager keys = Part<Key_Manager>(root, "Key_Manager");
        InputManager input = Part<InputManager>(root, "InputManager");
        Localization localization = Part<Localization>(root, "Localization");
        // The backup's restore starts before the save controller reads the progress, so the menu shows what it restored.
        Part<SavePrefs_Load>(root, "SavePrefs_Load");
        Save_Controller save = Part<Save_Controller>(root, "Save_Controller");
        DLC_Loader dlc = Part<DLC_Loader>(root, "DLC_Loader");
        Vibro_Gamepad_Manager vibro = Part<Vibro_Gamepad_Manager>(root, "Vibro_Gamepad_Manager");
        PostprocessController post = Part<PostprocessController>(root, "PostProcessController");
        Subtitles_Interface subtitles = Part<Subtitles_Interface>(root, "Subtitles_Interface");
        Subtitles_Interface subtitlesInGame = Part<Subtitles_Interface>(root, "Subtitles_InGame");
        StreamingTextures streaming = Part<StreamingTextures>(root, "StreamingTextures");
        ButtonsController buttons = Part<ButtonsController>(root, "ButtonsController");
        MenuShader_Update menuShader = Part<MenuShader_Update>(root, "MenuShader_Update");
        MouseRotation_ModelMenu models = Part<MouseRotation_ModelMenu>(root, "ModelsScene");
        Demo_Menu demo = Part<Demo_Menu>(root, "Demo_Menu");
        Photo_Mode photo = Part<Photo_Mode>(root, "Photomode");
        Enable_Teleports teleports = Part<Enable_Teleports>(root, "TimeControl");
        PlayersCarTrack playersTrack = Part<PlayersCarTrack>(root, "PlayersCarTrack");
        LoaderScript loader = Part<LoaderScript>(root, "Loader");
        GameController cloud = Part<GameController>(root, "GameController");
        SavePrefsToFile backup = Part<SavePrefsToFile>(root, "SavePrefs");
        SavePrefsToFile_Simple cloudFile = Part<SavePrefsToFile_Simple>(root, "SavePrefs_Simple");

        menu.AllSystem = allSystem;
        menu.ConfigComponentNew = config;
        menu.KeyManager = keys;
        menu.InputManager_GO = input;
        menu.LocalizationComp = localization;
        menu.SaveController = save;
        menu.DLCLoader = dlc;
        menu.Vibro_Gamepad = vibro;
        menu.PostProcessController = post.gameObject;
        menu.SubtitlesInterface = subtitles;
        menu.Subtitles_InGame = subtitlesInGame;
        menu.Streaming_Textures = streaming;
        menu.Buttons_Controller = buttons;
        menu.MenuShaderUpdate = menuShader;
        menu.Rotation_Models = models;
        menu.ModelsScene = models.gameObject;
        menu.DemoMenuGO = demo;
        menu.PhotoMode_Comp = photo;
        menu.Photomode_GO = photo.gameObject;
        menu.TimeControl = teleports.gameObject;
        menu.TimeControl_Enable_Teleports = teleports;
        menu.PlayersCarTrack_Comp = playersTrack;
        menu.Loader_Script = loader;

        config.ConfigIntro = false;
        config.KeyManager = keys;
        config.Menu_Script = menu;
        config.Streaming_Tex = streaming;
        keys.Menu_Script = menu;
        keys.Buttons_Controller_Menu = buttons;
        keys.New_Input_Mode = true;
        SetDefaultKeys(keys);
        // The menu's text comes from Resources (the data folder's Resources), not from loose files beside the data.
        localization.MetodRead_Root = false;
        localization.Menu_Script = menu;
        save.Menu_Script = menu;
        save.KeyManager = keys;
        save.SaveGameController = cloud;
        loader.Menu_Script = menu;
        // The player's prefab is an asset, not in the scene: the level's start clones it (GameObject.Find can't see it).
        loader.PlayerPrefab = Blank(loader.transform, "PlayerPrefab", false);
        backup.Menu_Script = menu;
        cloudFile.Menu_Script = menu;
        vibro.Menu_Script = menu;
        post.Menu_Script = menu;
        subtitles.Menu_Script = menu;
        subtitlesInGame.Menu_Script = menu;
        streaming.Menu_Script = menu;
        menuShader.Menu_Script = menu;
        menuShader.MenuSounds = new AudioSource[3];
        models.KeyManager = keys;
        // The museum's tilt, in degrees above the model's level.
        models.Y_Limit_1 = 5f;
        models.Y_Limit_2 = 60f;
        models.Menu_Script = menu;
        demo.Menu_Script = menu;
        photo.Menu_Script = menu;
        photo.KeyManager = keys;
        photo.Settings = new Transform[11];
        photo.SettingsImage = new UnityEngine.UI.Image[11];
        // The player's own tracks: Track_0.mp3 ... in the data folder itself (FolderName stays "").
        playersTrack.Menu_Script = menu;
        playersTrack.PlayerTrack = new AudioClip[8];
        SizeModels(models);

        // The full game: the demo object, the debug panel, photo mode, the load screen and the save icon start off.
        demo.gameObject.SetActive(false);
        teleports.gameObject.SetActive(false);
        photo.gameObject.SetActive(false);
        menu.LoadScreen = Blank(menu.transform, "LoadScreen", false);
        menu.SaveIconMenu = Blank(menu.transform, "SaveIconMenu", false);

        // Items that can be chosen are white; greyed ones (no saves to load or delete) are grey.
        menu.ColorText_On = Color.white;
        menu.ColorText_Off = Color.grey;
        SizeMenu(menu);
        SizeTexts(subtitles);
        buttons.PC_ButtonImageFin = new Sprite[16];
        buttons.XBOX_ButtonImageFin = new Sprite[16];
        buttons.PS_ButtonImageFin = new Sprite[16];

        Fill(menu, menu.transform);
        SizeLevels(menu);
        config._Version = menu.Version;
        // Colour correction is a reward: its row in the settings and in photo mode shows once it is won.
        menu.Settings_1_List[12].gameObject.SetActive(false);
        foreach (MonoBehaviour part in allSystem.GetComponentsInChildren<MonoBehaviour>(true))
        {
            if (part.GetType().Assembly == typeof(MenuScriptMain).Assembly)
            {
                Fill(part, part.transform);
            }
        }
        photo.Settings[10].gameObject.SetActive(false);
        menu.Photomode_Text.gameObject.AddComponent<TextMesh_Color>();
        menu.CameraMenu[0].gameObject.AddComponent<ContrastEnhance_VHS>();
        menu.VHS_Effect_New = menu.CameraMenu[0].GetComponent<ContrastEnhance_VHS>();
        menu.Music_ToTranslator.gameObject.AddComponent<Sound_FadeLevel>().Sound = menu.Music_ToTranslator;
        menu.CameraMenu[0].gameObject.AddComponent<Animator>();
        // The museum's slots hold the models it has loaded: none yet.
        models.ModelList = new GameObject[models.Model_PrefabList.Length];

        allSystem.SetActive(true);
        return menu;
    }

    internal static T Part<T>(Transform parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    internal static GameObject Blank(Transform parent, string name, bool active)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    // The keys as the scene sets them; Key_Manager's Awake keeps them as the defaults (17 and 5 of them).
    public static void SetDefaultKeys(Key_Manager keys)
    {
        keys.EnterKey = KeyCode.E;
        keys.ReloadKey = KeyCode.R;
        keys.ForwMovKey = KeyCode.W;
        keys.BackMovKey = KeyCode.S;
        keys.LeftMovKey = KeyCode.A;
        keys.RightMovKey = KeyCode.D;
        keys.JumpKey = KeyCode.Space;
        keys.RunKey = KeyCode.LeftShift;
        keys.BackKey = KeyCode.Escape;
        keys.FlashlightKey = KeyCode.F;
        keys.UpKey = KeyCode.UpArrow;
        keys.DownKey = KeyCode.DownArrow;
        keys.LeftKey = KeyCode.LeftArrow;
        keys.RightKey = KeyCode.RightArrow;
        keys.InventarKey = KeyCode.Tab;
        keys.SitKey = KeyCode.LeftControl;
        keys.Medic_Act_Key = KeyCode.Q;
        keys.RightMouse = KeyCode.Mouse1;
        keys.LeftMouse = KeyCode.Mouse0;
        keys.Mouse0 = KeyCode.Mouse0;
        keys.Mouse1 = KeyCode.Mouse1;
        keys.DefaultKeyCode = new KeyCode[17];
        keys.DefaultKeyCode2 = new KeyCode[5];
    }

    // The lists and tables at the lengths the menu's code indexes.
    static void SizeMenu(MenuScriptMain m)
    {
        Transform t = m.transform;
        m.MenuMain_List = Texts(t, "MenuMain_List", 8);
        m.Settings_1_List = Texts(t, "Settings_1_List", 13);
        m.Settings_1_2_List = Texts(t, "Settings_1_2_List", 9);
        m.Settings_2_List = Texts(t, "Settings_2_List", 7);
        m.Settings_3_List = Texts(t, "Settings_3_List", 19);
        m.Settings_3_2_List = Texts(t, "Settings_3_2_List", 5);
        m.Settings_4_List = Texts(t, "Settings_4_List", 6);
        m.Settings_5_List = Texts(t, "Settings_5_List", 5);
        m.MenuAnyWords = Texts(t, "MenuAnyWords", 37);
        m.GamepadMap = Texts(t, "GamepadMap", 15);
        m.Addition_List = Texts(t, "Addition_List", 3);
        m.BackButton = Texts(t, "BackButton", 1)[0];
        m.SubtitleReference = Texts(t, "SubtitleReference", 1)[0].gameObject;
        m.Gamepad_ButtonPoints_Xbox = new Transform[15];
        m.AddKeysButton = new TextMesh[9];
        m.SettingsOther = new TextMesh[4];
        m.CreatorsBlock_Text = new TextMesh[7];
        m.SettingsIcon = new Transform[6];
        m.SettingsIconSprite = new SpriteRenderer[6];
        m.SettingsIconColor = new Color[2];
        m.SelectStrelka = new GameObject[2];
        m.SelectStrelka2 = new GameObject[2];
        m.KeyCategoryTarget = new Transform[2];
        m.DeleteGame_Yes_No = new Transform[2];
        m.SpriteKeysGlow_Color = new Color[2];
        m.CameraMenu = new Camera[2];
        m.Audio_Listener = new AudioListener[2];
        m.Music_Perehod_Volume = new float[20];
        m.Music_Perehod_Pitch = new float[20];
        m.Res_Fact = new int[2];
        m._LOD_Bias = new float[5];
        m.Glava_ID_DLC = new int[4];
        m.Level_ID_DLC = new int[4];
        m.Difficult_Icon = new Sprite[3];
        m.Gallery_State = new bool[11];
        m.Gallery_List = Texts(t, "Gallery_List", 11);
        m.Gallery_Image = new Sprite[11];
        m.Gallery_Image_Name = new string[11];
        m.Models_State = new bool[12];
        m.Models_List = Texts(t, "Models_List", 12);
        m.Audio_State = new bool[8];
        m.Audio_CassetteState = new bool[8];
        m.Audio_List = Texts(t, "Audio_List", 8);
        m.Track_List_Name = new string[8];
        m.Audio_Clip_Music = new AudioClip[8];
        m.PlayIconColor = new Color[2];
        for (int i = 0; i < m.Gallery_Image_Name.Length; i++)
        {
            m.Gallery_Image_Name[i] = "Gallery_Image_Name " + i;
        }
        // The cassette tracks: silent clips of a second.
        for (int i = 0; i < m.Audio_Clip_Music.Length; i++)
        {
            m.Audio_Clip_Music[i] = AudioClip.Create("Audio_Clip_Music " + i, 44100, 2, 44100, false);
        }
        m.Qual_Name = new string[5];
        m.Lang_Name = new string[9];
        m.Vsinc_Name = new string[2];
        m.On_Off = new string[2];
        m.On_Off_SSR = new string[3];
        m.On_Off_Sub = new string[3];
        m.On_Off_Dif = new string[3];
        m.ColorCor_Name = new string[3];
        m.GamepadName = new string[3];
    }

    // The models museum: one model per row of the menu's list, each a prefab that Resources holds by its name, at
    // a scale of 1 on its floor.
    static void SizeModels(MouseRotation_ModelMenu models)
    {
        models.Model_PrefabList = new GameObject[12];
        models.Model_Name_List = new string[12];
        models.ModelScale_Predel = new float[12];
        models.FloorScale_Float = new float[12];
        models.Y_Pose = new float[12];
        for (int i = 0; i < models.Model_PrefabList.Length; i++)
        {
            models.Model_PrefabList[i] = Blank(models.transform, "Model_PrefabList " + i, false);
            models.ModelScale_Predel[i] = 1f;
            models.FloorScale_Float[i] = 1f;
        }
    }

    // The load block's chapters and levels, as many levels to a chapter as the game's chapter starts (SceneLoaded)
    // know; chapter 0 is the menu scene itself, which deleting the saves loads again. The levels' scene names are
    // not known here: each is named after its chapter and level ("Glava_1_1" ...), and has no content.
    static readonly int[] LevelsOfChapter = { 0, 4, 5, 6, 7, 6, 6, 10, 9, 8, 11, 13, 7, 7 };

    static void SizeLevels(MenuScriptMain m)
    {
        int chapters = LevelsOfChapter.Length;
        m.Levels_Name_List_Glava = new MenuScriptMain.LevelsName_List[chapters];
        m.Levels_List = new MenuScriptMain.LevelsList[chapters];
        m.Level_Descript = new MenuScriptMain.LevelDescript[chapters];
        for (int c = 0; c < chapters; c++)
        {
            int count = LevelsOfChapter[c] + 1;
            m.Levels_Name_List_Glava[c] = new MenuScriptMain.LevelsName_List { Levels_Name_List = new string[count] };
            m.Levels_List[c] = new MenuScriptMain.LevelsList { LevelButton = Texts(m.LoadGameBlock, "Level " + c, count) };
            m.Level_Descript[c] = new MenuScriptMain.LevelDescript { Level_Text = new string[count], Level_Image = new Sprite[count] };
            for (int l = 0; l < count; l++)
            {
                m.Levels_Name_List_Glava[c].Levels_Name_List[l] = c == 0 ? "Menu" : "Glava_" + c + "_" + l;
                m.Level_Descript[c].Level_Text[l] = "";
            }
        }
    }

    // The interface texts at the lengths the menu reads; the localization fills them when its text is there.
    static void SizeTexts(Subtitles_Interface s)
    {
        s.MenuInterfaceLeft = new string[8];
        s.MenuBaseSettings = new string[20];
        s.MenuAddSettings = new string[16];
        s.MenuKeys = new string[20];
        s.MenuAnyKeys = new string[65];
        s.GamepadMap = new string[17];
        s.GlavaName = new string[14];
        s.DLCName = new string[5];
        s.UI_Comment = new string[44];
        s.Subtitles_Inventar_Item_Settings = new string[8];
        s.SubtitlesName_Text = new string[2];
    }

    // Menu text items: a text with a child for its value (text or sprite).
    static Transform[] Texts(Transform parent, string name, int count)
    {
        Transform[] items = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            GameObject item = new GameObject(name + " " + i);
            item.transform.SetParent(parent, false);
            item.AddComponent<TextMesh>();
            GameObject value = new GameObject("Value");
            value.transform.SetParent(item.transform, false);
            value.AddComponent<TextMesh>();
            value.AddComponent<SpriteRenderer>();
            items[i] = item.transform;
        }
        return items;
    }

    // What the scene's serialized fields hold where nothing else is set: "" for a string, an empty array, a
    // new object for a serializable class, and a blank placeholder (under the owner) for an engine object,
    // component or asset. The game's own components are not made up: the scene wiring above sets them.
    public static void Fill(object target, Transform owner)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.IsInitOnly || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null))
            {
                continue;
            }
            Type type = field.FieldType;
            object value = field.GetValue(target);
            if (type.IsArray)
            {
                Array array = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
                for (int i = 0; i < array.Length; i++)
                {
                    if (array.GetValue(i) == null)
                    {
                        array.SetValue(Placeholder(type.GetElementType(), field.Name + " " + i, owner), i);
                    }
                }
                field.SetValue(target, array);
            }
            else if (value == null || (value is UnityEngine.Object && (UnityEngine.Object)value == null))
            {
                field.SetValue(target, Placeholder(type, field.Name, owner));
            }
        }
    }

    static object Placeholder(Type type, string name, Transform owner)
    {
        if (type == typeof(string))
        {
            return "";
        }
        if (type == typeof(GameObject) || type == typeof(Transform) || (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly && !type.IsAbstract))
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner, false);
            if (type == typeof(GameObject))
            {
                return go;
            }
            return type == typeof(Transform) ? go.transform : (object)go.AddComponent(type);
        }
        if (type == typeof(Material))
        {
            return new Material((Shader)null) { name = name };
        }
        if (type == typeof(AudioMixer) || typeof(ScriptableObject).IsAssignableFrom(type))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type) && type.IsClass && type.GetCustomAttribute<SerializableAttribute>() != null && type.GetConstructor(Type.EmptyTypes) != null)
        {
            object instance = Activator.CreateInstance(type);
            Fill(instance, owner);
            return instance;
        }
        return null;
    }
}
