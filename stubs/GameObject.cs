// Stand-in for UnityEngine's GameObject, Component, Transform and MonoBehaviour, with the coroutines
// and messages of Unity's player loop. Not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene: its components, the first of which is its Transform.
    /// </summary>
    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every component that has one, with the
        /// value when it takes a parameter.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    /// <summary>
    /// Where a GameObject is, and under which parent.
    /// </summary>
    public class Transform : Component
    {
        public Transform()
        {
            localScale = new Vector3(1, 1, 1);
        }

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; }
        public Transform parent { get; set; }
    }

    /// <summary>
    /// What a coroutine yields to go on when the frame ends.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// A scripted component; it runs coroutines as Unity's player loop does.
    /// </summary>
    public class MonoBehaviour : Component
    {
        static List<IEnumerator> waitingForEndOfFrame = new List<IEnumerator>();

        /// <summary>
        /// Runs the coroutine at once up to its first yield; WaitForEndOfFrame, the one yield the
        /// game uses, lets it go on at EndOfFrame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Resume(routine);
        }

        /// <summary>
        /// The host's end of each frame: the coroutines waiting for it go on.
        /// </summary>
        public static void EndOfFrame()
        {
            List<IEnumerator> resuming = waitingForEndOfFrame;
            waitingForEndOfFrame = new List<IEnumerator>();
            foreach (IEnumerator routine in resuming)
                Resume(routine);
        }

        static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                waitingForEndOfFrame.Add(routine);
        }
    }
}
