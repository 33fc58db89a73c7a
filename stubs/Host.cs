// The host's part of the Unity stand-in: what Unity itself does around the scripts. It holds the
// scene's objects, runs the frame loop (Start, Update, Invoke, coroutines, trigger enters, OnGUI) and
// keeps a log of what a player would see or hear. Not part of Unity's API: the example and the tests
// drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> log = new List<string>();
        // The scene a script asked for ("1" for Application.LoadLevel(1)); the host builds it.
        public static string sceneAsked;
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static double time { get; private set; }

        // A scene load: the objects go, with all that is scheduled on them. PlayerPrefs and the
        // scripts' static fields stay, as in Unity.
        public static void Clear()
        {
            objects.Clear();
            invocations.Clear();
            routines.Clear();
            touching.Clear();
            sceneAsked = null;
        }

        // A new run: a cleared scene, log and PlayerPrefs, and the default screen.
        public static void Reset()
        {
            Clear();
            log.Clear();
            PlayerPrefs.DeleteAll();
            time = 0;
            Screen.width = 1280;
            Screen.height = 800;
        }

        // The key is down in the next frame.
        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void Run(float seconds, float deltaTime = 1f / 30f)
        {
            for (int frame = (int)Math.Round(seconds / deltaTime); frame > 0; frame--)
                Frame(deltaTime);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> scripts = Live<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Running(s)))
            {
                script.started = true;
                script.Message("Start", null);
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Running(s)))
                script.Message("Update", null);
            foreach (Invocation call in invocations.Where(c => c.due <= time).OrderBy(c => c.due).ToList())
            {
                if (call.repeat < 0f)
                    invocations.Remove(call);
                else
                    call.due += call.repeat;
                if (!call.target.Message(call.method, null))
                    Log("Trying to Invoke method: " + call.method + " couldn't be called.");
            }
            foreach (Routine routine in routines.Where(r => r.wake <= time).ToList())
                Step(routine);
            Triggers();
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.started && s.enabled))
                script.Message("OnGUI", null);
            Input.down.Clear();
        }

        // OnTriggerEnter on both objects for each pair of colliders that began to overlap, one of
        // them a trigger.
        private static void Triggers()
        {
            List<Collider> colliders = Live<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)
                        || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    a.gameObject.Send("OnTriggerEnter", b);
                    b.gameObject.Send("OnTriggerEnter", a);
                }
            touching = now;
        }

        private static bool Running(Behaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.active;
        }

        internal static List<T> Live<T>() where T : Component
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        internal static void Log(string line)
        {
            log.Add(line);
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
        }

        // Runs to the first yield at once, as Unity does.
        internal static void StartRoutine(IEnumerator routine)
        {
            Routine started = new Routine { steps = routine };
            routines.Add(started);
            Step(started);
        }

        // WaitForSeconds wakes the routine when its time is up; anything else in the next frame.
        private static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
                routines.Remove(routine);
            else
                routine.wake = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 1e-6);
        }

        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        private class Routine
        {
            public IEnumerator steps;
            public double wake;
        }
    }
}
