// Stand-in for Unity's player loop and static services (Time, Input, Cursor, Debug, Random, Application,
// SceneManager). Engine is the host's handle: the scene build list, the running objects and one frame.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Objects of the running scene and kept ones, in creation order; prefabs are not here.</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool building;
        internal static int active = -1, pending = -1;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>A fresh start: no scenes, no objects, time and cursor as at launch.</summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            scenes.Clear();
            touching.Clear();
            active = pending = -1;
            Time.timeScale = 1;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.quitRequested = false;
        }

        /// <summary>Adds a scene to the build list; its builder makes the scene's objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static string SceneName(int index) => scenes[index].name;

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>Takes a GameObject and its children out of the scene: not updated, found or unloaded.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.inScene = false;
            objects.Remove(root);
            foreach (Transform child in root.transform.children)
                Prefab(child.gameObject);
            return root;
        }

        public static void Load(int index)
        {
            foreach (GameObject root in objects.Where(g => g.transform.parentTransform == null && !g.kept).ToList())
                DestroyNow(root);
            active = index;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject root in objects.Where(g => g.transform.parentTransform == null).ToList())
                Wake(root);
        }

        /// <summary>Awake on the not yet awoken components of an object, and its children, once active.</summary>
        internal static void Wake(GameObject target)
        {
            if (building || !target.inScene || !target.activeInHierarchy)
                return;
            foreach (Component component in target.components.Where(c => !c.awoken).ToList())
            {
                component.awoken = true;
                // Only Awake is sent here; Unity also sends OnEnable to enabled behaviours.
                Send(component, "Awake");
            }
            foreach (Transform child in target.transform.children.ToList())
                Wake(child.gameObject);
        }

        /// <summary>Start where due, Update, trigger check, destroys, then a pending scene load; true if one loaded.</summary>
        public static bool Frame()
        {
            foreach (Behaviour behaviour in Running().Where(b => !b.started).ToList())
                if (IsRunning(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (Behaviour behaviour in Running().Where(b => b.started).ToList())
                if (IsRunning(behaviour))
                    Send(behaviour, "Update");
            CheckTriggers();
            Input.Clear();
            DestroyDoomed();
            if (pending < 0)
                return false;
            int index = pending;
            pending = -1;
            Load(index);
            DestroyDoomed();
            return true;
        }

        static IEnumerable<Behaviour> Running() => objects.ToList().SelectMany(g => g.components.OfType<Behaviour>()).Where(IsRunning);

        static bool IsRunning(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>A box that starts to overlap another sends OnTriggerEnter to both objects' behaviours.</summary>
        static void CheckTriggers()
        {
            // Any two overlapping colliders raise OnTriggerEnter here, with no isTrigger flag and
            // no Rigidbody; Unity needs a trigger collider and a Rigidbody on one side.
            List<Collider> colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (Behaviour behaviour in a.gameObject.components.OfType<Behaviour>().ToList())
                        Send(behaviour, "OnTriggerEnter", b);
                    foreach (Behaviour behaviour in b.gameObject.components.OfType<Behaviour>().ToList())
                        Send(behaviour, "OnTriggerEnter", a);
                }
            touching = now;
        }

        static void DestroyDoomed()
        {
            List<Object> targets = doomed.ToList();
            doomed.Clear();
            targets.ForEach(DestroyNow);
        }

        static void DestroyNow(Object target)
        {
            if (target is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)target;
            foreach (Transform child in gameObject.transform.children.ToList())
                DestroyNow(child.gameObject);
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.transform.parentTransform?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
        }

        /// <summary>Calls a message method found by name; an exception is logged and the frame goes on.</summary>
        static void Send(Component target, string message, params object[] arguments)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != arguments.Length)
                return;
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>A fixed 1/60 s frame times timeScale.</summary>
        public static float deltaTime => timeScale / 60f;
        /// <summary>
        /// Always the same as deltaTime here; Unity's value is smoothed over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape exists, unlike Unity's full key list.
        /// </summary>
        Escape
    }

    /// <summary>Keys, the left button and axes the host set, for the one frame that follows.</summary>
    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool mouseDown;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => keys.Contains(name);
        /// <summary>
        /// Only button 0 can ever read as down.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        /// <summary>
        /// An axis that was not set gives 0 in this stub, unlike Unity, which throws for an axis
        /// not set up in its input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        public static void PressKey(string name) => keys.Add(name);
        public static void PressMouse() => mouseDown = true;
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Clear()
        {
            keys.Clear();
            axes.Clear();
            mouseDown = false;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error rather than Unity's console.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// Only records the request for the host to read; Unity's player exits.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name => Engine.SceneName(buildIndex);
    }

    /// <summary>Loads happen at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.SceneIndex(sceneName) < 0)
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it is not in the build list");
            else
                Engine.pending = Engine.SceneIndex(sceneName);
        }

        /// <summary>
        /// Returns nothing and does not check the index, unlike Unity, which returns an
        /// AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.active };
    }
}
