// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Objects are copied, activated and sent messages as Unity does; Engine.cs drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        // A deep copy of the original's GameObject; references inside the copied hierarchy point at the copy.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject or a Component can be copied here. Any other Object, such as an
            // AudioClip, fails this cast, where Unity copies it.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            Engine.Activated(copy);
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActiveQuiet(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyLocal(source.transform, parent);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private ones included, and a list or
                // dictionary stays shared with the original (Remap gives only arrays their own
                // copy). Unity copies serialized fields only and gives collections their own copy.
                var clone = (Component)c.MemberwiseClone();
                clone.Reset();
                go.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToArray())
                Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (v is Array a)
                    {
                        var arr = (Array)a.Clone();
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) arr.SetValue(m, i);
                        f.SetValue(c, arr);
                    }
                }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy && go.GetComponent(type) is Component c) return c;
            return null;
        }

        public static void DestroyImmediate(Object o)
        {
            GameObject go = o as GameObject;
            // A component is only flagged here: it stays in its object's list, so GetComponent can
            // still return it, equal to null, ahead of a live one of the same type; Unity removes
            // it. No OnDisable or OnDestroy is called here, where Unity calls both.
            if (go == null) { o.destroyed = true; return; }
            foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            Engine.objects.Remove(go);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal void SetActiveQuiet(bool value) { active = value; }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy) Engine.Deactivated(this);
            else if (!was && activeInHierarchy) Engine.Activated(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Collider col) { col.id = ++Physics.ids; Physics.colliders.Add(col); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour b && activeInHierarchy) Engine.Wake(b);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public void SendMessage(string methodName) { Send(methodName, null, false, true); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, true, true); }

        // Calls the method on every script of an active object: one parameter taking the value, or none.
        internal bool Send(string methodName, object value, bool hasValue, bool requireReceiver)
        {
            bool received = false;
            if (!activeInHierarchy) return false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, hasValue ? value : null, hasValue);
                if (m == null) continue;
                received = true;
                Engine.Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
            return received;
        }

        /// <summary>
        /// Only a plain name matches here; Unity also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// Every primitive gets a BoxCollider and an empty mesh here. Unity fits the collider to
        /// the shape (a sphere gets a SphereCollider) and fills in the mesh.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().mesh = new Mesh();
            go.AddComponent<MeshRenderer>();
            go.AddComponent<BoxCollider>();
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal virtual void Reset() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy)
                    Engine.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal override void Reset() { awake = false; started = false; }

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + name + " is inactive!");
                return;
            }
            Engine.StartRoutine(this, routine);
        }

        public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }

        public void StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, value, value != null);
            if (m != null) StartCoroutine((IEnumerator)Engine.Invoke(this, m, m.GetParameters().Length == 1 ? new[] { value } : null));
        }

        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }

        /// <summary>
        /// This runs as a coroutine, so StopAllCoroutines ends it. Unity keeps invokes apart from
        /// coroutines and ends them with CancelInvoke.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Repeat(methodName, time, repeatRate));
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parentTransform; }
            // Moving under an inactive parent, or out of one, calls no OnDisable or OnEnable here,
            // though activeInHierarchy changes; Unity sends them.
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        internal void CopyLocal(Transform source, Transform newParent)
        {
            parentTransform = newParent;
            newParent?.children.Add(this);
            localPos = source.localPos;
            localRot = source.localRot;
            localScale = source.localScale;
        }

        public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPos : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPos); }
            set
            {
                if (parent == null) { localPos = value; return; }
                Vector3 s = parent.lossyScale;
                Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                localPos = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRot : parent.rotation * localRot; }
            set { localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        // The old form: around the object's own position, the angle in radians.
        public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation; }
    }
}
