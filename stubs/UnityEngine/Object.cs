// A plain stand-in for the Unity engine: objects, components and the frame loop that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal int id = ++s_NextId;
        internal bool destroyed;
        public string name;

        internal virtual bool gone => destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.gone;
            bool bNull = b is null || b.gone;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return id;
        }

        public override string ToString()
        {
            return name;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Instantiate(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        // Clones into the scene: name, tag, transform and a copy of each component's fields. A field that
        // points at the original's own GameObject or component points at the clone's.
        public static GameObject Instantiate(GameObject original)
        {
            // Only this object is cloned. Its children are not, unlike Unity, which clones the
            // whole hierarchy and calls Awake on the clone's scripts.
            GameObject clone = new GameObject(original.name);
            clone.tag = original.tag;
            clone.active = original.active;
            clone.transform.position = original.transform.position;
            clone.transform.rotation = original.transform.rotation;
            clone.transform.localScale = original.transform.localScale;
            Dictionary<object, object> own = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            own[original] = clone;
            own[original.transform] = clone.transform;
            foreach (Component component in original.components)
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                own[component] = copy;
            }
            for (int i = 0; i < clone.components.Count; i++)
            {
                for (Type type = clone.components[i].GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(original.components[i]);
                        if (value is Array array)
                        {
                            value = array.Clone();
                        }
                        else if (value != null && own.ContainsKey(value))
                        {
                            value = own[value];
                        }
                        else if (!(value is null || value is ValueType || value is string || value is Object))
                        {
                            // Every field, private or not, is copied here, whereas Unity copies
                            // only serialized fields. A field holding another class instance, such
                            // as a List, keeps the clone's constructor value instead of a copy.
                            continue;
                        }
                        field.SetValue(clone.components[i], value);
                    }
                }
            }
            return clone;
        }

        // Takes effect at the end of the frame, or the first frame end t seconds on.
        public static void Destroy(Object obj, float t = 0f)
        {
            // Because of the cast, only a GameObject can be destroyed here. Unity also destroys a
            // single component or an asset.
            Engine.doomed.Add(((GameObject)obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.scene.Where(o => o.active).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            if (inScene)
            {
                Engine.scene.Add(this);
            }
        }

        // A prefab: an asset outside the scene that never updates or collides; its clones are in the scene.
        public static GameObject CreateAsset(string name)
        {
            return new GameObject(name, false);
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.active && o.name == name);
        }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            // Children are unaffected here, whereas in Unity an inactive parent makes its whole
            // hierarchy inactive.
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component is not null)
                {
                    return component;
                }
            }
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool gone => destroyed || gameObject.destroyed;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Transform : Component
    {
        Vector3 m_Position;
        Transform m_Parent;
        readonly List<Transform> m_Children = new List<Transform>();
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // A child keeps its offset from its parent when the parent moves.
        public Vector3 position
        {
            get { return m_Position; }
            set
            {
                Vector3 move = value - m_Position;
                m_Position = value;
                foreach (Transform child in m_Children)
                {
                    // Children follow only position changes. Turning or scaling the parent moves
                    // no child here, unlike Unity.
                    child.position += move;
                }
            }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                m_Parent?.m_Children.Remove(this);
                m_Parent = value;
                value?.m_Children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            // Writes to standard error, whereas Unity's print logs through Debug.Log.
            Console.Error.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    // The frame loop: the host runs one frame a call.
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(GameObject obj, float time)> doomed = new List<(GameObject, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        public static void RunFrame()
        {
            Physics2D.Simulate();
            MonoBehaviour[] scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Live(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour script in scripts)
                {
                    if (script.started && Live(script))
                    {
                        Call(script, message);
                    }
                }
            }
            foreach ((GameObject obj, float time) in doomed.ToArray())
            {
                if (time <= Time.time)
                {
                    doomed.Remove((obj, time));
                    obj.destroyed = true;
                    scene.Remove(obj);
                }
            }
            Input.EndFrame();
            Time.time += Time.deltaTime;
        }

        static bool Live(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.active && !script.gameObject.destroyed;
        }

        // Calls the message on each live script of the object, as Unity does, private or public.
        internal static void Send(GameObject obj, string message, object arg)
        {
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Live(script))
                {
                    Call(script, message, arg);
                }
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            (Type, string) key = (script.GetType(), message);
            if (!s_Messages.TryGetValue(key, out MethodInfo method))
            {
                method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                s_Messages[key] = method;
            }
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
