// Stand-in for the Unity engine: objects, components, transforms and the messages Unity sends
// to scripts. EngineHost.cs runs the frames that drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A copy, in the current scene, of an object kept outside it, with copies of its components.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here: passing a component leaves source null, so
            // reading its name throws, whereas Unity copies the component's object and returns the
            // copy's matching component. Children are not copied either, while Unity copies the
            // whole hierarchy.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var c in source.components.Skip(1))
                copy.Attach(c.Clone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.activeSelf = source.activeSelf;
            EngineHost.Wake(copy);
            return copy as T;
        }

        /// <summary>
        /// For a component this destroys its whole GameObject, unlike Unity, where destroying a
        /// component removes only that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => EngineHost.Destroy((obj as Component)?.gameObject ?? (GameObject)obj, t);

        /// <summary>
        /// Unity also adds the type in parentheses after the name; this stub returns the name
        /// alone.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, outsideScene;

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            EngineHost.objects.Add(this);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
                Attach((Component)Activator.CreateInstance(type));
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)Attach(new T());
            if (component is MonoBehaviour b && EngineHost.Live(this))
                EngineHost.Enable(b);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public void SetActive(bool value) => EngineHost.SetActive(this, value);

        /// <summary>Calls the named method on every script of this object, whether private or public.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in GetComponents<MonoBehaviour>())
                EngineHost.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, Time.time + time));

        public void CancelInvoke(string methodName) => EngineHost.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            EngineHost.coroutines.Add(coroutine);
            EngineHost.Resume(coroutine);
            return coroutine;
        }

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = copy.live = false;
            return copy;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Position and rotation relative to the parent; scale is not modelled.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the local position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter keeps the world position and rotation instead and changes the
            // local ones.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position)
                rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }

    /// <summary>A UI transform whose anchor is its parent's pivot, so anchoredPosition is the local x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
