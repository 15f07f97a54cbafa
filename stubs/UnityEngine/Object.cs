// Stand-in for the Unity engine's Object: identity, names, fake null once destroyed, Instantiate, Destroy and Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Gives every engine object an identity and a destroyed flag, and implements cloning,
    /// destruction and lookup on top of them. Instance ids count down from -1 and serve as hash
    /// codes; once the destroyed flag is set, the object compares equal to null and converts to
    /// false. Instantiate clones an asset field by field, or rebuilds a game object's hierarchy
    /// while mapping each original to its clone. It then copies component fields through that map,
    /// so references inside the hierarchy point at the clones, and hands the clone to EngineLoop to
    /// activate. Destroy, DestroyImmediate and the Find methods also go through EngineLoop.
    /// HideFlags lists only three of Unity's flags, with Unity's values.
    /// </summary>
    public enum HideFlags
    {
        None = 0,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public partial class Object
    {
        static int nextInstanceId;

        int instanceId = --nextInstanceId;
        string objectName = "";
        internal bool destroyed;

        public HideFlags hideFlags { get; set; }

        public string name
        {
            get
            {
                Component component = this as Component;
                if (component != null && (object)component.gameObject != null)
                {
                    return component.gameObject.name;
                }
                return objectName;
            }
            set
            {
                Component component = this as Component;
                if (component != null && (object)component.gameObject != null)
                {
                    component.gameObject.name = value;
                    return;
                }
                objectName = value ?? "";
            }
        }

        // The bytes the object's data would take in memory; a texture counts its pixels.
        internal virtual long RuntimeMemorySize
        {
            get { return 0L; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override bool Equals(object other)
        {
            Object otherObject = other as Object;
            if (otherObject == null && other != null)
            {
                return false;
            }
            return this == otherObject;
        }

        internal static bool IsAlive(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return IsAlive(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null);
            bool yNull = ReferenceEquals(y, null);
            if (xNull && yNull)
            {
                return true;
            }
            if (yNull)
            {
                return x.destroyed;
            }
            if (xNull)
            {
                return y.destroyed;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        // Assets (materials, textures, clips ...) are cloned by their fields; game objects and components by their hierarchy.
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = --nextInstanceId;
            ObjectCloner.CopySerializedFields(this, copy, new Dictionary<Object, Object>());
            return copy;
        }

        public static Object Instantiate(Object original)
        {
            return InstantiateInternal(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)InstantiateInternal(original, null, false, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)InstantiateInternal(original, null, false, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)InstantiateInternal(original, parent, false, position, rotation);
        }

        static Object InstantiateInternal(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (!IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceObject = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null)
            {
                sourceObject = sourceComponent.gameObject;
            }
            if (sourceObject == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(sourceObject, map);
            clone.name = sourceObject.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    ObjectCloner.CopySerializedFields(pair.Key, pair.Value, map);
                }
            }

            Transform source = sourceObject.transform;
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
                if (position.HasValue)
                {
                    clone.transform.position = position.Value;
                    clone.transform.rotation = rotation.Value;
                }
                else if (worldSpace)
                {
                    clone.transform.position = source.position;
                    clone.transform.rotation = source.rotation;
                }
            }
            else
            {
                clone.transform.localPosition = position ?? source.position;
                clone.transform.localRotation = rotation ?? source.rotation;
            }
            clone.transform.localScale = source.localScale;

            EngineLoop.Activate(clone);
            if (sourceComponent != null)
            {
                return map[sourceComponent];
            }
            return clone;
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, true);
            clone.TakeTransformKind(source.transform);
            clone.tag = source.tag;
            clone.layer = source.layer;
            clone.isStatic = source.isStatic;
            clone.activeSelfValue = source.activeSelf;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                if (component is Transform || component.destroyed)
                {
                    continue;
                }
                Component copy = clone.AttachComponent(component.GetType());
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    ((Behaviour)copy).enabledValue = behaviour.enabledValue;
                }
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                GameObject childClone = CloneHierarchy(child.gameObject, map);
                childClone.transform.SetParentRaw(clone.transform);
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>
        /// The allowDestroyingAssets argument is ignored in this stub, so an asset is destroyed
        /// like any other object; Unity refuses to destroy an asset unless the argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component component = target as Component;
            if (component != null)
            {
                go = component.gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject.sceneHandle = SceneManagement.SceneManager.DontDestroyOnLoadHandle;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T), false);
        }

        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            Object[] found = FindObjectsOfType(type, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>(false);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            Object[] found = FindObjectsOfType(typeof(T), includeInactive);
            T[] result = new T[found.Length];
            Array.Copy(found, result, found.Length);
            return result;
        }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in EngineLoop.GameObjects())
            {
                if (!includeInactive && !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                foreach (Component component in go.components)
                {
                    if (!component.destroyed && type.IsInstanceOfType(component))
                    {
                        found.Add(component);
                    }
                }
            }
            return found.ToArray();
        }
    }

    // Copies what the engine serializes (public and [SerializeField] fields) from one object to its clone,
    // pointing references inside the cloned hierarchy at their clones.
    internal static class ObjectCloner
    {
        internal static void CopySerializedFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in SerializedFields(source.GetType()))
            {
                object value = field.GetValue(source);
                if (value == null || IsSerializable(value.GetType()) || field.DeclaringType.Assembly == typeof(Object).Assembly)
                {
                    field.SetValue(target, CopyValue(value, map));
                }
            }
        }

        // What the engine's serializer keeps: primitives, strings, enums, structs, engine objects, [Serializable] classes and arrays or lists of those.
        static bool IsSerializable(Type type)
        {
            if (type.IsArray)
            {
                return IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(type.GetGenericArguments()[0]);
            }
            // Any struct passes this check in this stub, whereas Unity's serializer keeps a struct
            // of the game's own only when it is marked Serializable.
            return type.IsPrimitive || type.IsEnum || type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(type));
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component)))
                {
                    yield break;
                }
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized)
                    {
                        continue;
                    }
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), true) || t.Assembly == typeof(Object).Assembly)
                    {
                        yield return field;
                    }
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || type.IsValueType || value is string)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map));
                }
                return list;
            }
            if (IsSerializable(type))
            {
                object copy = Activator.CreateInstance(type, true);
                CopySerializedFields(value, copy, map);
                return copy;
            }
            if (type.Namespace == "System.Collections.Generic")
            {
                // the stand-in's own state (parameter tables ...) is copied, not shared
                return Activator.CreateInstance(type, value);
            }
            return value;
        }
    }
}
