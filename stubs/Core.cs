// Stand-in of the Unity engine (not Unity itself): objects, components, transforms and the few
// static services that the game's scripts call, written from how src/ calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes a GameObject t seconds later (60 frames a second), 0 at the end of this frame; frees a texture's pixels.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects and textures are handled; a component passed here stays, unlike
            // Unity, which removes that component. The delay counts 60 frames a second, so
            // Destroy(go, 0.5f) removes it 30 frames later, where Unity counts real seconds.
            if (obj is GameObject go) { Host.destroyAt[go] = Host.frame + (int)(t * 60); }
            else if (obj is Texture texture) { texture.pixels = null; }
        }

        /// <summary>Places a copy of the object, its components and its children in the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here: a component gives null to Copy, which then
            // throws, while Unity clones the component's GameObject and returns the matching
            // component.
            GameObject copy = Copy(original as GameObject, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) { m.started = false; }
                copy.components.Add(k);
            }
            foreach (Transform child in original.transform.children) { Copy(child.gameObject, copy.transform); }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform))) { AddComponent(t); }
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>The first active object in the scene with this name.</summary>
        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) { if (c is T t) { return t; } }
            return default;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method of that name on every component that has one.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToList()) { Host.Invoke(c, methodName); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Coroutine { }

    public sealed class WaitForEndOfFrame { }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get => _parent;
            // Setting the parent keeps localPosition, so the world position moves with the new
            // parent, unlike Unity, whose parent setter keeps the world position.
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        /// <summary>A direct child by name, active or not.</summary>
        public Transform Find(string n) => children.Find(c => c.gameObject.name == n);

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public class RectTransform : Transform { }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class ExecuteInEditMode : Attribute { }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string persistentDataPath = Directory.GetCurrentDirectory();
        public static void Quit() { Console.WriteLine("Application.Quit"); Host.quit = true; }
        /// <summary>
        /// Only prints the address; no browser opens, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly a sixtieth of a second here, unlike Unity, where deltaTime
        /// measures the real frame time.
        /// </summary>
        public static float deltaTime => 1f / 60f;
        public static int frameCount => Host.frame;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    /// <summary>Prefabs that the host registers under their resource path.</summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
    }
}
