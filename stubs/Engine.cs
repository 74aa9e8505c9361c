// A stand-in for the Unity engine: the host that holds the scenes' objects and runs the frames,
// coroutines and scene loads. No rendering, physics simulation or audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build list: a name and a builder for each scene.</summary>
        public static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static int frames;
        internal static int? pending;
        internal static Scene active;

        public static void start(int index)
        {
            frames = 0;
            Input.held.Clear();
            Input.last.Clear();
            load(index);
        }

        /// <summary>Runs one frame with these keys held; true when it loaded a scene.</summary>
        public static bool frame(params KeyCode[] keys)
        {
            Input.held = new HashSet<KeyCode>(keys);
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in live.Where(s => !s.awoken))
            {
                script.awoken = true;
                call(script, "Awake");
            }
            // Start runs here for a disabled script too, unlike Unity, which calls Start only once
            // the script is enabled.
            foreach (var script in live.Where(s => !s.started))
            {
                script.started = true;
                call(script, "Start");
            }
            foreach (var method in new[] { "FixedUpdate", "Update" })
                foreach (var script in live.Where(s => s.enabled && s.gameObject.activeInHierarchy))
                    call(script, method);
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            foreach (var r in routines.Where(r => r.until <= Time.time).ToList())
            {
                routines.Remove(r);
                resume(r.owner, r.routine);
            }
            frames++;
            Input.last = Input.held;
            if (pending is not int index)
                return false;
            load(index);
            return true;
        }

        static void load(int index)
        {
            pending = null;
            objects.Clear();
            routines.Clear();
            active = new Scene { buildIndex = index, name = scenes[index].name };
            scenes[index].build();
        }

        internal static void resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
        }

        internal static void call(MonoBehaviour script, string method, object value = null)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.active;
        public static void LoadScene(string name) => LoadScene(Engine.scenes.FindIndex(s => s.name == name));

        public static void LoadScene(int index)
        {
            if (index >= 0 && index < Engine.scenes.Count)
                Engine.pending = index;
            else
                Console.Error.WriteLine($"no scene {index} in the build list");
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        /// <summary>
        /// This is a plain field. Unlike Unity's Slider, it is not clamped to the slider's range
        /// and raises no change event.
        /// </summary>
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.Audio { }
