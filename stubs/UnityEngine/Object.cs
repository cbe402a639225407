// Stand-in for the Unity engine's object model: objects, GameObjects, components, transforms and
// the messages (Awake, OnEnable, Start, Update, ...) that the engine sends to scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// The type name has no namespace here, where Unity's text shows the full name, such as
        /// UnityEngine.GameObject.
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return go.CloneTree();
            if (original is Component c) return c.gameObject.CloneTree().GetComponent(c.GetType());
            // An object that is neither GameObject nor Component is copied field by field, so
            // reference fields and arrays are shared with the original and the name gets no
            // (Clone) suffix; Unity builds the copy from serialized data and names it with
            // (Clone).
            Object copy = original.CloneShallow();
            copy.destroyed = false;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Takes effect at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            Host.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            obj.DestroyNow();
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parent == null) go.keepOnLoad = true;
            else Debug.LogWarning("DontDestroyOnLoad keeps root objects only, not " + go.name);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.all)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) return go;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isAsset;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            all.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !active) return false;
                Transform p = transform.parent;
                return p == null ? !isAsset : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Activation(!was);
        }

        /// <summary>Sends Awake/OnEnable or OnDisable to the part of the tree that changed.</summary>
        internal void Activation(bool nowActive)
        {
            foreach (Component c in components.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed) continue;
                if (nowActive)
                {
                    if (!activeInHierarchy) return;
                    b.Wake();
                }
                else
                {
                    b.Disabled();
                    if (b is MonoBehaviour m) m.StopAllCoroutines();
                }
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.Activation(nowActive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            if (type == typeof(RectTransform))
            {
                if (transform is RectTransform rt) return rt;
                RectTransform rect = new RectTransform();
                rect.TakeOver(transform);
                components[0] = rect;
                return rect;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }
        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }

        internal override void DestroyNow()
        {
            bool wasActive = activeInHierarchy;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            transform.parentTransform = null;
            DestroyTree(wasActive);
        }

        void DestroyTree(bool wasActive)
        {
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && wasActive) b.Disabled();
            foreach (Component c in components.ToArray())
                if (!(c is Transform)) c.Removed();
            transform.destroyed = true;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree(wasActive && child.gameObject.active);
            destroyed = true;
            all.Remove(this);
        }

        /// <summary>Copies the tree and points references inside it at the copies.</summary>
        internal GameObject CloneTree()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyNode(map);
            copy.name = name + "(Clone)";
            foreach (Object c in map.Values)
                if (c is Component comp) Remap(comp, map);
            if (copy.activeInHierarchy) copy.Activation(true);
            return copy;
        }

        GameObject CopyNode(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            map[this] = copy;
            if (transform is RectTransform) copy.AddComponent(typeof(RectTransform));
            copy.transform.CopyFrom(transform);
            map[transform] = copy.transform;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed) continue;
                // MemberwiseClone copies every field, private and unserialized ones too, and Remap
                // below fixes only object references, arrays and lists; Unity copies serialized
                // fields only and leaves the rest at their initial values.
                Component cc = (Component)c.CloneShallow();
                cc.Reset(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children)
                child.gameObject.CopyNode(map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    // A UnityEvent field gets a new empty instance, so no listener of the
                    // original, persistent ones included, reaches the copy, while Unity carries
                    // persistent listeners over.
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (v is Events.UnityEvent) f.SetValue(c, Activator.CreateInstance(v.GetType()));
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        Array na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        IList nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                        f.SetValue(c, nl);
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(transform, found, includeInactive);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components)
                if (c is T tc && !c.destroyed) found.Add(tc);
            foreach (Transform child in t.children) Collect(child, found, includeInactive);
        }

        internal virtual void Reset(GameObject owner) { gameObject = owner; destroyed = false; }

        internal virtual void Removed()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }

        internal override void DestroyNow()
        {
            if (this is Behaviour b && gameObject.activeInHierarchy) b.Disabled();
            Removed();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, enabledCalled, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                if (value) Enabled(); else Disabled();
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy && !destroyed; } }

        internal void Wake()
        {
            if (!awoken && Messages.Allowed(this))
            {
                awoken = true;
                Messages.Send(this, "Awake");
            }
            if (isActiveAndEnabled) Enabled();
        }

        void Enabled()
        {
            if (enabledCalled) return;
            enabledCalled = true;
            Messages.Send(this, "OnEnable");
        }

        internal virtual void Disabled()
        {
            if (!enabledCalled) return;
            enabledCalled = false;
            Messages.Send(this, "OnDisable");
        }

        internal override void Reset(GameObject owner)
        {
            base.Reset(owner);
            awoken = enabledCalled = started = false;
        }

        internal override void Removed()
        {
            if (awoken) Messages.Send(this, "OnDestroy");
            base.Removed();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        internal override void Reset(GameObject owner)
        {
            base.Reset(owner);
            coroutines = new List<Coroutine>();
            invokes = new List<KeyValuePair<string, float>>();
        }

        internal override void Removed()
        {
            base.Removed();
            StopAllCoroutines();
            invokes.Clear();
        }

        /// <summary>Runs to the first yield at once, then on the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(routine);
            coroutines.Add(co);
            co.Step(this);
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines) co.done = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        internal bool done;
        float resumeAt;
        int stepFrame;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        internal bool Due { get { return !done && Time.frameCount > stepFrame && Time.time >= resumeAt; } }

        internal void Step(MonoBehaviour owner)
        {
            if (done) return;
            if (!routine.MoveNext())
            {
                done = true;
                owner.coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, a nested Coroutine included, resumes on
            // the next frame, where Unity waits for a yielded coroutine to finish.
            resumeAt = wait == null ? float.MinValue : Time.time + wait.seconds;
            stepFrame = Time.frameCount;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Finds and calls a script's message as the engine does: by name, private ones too,
    /// the most derived declaration only.</summary>
    internal static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    m => m.Name == name && m.GetParameters().Length == 0);
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        internal static bool Allowed(Behaviour b)
        {
            return Application.isPlaying || b.GetType().IsDefined(typeof(ExecuteInEditMode), true);
        }

        internal static void Send(Behaviour b, string name)
        {
            if (!(b is MonoBehaviour) || !Allowed(b)) return;
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return;
            try
            {
                // The return value is dropped, so a Start written as an IEnumerator builds its
                // iterator but runs none of its body, unlike Unity, which starts it as a
                // coroutine.
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped, where Unity keeps it in the attribute's header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);
        }

        /// <summary>Component by component; a zero scale gives 0.</summary>
        static Vector3 Divide(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentTransform)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = Divide(scale, newParent == null ? Vector3.one : newParent.lossyScale);
            }
            if (was != gameObject.activeInHierarchy) gameObject.Activation(!was);
        }

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }

        internal void TakeOver(Transform other)
        {
            gameObject = other.gameObject;
            CopyFrom(other);
            parentTransform = other.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(other)] = this;
            foreach (Transform child in other.children)
            {
                child.parentTransform = this;
                children.Add(child);
            }
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// The three values are stored apart and never change one another, where Unity links them
        /// so that sizeDelta is offsetMax minus offsetMin.
        /// </summary>
        Vector2 min, max, size;

        public Vector2 offsetMin { get { return min; } set { Resize(ref min, value); } }
        public Vector2 offsetMax { get { return max; } set { Resize(ref max, value); } }
        public Vector2 sizeDelta { get { return size; } set { Resize(ref size, value); } }

        /// <summary>A changed rect is told to the object's scripts.</summary>
        void Resize(ref Vector2 field, Vector2 value)
        {
            if (field == value) return;
            field = value;
            foreach (Component c in gameObject.components.ToArray())
                if (c is Behaviour b && b.awoken && b.isActiveAndEnabled) Messages.Send(b, "OnRectTransformDimensionsChange");
        }

        /// <summary>
        /// Plain localPosition with z kept, since anchors and pivot do not exist here, while Unity
        /// measures it from the anchor reference point to the pivot.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>Bottom-left, top-left, top-right, bottom-right, from position and size.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // Corners come from sizeDelta alone, centred on the position as if the pivot sat in
            // the middle, so the offsets play no part; Unity takes them from the rect that
            // anchors, offsets and pivot give.
            float w = sizeDelta.x / 2f, h = sizeDelta.y / 2f;
            fourCornersArray[0] = TransformPoint(new Vector3(-w, -h, 0));
            fourCornersArray[1] = TransformPoint(new Vector3(-w, h, 0));
            fourCornersArray[2] = TransformPoint(new Vector3(w, h, 0));
            fourCornersArray[3] = TransformPoint(new Vector3(w, -h, 0));
        }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform r)
            {
                min = r.min;
                max = r.max;
                size = r.size;
            }
        }
    }
}
