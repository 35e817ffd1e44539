// Stand-in for the Unity engine: Object, Component, MonoBehaviour, GameObject and Transform, with only the
// members that the game's scripts and the host (examples/Play) call. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones the whole hierarchy into the scene, then wakes the clone's components.
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = Clone(original, null);
            Awake(clone.Hierarchy());
            return clone;
        }

        // Unity's Awake, once the objects' components are all in place.
        internal static void Awake(IEnumerable<GameObject> objects)
        {
            foreach (Component component in objects.ToList().SelectMany(o => o.components.ToList()))
            {
                component.SendMessage("Awake");
            }
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            clone.tag = original.tag;
            clone.SetActive(original.activeSelf);
            clone.transform.position = original.transform.position;
            clone.transform.parent = parent;
            foreach (Component component in original.components)
            {
                Component copy = clone.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(copy, field.GetValue(component));
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, clone.transform);
            }
            return clone;
        }

        // Takes the object out of its parent and the object and its children out of the scene.
        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            foreach (GameObject part in obj.Hierarchy().ToList())
            {
                part.destroyed = true;
                SceneManager.objects.Remove(part);
            }
        }

        // The components of this type on the scene's active objects, oldest object first.
        public static Object[] FindObjectsOfType(System.Type type)
        {
            return SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform next = transform; next != null; next = next.parent)
            {
                T found = next.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // Unity's messages (Awake, Start, Update) reach the scripts' private methods.
        internal void SendMessage(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the routine to its first yield now; the player loop resumes it once a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                SceneManager.coroutines.Add((this, routine));
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name) : this(name, false)
        {
        }

        // An asset (a prefab) is kept out of the scene: no messages, no tag search, no ray hits.
        public GameObject(string name, bool isAsset)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!isAsset)
            {
                SceneManager.objects.Add(this);
            }
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeSelf)
                .Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Hierarchy()));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return SceneManager.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }
    }

    // Positions are world positions; a parent's move does not carry its children.
    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 up => new Vector3(0, 1, 0);
    }
}
