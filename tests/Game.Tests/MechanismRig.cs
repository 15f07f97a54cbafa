using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The level around a puzzle or terminal, as a scene holds it: the input objects with their default keys, and
    // the player, menu and cut-scene controller that the puzzles read. The player's and the menu's own frame loops
    // belong to other jobs: the menu sits on an inactive object, the player's components are switched off (their
    // Awake, methods and coroutines still run).
    public class MechanismRig
    {
        public readonly Key_Manager Keys;
        public readonly MenuScriptMain Menu;
        public readonly PlayerController Player;
        public readonly Inventar_Controller Inventory;
        public readonly CutScene_Controller Cut;
        readonly SceneLoaded Scene;
        // The level's sounds and clips last ten seconds: a sound the game starts shows playing while a puzzle runs on.
        const int SoundSeconds = 10;

        public MechanismRig()
        {
            Part<InputManager>("InputManager");
            // With C to crouch.
            Keys = DefaultKeys(set: keys => keys.SitKey = KeyCode.C);
            Menu = Inactive<MenuScriptMain>("Menu");
            Menu.LoadScreen = Hidden("LoadScreen");
            Menu.SubtitlesInterface = Inactive<Subtitles_Interface>("Subtitles");
            Wire(Menu.SubtitlesInterface);
            Inventory = Off<Inventar_Controller>("Inventory", i =>
            {
                i.ItemsAll = new bool[40];
                i.Items_Quest = new bool[40];
                i.Tasks_Add_State = Enumerable.Repeat(1, 40).ToArray();
                i.Tasks_Main_State = new int[40];
                i.HealAdd_Dinamic = Blank();
                i.HealAdd_Anim = i.gameObject.AddComponent<Animator>();
                i.LeftInventIcons = Parts<SpriteRenderer>(6, "Invent Icon");
            });
            Scene = Inactive<SceneLoaded>("Scene");
            Scene.Menu_Script = Menu;
            Scene.Subtitles_InGame = Menu.SubtitlesInterface;
            Menu.Subtitles_InGame = Menu.SubtitlesInterface;
            Menu.Scene_Loaded = Scene;
            Cut = Make<CutScene_Controller>("CutScene", c =>
            {
                c.Scene_Loaded = Scene;
                c.Elements_Act = Blanks(70);
                c.Music = Sounds(20, seconds: SoundSeconds);
                c.Sound = Sounds(12, seconds: SoundSeconds);
                c.SkyBox = Enumerable.Range(0, 5).Select(i => new Material(Shader.Find("Skybox"))).ToArray();
            });
            Player = Off<PlayerController>("Player", p =>
            {
                p.InventarController = Inventory;
                p.CutSceneController = Cut;
                p.Audio_Listener = p.gameObject.AddComponent<AudioListener>();
                p.ConturMaterial = new Material(Shader.Find("Standard"));
                p.DamageController = Off<Damage_Controller>("Damage");
                p.Player_SoundController = Off<Player_Sound_Controller>("PlayerSounds", Wire);
                p.SubTextController = Off<SubText_Controller>("SubText", t =>
                {
                    t.Player_Controller = p;
                    t.Dorveno_Mind_Button = Make<Image>("Guide", i => i.enabled = false);
                    t.Dorveno_Mind_Button_Text = Make<Text>("Guide Text", i => i.enabled = false);
                    t.Dorveno_Mind_Text = Make<Text>("Mind Text");
                    t.Partner_Text = Make<Text>("Partner Text");
                    t.Partner_Sound = Sound();
                    t.Partner_Pos = Parts<RectTransform>(2, "Partner Pos");
                });
                p.MouseLook = Off<MouseLook_New>("MouseLook");
                p.E_Button_Block = Blank();
                p.E_Button_Text_Descript = Make<Text>("EText");
                p.SubtitlesInterface = Menu.SubtitlesInterface;
                p.controller = p.gameObject.AddComponent<CharacterController>();
                p.HandsAnimator = Make<Animator>("Hands");
                p.HandsGlobalAnim = Make<Animator>("Hands Global");
                p.CameraAnimator = Make<Animator>("Camera Animator");
                p.AnimatorCamera = Make<Animator>("Animator Camera");
                p.Bullet_GUI_GO = Hidden("Bullets");
                p.QTERotationGUI = Hidden("QTE GUI");
                p.QTERotationGUI_Center = Hidden("QTE GUI Center");
                p.QTERotationGUI_LR = Hidden("QTE GUI LR");
                p.QTERotationGUI_RotThree = Hidden("QTE GUI Rings");
                p.Restart_Game_Menu = Hidden("Restart_Game_Menu");
            });
            Connect(Menu, Player, Keys);
            Inventory.Player_Controller = Player;
            Player.QTERotationComp = Qte();
            Player.QTERotation = Player.QTERotationComp.gameObject;
            Menu.Loader_Script = Inactive<LoaderScript>("Loader");
            Menu.Loader_Script.Player_Controller = Player;
            Saves();
        }

        // The level's save controller, with the lists it writes out.
        void Saves()
        {
            Scene.Doors = new Base_Door_Script[0];
            Scene.Item = new TakeItem[0];
            Scene.ToolAct = new ToolAction[0];
            Scene.ActionTrigger = new Action_Trigger[0];
            Scene.KolobokGO = new Kolobok[0];
            Scene.SimpleGO_Phisic = new GameObject[0];
            Menu.MenuMain_List = Blanks(3).Select(g => g.AddComponent<TextMesh>().transform).ToArray();
            Menu.Audio_State = new bool[12];
            Menu.Gallery_State = new bool[11];
            Inventory.PhonarGO = Blank();
            Player.SaveIcon = Make<Canvas>("SaveIcon");
            Player.SaveIcon_Sprite = Make<Image>("SaveIconSprite");
            Menu.SaveController = Off<Save_Controller>("Saves", c =>
            {
                c.Menu_Script = Menu;
                c.Player_Controller = Player;
            });
        }

        // The player's turning task: its marker moves in the ground plane under the mouse and is pulled back to its
        // rest point, the dial turns to point at it, and the dial's lag behind the marker is the turning speed.
        QTE_Rotation Qte()
        {
            GameObject root = Hidden("QTE");
            Transform plane = Child(root.transform, "Plane", Vector3.zero);
            plane.localEulerAngles = new Vector3(90, 0, 0);
            QTE_Rotation qte = root.AddComponent<QTE_Rotation>();
            qte.Player_Controller = Player;
            qte.Marker = Child(plane, "Marker", Vector3.zero);
            qte.PointNull = Child(plane, "Point Null", Vector3.zero);
            qte.MarkerRotation = Child(root.transform, "Dial", Vector3.zero);
            qte.SpeedTarget = Child(qte.MarkerRotation, "Speed Target", new Vector3(0, 0, 1));
            qte.LeftP = Child(qte.MarkerRotation, "Left", new Vector3(-0.5f, 0, 1));
            qte.RightP = Child(qte.MarkerRotation, "Right", new Vector3(0.5f, 0, 1));
            qte.MarkerRotationFin = Child(root.transform, "Dial Shown", Vector3.zero);
            qte.SpeedMarker = qte.SpeedTarget.position;
            qte.GUI_Rot = Make<RectTransform>("Dial GUI");
            qte.GUI_Text = Make<Text>("Speed Text");
            qte.Strelki = Make<RectTransform>("Arrows");
            qte.Shkala = Make<Image>("Progress");
            qte.ShkalaCenter = Make<Image>("Progress Center");
            qte.GUI_Point = Make<RectTransform>("Point");
            qte.Shkala_LR_Center = Make<Image>("Progress LR");
            qte.GUI_Point_LR = Make<RectTransform>("Point LR");
            qte.Ring = Parts<RectTransform>(3, "Ring");
            qte.Ring_Ref = Parts<RectTransform>(3, "Ring Ref");
            qte.RingPoint = Blanks(3);
            qte.RingPoint_ref = Blanks(3);
            qte.Point_Indicator = Blank("Indicator");
            qte.RingEnterGlow = Blank("Ring Glow");
            qte.SoundMetallRotScrip = Sound();
            return qte;
        }

        static Transform Child(Transform parent, string name, Vector3 localPosition)
        {
            Transform child = Blank(name).transform;
            child.parent = parent;
            child.localPosition = localPosition;
            return child;
        }

        // Turns the mouse in circles for a while, as the player turns a handle: clockwise seen from above when
        // the turns are positive.
        public static void TurnMouse(float turns, float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / EngineHost.FrameTime);
            for (int i = 0; i < frames; i++)
            {
                float angle = Mathf.Sign(turns) * 2f * Mathf.PI * Mathf.Abs(turns) * i / frames;
                EngineHost.SetAxis("Mouse X", 20f * Mathf.Sin(angle));
                EngineHost.SetAxis("Mouse Y", 20f * Mathf.Cos(angle));
                EngineHost.Step();
            }
            EngineHost.SetAxis("Mouse X", 0f);
            EngineHost.SetAxis("Mouse Y", 0f);
        }

        // The achievement controller on the menu, with the Steam statistics behind it.
        public void Achievements()
        {
            // The statistics class is internal to the game's assembly.
            Wire(Blank("Steam Stats").AddComponent(typeof(Ach_Activator).Assembly.GetType("SteamStatsAndAchievements")));
            Menu.Achievment_Controller = Make<Ach_Activator>("Achievements", a =>
            {
                a.SteamWorksGO = Blank("Steamworks");
                a.SteamWorks_AchParent = Blank("Steamworks Achievements");
            });
        }

        // A checkpoint that the level's scripts save through, with the level's save controller behind it.
        public Save_Trigger Checkpoint(int level)
        {
            return Make<Save_Trigger>("Checkpoint", t =>
            {
                t.Menu_Script = Menu;
                t.SaveController = Menu.SaveController;
                t.Level_ID = level;
            });
        }

        // An object the player uses, with the DoController that hands it the player when looked at.
        public TakeItem Item(string name, Action<TakeItem> set = null)
        {
            TakeItem item = Make<TakeItem>(name, t =>
            {
                t.CutScene_ContComp = Cut;
                set?.Invoke(t);
            });
            DoController focus = item.gameObject.AddComponent<DoController>();
            focus.Take_Item = item;
            focus.KeyManager = Keys;
            focus.Player_Controller = Player;
            focus.MeshContur = new[] { Make<MeshRenderer>("Contur"), Make<MeshRenderer>("Contur 2") };
            focus.MeshContur_Skin = new SkinnedMeshRenderer[0];
            item.Do_Controller = focus;
            item.Player_Controller = Player;
            item.KeyManager = Keys;
            return item;
        }

        // The player's look ray lands on the object (the stand-in's raycasts find nothing, so the ray's result is
        // handed on here as the player's controller hands it on).
        public static void LookAt(TakeItem item)
        {
            item.GetComponent<DoController>().OnFunc(true);
        }

        // The player looks at the object, presses and lets go of the use key, and looks away.
        public static void Use(TakeItem item)
        {
            DoController focus = item.GetComponent<DoController>();
            focus.OnFunc(true);
            EngineHost.Tap(KeyCode.E);
            focus.OffFunc();
        }

        // A prefab (an asset): its component with every part filled in.
        public static T Prefab<T>(string name, int count, Action<T> set = null) where T : Component
        {
            T component = Asset(name).AddComponent<T>();
            Parts(component, count);
            set?.Invoke(component);
            return component;
        }

        // The parts a component names and the scene has not set: each engine part a child object of its own kind
        // (an array holds count of them), then the sounds, clips and text lines as Wire fills them.
        public static void Parts(Component owner, int count)
        {
            foreach (FieldInfo field in owner.GetType().GetFields())
            {
                Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                bool part = type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(GameObject).Assembly
                    && !type.IsAbstract && type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component));
                if (!part || field.GetValue(owner) != null)
                {
                    continue;
                }
                if (!field.FieldType.IsArray)
                {
                    field.SetValue(owner, Part(owner.transform, type, field.Name));
                    continue;
                }
                Array parts = Array.CreateInstance(type, count);
                for (int i = 0; i < count; i++)
                {
                    parts.SetValue(Part(owner.transform, type, field.Name + " " + i), i);
                }
                field.SetValue(owner, parts);
            }
            Wire(owner);
        }

        static object Part(Transform parent, Type type, string name)
        {
            GameObject go = Blank(name, parent: parent);
            if (type == typeof(GameObject))
            {
                return go;
            }
            Component component = go.AddComponent(type);
            if (component is AudioSource sound)
            {
                sound.playOnAwake = false;
                sound.clip = Clip(name, SoundSeconds);
            }
            return component;
        }

        // Every sound, clip and line of text that a component names, as the scene and its language files fill them.
        public static void Wire(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields())
            {
                if (field.GetValue(component) != null)
                {
                    continue;
                }
                if (field.FieldType == typeof(AudioSource))
                {
                    field.SetValue(component, Sound(field.Name, seconds: SoundSeconds));
                }
                if (field.FieldType == typeof(AudioClip))
                {
                    field.SetValue(component, Clip(field.Name, SoundSeconds));
                }
                if (field.FieldType == typeof(AudioClip[]))
                {
                    field.SetValue(component, Enumerable.Range(0, 100).Select(i => Clip(field.Name, SoundSeconds)).ToArray());
                }
                if (field.FieldType == typeof(string[]))
                {
                    field.SetValue(component, Strings(field.Name + " ", 100));
                }
            }
        }
    }
}
