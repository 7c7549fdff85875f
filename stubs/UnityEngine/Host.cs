// Stand-in for the Unity engine (UnityEngine): the host calls that play frames, set the build list and the
// pointer, make prefabs and reset the engine, and Input, which reads the pointer the host set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        // Build index -> scene name.
        public static void SetBuildScenes(params string[] names) { Engine.buildScenes = (string[])names.Clone(); }

        // Plays one frame; Time.deltaTime = seconds * Time.timeScale.
        public static void Frame(float seconds) { Engine.Frame(seconds); }

        // Plays 60 fps frames until `seconds` have passed.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60.0 - 1e-3);
            for (int i = 0; i < frames; i++) Engine.Frame(1f / 60f);
        }

        // Back to a fresh engine; PlayerPrefs untouched.
        public static void Reset() { Engine.Reset(); }

        // An object outside every scene: never awakened or updated, not found by Find; clone it with Object.Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.prefabRoot = true;
            return go;
        }

        // Every live object of the loaded scenes (active or not, not prefabs), in creation order.
        public static IEnumerable<GameObject> AllObjects
        {
            get
            {
                List<GameObject> all = new List<GameObject>();
                foreach (GameObject go in Engine.objects) if (!go.destroyed && !go.IsPrefab) all.Add(go);
                return all;
            }
        }

        // Exceptions thrown by message methods, invokes, coroutines and listeners (each also printed to stderr).
        public static List<Exception> Exceptions { get { return Engine.exceptions; } }
    }

    public static class Input
    {
        static Vector2 pointer;
        static bool pressed, wasPressed;

        public static Vector3 mousePosition { get { return new Vector3(pointer.x, pointer.y, 0); } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed && !wasPressed; }
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !pressed && wasPressed; }

        // Host call: the finger's state for the coming frames.
        public static void SetPointer(Vector2 position, bool pressed)
        {
            pointer = position;
            Input.pressed = pressed;
        }

        internal static void EndFrame() { wasPressed = pressed; }
        internal static void Reset() { pointer = Vector2.zero; pressed = wasPressed = false; }
    }
}
