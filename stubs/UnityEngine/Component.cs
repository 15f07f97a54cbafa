// Stand-in for the Unity engine's Component and Behaviour: the forms that reach the owning GameObject.
namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject owner;

        /// <summary>
        /// Reading this after the component is destroyed still gives its GameObject, since
        /// destroying it does not clear the owner. In Unity the same read throws a
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return owner.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return owner.GetComponent(type);
        }

        public bool TryGetComponent<T>(out T component)
        {
            return owner.TryGetComponent(out component);
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            owner.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            owner.SendMessage(methodName, options);
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            owner.BroadcastMessage(methodName, parameter, options);
        }
    }

    public partial class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal bool awoken;
        internal bool enabledCalled;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (owner != null)
                {
                    EngineLoop.Activate(owner);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledValue && owner != null && owner.activeInHierarchy; }
        }
    }
}
