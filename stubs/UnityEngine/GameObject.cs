// Stand-in for the Unity engine's GameObject: components, activation, tags, layers, Find and messages by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's GameObject by keeping a component list whose first entry is always the
    /// Transform, registering each new object and component with EngineLoop, matching components by
    /// type while skipping destroyed ones, and routing messages and scene-wide searches through
    /// EngineLoop; every later lookup relies on that first entry being the Transform.
    /// </summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal int sceneHandle;
        string tagValue = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            EngineLoop.Activate(this);
        }

        // Creates the object without waking it: Instantiate and the constructors finish the set-up first.
        internal GameObject(string name, bool unused)
        {
            this.name = name;
            sceneHandle = SceneManagement.SceneManager.ActiveHandle;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            EngineLoop.Register(this);
        }

        void ReplaceTransform(Type type)
        {
            Transform t = (Transform)Activator.CreateInstance(type, true);
            t.gameObject = this;
            t.TakeOver((Transform)components[0]);
            components[0] = t;
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is stored, unlike Unity, which logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool isStatic { get; set; }

        public string tag
        {
            get { return tagValue; }
            // Any string is accepted, unlike Unity, which throws for a tag not defined in its tag
            // manager.
            set { tagValue = value; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            activeSelfValue = value;
            EngineLoop.Activate(this);
        }

        public bool CompareTag(string tag)
        {
            return tagValue == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (components[0].GetType() != componentType)
                {
                    ReplaceTransform(componentType);
                }
                return components[0];
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component component = AttachComponent(componentType);
            EngineLoop.Activate(this);
            return component;
        }

        internal Component AttachComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            EngineLoop.Register(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && component.GetType().Name == type)
                {
                    return component;
                }
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            CollectComponents(typeof(T), found);
            return found.ToArray();
        }

        void CollectComponents<T>(Type type, List<T> found)
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && type.IsInstanceOfType(component))
                {
                    found.Add((T)(object)component);
                }
            }
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, found, true);
            return found.Count > 0 ? (T)(object)found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, found, false);
            return found.ConvertAll(c => (T)(object)c).ToArray();
        }

        bool CollectInChildren(Type type, bool includeInactive, List<Component> found, bool firstOnly)
        {
            if (includeInactive || activeInHierarchy)
            {
                foreach (Component component in components)
                {
                    if (!component.destroyed && type.IsInstanceOfType(component))
                    {
                        found.Add(component);
                        if (firstOnly)
                        {
                            return true;
                        }
                    }
                }
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.CollectInChildren(type, includeInactive, found, firstOnly) && firstOnly)
                {
                    return true;
                }
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            return GetComponentInParent<T>(false);
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInParent(typeof(T), includeInactive);
        }

        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            Component[] found = GetComponentsInParent(type, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    t.gameObject.CollectComponents(type, found);
                }
            }
            return found.ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = activeInHierarchy && EngineLoop.SendToObject(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        bool Broadcast(string methodName, object parameter)
        {
            if (!activeInHierarchy)
            {
                return false;
            }
            bool received = EngineLoop.SendToObject(this, methodName, parameter);
            foreach (Transform child in transform.children.ToArray())
            {
                received |= child.gameObject.Broadcast(methodName, parameter);
            }
            return received;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.GameObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (name.Contains("/"))
                {
                    string path = name.TrimStart('/');
                    string first = path.Split('/')[0];
                    if (go.transform.parent == null && go.name == first)
                    {
                        Transform found = go.transform.Find(path.Substring(first.Length).TrimStart('/'));
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                else if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineLoop.GameObjects())
            {
                if (go.activeInHierarchy && go.tagValue == tag)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Gives an empty object named after the type, unlike Unity, which also adds a mesh, a
            // renderer and a collider.
            return new GameObject(type.ToString());
        }
    }

    public enum PrimitiveType
    {
        Sphere = 0
    }
}
