using System;
using System.Reflection;
using UnityEngine;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The menu scene (MenuScene.Build) with the player's prefab and the cassettes; and each story level as it loads
    // ("Glava_c_l"), filled through EngineHost.SceneContent with what SceneReady and the save code look up.
    // The player prefab here is the least that SceneReady, the loader, the save code and the cutscenes reach (a fuller
    // player rig is being written elsewhere: tests/Game.Tests/PlayerRig.cs).
    public sealed class ProgressRig
    {
        // Save zones in a level, one for each level of its chapter.
        const int Zones = 8;
        const int ListLength = 100;

        public MenuScriptMain Menu;
        public Level Current;
        // Called on each level as it is built, before it is switched on.
        public Action<Level> OnLevel;

        public ProgressRig(string dataPath, Action<MenuScriptMain> beforeStart = null)
        {
            ShipConfig(dataPath);
            GameObject prefab = PlayerPrefab();
            EngineHost.SceneContent += name =>
            {
                if (name == "Menu")
                {
                    Menu = BuildMenu(prefab, beforeStart);
                }
                else if (name.StartsWith("Glava_"))
                {
                    string[] parts = name.Split('_');
                    Current = new Level(this, int.Parse(parts[1]), int.Parse(parts[2]));
                }
            };
            Menu = BuildMenu(prefab, beforeStart);
            EngineHost.Step();
        }

        public PlayerController Player
        {
            get { return Menu.Player_Controller; }
        }

        // The menu with the progress saved at a chapter and level (none at chapter 0), on its first frames until it
        // takes keys.
        public static ProgressRig Start(string dataPath, int glava = 0, int level = 0, Action<MenuScriptMain> beforeStart = null)
        {
            if (glava > 0)
            {
                PlayerPrefs.SetInt("Glava_ID", glava);
                PlayerPrefs.SetInt("Level_ID", level);
            }
            ProgressRig rig = new ProgressRig(dataPath, beforeStart);
            EngineHost.StepSeconds(1.5f);
            return rig;
        }

        // The new-game item, then the level it loads, played until the save is restored.
        public Level Play(string scene)
        {
            EngineHost.Tap(KeyCode.E);
            LoadedScene(scene);
            EngineHost.StepSeconds(1f);
            return Current;
        }

        // The player walks into a zone.
        public void Enter(Component zone, float seconds = 0.5f)
        {
            EngineHost.Enter(Player.controller, zone.GetComponent<Collider>());
            EngineHost.StepSeconds(seconds);
        }

        static MenuScriptMain BuildMenu(GameObject prefab, Action<MenuScriptMain> beforeStart)
        {
            MenuScriptMain menu = MenuScene.Build();
            menu.Loader_Script.PlayerPrefab = prefab;
            menu.Audio_State = new bool[10];
            if (beforeStart != null)
            {
                beforeStart(menu);
            }
            return menu;
        }

        // The prefab is an asset, its holder kept across loads.
        static GameObject PlayerPrefab()
        {
            GameObject root = Asset("PlayerPrefab");
            UnityEngine.Object.DontDestroyOnLoad(root.transform.parent.gameObject);
            root.tag = "PlayerTag";
            GameObject camera = new GameObject("PlayerCamera");
            camera.transform.SetParent(root.transform, false);
            PlayerController player = root.AddComponent<PlayerController>();
            player.controller = root.AddComponent<CharacterController>();
            player.PlayerCamera = camera.AddComponent<Camera>();
            player.PlayerCamera_TR = camera.transform;
            player.PlayerTR = root.transform;
            player.PostProcessControllerAnim = camera;
            player.GUI_All_GO = new GameObject("GUI_All");
            player.GUI_All_GO.transform.SetParent(root.transform, false);
            player.GUI_All_GO.AddComponent<Canvas>();
            player.GUI_All_GO.AddComponent<CanvasGroup>();
            player.QTERotation = new GameObject("QTERotation");
            player.QTERotation.transform.SetParent(root.transform, false);
            player.QTERotation.SetActive(false);
            player.PostProcessControllerAnim_Comp = camera.AddComponent<UnityEngine.PostProcessing.PostpocessController_Animation>();
            MouseLook_New look = root.AddComponent<MouseLook_New>();
            look.m_CharacterController = player.controller;
            look.CameraTR = camera.transform;
            Wire(player, look, root.AddComponent<Inventar_Controller>(), root.AddComponent<Damage_Controller>(),
                root.AddComponent<Vibro_Gamepad_Manager>(), root.AddComponent<ButtonsController>(), root.AddComponent<Clear_Mesh>(),
                root.AddComponent<Player_Sound_Controller>(), root.AddComponent<SubText_Controller>(), root.AddComponent<Sound_Steps_Script>(),
                player.QTERotation.AddComponent<QTE_Rotation>(), player.PostProcessControllerAnim_Comp,
                camera.AddComponent<ContrastEnhance_VHS>(), camera.AddComponent<ContrastEnhance_CS>(), camera.AddComponent<Layer_Culling>(),
                Disabled(camera.AddComponent<Pixelation_Glitch>()), root.AddComponent<FPS_Count_New>());
            // The save icon, the dialogue's answer prompt and the cutscene's skip prompt are off until a save, a dialogue or
            // a cutscene shows them.
            player.SaveIcon.gameObject.SetActive(false);
            player.SKIP_Button_Block.SetActive(false);
            player.SubTextController.AnswerSelectImage.enabled = false;
            return root;
        }

        static Behaviour Disabled(Behaviour part)
        {
            part.enabled = false;
            return part;
        }

        // Points each part's empty fields of a part's type at that part, sizes its empty lists of engine objects and
        // values, and gives every other empty field a blank placeholder, as the scene would hold them.
        internal static void Wire(params Component[] parts)
        {
            foreach (Component part in parts)
            {
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    Type type = field.FieldType;
                    object value = field.GetValue(part);
                    Component found = type.Assembly == typeof(SceneLoaded).Assembly ? Array.Find(parts, p => type.IsInstanceOfType(p)) : null;
                    if (found != null && (value == null || value.Equals(null)))
                    {
                        field.SetValue(part, found);
                    }
                    else if (type.IsArray && (value == null || ((Array)value).Length == 0) && type.GetElementType().Assembly != typeof(SceneLoaded).Assembly)
                    {
                        field.SetValue(part, Array.CreateInstance(type.GetElementType(), ListLength));
                    }
                }
                MenuScene.Fill(part, part.transform);
            }
        }

        // A story level as its scene holds it: "Level" with SceneLoaded and the level's CutScene_Controller, the spawn
        // points, one save trigger per level of the chapter, and one door, item, tool action and action trigger to save.
        public sealed class Level
        {
            public readonly SceneLoaded Scene;
            public readonly CutScene_Controller Cut;
            public readonly Save_Trigger[] Triggers = new Save_Trigger[Zones + 1];
            public readonly Base_Door_Script Door;
            public readonly TakeItem Item;
            public readonly ToolAction Tool;
            public readonly Action_Trigger Action;

            public Level(ProgressRig rig, int chapter, int level)
            {
                GameObject go = new GameObject("Level");
                go.SetActive(false);
                Scene = go.AddComponent<SceneLoaded>();
                Cut = go.AddComponent<CutScene_Controller>();
                Wire(Scene, Cut, go.AddComponent<Subtitles_Interface>(), go.AddComponent<Light_Distance_Culling>(), go.AddComponent<Scene_Effect>());
                Scene.Subtitles_InGame.TextMesh_Posters = new TextMesh[0];
                Cut.CameraCutScene.gameObject.AddComponent<AudioListener>();
                Cut.CameraCutScene.gameObject.AddComponent<ContrastEnhance_VHS>();
                Cut.CarPose.gameObject.AddComponent<MSVehicleControllerFree>();
                Cut.CameraCutScene.gameObject.AddComponent<ContrastEnhance_CS>();
                // The post-process of the player's camera: the scene can't hold the spawned player, the cutscenes fetch it.
                Cut.PostProcessControllerAnim = null;
                Cut.SpawnController = go.AddComponent<Spawn_Controller>();
                MenuScene.Fill(Cut.SpawnController, go.transform);
                Scene.FactGlavaNumber = chapter;
                Scene.PlayerPose = new Transform[12];
                for (int i = 0; i < Scene.PlayerPose.Length; i++)
                {
                    Scene.PlayerPose[i] = new GameObject("PlayerPose " + i).transform;
                    Scene.PlayerPose[i].position = new Vector3(i, 0f, 10f * chapter + level);
                    new GameObject("Look").transform.SetParent(Scene.PlayerPose[i], false);
                }
                for (int l = 1; l <= Zones; l++)
                {
                    GameObject zone = new GameObject("Save " + l);
                    zone.AddComponent<BoxCollider>().isTrigger = true;
                    Triggers[l] = zone.AddComponent<Save_Trigger>();
                    Triggers[l].FactGlavaNumber = chapter;
                    Triggers[l].Level_ID = l;
                }
                Scene.SaveTrigger = new Save_Trigger[Zones];
                Array.Copy(Triggers, 1, Scene.SaveTrigger, 0, Zones);
                Door = Thing<Base_Door_Script>("Door");
                Item = Thing<TakeItem>("Item");
                Item.gameObject.AddComponent<BoxCollider>();
                Tool = Thing<ToolAction>("Tool");
                Tool.On_Fx.SetActive(false);
                Action = Thing<Action_Trigger>("Action");
                Action.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                Action.CutScene_ContComp = Cut;
                Cut.Save_Trigger_Comp = Scene.SaveTrigger;
                Scene.Doors = new[] { Door };
                Scene.Item = new[] { Item };
                Scene.ToolAct = new[] { Tool };
                Scene.ActionTrigger = new[] { Action };
                if (rig.OnLevel != null)
                {
                    rig.OnLevel(this);
                }
                go.SetActive(true);
            }

            static T Thing<T>(string name) where T : Component
            {
                return Make<T>(name, part => Wire(part));
            }
        }
    }
}
