// Stand-in of the Unity engine (UnityEngine), written from the scripts' calls: objects, components,
// transforms and copies of prefabs. A prefab is an object the host made inactive; Instantiate copies
// it active, with its children and its components' fields.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        /// <summary>Done at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so FindObjectsOfType<GameObject> always gives an empty
            // array here, unlike Unity, which returns the active GameObjects.
            return Engine.components.Where(Engine.Live).OfType<T>().ToArray();
        }

        /// <summary>Copies original's object into the scene, live, and gives back the copy of original.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Copy(source, null, map);
            foreach (var pair in map)
                if (pair.Value is Component component && !(component is Transform))
                    Remap(component, map);
            copy.activeSelf = true;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.Place(parent, source.transform);
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component made = component.Copy();
                made.started = false;
                copy.Attach(made);
                map[component] = made;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Fields that point into the copied object point into the copy, as in Unity.</summary>
        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = field.GetValue(component);
                    if (value is Object target && map.TryGetValue(target, out Object inCopy))
                        field.SetValue(component, inCopy);
                    else if (value is Object[] array)
                    {
                        var copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied[i] != null && map.TryGetValue(copied[i], out inCopy))
                                copied[i] = inCopy;
                        field.SetValue(component, copied);
                    }
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            Attach(transform = new Transform());
        }

        public Transform transform { get; }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        internal bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity, which sends them when activity
        /// changes.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Active objects only; null where none has that name.</summary>
        public static GameObject Find(string name)
        {
            // The whole name is compared, so a name with "/" never matches, unlike Unity, where
            // GameObject.Find reads "/" as a path.
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        /// <summary>Host side: what the editor does when a component is put on an object.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent when a component is added here, unlike Unity, which
            // sends them during AddComponent.
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    /// <summary>
    /// StartCoroutine returns nothing in this stub, unlike Unity, which returns a Coroutine that
    /// StopCoroutine can take.
    /// </summary>
    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield now, and on from there as the frames pass.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        N.Matrix4x4 LocalToWorld
        {
            get
            {
                N.Matrix4x4 local = N.Matrix4x4.CreateScale(localScale) * N.Matrix4x4.CreateFromQuaternion(localRotation)
                    * N.Matrix4x4.CreateTranslation(localPosition);
                return parent == null ? local : local * parent.LocalToWorld;
            }
        }

        public Vector3 position
        {
            get { return LocalToWorld.Translation; }
            set
            {
                N.Matrix4x4 toLocal;
                N.Matrix4x4.Invert(parent == null ? N.Matrix4x4.Identity : parent.LocalToWorld, out toLocal);
                localPosition = N.Vector3.Transform(value, toLocal);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : (Quaternion)N.Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                Place(value, this);
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        /// <summary>Hangs this under parent with the local pose of like.</summary>
        internal void Place(Transform parent, Transform like)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            localPosition = like.localPosition;
            localRotation = like.localRotation;
            localScale = like.localScale;
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        /// <summary>A path of child names, such as "arm/armLauncher".</summary>
        public Transform Find(string name)
        {
            Transform found = this;
            foreach (string part in name.Split('/'))
                if ((found = found.children.FirstOrDefault(c => c.name == part)) == null)
                    return null;
            return found;
        }

        public Transform FindChild(string name) { return Find(name); }
    }
}
