// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio): Camera, Light, Animator, AudioSource,
// ParticleSystem, Sprite and AudioMixer. They render or play nothing; they keep the state they are given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        System.Nullable<Matrix4x4> custom;

        public float fieldOfView { get; set; } = 60f;
        public float aspect { get; set; } = 16f / 9f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        // Follows the camera's settings until set; ResetProjectionMatrix goes back to that.
        public Matrix4x4 projectionMatrix
        {
            get { return custom ?? Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane); }
            set { custom = value; }
        }
        public void ResetProjectionMatrix() { custom = null; }

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.cameras)
                    if (!c.destroyed && c.enabled && c.gameObject.Live && c.tag == "MainCamera") return c;
                return null;
            }
        }
    }

    public class Light : Behaviour { }

    public class Animator : Behaviour
    {
        [System.NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [System.NonSerialized] List<string> triggers = new List<string>();

        // Every trigger name set, in order.
        public List<string> Triggers { get { return triggers; } }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public class AudioSource : Behaviour
    {
        [System.NonSerialized] bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public class ParticleSystem : Component
    {
        [System.NonSerialized] bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
    }

    public class Sprite : Object { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public AudioMixer(params string[] exposedParameters)
        {
            foreach (string p in exposedParameters) values[p] = 0f;
        }

        // Changes and returns true only for an exposed parameter.
        public bool SetFloat(string name, float value)
        {
            if (!values.ContainsKey(name)) return false;
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
