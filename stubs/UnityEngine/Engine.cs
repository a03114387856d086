// Part of the Unity stand-in: the player's inner workings. It keeps the hierarchy, calls the
// behaviours' messages by name, runs coroutines and invokes in game time, copies prefabs and
// destroys objects at the end of the frame. An exception in one call is printed and the frame
// goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static double s_Time;
        internal static int s_FrameCount;

        private const double Epsilon = 1e-6;
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly List<Transform> s_Roots = new List<Transform>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<GameObject> s_ToDestroy = new List<GameObject>();
        private static readonly List<SceneLoad> s_SceneLoads = new List<SceneLoad>();
        private static readonly ConcurrentQueue<string[]> s_Messages = new ConcurrentQueue<string[]>();
        private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        private static readonly HashSet<GameObject> s_Dying = new HashSet<GameObject>();
        private static bool s_Building;

        #region Hierarchy
        internal static void AddRoot(GameObject go)
        {
            s_Roots.Add(go.transform);
        }

        internal static List<GameObject> Roots()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform t in s_Roots)
            {
                list.Add(t.gameObject);
            }
            return list;
        }

        internal static List<Transform> Siblings(Transform t)
        {
            return t.m_Parent == null ? s_Roots : t.m_Parent.m_Children;
        }

        internal static void Reparent(Transform t, Transform p)
        {
            if (ReferenceEquals(t.m_Parent, p) && (p != null || s_Roots.Contains(t)))
            {
                return;
            }
            bool was = t.gameObject.activeInHierarchy;
            Siblings(t).Remove(t);
            t.m_Parent = p;
            Siblings(t).Add(t);
            ActivationChanged(t.gameObject, was);
        }

        private static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform child in t.m_Children)
            {
                Collect(child, list);
            }
        }

        private static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(go.transform, list);
            return list;
        }

        /// <summary>
        /// Names are compared whole, with no handling of '/' hierarchy paths as in Unity's
        /// GameObject.Find.
        /// </summary>
        internal static GameObject Find(string name, bool includeInactive)
        {
            GameObject inactive = null;
            foreach (Transform root in s_Roots.ToArray())
            {
                foreach (GameObject go in Tree(root.gameObject))
                {
                    if (go.name != name || go.m_Destroyed)
                    {
                        continue;
                    }
                    if (go.activeInHierarchy)
                    {
                        return go;
                    }
                    if (inactive == null)
                    {
                        inactive = go;
                    }
                }
            }
            return includeInactive ? inactive : null;
        }
        #endregion

        #region Activation
        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (s_Building)
            {
                return;
            }
            bool now = go.activeInHierarchy;
            if (was == now)
            {
                return;
            }
            if (now)
            {
                Activate(go);
            }
            else
            {
                Deactivate(go);
            }
        }

        /// <summary>
        /// Awake the first time, then OnEnable, object by object in hierarchy order.
        /// </summary>
        private static void Activate(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour b)
                    {
                        Wake(b);
                    }
                }
            }
        }

        private static void Wake(MonoBehaviour b)
        {
            if (b.m_Destroyed || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake", null);
            }
            if (!b.m_EnabledCalled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
            {
                b.m_EnabledCalled = true;
                Call(b, "OnEnable", null);
            }
        }

        private static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                if (g.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour b && b.m_EnabledCalled)
                    {
                        b.m_EnabledCalled = false;
                        StopCoroutines(b);
                        Call(b, "OnDisable", null);
                    }
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour b)
            {
                s_Behaviours.Add(b);
                if (!s_Building)
                {
                    Wake(b);
                }
            }
        }
        #endregion

        #region Messages
        private static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Members))
                {
                    if (m.Name != name)
                    {
                        continue;
                    }
                    int count = m.GetParameters().Length;
                    if (parameters < 0 || count == parameters)
                    {
                        found = m;
                        break;
                    }
                    if (found == null && count <= 1)
                    {
                        found = m;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        internal static void LogException(Exception e)
        {
            Console.WriteLine(e.ToString());
        }

        private static bool Invoke(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                LogException(e);
            }
            return true;
        }

        private static void Call(MonoBehaviour b, string name, object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args == null ? 0 : args.Length);
            if (m != null && m.GetParameters().Length == (args == null ? 0 : args.Length))
            {
                Invoke(b, m, args);
            }
        }

        private static object[] Arguments(MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0)
            {
                return null;
            }
            Type type = ps[0].ParameterType;
            if (value == null || type.IsInstanceOfType(value))
            {
                return new object[] { value ?? (type.IsValueType ? Activator.CreateInstance(type) : null) };
            }
            return new object[] { Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
        }

        /// <summary>
        /// Calls the method on every behaviour of the object, converting a text value to the
        /// method's parameter type.
        /// </summary>
        internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour b))
                {
                    continue;
                }
                MethodInfo m = FindMethod(b.GetType(), methodName, hasValue ? 1 : 0);
                if (m == null)
                {
                    continue;
                }
                received = true;
                try
                {
                    Invoke(b, m, Arguments(m, value));
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException)
                {
                    LogException(e);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal static void SendMessageUpwards(GameObject go, string methodName)
        {
            bool received = false;
            for (Transform t = go.transform; t != null; t = t.m_Parent)
            {
                foreach (Component c in t.gameObject.m_Components.ToArray())
                {
                    if (c is MonoBehaviour b)
                    {
                        MethodInfo m = FindMethod(b.GetType(), methodName, 0);
                        if (m != null && m.GetParameters().Length == 0)
                        {
                            received = true;
                            Invoke(b, m, null);
                        }
                    }
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal static void QueueMessage(string gameObjectName, string methodName, string message)
        {
            s_Messages.Enqueue(new string[] { gameObjectName, methodName, message });
        }

        /// <summary>
        /// UnitySendMessage finds the object even if it is inactive.
        /// </summary>
        private static void DeliverMessages()
        {
            List<string[]> messages = new List<string[]>();
            string[] message;
            while (s_Messages.TryDequeue(out message))
            {
                messages.Add(message);
            }
            foreach (string[] m in messages)
            {
                GameObject go = Find(m[0], true);
                if (go == null)
                {
                    Debug.LogError("UnitySendMessage: no GameObject named " + m[0]);
                    continue;
                }
                SendMessage(go, m[1], m[2], true);
            }
        }

        internal static void Broadcast(string methodName, object[] args)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.isActiveAndEnabled)
                {
                    Call(b, methodName, args);
                }
            }
        }
        #endregion

        #region Coroutines and invokes
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (b.m_Destroyed || !b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(b, routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                c.m_Done = true;
                s_Coroutines.Remove(c);
                return;
            }
            c.m_Wait = c.m_Routine.Current;
            c.m_WaitFrame = s_FrameCount;
            if (c.m_Wait is WaitForSeconds w)
            {
                c.m_WaitUntil = s_Time + w.m_Seconds;
            }
        }

        private static bool Ready(Coroutine c)
        {
            if (s_FrameCount <= c.m_WaitFrame)
            {
                return false;
            }
            if (c.m_Wait is WaitForSeconds)
            {
                return s_Time >= c.m_WaitUntil - Epsilon;
            }
            if (c.m_Wait is AsyncOperation op)
            {
                return op.isDone;
            }
            if (c.m_Wait is Coroutine other)
            {
                return other.m_Done;
            }
            return true;
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner == (object)b)
                {
                    c.m_Done = true;
                    s_Coroutines.Remove(c);
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour b, string methodName, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.m_Behaviour = b;
            e.m_Method = methodName;
            e.m_Due = s_Time + time;
            e.m_Rate = rate;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour b, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.m_Behaviour == (object)b && (methodName == null || e.m_Method == methodName))
                {
                    e.m_Removed = true;
                    s_Invokes.Remove(e);
                }
            }
        }

        /// <summary>
        /// Invokes fire on inactive objects too; a method with optional parameters gets their
        /// defaults.
        /// </summary>
        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.m_Removed)
                {
                    continue;
                }
                if (e.m_Behaviour.m_Destroyed)
                {
                    s_Invokes.Remove(e);
                    continue;
                }
                if (s_Time < e.m_Due - Epsilon)
                {
                    continue;
                }
                if (e.m_Rate > 0)
                {
                    e.m_Due += e.m_Rate;
                }
                else
                {
                    e.m_Removed = true;
                    s_Invokes.Remove(e);
                }
                MethodInfo m = FindMethod(e.m_Behaviour.GetType(), e.m_Method, -1);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.m_Behaviour.GetType().Name + "." + e.m_Method + " couldn't be called.");
                    continue;
                }
                ParameterInfo[] ps = m.GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
                }
                Invoke(e.m_Behaviour, m, args);
            }
        }
        #endregion

        #region Instantiate and Destroy
        /// <summary>
        /// Deep-copies the tree and points every field that referred into the original tree at
        /// the copy; fields that point outside it stay.
        /// </summary>
        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject;
            if (original is Component oc)
            {
                source = oc.gameObject;
            }
            if (source == null)
            {
                return original.CloneShallow();
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (object copy in new List<object>(map.Values))
            {
                if (copy is Component c && !(c is Transform))
                {
                    Remap(c, map);
                }
            }
            root.transform.m_Parent = parent;
            if (parent == null)
            {
                s_Roots.Add(root.transform);
            }
            else
            {
                parent.m_Children.Add(root.transform);
            }
            foreach (GameObject g in Tree(root))
            {
                foreach (Component c in g.m_Components)
                {
                    if (c is MonoBehaviour b)
                    {
                        s_Behaviours.Add(b);
                    }
                }
            }
            if (!s_Building && root.activeInHierarchy)
            {
                Activate(root);
            }
            return original is Component ? (Object)map[original] : root;
        }

        private static GameObject CloneTree(GameObject g, Dictionary<object, object> map)
        {
            GameObject copy = GameObject.CreateBare();
            copy.name = g.name;
            copy.m_ActiveSelf = g.m_ActiveSelf;
            map[g] = copy;
            foreach (Component c in g.m_Components)
            {
                Component cc = (Component)c.CloneShallow();
                cc.m_GameObject = copy;
                if (cc is MonoBehaviour b)
                {
                    b.m_Awoken = false;
                    b.m_Started = false;
                    b.m_EnabledCalled = false;
                }
                if (cc is RectTransform t)
                {
                    t.m_Children = new List<Transform>();
                    t.m_Parent = null;
                    copy.SetTransform(t);
                }
                copy.m_Components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in g.transform.m_Children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(cg.transform);
            }
            return copy;
        }

        private static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    object value = f.GetValue(c);
                    if (value == null)
                    {
                        continue;
                    }
                    object mapped = RemapValue(value, map);
                    if (!ReferenceEquals(mapped, value))
                    {
                        f.SetValue(c, mapped);
                    }
                }
            }
        }

        private static object RemapValue(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object)
            {
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            if (value is UnityEvent ev)
            {
                UnityEvent copy = (UnityEvent)Activator.CreateInstance(ev.GetType(), true);
                foreach (UnityAction call in ev.m_Listeners)
                {
                    copy.m_Listeners.Add(call.Target != null && map.TryGetValue(call.Target, out mapped)
                        ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, call.Method)
                        : call);
                }
                return copy;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    object item = copy.GetValue(i);
                    if (item is Object)
                    {
                        copy.SetValue(RemapValue(item, map), i);
                    }
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(item is Object ? RemapValue(item, map) : item);
                }
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                if (obj is Component c)
                {
                    // Unity can destroy a single component; here the call is only logged and the
                    // component stays on its object.
                    Debug.LogError("Destroying a single component is not supported here: " + c.GetType().Name);
                    return;
                }
                obj.m_Destroyed = true;
                return;
            }
            if (!s_ToDestroy.Contains(go))
            {
                s_ToDestroy.Add(go);
            }
        }

        /// <summary>
        /// OnDisable for what was enabled, OnDestroy for what was awake, then the object leaves its
        /// parent and compares equal to null.
        /// </summary>
        private static void DestroyNow(GameObject go)
        {
            if (go.m_Destroyed || s_Dying.Contains(go))
            {
                return;
            }
            List<GameObject> tree = Tree(go);
            foreach (GameObject g in tree)
            {
                s_Dying.Add(g);
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour b && b.m_EnabledCalled)
                    {
                        b.m_EnabledCalled = false;
                        Call(b, "OnDisable", null);
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c is MonoBehaviour b && b.m_Awoken)
                    {
                        Call(b, "OnDestroy", null);
                    }
                }
            }
            Siblings(go.transform).Remove(go.transform);
            go.transform.m_Parent = null;
            foreach (GameObject g in tree)
            {
                s_Dying.Remove(g);
                g.m_Destroyed = true;
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour b)
                    {
                        s_Behaviours.Remove(b);
                        StopCoroutines(b);
                        CancelInvoke(b, null);
                    }
                }
            }
        }

        private static void RunDestroys()
        {
            while (s_ToDestroy.Count > 0)
            {
                GameObject go = s_ToDestroy[0];
                s_ToDestroy.RemoveAt(0);
                DestroyNow(go);
            }
        }
        #endregion

        #region Scenes and frames
        internal static void AddSceneLoad(AsyncOperation op, Action load)
        {
            SceneLoad s = new SceneLoad();
            s.m_Operation = op;
            s.m_Load = load;
            s_SceneLoads.Add(s);
        }

        private static void StepSceneLoads()
        {
            foreach (SceneLoad s in s_SceneLoads.ToArray())
            {
                AsyncOperation op = s.m_Operation;
                // Progress rises by a fixed 0.3 a frame and is capped at 0.9, where Unity's
                // follows the real load. For example, it goes 0.3, 0.6, then 0.9 over three
                // frames, and on the fourth frame the scene is built and marked done if activation
                // is allowed.
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    s_SceneLoads.Remove(s);
                    s.m_Load();
                    op.progress = 1;
                    op.isDone = true;
                }
                else
                {
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
            }
        }

        /// <summary>
        /// Destroys the current scene but kept objects, builds the new one with no messages, then
        /// wakes it in hierarchy order.
        /// </summary>
        internal static void LoadScene(Action build)
        {
            foreach (Transform root in s_Roots.ToArray())
            {
                if (!root.gameObject.m_DontDestroy)
                {
                    DestroyNow(root.gameObject);
                }
            }
            s_Building = true;
            try
            {
                build();
            }
            finally
            {
                s_Building = false;
            }
            foreach (Transform root in s_Roots.ToArray())
            {
                if (!root.gameObject.m_DontDestroy && !root.gameObject.m_Destroyed && root.gameObject.activeInHierarchy)
                {
                    Activate(root.gameObject);
                }
            }
        }

        internal static void RunFrame()
        {
            s_FrameCount++;
            // Game time advances a fixed 1/60 s per frame whatever real time passes, where Unity
            // measures it. For example, frame 90 is at 1.5 s, so a WaitForSeconds(1) yielded then
            // resumes on frame 150.
            s_Time = s_FrameCount / 60.0;
            StepSceneLoads();
            DeliverMessages();
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!b.m_Destroyed && b.m_Awoken && !b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled)
                {
                    Call(b, "Update", null);
                }
            }
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && Ready(c))
                {
                    Step(c);
                }
            }
            RunInvokes();
            RunDestroys();
            Input.EndFrame();
        }

        internal static void Reset()
        {
            foreach (Transform root in s_Roots.ToArray())
            {
                DestroyNow(root.gameObject);
            }
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_ToDestroy.Clear();
            s_SceneLoads.Clear();
            string[] message;
            while (s_Messages.TryDequeue(out message))
            {
            }
            s_FrameCount = 0;
            s_Time = 0;
            PlayerPrefs.Reload();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Input.SetMouse(Vector3.zero, false, false);
            SceneManager.Clear();
        }
        #endregion
    }
}
