// Stand-in for the Unity engine: the frame that the engine runs and the scripts never call. The host registers
// how each scene is built, loads the first one and steps frames of 1/60 s. Its state is global, as the engine's is.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        internal static string pending;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float next, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float resume)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        private static int frame;

        /// <summary>
        /// Replaces the scene with the one built under this name.
        /// </summary>
        public static void Load(string name)
        {
            objects.Clear();
            destroyed.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            GUI.focused = null;
            pending = null;
            scene = name;
            scenes[name]();
        }

        /// <summary>
        /// Takes the object and its children out of the scene: a prefab, that Find doesn't see and that gets no calls.
        /// </summary>
        public static GameObject Prefab(GameObject root)
        {
            Remove(root);
            return root;
        }

        private static void Remove(GameObject root)
        {
            objects.Remove(root);
            foreach (Transform child in root.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        /// <summary>
        /// Runs the frames of so many seconds, or until the application quits.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / Time.deltaTime) && !Application.hasQuit; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            List<MonoBehaviour> behaviours = All<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            Triggers();
            behaviours.ForEach(b => b.Call("Update"));
            for (int i = 0; i < invokes.Count; i++)
            {
                var invoke = invokes[i];
                if (invoke.next <= Time.time)
                {
                    invokes[i] = (invoke.owner, invoke.method, invoke.next + invoke.rate, invoke.rate);
                    invoke.owner.Call(invoke.method);
                }
            }
            foreach (var due in routines.FindAll(r => r.resume <= Time.time))
            {
                routines.Remove(due);
                Resume(due.owner, due.routine);
            }
            GUI.labels.Clear();
            behaviours.ForEach(b => b.Call("OnGUI"));
            GUI.clicked = null;
            Input.keys.Clear();
            destroyed.ForEach(Remove);
            invokes.RemoveAll(r => !objects.Contains(r.owner.gameObject));
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
            destroyed.Clear();
            frame++;
            Time.time = frame * Time.deltaTime;
            if (pending != null)
            {
                Load(pending);
            }
        }

        // The components of that type on the objects of the scene.
        private static List<T> All<T>() where T : Component
        {
            List<T> found = new List<T>();
            objects.ForEach(o => found.AddRange(o.components.OfType<T>()));
            return found;
        }

        /// <summary>
        /// Runs a coroutine up to its next yield; a WaitForSeconds holds it that long.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, Time.time + (wait == null ? 0f : wait.seconds)));
            }
        }

        // Sends OnTriggerEnter2D / OnTriggerExit2D to both objects when two circles start or stop overlapping.
        private static void Triggers()
        {
            List<CircleCollider2D> colliders = All<CircleCollider2D>();
            HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
                    float reach = colliders[i].radius + colliders[j].radius;
                    if (d.x * d.x + d.y * d.y < reach * reach)
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var pair in now)
            {
                if (!touching.Contains(pair))
                {
                    Send(pair, "OnTriggerEnter2D");
                }
            }
            foreach (var pair in touching)
            {
                if (!now.Contains(pair))
                {
                    Send(pair, "OnTriggerExit2D");
                }
            }
            touching = now;
        }

        private static void Send((CircleCollider2D a, CircleCollider2D b) pair, string message)
        {
            foreach (Component c in pair.a.gameObject.components.ToArray())
            {
                (c as MonoBehaviour)?.Call(message, pair.b);
            }
            foreach (Component c in pair.b.gameObject.components.ToArray())
            {
                (c as MonoBehaviour)?.Call(message, pair.a);
            }
        }
    }
}
