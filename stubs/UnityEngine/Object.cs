// Stand-in for the Unity engine (not Unity's code): objects, components, transforms and the calls
// on them that the game's scripts make. The frame that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : Gone(this) && other == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal void CheckAlive()
        {
            if (destroyed) throw new MissingReferenceException("The object of type " + GetType().Name + " has been destroyed but you are still trying to access it.");
        }

        /// <summary>Destroys the object, and a GameObject's children, at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (!Gone(obj)) Host.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }

        /// <summary>A live copy of the whole tree, components copied field by field, then Awake on the copies.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Passing a component still returns the copied GameObject, and the rotation argument
            // is ignored; Unity returns the matching component of the copy and applies the
            // rotation.
            GameObject source = (original as Component)?.gameObject ?? (GameObject)original;
            var copies = new List<Component>();
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            foreach (Component c in copies) if (c is MonoBehaviour b && b.gameObject.activeInHierarchy) Host.Call(b, "Awake");
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, List<Component> copies)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone leaves fields that point into the copied tree still pointing at
                // the originals, whereas Unity remaps such references to the copies.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
                copies.Add(clone);
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>The components of that type on active objects of the scene, in an array of that type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            var result = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return result;
        }
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform { get { CheckAlive(); return (Transform)components[0]; } }
        public bool activeInHierarchy { get { return activeSelf && (((Transform)components[0]).parentTransform?.gameObject.activeInHierarchy ?? true); } }

        /// <summary>
        /// Only the flag changes, so activating runs no Awake or OnEnable and deactivating runs no
        /// OnDisable, as they would in Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component
        {
            CheckAlive();
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            CheckAlive();
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour b && activeInHierarchy) Host.Call(b, "Awake");
            return component;
        }

        /// <summary>Calls every method of that name, private ones too, on this object's behaviours.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            // The options argument is ignored, so a message that no behaviour receives reports no
            // error, unlike Unity with RequireReceiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Call(b, methodName);
        }

        /// <summary>
        /// Gives a bare object with only a Transform, while Unity's primitives also get a mesh, a
        /// renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield; each yield waits for the end of the frame.</summary>
        public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
    }

    public class WaitForEndOfFrame
    {
    }

    /// <summary>Position and scale only; no rotation is used. World position comes from the parent's.</summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set { localPosition = parentTransform == null ? value : Vector3.Divide(value - parentTransform.position, parentTransform.lossyScale); }
        }

        /// <summary>Setting it keeps the world position and scale.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position, worldScale = lossyScale;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                localScale = value == null ? worldScale : Vector3.Divide(worldScale, value.lossyScale);
                position = worldPosition;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }
}
