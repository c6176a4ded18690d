// Stand-in for the Unity engine (UnityEngine): scene objects and components, only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only null is false here; Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object obj) => obj is not null;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Awake waits for the next RunFrame here; Unity calls it inside AddComponent on an active
        /// object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform trans, List<T> found)
        {
            if (!trans.gameObject.activeSelf) return;
            found.AddRange(trans.gameObject.components.OfType<T>());
            foreach (Transform child in trans) Collect(child, found);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTrans;
        private Vector3 localPosition;

        public Transform parent
        {
            get => parentTrans;
            set
            {
                var worldPos = position;
                parentTrans?.children.Remove(this);
                parentTrans = value;
                parentTrans?.children.Add(this);
                position = worldPos;
            }
        }

        public Vector3 position
        {
            // World position adds only the parent's position; Unity also applies the parent's
            // rotation and scale.
            get => parentTrans == null ? localPosition : parentTrans.position + localPosition;
            set => localPosition = parentTrans == null ? value : value - parentTrans.position;
        }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 localEulerAngles
        {
            get => eulerAngles;
            set => eulerAngles = value;
        }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            var found = this;
            foreach (var part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.name == part);
                if (found == null) return null;
            }

            return found;
        }

        public Transform FindChild(string path) => Find(path);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        private readonly List<(IEnumerator routine, int frame, float time)> routines = new List<(IEnumerator, int, float)>();
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Step(routine);

        private void Step(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
            routines.Add((routine, Engine.frameCount, Engine.time + wait));
        }

        internal void StepCoroutines()
        {
            var due = routines.Where(r => r.frame < Engine.frameCount && r.time <= Engine.time).ToList();
            foreach (var r in due)
            {
                routines.Remove(r);
                Step(r.routine);
            }
        }

        internal void Call(string method)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (found != null)
                {
                    found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    public class Camera : Component
    {
        public float nearClipPlane { get; set; } = 0.3f;
        public float orthographicSize { get; set; } = 5;
        public float aspect { get; set; } = 16f / 9f;

        public static Camera main => Engine.objects
            .Where(obj => obj.tag == "MainCamera" && obj.activeInHierarchy)
            .Select(obj => obj.GetComponent<Camera>()).FirstOrDefault(cam => cam != null);

        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            var pos = transform.position;
            return new Vector3(pos.x + (viewport.x * 2 - 1) * orthographicSize * aspect,
                pos.y + (viewport.y * 2 - 1) * orthographicSize, pos.z + viewport.z);
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class BoxCollider2D : Component
    {
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop here; Unity clears it when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;

        /// <summary>
        /// Plays nothing; Unity plays the clip once at volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }
}
