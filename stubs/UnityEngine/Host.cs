// Stand-in for the game engine's player loop (Unity 4 API): the scene, Awake/Start/Update/
// LateUpdate, coroutines, deferred Destroy, prefab instantiation and level loading, driven one
// frame at a time by the program that hosts the scripts (the example). Host is this stand-in's
// own entry point for that program; the engine itself has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static List<GameObject> mScene = new List<GameObject>();
        static List<KeyValuePair<Object, float>> mDestroyQueue = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, Action> mLevels = new Dictionary<string, Action>();
        static string mPendingLevel;
        internal static bool mbLoading;

        /// <summary>
        /// Objects made while this is set are prefabs or assets: they never run and are not part
        /// of the scene; Instantiate copies them into it.
        /// </summary>
        public static bool PrefabMode;

        public static void RegisterLevel(string levelName, Action builder) { mLevels[levelName] = builder; }

        internal static void Register(GameObject go)
        {
            if (!go.mbPrefab)
            {
                mScene.Add(go);
            }
        }

        public static List<GameObject> SceneObjects() { return new List<GameObject>(mScene); }

        /// <summary>
        /// Builds a level at once: the current scene is destroyed and the level's builder runs.
        /// </summary>
        public static void LoadLevelNow(string levelName)
        {
            // Every scene object is destroyed here and none is kept; Unity keeps objects marked
            // DontDestroyOnLoad across a level load.
            foreach (GameObject go in new List<GameObject>(mScene))
            {
                DestroyNow(go);
            }
            mScene.Clear();
            mDestroyQueue.Clear();
            Application.loadedLevelName = levelName;
            // As the engine loads a scene: every object is built first, then woken in order.
            mbLoading = true;
            mLevels[levelName]();
            mbLoading = false;
            foreach (GameObject go in new List<GameObject>(mScene))
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.mComponents.ToArray())
                    {
                        AwakeComponent(c);
                    }
                }
            }
        }

        internal static void RequestLevel(string levelName) { mPendingLevel = levelName; }

        /// <summary>
        /// Runs one frame: Start, Update, coroutines, LateUpdate, physics, visibility, then the
        /// destroys and the level load asked for during the frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.NextFrame();
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && !script.mbStarted)
                {
                    script.mbStarted = true;
                    Send(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && script.mbStarted)
                {
                    Send(script, "Update");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                foreach (Coroutine coroutine in script.mCoroutines.ToArray())
                {
                    // An inactive object's coroutines only wait here and go on once it is active
                    // again, while Unity stops them when the object is deactivated.
                    if (!IsNull(script) && script.gameObject.activeInHierarchy && !coroutine.mbDone && Time.time >= coroutine.mfResumeTime
                        && (coroutine.mWaitFor == null || coroutine.mWaitFor.mbDone))
                    {
                        Advance(script, coroutine);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (Runs(script) && script.mbStarted)
                {
                    Send(script, "LateUpdate");
                }
            }
            // Physics steps once per frame, after LateUpdate, by the frame's deltaTime; Unity
            // steps it at a fixed timestep before Update, from none to several times a frame.
            Physics.Step(deltaTime);
            Renderer.CheckVisibility(mScene);
            foreach (KeyValuePair<Object, float> entry in mDestroyQueue.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    mDestroyQueue.Remove(entry);
                    DestroyNow(entry.Key);
                }
            }
            if (mPendingLevel != null)
            {
                string levelName = mPendingLevel;
                mPendingLevel = null;
                LoadLevelNow(levelName);
            }
        }

        static bool IsNull(Object o) { return Object.IsNull(o); }

        static bool Runs(MonoBehaviour script)
        {
            return !IsNull(script) && script.enabled && script.mbAwake && script.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in mScene)
            {
                foreach (Component c in go.mComponents)
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            return scripts;
        }

        /// <summary>
        /// Calls an engine message if the script has it. A message that throws is logged and the
        /// frame goes on, as in the engine.
        /// </summary>
        internal static void Send(Component target, string message, object argument = null)
        {
            MethodInfo method = Messages.Find(target.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(target, method.GetParameters().Length == 1 ? new object[] { argument } : null);
                if (result is IEnumerator && target is MonoBehaviour)
                {
                    ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + target.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        internal static void Advance(MonoBehaviour owner, Coroutine coroutine)
        {
            coroutine.mWaitFor = null;
            while (coroutine.mStack.Count > 0)
            {
                IEnumerator routine = coroutine.mStack.Peek();
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.Log("Exception in coroutine of " + owner.GetType().Name + ": " + e);
                    more = false;
                    coroutine.mStack.Clear();
                    break;
                }
                if (!more)
                {
                    coroutine.mStack.Pop();
                    continue;
                }
                object yielded = routine.Current;
                if (yielded is IEnumerator)
                {
                    coroutine.mStack.Push((IEnumerator)yielded);
                    continue;
                }
                coroutine.mfResumeTime = yielded is WaitForSeconds ? Time.time + ((WaitForSeconds)yielded).mfSeconds : 0f;
                coroutine.mWaitFor = yielded as Coroutine;
                return;
            }
            coroutine.mbDone = true;
            owner.mCoroutines.Remove(coroutine);
        }

        internal static void AwakeComponent(Component component)
        {
            if (component.mbAwake)
            {
                return;
            }
            component.mbAwake = true;
            if (component is MonoBehaviour)
            {
                Send(component, "Awake");
            }
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.mComponents.ToArray())
            {
                AwakeComponent(c);
            }
            foreach (Transform child in go.transform)
            {
                AwakeHierarchy(child.gameObject);
            }
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            mDestroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent here; Unity sends them to the scripts of
        /// whatever it destroys.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                obj = ((Transform)obj).gameObject;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                component.mbDestroyed = true;
                component.gameObject.mComponents.Remove(component);
                return;
            }
            foreach (Transform child in go.transform)
            {
                DestroyNow(child.gameObject);
            }
            go.transform.Detach();
            foreach (Component c in go.mComponents)
            {
                c.mbDestroyed = true;
            }
            go.mbDestroyed = true;
            mScene.Remove(go);
        }

        /// <summary>
        /// Copies a whole hierarchy with its components, points references inside the copy at the
        /// copy, then wakes it (Awake) if it is active.
        /// </summary>
        internal static Object Instantiate(Object original)
        {
            GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasPrefabMode = PrefabMode;
            PrefabMode = false;
            GameObject copy = CopyObject(source, map);
            PrefabMode = wasPrefabMode;
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is Component && !(o is Transform))
                {
                    Remap((Component)o, map);
                }
            }
            AwakeHierarchy(copy);
            return map[original];
        }

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.mbActiveSelf = source.mbActiveSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.mComponents.Count; i++)
            {
                // MemberwiseClone copies fields shallowly, and Remap repoints only Object
                // references and arrays or generic lists of Objects; Unity's Instantiate gives the
                // copy its own instances of serializable classes and lists.
                Component clone = (Component)MemberwiseCopy.Invoke(source.mComponents[i], null);
                clone.OnCloned();
                copy.AddInternal(clone);
                map[source.mComponents[i]] = clone;
            }
            foreach (Transform child in source.transform)
            {
                CopyObject(child.gameObject, map).transform.AttachLocal(copy.transform);
            }
            return copy;
        }

        static MethodInfo MemberwiseCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (Type t = component.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object)
                    {
                        Object mapped;
                        if (map.TryGetValue((Object)value, out mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                    else if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            Object item = array.GetValue(i) as Object;
                            if (item != null && map.ContainsKey(item))
                            {
                                array.SetValue(map[item], i);
                            }
                        }
                        field.SetValue(component, array);
                    }
                    else if (value is IList && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                    {
                        IList list = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in (IList)value)
                        {
                            Object mapped;
                            list.Add(item is Object && map.TryGetValue((Object)item, out mapped) ? mapped : item);
                        }
                        field.SetValue(component, list);
                    }
                }
            }
        }
    }

    public static class Time
    {
        static float mfTime;
        static float mfDeltaTime = 0.02f;
        static int miFrameCount;
        public static float time { get { return mfTime; } }
        public static float deltaTime { get { return mfDeltaTime; } }
        public static int frameCount { get { return miFrameCount; } }
        internal static void Advance(float dt)
        {
            mfDeltaTime = dt;
            mfTime += dt;
            miFrameCount++;
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these five keys exist here, numbered from 0; Unity's KeyCode has many more, with
        /// other values, such as Space being 32.
        /// </summary>
        None, Space, LeftArrow, RightArrow, Escape
    }

    /// <summary>
    /// The host sets the pointer, keys and tilt; the scripts read them per frame.
    /// </summary>
    public static class Input
    {
        static bool mbMouseHeld, mbMousePrev, mbMouseNow;
        static Vector3 mMousePosition;
        static HashSet<KeyCode> mHeld = new HashSet<KeyCode>();
        static HashSet<KeyCode> mPrev = new HashSet<KeyCode>();
        static HashSet<KeyCode> mNow = new HashSet<KeyCode>();
        public static bool multiTouchEnabled;
        /// <summary>
        /// Set by the host program; Unity's Input.acceleration is read-only and comes from the
        /// device.
        /// </summary>
        public static Vector3 acceleration;

        public static void SetMouse(bool held, Vector3 screenPosition)
        {
            mbMouseHeld = held;
            mMousePosition = screenPosition;
        }
        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                mHeld.Add(key);
            }
            else
            {
                mHeld.Remove(key);
            }
        }

        internal static void NextFrame()
        {
            mbMousePrev = mbMouseNow;
            mbMouseNow = mbMouseHeld;
            mPrev = mNow;
            mNow = new HashSet<KeyCode>(mHeld);
        }

        public static Vector3 mousePosition { get { return mMousePosition; } }
        /// <summary>
        /// Only button 0 is tracked; buttons 1 and 2, which Unity reports, always read as not
        /// pressed here.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mbMouseNow; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mbMouseNow && !mbMousePrev; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mbMouseNow && mbMousePrev; }
        public static bool GetKey(KeyCode key) { return mNow.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return mNow.Contains(key) && !mPrev.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !mNow.Contains(key) && mPrev.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 960 by 640 that the scripts may change; Unity reports the real screen size,
        /// read-only.
        /// </summary>
        public static int width = 960;
        public static int height = 640;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string loadedLevelName = string.Empty;

        /// <summary>
        /// Finishes at the end of the frame: the host then rebuilds that level.
        /// </summary>
        public static void LoadLevel(string levelName) { Host.RequestLevel(levelName); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// Fixed seed, so a run can be repeated.
    /// </summary>
    public static class Random
    {
        /// <summary>
        /// Seed 1 at every start, so runs repeat; Unity seeds its generator differently each
        /// launch.
        /// </summary>
        static System.Random mRandom = new System.Random(1);
        public static void InitState(int seed) { mRandom = new System.Random(seed); }
        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max) { return max <= min ? min : mRandom.Next(min, max); }
        /// <summary>
        /// Max is never returned here, since NextDouble stays below 1; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)mRandom.NextDouble() * (max - min); }
    }

    public static class Resources
    {
        static Dictionary<string, Object> mAssets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) { mAssets[path] = asset; }
        public static Object Load(string path)
        {
            Object asset;
            return mAssets.TryGetValue(path, out asset) ? asset : null;
        }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Only Default and Ignore Raycast, plus names given to AddName, are known here; Unity also
        /// knows its other built-in and project layers. An unknown name gives -1 in both.
        /// </summary>
        static Dictionary<string, int> mNames = new Dictionary<string, int> { { "Default", 0 }, { "Ignore Raycast", 2 } };
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { LayerMask mask; mask.value = value; return mask; }
        public static void AddName(string layerName, int layer) { mNames[layerName] = layer; }
        public static int NameToLayer(string layerName)
        {
            int layer;
            return mNames.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }
}
