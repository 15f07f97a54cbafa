using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // What the tests' scenes are made of where a level holds art and children: blank objects and parts, silent sounds
    // and clips, sprites and text lines; the key manager with the scene's default keys, and the menu, player and keys
    // pointing at each other; a scene's load, the player's key presses; and the check that the engine logged no
    // exception.
    public static class Scene
    {
        // A blank object, at its parent's place.
        public static GameObject Blank(string name = "Blank", bool active = true, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        public static GameObject Hidden(string name, Transform parent = null)
        {
            return Blank(name, false, parent);
        }

        // A prefab: kept out of the scene under an inactive holder as an asset is, so that only its copies run (they
        // come out active).
        public static GameObject Asset(string name)
        {
            return Blank(name, parent: Hidden("Assets").transform);
        }

        public static GameObject[] Blanks(int count, string name = "Blank", bool active = true, Transform parent = null)
        {
            return Enumerable.Range(0, count).Select(i => Blank(name + " " + i, active, parent)).ToArray();
        }

        // Blank placeholders for the named fields of a component, children of its object, by each field's type
        // (one of the game's behaviours is left disabled): "Name:3" makes an array of three.
        public static void Blank(Component target, params string[] fields)
        {
            foreach (string spec in fields)
            {
                string[] parts = spec.Split(':');
                FieldInfo field = target.GetType().GetField(parts[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                Assert.True(field != null, target.GetType().Name + " has no field " + parts[0]);
                Type type = field.FieldType;
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(type.GetElementType(), int.Parse(parts[1]));
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(Placeholder(type.GetElementType(), parts[0] + i, target.transform), i);
                    }
                    field.SetValue(target, array);
                }
                else
                {
                    field.SetValue(target, Placeholder(type, parts[0], target.transform));
                }
            }
        }

        static object Placeholder(Type type, string name, Transform parent)
        {
            GameObject go = Blank(name, parent: parent);
            if (type.Assembly == typeof(PlayerController).Assembly)
            {
                // One of the game's own behaviours: there for its fields and methods, its messages kept off.
                go.SetActive(false);
                Behaviour behaviour = (Behaviour)go.AddComponent(type);
                behaviour.enabled = false;
                go.SetActive(true);
                return behaviour;
            }
            if (type == typeof(GameObject))
            {
                return go;
            }
            if (type == typeof(Transform))
            {
                return go.transform;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return go.AddComponent(type);
            }
            UnityEngine.Object.DestroyImmediate(go);
            if (type == typeof(Material))
            {
                return new Material(Shader.Find("Standard"));
            }
            if (type == typeof(AudioClip))
            {
                return Clip(name);
            }
            return Activator.CreateInstance(type, true);
        }

        // A component on an object of its own, its fields set before its Awake, as the scene's inspector sets them.
        // An object left off keeps its messages from running while its fields are read; a behaviour left disabled
        // gets no Start or Update (what `set` does last stands).
        public static T Make<T>(string name, Action<T> set = null, Transform parent = null, bool enabled = true, bool active = true) where T : Component
        {
            GameObject go = Blank(name, false, parent);
            T component = go.AddComponent<T>();
            if (component is Behaviour behaviour)
            {
                behaviour.enabled = enabled;
            }
            set?.Invoke(component);
            go.SetActive(active);
            return component;
        }

        // A behaviour whose frame loop is switched off: Awake runs, Start and Update don't.
        public static T Off<T>(string name, Action<T> set = null, Transform parent = null) where T : Behaviour
        {
            return Make(name, set, parent, false);
        }

        // A component held on an inactive object: its fields and methods only.
        public static T Inactive<T>(string name) where T : Component
        {
            return Make<T>(name, active: false);
        }

        public static T Part<T>(string name, Transform parent = null) where T : Component
        {
            return Make<T>(name, null, parent);
        }

        public static T[] Parts<T>(int count, string name, Transform parent = null) where T : Component
        {
            return Enumerable.Range(0, count).Select(i => Part<T>(name + " " + i, parent)).ToArray();
        }

        // Parts in a row, a unit apart.
        public static T[] Row<T>(int count, string name, Transform parent = null) where T : Component
        {
            T[] row = Parts<T>(count, name, parent);
            for (int i = 0; i < count; i++)
            {
                row[i].transform.localPosition = new Vector3(i, 0f, 0f);
            }
            return row;
        }

        public static Transform[] Points(int count)
        {
            return Parts<Transform>(count, "Point");
        }

        // A silent clip.
        public static AudioClip Clip(string name = "Clip", int seconds = 1)
        {
            return AudioClip.Create(name, 44100 * seconds, 1, 44100, false);
        }

        // A source silent until played, with a clip of its own, so that a sound started shows in isPlaying for the
        // clip's length.
        public static AudioSource Sound(string name = "Sound", Transform parent = null, int seconds = 1)
        {
            return Make<AudioSource>(name, source =>
            {
                source.playOnAwake = false;
                source.clip = Clip(name, seconds);
            }, parent);
        }

        public static AudioSource[] Sounds(int count, string name = "Sound", Transform parent = null, int seconds = 1)
        {
            return Enumerable.Range(0, count).Select(i => Sound(name + " " + i, parent, seconds)).ToArray();
        }

        // Silent MPEG-1 Layer III frames: 128 kbit/s, 44100 Hz, mono, 417 bytes each; zeroed side info and main data.
        public static byte[] SilentMp3(int frames)
        {
            byte[] bytes = new byte[frames * 417];
            for (int i = 0; i < bytes.Length; i += 417)
            {
                bytes[i] = 0xFF;
                bytes[i + 1] = 0xFB;
                bytes[i + 2] = 0x90;
                bytes[i + 3] = 0xC0;
            }
            return bytes;
        }

        public static Sprite[] Sprites(int count)
        {
            return Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
        }

        public static string[] Strings(string prefix, int count)
        {
            return Enumerable.Range(0, count).Select(i => prefix + i).ToArray();
        }

        // The config file that ships in the game's data folder.
        public static void ShipConfig(string dataPath)
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "Config_HTTR.json"), Path.Combine(dataPath, "Config_HTTR.json"), true);
        }

        // The scene's key manager with the menu scene's default keys; `set` changes them before its Awake keeps them.
        public static Key_Manager DefaultKeys(string name = "Key_Manager", Action<Key_Manager> set = null)
        {
            return Make<Key_Manager>(name, keys =>
            {
                MenuScene.SetDefaultKeys(keys);
                set?.Invoke(keys);
            });
        }

        // The menu (closed: the game is on), the player and the key manager, pointing at each other as a level's
        // scene points them.
        public static void Connect(MenuScriptMain menu, PlayerController player, Key_Manager keys)
        {
            menu.Menu_On = false;
            menu.Player_Controller = player;
            menu.KeyManager = keys;
            player.Menu_Script = menu;
            player.KeyManager = keys;
            keys.Menu_Script = menu;
        }

        // Steps until the scene is loaded and started (at most ten seconds).
        public static void LoadedScene(string name)
        {
            for (int i = 0; i < 500 && SceneManager.GetActiveScene().name != name; i++)
            {
                EngineHost.Step();
            }
            Assert.Equal(name, SceneManager.GetActiveScene().name);
        }

        // Where on the ground: a character controller lifts its body off it as it starts.
        public static Vector2 Flat(Component thing)
        {
            return new Vector2(thing.transform.position.x, thing.transform.position.z);
        }

        // Taps a key, frame by frame.
        public static void Press(KeyCode key, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                EngineHost.Tap(key);
            }
        }

        // Taps the keys in turn.
        public static void Keys(params KeyCode[] keys)
        {
            foreach (KeyCode key in keys)
            {
                Press(key);
            }
        }

        // Moves down a list with the given key and chooses with the use key (E), letting the next screen come up.
        public static void Choose(KeyCode down, int rows, float seconds = 0.2f)
        {
            Press(down, rows);
            Press(KeyCode.E);
            EngineHost.StepSeconds(seconds);
        }

        // Holds a key down for some frames and lets go.
        public static void Hold(KeyCode key, int frames)
        {
            EngineHost.KeyDown(key);
            EngineHost.Step(frames);
            EngineHost.KeyUp(key);
            EngineHost.Step();
        }

        // Fails with the exceptions the engine logged.
        public static void NoExceptions()
        {
            string[] thrown = EngineHost.Log.Where(e => e.Type == LogType.Exception).Select(e => e.Message + "\n" + e.StackTrace).ToArray();
            Assert.True(thrown.Length == 0, string.Join("\n\n", thrown));
        }
    }
}
