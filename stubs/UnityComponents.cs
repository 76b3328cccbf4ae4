// Stand-in for the Unity engine: audio, physics, rendering, animation and UI components with no
// device behind them. What would sound or show is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        /// <summary>
        /// Only None and Escape exist here, unlike Unity's full key list, so Program's key event
        /// fails to parse any other key name.
        /// </summary>
        Escape = 27
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
    }

    /// <summary>Plays until stopped: clips have no length here.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => Sound("plays " + clip);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Sound("plays once " + clip + " at volume " + volumeScale);

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("AudioSource " + gameObject.name + " stops");
        }

        void Sound(string what)
        {
            isPlaying = true;
            Console.WriteLine("AudioSource " + gameObject.name + " " + what + (AudioListener.pause ? " (paused)" : ""));
        }
    }

    public class AudioListener : Behaviour
    {
        internal static bool paused;

        public static bool pause
        {
            get => paused;
            set
            {
                paused = value;
                Console.WriteLine(value ? "AudioListener paused" : "AudioListener playing");
            }
        }
    }

    /// <summary>Moves its object by its velocity each frame; there is no gravity or collision.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("ParticleSystem " + gameObject.name + " plays");
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Canvas : Behaviour
    {
        /// <summary>Layout is always current here.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : Behaviour
    {
    }
}
