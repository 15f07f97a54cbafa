using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The player prefab mid-level: "PlayerPrefab" (PlayerController, CharacterController, Damage_Controller, Inventar_Controller,
    // DoController, Key_Manager with default keys, MouseLook_New, GunController, the camera, hands, sounds, the drone prefab),
    // the level ("CutScene": CutScene_Controller, SceneLoaded) and what the player reads of the menu ("Menu Main", inactive).
    // The game's parts are wired by type, other empty fields get blank placeholders (Placeholders). Build, set, Activate(), then drive
    // it through EngineHost; Place/Usable add level objects, LookAt puts one in the way of the look ray, Use also presses E on it.
    public sealed class PlayerRig
    {
        public readonly GameObject Root = new GameObject("PlayerPrefab");
        public readonly Dictionary<Type, Component> Parts = new Dictionary<Type, Component>();
        readonly HashSet<Component> filled = new HashSet<Component>();
        public PlayerController Player;
        public CharacterController Body;
        public Inventar_Controller Inventar;
        public Damage_Controller Damage;
        public Key_Manager Keys;
        public MouseLook_New Look;
        public GunController Gun;
        public EventAnimation Hands;
        public CutScene_Controller Level;
        public SceneLoaded Scene;
        public MenuScriptMain Menu;

        public PlayerRig()
        {
            Root.SetActive(false);
            GameObject camera = new GameObject("PlayerCamera");
            camera.transform.SetParent(Root.transform);
            camera.AddComponent<Camera>();
            Player = Part<PlayerController>(Root);
            Body = Root.AddComponent<CharacterController>();
            Damage = Part<Damage_Controller>(Root);
            Inventar = Part<Inventar_Controller>(Root);
            Placeholders.Fill(Root.AddComponent<DoController>());
            Keys = Part<Key_Manager>(Root);
            Look = Part<MouseLook_New>(Root);
            Gun = Part<GunController>(Root);
            Part<FPS_Count_New>(Root);
            Hands = Part<EventAnimation>(Child("Hands"));
            Part<Gun_Smoke_Trail>(Child("GunSmokeTrail"));
            Part<HandLocomotion>(Child("HandLocomotion"));
            Part<Player_Sound_Controller>(Child("PlayerSounds"));
            Part<Sound_Steps_Script>(Child("StepSounds"));
            Part<SubText_Controller>(Child("Subtitles"));
            Part<Vibro_Gamepad_Manager>(Child("Vibro"));
            Part<ButtonsController>(Child("Buttons"));
            Part<Clear_Mesh>(Child("ClearMesh"));
            Part<Shadow_Resolution>(Child("ShadowRes"));
            GameObject qte = Child("QTERotation");
            qte.SetActive(false);
            Part<QTE_Rotation>(qte);
            Part<Camera_Noise>(camera);
            Part<ContrastEnhance_CS>(camera);
            Part<ContrastEnhance_VHS>(camera);
            Part<Layer_Culling>(camera);
            Part<Photomode_Saturate>(camera);
            Part<FoggyBlurImageEffect>(camera);
            Part<Pixelation_Glitch>(camera).enabled = false;
            Part<Broken_Glass>(camera).enabled = false;
            Part<Mouse_look_Limited>(camera).enabled = false;
            GameObject level = new GameObject("CutScene");
            level.SetActive(false);
            Level = Part<CutScene_Controller>(level);
            Scene = Part<SceneLoaded>(level);
            GameObject menu = new GameObject("Menu Main");
            menu.SetActive(false);
            Menu = Part<MenuScriptMain>(menu);
            Part<LoaderScript>(menu).PlayerGO = Root;
            Part<Subtitles_Interface>(menu);
            // The menu's save controller, switched off so that its start (the menu's settings) does not run.
            GameObject saves = new GameObject("AllSystem");
            Part<Save_Controller>(saves).enabled = false;
            GameObject achievements = new GameObject("Achievements");
            achievements.transform.SetParent(menu.transform);
            achievements.SetActive(false);
            Part<Ach_Activator>(achievements);
            Menu.Menu_On = false;
            Menu.MSensFloat = 1f;
            Menu.DronSensFloat = 1f;
            Inventar.Item_Verstak_Icon = new Image[7];
            Gun.Concrete_Bullet1 = new GameObject[2];
            Gun.Metall_Bullet = new GameObject[2];
            Gun.Snow_Bullet = new GameObject[2];
            Player.controller = Body;
            Player.PlayerCamera = camera.GetComponent<Camera>();
            Player.PlayerCamera_TR = camera.transform;
            Player.PlayerTR = Root.transform;
            Player.PlayerPoseControl = true;
            Player.CameraControl = true;
            Player.CanRun = true;
            Player.DoLong = 2f;
            Look.m_CharacterController = Body;
            Look.CameraTR = camera.transform;
            Player.GUI_All_GO = Child("GUI_All");
            Player.GUI_All_GO.AddComponent<Canvas>();
            Player.GUI_All_GO.AddComponent<CanvasGroup>();
            MenuScene.SetDefaultKeys(Keys);
            foreach (Component part in Parts.Values)
            {
                Placeholders.Fill(part, Parts);
            }
            With<Text>(Inventar.TaskBlock, Player.Verstak_Descript, Player.Verstak_Descript_Detail, Player.Verstak_Descript_Himoz);
            With<Image>(Player.BloodScreen, Player.Mouse_L_Or_R);
            With<MeshRenderer>(Player.InventoryFog);
            Hands.HandsAnimator = Player.HandsAnimator;
            Hands.CameraAnimator = Player.CameraAnimator;
            // The gun's prefabs: marks, smoke, sparks, heat and the hit sound.
            With<BulletVariant>(Gun.Concrete_Bullet1);
            With<BulletVariant>(Gun.Metall_Bullet);
            With<BulletVariant>(Gun.Snow_Bullet);
            With<ParticleSystem>(Gun.ToolSmoke_Pref, Gun.ToolSparks_Pref, Gun.HeatDist_Pref);
            With<AudioSource>(Gun.HitSound_Prefab);
            // The models in hand, with their upgrade parts (the workbench copies them).
            GameObject[] models = { Inventar.ToolGO, Inventar.DetectorGO, Inventar.GunGO, Inventar.KeyGO };
            With<MeshRenderer>(models);
            With<MeshRenderer>(Inventar.MedicComponents);
            With<ItemController>(models);
            foreach (GameObject model in models)
            {
                ItemController item = model.GetComponent<ItemController>();
                With<MeshRenderer>(item.ToolUpgrade, item.DronUpgrade, item.DetectorUpgrade, item.GunUpgrade, item.KeyUpgrade, item.KeyUpgrade_AddMesh);
            }
            With<Text>(Inventar.ItemSettingsBlock_GO);
            With<SpriteRenderer>(Inventar.LeftItemIcons);
            With<SpriteRenderer>(Inventar.RightInventar);
            With<SpriteRenderer>(Inventar.RightInventarQuest);
            Inventar.DronPrefab = Drone();
            Scene.SimpleGO_Phisic = new GameObject[0];
            // What the player looks at, holds or is led to starts empty.
            Player.DoLookGO = null;
            Player.TargetRaycast = null;
            Player.PhysicGO_RB = null;
            Player.Rigid_Stend = null;
            Player.PlayerPoseTarget = null;
            Player.CameraAutotarget_Target = null;
            // Mid-level: the inventory is given, the menu's black screen has faded out.
            Inventar.CanInventar = true;
            Inventar.CanTakeItem = true;
            Menu.BlackScreen_Image.color = Color.clear;
        }

        GameObject Child(string name)
        {
            return Blank(name, parent: Root.transform);
        }

        // The drone the inventory launches, a prefab.
        GameObject Drone()
        {
            GameObject drone = Asset("Drone");
            Type[] parts = { typeof(DronController), typeof(TakeItem), typeof(ItemController), typeof(DoController), typeof(Dron_Fog) };
            foreach (Type type in parts)
            {
                drone.AddComponent(type);
            }
            foreach (Type type in parts)
            {
                Fill(drone.GetComponent(type));
            }
            return drone;
        }

        // Gives placeholders the component the code asks of them, blank-filled.
        public void With<T>(params GameObject[] gos) where T : Component
        {
            foreach (GameObject go in gos)
            {
                Placeholders.Fill(go.AddComponent<T>(), Parts);
            }
        }

        public void With<T>(params Component[] parts) where T : Component
        {
            foreach (Component part in parts)
            {
                Placeholders.Fill(part.gameObject.AddComponent<T>(), Parts);
            }
        }

        T Part<T>(GameObject go) where T : Component
        {
            T part = go.AddComponent<T>();
            Parts[typeof(T)] = part;
            return part;
        }

        // A level object holding the given part, filled before `set` runs; after it, what `set` added and did not fill is
        // filled, and the empty game fields of the rest are pointed at it. Active once built.
        public T Place<T>(string name, Action<T> set = null) where T : Component
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            T part = go.AddComponent<T>();
            Fill(part);
            if (set != null)
            {
                set(part);
            }
            foreach (Component own in go.GetComponents<Component>())
            {
                if (filled.Contains(own))
                {
                    Placeholders.Wire(own, Wiring(own));
                }
                else
                {
                    Fill(own);
                }
            }
            go.SetActive(true);
            return part;
        }

        // Fills a level component: its fields point at its object's own components, then at the player's parts and the level.
        public void Fill(Component component)
        {
            Placeholders.Fill(component, Wiring(component));
            filled.Add(component);
        }

        Dictionary<Type, Component> Wiring(Component component)
        {
            Dictionary<Type, Component> wiring = new Dictionary<Type, Component>();
            foreach (Component own in component.GetComponents<Component>())
            {
                wiring[own.GetType()] = own;
            }
            foreach (KeyValuePair<Type, Component> pair in Parts)
            {
                wiring.TryAdd(pair.Key, pair.Value);
            }
            return wiring;
        }

        // A usable object: tagged "Subject", with a BoxCollider, a MeshRenderer and a DoController over the part.
        public T Usable<T>(string name, Action<T> set = null) where T : Component
        {
            return Place<T>(name, part =>
            {
                part.tag = "Subject";
                part.gameObject.AddComponent<BoxCollider>();
                part.gameObject.AddComponent<MeshRenderer>();
                part.gameObject.AddComponent<DoController>();
                if (set != null)
                {
                    set(part);
                }
            });
        }

        // Puts a usable object 1 m before the player's eyes, in the way of the look ray.
        public void LookAt(Component usable)
        {
            usable.transform.position = Player.CameraPoseRay.position + Player.CameraPoseRay.forward;
            EngineHost.RaysMeet(usable.GetComponent<Collider>());
        }

        // The player looks at the object and, once the look has settled on it, presses the use key.
        public void Use(Component target)
        {
            LookAt(target);
            EngineHost.StepSeconds(0.4f);
            EngineHost.Tap(KeyCode.E);
        }

        // Gives the player the inventory's item (2 the tool, 5 the gun ...) and takes it in hand with its number key.
        public void TakeInHand(int item)
        {
            Inventar.ItemsAll[item] = true;
            EngineHost.Tap(KeyCode.Alpha0 + item);
            EngineHost.StepSeconds(2f);
        }

        public PlayerRig Activate()
        {
            Scene.gameObject.SetActive(true);
            Scene.Menu_Script = Menu;
            Root.SetActive(true);
            EngineHost.StepSeconds(1f);
            return this;
        }
    }

    // What a scene gives a component's serialized fields that are still empty: "" for strings (an entry of a text table holds
    // its name); arrays of ArrayLength entries (none for lists of the game's components; entries of an array already sized are
    // filled); new [Serializable] objects; the given parts for the game's component types; and a blank placeholder for an
    // engine object: a child object, switched off as things the code shows and hides start, or a component on an active
    // child (a sound gets a 1 s clip, played when the code says).
    public static class Placeholders
    {
        public const int ArrayLength = 128;

        public static void Fill(Component owner, IDictionary<Type, Component> parts = null)
        {
            FillObject(owner, owner.gameObject, parts, false);
        }

        // Only points the empty fields of the game's component types at the given parts.
        public static void Wire(Component owner, IDictionary<Type, Component> parts)
        {
            FillObject(owner, owner.gameObject, parts, true);
        }

        static void FillObject(object target, GameObject owner, IDictionary<Type, Component> parts, bool wireOnly)
        {
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(UnityEngine.Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                    if (wireOnly && (field.FieldType.Assembly == typeof(UnityEngine.Object).Assembly || !typeof(Component).IsAssignableFrom(field.FieldType)))
                    {
                        continue;
                    }
                    object current = field.GetValue(target);
                    if (serialized && !field.IsInitOnly && IsEmpty(current))
                    {
                        object value = Make(field.FieldType, field.Name, owner, parts);
                        if (value != null)
                        {
                            field.SetValue(target, value);
                        }
                    }
                    else if (serialized && current is Array array)
                    {
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (IsEmpty(array.GetValue(i)))
                            {
                                array.SetValue(Entry(field.FieldType.GetElementType(), field.Name + i, owner, parts), i);
                            }
                        }
                    }
                }
            }
        }

        static bool IsEmpty(object value)
        {
            UnityEngine.Object obj = value as UnityEngine.Object;
            return value == null || (!ReferenceEquals(obj, null) && obj == null) || (value is Array array && array.Length == 0);
        }

        // An array entry: texts in tables are written, so a string entry holds its name.
        static object Entry(Type type, string name, GameObject owner, IDictionary<Type, Component> parts)
        {
            return type == typeof(string) ? name : Make(type, name, owner, parts);
        }

        static object Make(Type type, string name, GameObject owner, IDictionary<Type, Component> parts)
        {
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                bool gameParts = typeof(UnityEngine.Object).IsAssignableFrom(element) && element.Assembly != typeof(UnityEngine.Object).Assembly;
                Array array = Array.CreateInstance(element, gameParts ? 0 : ArrayLength);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Entry(element, name + i, owner, parts), i);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    object made = Activator.CreateInstance(type);
                    FillObject(made, owner, parts, false);
                    return made;
                }
                return null;
            }
            if (type.Assembly != typeof(UnityEngine.Object).Assembly)
            {
                if (parts == null)
                {
                    return null;
                }
                foreach (Component part in parts.Values)
                {
                    if (type.IsInstanceOfType(part))
                    {
                        return part;
                    }
                }
                return null;
            }
            return Placeholder(type, name, owner);
        }

        static object Placeholder(Type type, string name, GameObject owner)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type == typeof(Component) || type == typeof(Behaviour))
                {
                    return null;
                }
                GameObject go = new GameObject(name);
                go.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject))
                {
                    go.SetActive(false);
                    return go;
                }
                Component component = go.AddComponent(type);
                if (component is AudioSource source)
                {
                    source.playOnAwake = false;
                    source.clip = (AudioClip)Placeholder(typeof(AudioClip), name, owner);
                }
                return component;
            }
            if (type == typeof(Material))
            {
                return new Material((Shader)null) { name = name };
            }
            if (type == typeof(AudioClip))
            {
                return Clip(name);
            }
            if (type == typeof(Texture2D) || type == typeof(Texture))
            {
                return new Texture2D(4, 4, TextureFormat.RGBA32, false);
            }
            if (!type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                UnityEngine.Object made = (UnityEngine.Object)Activator.CreateInstance(type, true);
                made.name = name;
                return made;
            }
            return null;
        }
    }
}
