// Stand-in for the game engine's object model (Unity 4 API): objects, components, the transform
// hierarchy, prefab instantiation and coroutines. Only the members the game's scripts and the
// example host call; the frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Models engine objects as plain C# classes. A destroyed object compares equal to null, each
    /// GameObject keeps its Transform as its first component, and Transforms form a parent and
    /// child tree whose world pose is composed from local values up the chain. Registration,
    /// awakening, deferred destruction, instantiation and coroutine stepping are handed to Host.
    /// Messages finds methods such as Awake by reflection and caches each lookup, misses included.
    /// </summary>
    public class Object
    {
        internal bool mbDestroyed;
        string mName;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mbDestroyed; }

        /// <summary>
        /// A destroyed object compares equal to null, as in the engine.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && mbDestroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return IsNull(this) ? "null" : name; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float delay)
        {
            if (!IsNull(obj))
            {
                Host.ScheduleDestroy(obj, Time.time + delay);
            }
        }

        public static Object Instantiate(Object original) { return Host.Instantiate(original); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.SceneObjects())
            {
                T found = go.GetComponent<T>();
                if (found != null && go.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> mComponents = new List<Component>();
        internal bool mbActiveSelf = true;
        internal bool mbPrefab;
        string mTag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            mbPrefab = Host.PrefabMode;
            AddInternal(new Transform());
            Host.Register(this);
        }

        public Transform transform { get { return (Transform)mComponents[0]; } }
        /// <summary>
        /// Accepts any string in this stub, unlike the engine, which throws when the tag is not
        /// defined.
        /// </summary>
        public string tag { get { return mTag; } set { mTag = value; } }
        public bool CompareTag(string t) { return mTag == t; }
        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return mbActiveSelf && !mbPrefab && !mbDestroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            mbActiveSelf = value;
            if (value && !Host.mbLoading)
            {
                Host.AwakeHierarchy(this);
            }
        }

        internal T AddInternal<T>(T component) where T : Component
        {
            component.mGameObject = this;
            mComponents.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }
        public Component AddComponent(Type type)
        {
            Component component = AddInternal((Component)Activator.CreateInstance(type));
            if (activeInHierarchy && !Host.mbLoading)
            {
                Host.AwakeComponent(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : Object { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c) && !c.mbDestroyed)
                {
                    return c;
                }
            }
            return null;
        }
        public T[] GetComponents<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Component c in mComponents)
            {
                if (c is T && !c.mbDestroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }
        public T GetComponentInChildren<T>() where T : Object
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Object
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Object
        {
            if (!includeInactive && !go.mbActiveSelf)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mbAwake;
        internal bool mbStarted;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
        public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
        public bool CompareTag(string t) { return mGameObject.CompareTag(t); }
        public T GetComponent<T>() where T : Object { return mGameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Object { return mGameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Object { return mGameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Object { return mGameObject.GetComponentsInChildren<T>(includeInactive); }
        public Rigidbody rigidbody { get { return mGameObject.rigidbody; } }
        public Renderer renderer { get { return mGameObject.renderer; } }
        public Collider collider { get { return mGameObject.collider; } }
        public Camera camera { get { return mGameObject.camera; } }
        public GUITexture guiTexture { get { return mGameObject.guiTexture; } }
        public GUIText guiText { get { return mGameObject.guiText; } }

        /// <summary>
        /// Gives a copy made by Instantiate a fresh life of its own.
        /// </summary>
        internal virtual void OnCloned()
        {
            mbAwake = false;
            mbStarted = false;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: changing it calls no OnEnable or OnDisable, unlike the
        /// engine's property.
        /// </summary>
        public bool enabled = true;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float mfSeconds;
        public WaitForSeconds(float seconds) { mfSeconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal float mfResumeTime;
        internal Coroutine mWaitFor;
        internal bool mbDone;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> mCoroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine at once up to its first yield, then on later frames as the engine does.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine();
            coroutine.mStack.Push(routine);
            if (!mGameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                coroutine.mbDone = true;
                return coroutine;
            }
            mCoroutines.Add(coroutine);
            Host.Advance(this, coroutine);
            return coroutine;
        }

        internal override void OnCloned()
        {
            base.OnCloned();
            mCoroutines = new List<Coroutine>();
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;
        Transform mParent;
        internal List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.mChildren.Add(this);
                }
                // Restores the world position and rotation but leaves localScale unchanged, so the
                // world scale changes under a scaled parent. The engine also adjusts the local
                // scale to keep the world scale.
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        /// <summary>
        /// Parents without keeping the world pose, as a copy made by Instantiate needs.
        /// </summary>
        internal void AttachLocal(Transform newParent)
        {
            mParent = newParent;
            newParent.mChildren.Add(this);
        }
        internal void Detach()
        {
            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
                mParent = null;
            }
        }

        public Vector3 lossyScale
        {
            get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
        }
        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }
        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Rotate(Vector3 eulers) { mLocalRotation = mLocalRotation * Quaternion.Euler(eulers); }

        public int childCount { get { return mChildren.Count; } }
        public Transform GetChild(int index) { return mChildren[index]; }
        public Transform FindChild(string childName)
        {
            foreach (Transform child in mChildren)
            {
                if (child.name == childName)
                {
                    return child;
                }
            }
            return null;
        }
        public IEnumerator GetEnumerator() { return new List<Transform>(mChildren).GetEnumerator(); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is discarded, so AddComponent in this stub never adds the required component.
        /// The engine adds required components automatically when the script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    /// <summary>
    /// Finds an engine message (Awake, Start, Update, ...) on a script: the most derived method of
    /// that name, of any visibility, as the engine calls it.
    /// </summary>
    internal static class Messages
    {
        static Dictionary<string, MethodInfo> mCache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Find(Type type, string message)
        {
            string key = type.FullName + ":" + message;
            MethodInfo method;
            if (mCache.TryGetValue(key, out method))
            {
                return method;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && m.GetParameters().Length <= 1)
                    {
                        method = m;
                        break;
                    }
                }
            }
            mCache[key] = method;
            return method;
        }
    }
}
