// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), not the engine: a plain tree of objects whose scripts EngineHost
// drives frame by frame. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string mName;
        internal bool mDestroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Only GameObjects and components can be cloned here, since anything else fails the cast;
        /// Unity's Instantiate also copies assets such as materials.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, clones);
            copy.name = source.name + "(Clone)";
            foreach (Object clone in clones.Values)
            {
                if (clone is Component && !(clone is Transform))
                {
                    ((Component)clone).PointAtClones(clones);
                }
            }
            copy.AwakeTree();
            return clones[original];
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void Destroy(Object obj)
        {
            // Destroys at once in this stub; Unity defers the destruction of a GameObject or
            // component to the end of the current frame.
            if (obj is GameObject)
            {
                ((GameObject)obj).DestroyTree();
            }
            else if (obj is Component && obj != null)
            {
                ((Component)obj).gameObject.mComponents.Remove((Component)obj);
                obj.mDestroyed = true;
            }
        }

        public static void Destroy(Object obj, float t)
        {
            EngineHost.DestroyLater(obj, t);
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.mDestroyed;
            bool bGone = ReferenceEquals(b, null) || b.mDestroyed;
            if (aGone || bGone)
            {
                return aGone && bGone;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares references only, so a destroyed object does not equal null here, while Unity's
        /// Equals treats it as null just as == does.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> sScene = new List<GameObject>();
        internal readonly List<Component> mComponents = new List<Component>();
        private bool mActive = true;

        public GameObject(string name) : this(name, true)
        {
        }

        // Objects loaded by Resources are assets, outside the scene.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.mGameObject = this;
            mComponents.Add(transform);
            if (inScene)
            {
                sScene.Add(this);
            }
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return mActive; }
        }

        internal bool activeInHierarchy
        {
            get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Scripts on an inactive object wake when it is first activated, as in Unity.
        public void SetActive(bool value)
        {
            // SetActive here sends only Awake; Unity also sends OnEnable or OnDisable to the
            // scripts when the active state changes.
            mActive = value;
            if (activeInHierarchy)
            {
                AwakeTree();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.mGameObject = this;
            mComponents.Add(component);
            if (activeInHierarchy)
            {
                component.Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in mComponents)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!mActive && !includeInactive)
            {
                return;
            }
            foreach (Component component in mComponents)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            foreach (Transform child in transform.Children())
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in mComponents.ToArray())
            {
                received |= component.Call(methodName, value);
            }
            if (!received)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name + "!");
            }
        }

        internal void AwakeTree()
        {
            if (!mActive)
            {
                return;
            }
            foreach (Component component in mComponents.ToArray())
            {
                if (!component.mAwake)
                {
                    component.Wake();
                }
            }
            foreach (Transform child in transform.Children())
            {
                child.gameObject.AwakeTree();
            }
        }

        /// <summary>
        /// No OnDestroy message reaches the scripts here, unlike Unity, which calls OnDestroy on
        /// destroyed scripts that had woken.
        /// </summary>
        internal void DestroyTree()
        {
            foreach (Transform child in transform.Children())
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component component in mComponents)
            {
                component.mDestroyed = true;
            }
            mDestroyed = true;
            sScene.Remove(this);
            transform.parent = null;
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> clones)
        {
            GameObject copy = new GameObject(name);
            copy.mActive = mActive;
            clones[this] = copy;
            clones[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.parent = parent;
            foreach (Component component in mComponents)
            {
                if (!(component is Transform))
                {
                    Component clone = component.Copy();
                    clone.mGameObject = copy;
                    copy.mComponents.Add(clone);
                    clones[component] = clone;
                }
            }
            foreach (Transform child in transform.Children())
            {
                child.gameObject.CloneTree(copy.transform, clones);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwake;
        internal bool mStarted;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        internal void Wake()
        {
            mAwake = true;
            Call("Awake", null);
        }

        internal Component Copy()
        {
            // MemberwiseClone shares lists, arrays and other reference fields with the original,
            // whereas Unity's Instantiate gives the clone its own copies of serialized lists and
            // arrays.
            Component copy = (Component)MemberwiseClone();
            copy.mAwake = false;
            copy.mStarted = false;
            return copy;
        }

        // A field that points into the cloned tree points at the clone, as in Unity.
        internal void PointAtClones(Dictionary<Object, Object> clones)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Object value = field.GetValue(this) as Object;
                    Object clone;
                    if (!ReferenceEquals(value, null) && clones.TryGetValue(value, out clone))
                    {
                        field.SetValue(this, clone);
                    }
                }
            }
        }

        // Calls the script method of that name, public or not, as Unity's messages do.
        internal bool Call(string methodName, object value)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = method.GetParameters().Length;
                    if (method.Name == methodName && count <= 1)
                    {
                        method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new object[] { value }, null);
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public class Transform : Component, IEnumerable
    {
        private Transform mParent;
        private readonly List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return mParent; }
            // Keeps localPosition as it is, while Unity's parent setter keeps the world position
            // and adjusts the local one.
            set
            {
                if (!ReferenceEquals(mParent, null))
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (!ReferenceEquals(value, null))
                {
                    value.mChildren.Add(this);
                }
            }
        }

        /// <summary>
        /// Matches direct children by exact name only; Unity's Find also takes a slash-separated
        /// path into deeper children.
        /// </summary>
        public Transform FindChild(string name)
        {
            foreach (Transform child in mChildren)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        internal Transform[] Children()
        {
            return mChildren.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return Children().GetEnumerator();
        }
    }
}
