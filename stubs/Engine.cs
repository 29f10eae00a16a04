// Stand-in for the Unity engine's player loop: what the host calls to run frames. One call of Step
// runs one frame at a fixed 1/90 s: Start, the trigger pass, Update, scene loads, coroutines, agents.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public IEnumerator steps;
            public long frame;
            public double wakeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
        static long frame;

        /// <summary>Empties the world: objects, routines, time, keys, scene and quit.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            routines.Clear();
            touching.Clear();
            Input.held.Clear();
            SceneManager.Reset();
            Application.hasQuit = false;
            Time.now = 0;
            frame = 0;
        }

        /// <summary>
        /// Each frame advances time by a fixed 1/90 s, whereas Unity's frame time varies.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                foreach (var behaviour in Components<MonoBehaviour>())
                    if (!behaviour.started && Live(behaviour))
                    {
                        behaviour.started = true;
                        Send(behaviour, "Start");
                    }
                Triggers();
                foreach (var behaviour in Components<MonoBehaviour>())
                    if (behaviour.started && Live(behaviour))
                        Send(behaviour, "Update");
                SceneManager.Advance();
                foreach (var routine in routines.ToList())
                    if (routine.frame <= frame && routine.wakeAt <= Time.now)
                    {
                        routines.Remove(routine);
                        Resume(routine.steps);
                    }
                foreach (var agent in Components<NavMeshAgent>())
                    agent.Walk();
                frame++;
                Time.now += Time.deltaTime;
            }
        }

        /// <summary>Runs a routine up to its next yield: null waits a frame, WaitForSeconds waits time.</summary>
        internal static void Resume(IEnumerator steps)
        {
            if (!steps.MoveNext())
                return;
            var wait = steps.Current as WaitForSeconds;
            routines.Add(new Routine { steps = steps, frame = frame + 1, wakeAt = Time.now + (wait?.seconds ?? 0) });
        }

        static List<T> Components<T>() => GameObject.all.SelectMany(o => o.components).OfType<T>().ToList();

        static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        /// <summary>Boxes that begin to overlap get OnTriggerEnter, on both objects; those that stop, OnTriggerExit.</summary>
        static void Triggers()
        {
            // Any two enabled boxes on active objects raise trigger messages here, while Unity
            // also needs a Rigidbody and a collider marked as a trigger.
            var boxes = Components<BoxCollider>().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
            touching.RemoveWhere(pair => !boxes.Contains(pair.Item1) || !boxes.Contains(pair.Item2));
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = (boxes[i], boxes[j]);
                    bool overlap = Overlap(boxes[i], boxes[j]);
                    if (overlap == touching.Contains(pair))
                        continue;
                    if (overlap)
                        touching.Add(pair);
                    else
                        touching.Remove(pair);
                    string message = overlap ? "OnTriggerEnter" : "OnTriggerExit";
                    foreach (var behaviour in boxes[i].gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(behaviour, message, boxes[j]);
                    foreach (var behaviour in boxes[j].gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(behaviour, message, boxes[i]);
                }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            // Boxes are compared unrotated and unscaled, unlike Unity's BoxCollider. For example,
            // x sizes of 6 and 0.4 add up to 6.4, so they overlap when their centres are less than
            // 3.2 apart.
            Vector3 p = a.transform.position - b.transform.position, s = a.size + b.size;
            return System.Math.Abs(p.x) * 2 < s.x && System.Math.Abs(p.y) * 2 < s.y && System.Math.Abs(p.z) * 2 < s.z;
        }

        /// <summary>Calls the method of exactly that name, public or private, where the script has one.</summary>
        static void Send(MonoBehaviour behaviour, string name, params object[] arguments)
        {
            var key = (behaviour.GetType(), name);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                // An exception in a script method leaves Step and ends the frame, where Unity logs
                // it and carries on.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
