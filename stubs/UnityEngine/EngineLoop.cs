// Stand-in for the Unity engine's player loop: lifecycle messages, coroutines, Invoke and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class EngineLoop
    {
        sealed class PendingInvoke
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal float time;
            internal float repeatRate;
        }

        sealed class PendingDestroy
        {
            internal Object target;
            internal float time;
        }

        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<Coroutine, object> waits = new Dictionary<Coroutine, object>();
        static readonly Dictionary<Coroutine, float> resumeTimes = new Dictionary<Coroutine, float>();
        static readonly Dictionary<Coroutine, List<Coroutine>> waiters = new Dictionary<Coroutine, List<Coroutine>>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

        internal static IEnumerable<GameObject> GameObjects()
        {
            return gameObjects.ToArray();
        }

        internal static void Register(GameObject go)
        {
            gameObjects.Add(go);
        }

        internal static void Register(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviours.Add(behaviour);
            }
        }

        // Brings the messages of a hierarchy in line with its state: Awake once active, OnEnable and OnDisable as
        // a behaviour starts or stops counting as enabled, and coroutines stopped once the object is inactive.
        internal static void Activate(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour == null || behaviour.destroyed)
                {
                    continue;
                }
                if (!behaviour.awoken && go.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null, false);
                }
                bool enable = behaviour.awoken && behaviour.enabledValue && go.activeInHierarchy && !behaviour.destroyed;
                if (enable && !behaviour.enabledCalled)
                {
                    behaviour.enabledCalled = true;
                    Call(behaviour, "OnEnable", null, false);
                }
                else if (!enable && behaviour.enabledCalled)
                {
                    behaviour.enabledCalled = false;
                    Call(behaviour, "OnDisable", null, false);
                }
            }
            if (!go.activeInHierarchy)
            {
                StopCoroutines(go);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activate(child.gameObject);
            }
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add(new PendingDestroy { target = target, time = Time.time + delay });
        }

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            GameObject go = target as GameObject;
            Component component = target as Component;
            if (go != null)
            {
                Transform parent = go.transform.parent;
                DestroyHierarchy(go);
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                }
            }
            else if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (component != null)
            {
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                target.destroyed = true;
            }
        }

        static void DestroyHierarchy(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyHierarchy(child.gameObject);
            }
            foreach (Component component in go.components.ToArray())
            {
                DestroyComponent(component);
            }
            go.destroyed = true;
            gameObjects.Remove(go);
        }

        static void DestroyComponent(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && !behaviour.destroyed)
            {
                if (behaviour.enabledCalled)
                {
                    behaviour.enabledCalled = false;
                    Call(behaviour, "OnDisable", null, false);
                }
                if (behaviour.awoken)
                {
                    Call(behaviour, "OnDestroy", null, false);
                }
            }
            MonoBehaviour mono = component as MonoBehaviour;
            if (mono != null)
            {
                StopCoroutines(mono, c => true);
                invokes.RemoveAll(i => i.owner == (object)mono);
                behaviours.Remove(mono);
            }
            component.destroyed = true;
        }

        // One frame of the player loop, as the engine host steps it.
        internal static void Frame(float deltaTime)
        {
            SceneManagement.SceneManager.ProcessPending();
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            float scaled = Mathf.Min(deltaTime, Time.maximumDeltaTime) * Time.timeScale;
            Time.deltaTime = scaled;
            Time.time += scaled;
            Time.frameCount++;

            RunStarts();
            // Each FixedUpdate here has no physics step after it, unlike Unity. Trigger and
            // collision messages reach scripts only when EngineHost.Enter, Stay or Exit is called.
            while (Time.fixedDeltaTime > 0f && Time.fixedTime + Time.fixedDeltaTime <= Time.time + 0.00001f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    RunMessage("FixedUpdate");
                    ResumeWaiting(w => w is WaitForFixedUpdate);
                }
                finally
                {
                    Time.inFixedStep = false;
                }
            }
            RunStarts();
            RunMessage("Update");
            RunInvokes();
            ResumeCoroutines();
            RunMessage("LateUpdate");
            // Nothing is rendered, so WaitForEndOfFrame resumes straight after LateUpdate and
            // before the delayed destroys. In Unity it resumes after the frame has been rendered.
            ResumeWaiting(w => w is WaitForEndOfFrame);
            RunDestroys();
            Input.EndFrame();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour.enabledCalled && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null, false);
                }
            }
        }

        static void RunMessage(string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.enabledCalled && !behaviour.destroyed)
                {
                    Call(behaviour, message, null, false);
                }
            }
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke invoke in invokes.ToArray())
            {
                if (invoke.owner.destroyed || !invoke.owner.gameObject.activeInHierarchy || Time.time < invoke.time)
                {
                    continue;
                }
                if (invoke.repeatRate > 0f)
                {
                    invoke.time += invoke.repeatRate;
                }
                else
                {
                    invokes.Remove(invoke);
                }
                Call(invoke.owner, invoke.methodName, null, false);
            }
        }

        static void RunDestroys()
        {
            foreach (PendingDestroy pending in destroys.ToArray())
            {
                if (pending.time <= Time.time)
                {
                    destroys.Remove(pending);
                    DestroyNow(pending.target);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            invokes.Add(new PendingInvoke { owner = owner, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            return invokes.Exists(i => i.owner == (object)owner && (methodName == null || i.methodName == methodName));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        // Runs a coroutine to its next yield and notes what it waits for.
        static void Advance(Coroutine coroutine)
        {
            coroutine.lastStepFrame = Time.frameCount;
            bool more;
            try
            {
                more = !coroutine.done && coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                more = false;
            }
            if (!more || coroutine.done)
            {
                Finish(coroutine);
                return;
            }
            object wait = coroutine.routine.Current;
            waits[coroutine] = wait;
            WaitForSeconds seconds = wait as WaitForSeconds;
            if (seconds != null)
            {
                resumeTimes[coroutine] = Time.time + seconds.seconds;
            }
            Coroutine other = wait as Coroutine;
            if (other != null && !other.done)
            {
                WaitFor(coroutine, other);
                return;
            }
            IEnumerator nested = wait as IEnumerator;
            if (nested != null)
            {
                Coroutine child = new Coroutine { owner = coroutine.owner, routine = nested, nested = true };
                coroutines.Add(child);
                WaitFor(coroutine, child);
                Advance(child);
            }
        }

        static void WaitFor(Coroutine parent, Coroutine child)
        {
            List<Coroutine> list;
            if (!waiters.TryGetValue(child, out list))
            {
                list = new List<Coroutine>();
                waiters[child] = list;
            }
            list.Add(parent);
            parent.waitingForChild = true;
        }

        static void Finish(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
            waits.Remove(coroutine);
            resumeTimes.Remove(coroutine);
            List<Coroutine> list;
            if (waiters.TryGetValue(coroutine, out list))
            {
                waiters.Remove(coroutine);
                foreach (Coroutine parent in list)
                {
                    if (!parent.done)
                    {
                        parent.waitingForChild = false;
                        Advance(parent);
                    }
                }
            }
        }

        static void ResumeCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || coroutine.waitingForChild || coroutine.lastStepFrame == Time.frameCount)
                {
                    continue;
                }
                object wait;
                waits.TryGetValue(coroutine, out wait);
                bool ready;
                if (wait is WaitForSeconds)
                {
                    ready = Time.time >= resumeTimes[coroutine];
                }
                else if (wait is AsyncOperation)
                {
                    ready = ((AsyncOperation)wait).isDone;
                }
                else
                {
                    ready = !(wait is WaitForEndOfFrame) && !(wait is WaitForFixedUpdate);
                }
                if (ready)
                {
                    Advance(coroutine);
                }
            }
        }

        static void ResumeWaiting(Predicate<object> kind)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                object wait;
                if (!coroutine.done && !coroutine.waitingForChild && waits.TryGetValue(coroutine, out wait) && kind(wait))
                {
                    Advance(coroutine);
                }
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner == (object)owner && !coroutine.done && match(coroutine))
                {
                    Stop(coroutine);
                }
            }
        }

        static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.gameObject == (object)go)
                {
                    Stop(coroutine);
                }
            }
        }

        static void Stop(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
            waits.Remove(coroutine);
            resumeTimes.Remove(coroutine);
            foreach (KeyValuePair<Coroutine, List<Coroutine>> pair in new List<KeyValuePair<Coroutine, List<Coroutine>>>(waiters))
            {
                if (pair.Key.nested && pair.Value.Contains(coroutine))
                {
                    Stop(pair.Key);
                }
            }
            waiters.Remove(coroutine);
        }

        // Calls a message on one behaviour by reflection, as the engine does: any access level, with or without
        // its one argument; an IEnumerator result runs as a coroutine; an exception is logged and the frame goes on.
        internal static object Call(Component target, string methodName, object value, bool returnRoutine)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, value);
            if (method == null)
            {
                return null;
            }
            object result;
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                result = method.Invoke(target, parameters.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException ?? exception);
                return null;
            }
            // Any message whose method returns an IEnumerator, Update and Awake included, starts a
            // coroutine here. Unity runs a message as a coroutine only for some messages, such as
            // Start, and reports an error for Update.
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !returnRoutine)
            {
                MonoBehaviour behaviour = target as MonoBehaviour;
                if (behaviour != null && behaviour.gameObject.activeInHierarchy)
                {
                    StartCoroutine(behaviour, routine);
                }
            }
            return result;
        }

        static MethodInfo FindMethod(Type type, string methodName, object value)
        {
            string key = type.FullName + "." + methodName;
            MethodInfo[] candidates;
            if (!methodCache.TryGetValue(key, out candidates))
            {
                List<MethodInfo> found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (method.Name == methodName && method.GetParameters().Length <= 1 && !method.IsGenericMethodDefinition)
                        {
                            found.Add(method);
                        }
                    }
                }
                candidates = found.ToArray();
                methodCache[key] = candidates;
            }
            MethodInfo best = null;
            foreach (MethodInfo method in candidates)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length == 1 && value != null && parameters[0].ParameterType.IsInstanceOfType(value))
                {
                    return method;
                }
                if (parameters.Length == 1 && value == null && !parameters[0].ParameterType.IsValueType && best == null)
                {
                    best = method;
                }
                if (parameters.Length == 0 && (best == null || best.GetParameters().Length == 1))
                {
                    best = method;
                }
            }
            return best;
        }

        internal static bool HasMethod(Component target, string methodName, object value)
        {
            return FindMethod(target.GetType(), methodName, value) != null;
        }

        // SendMessage: every MonoBehaviour of the object, enabled or not, that has the method.
        internal static bool SendToObject(GameObject go, string methodName, object value)
        {
            bool received = false;
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour && !component.destroyed && HasMethod(component, methodName, value))
                {
                    received = true;
                    Call(component, methodName, value, false);
                }
            }
            return received;
        }

        internal static void SendToAll(string methodName)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, methodName, null, false);
                }
            }
        }

        /// <summary>
        /// Every object is only marked destroyed. No OnDisable or OnDestroy is sent, and waiting
        /// coroutines, invokes and destroys are dropped. Quitting or unloading a scene in Unity
        /// sends those messages.
        /// </summary>
        internal static void Clear()
        {
            foreach (GameObject go in gameObjects)
            {
                go.destroyed = true;
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                }
            }
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            waits.Clear();
            resumeTimes.Clear();
            waiters.Clear();
            invokes.Clear();
            destroys.Clear();
        }
    }
}
