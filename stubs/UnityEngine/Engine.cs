// A stand-in for the Unity engine, not the engine: scenes, frames, time and coroutines. Engine is
// what a host calls to register the scenes and run frames; the rest keeps Unity's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string activeScene = "";
        internal static int? pendingScene;
        internal static AsyncOperation loading;

        /// <summary>Adds a scene in build order; build makes its objects when the scene loads.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        /// <summary>
        /// One frame: Awake then Start for new scripts, FixedUpdate while time runs, Update,
        /// invokes and coroutines; at the end destroyed objects go and a scene asked for loads.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.time += 0.02f * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            if (Time.timeScale != 0)
            {
                Send("FixedUpdate");
            }
            Send("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (routine.Ready() && !routine.Step())
                {
                    routines.Remove(routine);
                }
            }
            foreach (GameObject gameObject in destroyed)
            {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                roots.Remove(gameObject.transform);
                Unload(gameObject.transform);
            }
            destroyed.Clear();
            if (loading != null)
            {
                if (loading.progress < 0.9f)
                {
                    loading.progress = Mathf.Min(0.9f, loading.progress + 0.1f);
                }
                else
                {
                    pendingScene = loading.buildIndex;
                    loading.progress = 1;
                    loading.isDone = true;
                    loading = null;
                }
            }
            if (pendingScene != null)
            {
                roots.ToList().ForEach(Unload);
                roots.Clear();
                activeScene = scenes[pendingScene.Value].name;
                pendingScene = null;
                scenes.First(s => s.name == activeScene).build();
            }
        }

        static void Unload(Transform transform)
        {
            transform.gameObject.destroyed = true;
            transform.children.ForEach(Unload);
        }

        static IEnumerable<GameObject> All(IEnumerable<Transform> level)
        {
            return level.ToList().SelectMany(t => All(t.children).Prepend(t.gameObject));
        }

        internal static IEnumerable<GameObject> Active() => All(roots).Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && !b.gameObject.destroyed))
            {
                behaviour.Call(message);
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        /// <summary>Scaled seconds since the start: each frame is 0.02 s of scaled time.</summary>
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    internal class Routine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator body;
        int frame;
        internal float due;

        internal Routine(MonoBehaviour owner, IEnumerator body, int frame)
        {
            this.owner = owner;
            this.body = body;
            this.frame = frame;
        }

        /// <summary>A routine goes on in a later frame, once its wait is over.</summary>
        internal bool Ready() => Time.frameCount > frame && Time.time >= due && (body.Current as AsyncOperation)?.isDone != false;

        internal bool Step()
        {
            frame = Time.frameCount;
            bool more = body.MoveNext();
            due = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return more;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal int buildIndex;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene replaces the current one at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = Engine.scenes.FindIndex(s => s.name == sceneName);
        }

        /// <summary>Progress rises by 0.1 a frame to 0.9; the frame after, the scene loads and the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.loading = new AsyncOperation { buildIndex = sceneBuildIndex };
            return Engine.loading;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
