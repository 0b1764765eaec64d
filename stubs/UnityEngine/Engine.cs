// Stand-in for the Unity engine: behaviours, coroutines, the frame loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it here sends neither OnEnable nor OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to the first yield at once
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Send(methodName));
        }

        public void StopAllCoroutines()
        {
            Engine.Stop(this);
        }

        // Calls a message method such as Start or OnTriggerEnter, private as scripts write them, when this behaviour has it
        internal object Send(string method, params object[] args)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        static List<Coroutine> running = new List<Coroutine>();
        internal static List<Object> doomed = new List<Object>();

        // Builds the objects of the scene of that name, as its scene file would
        public static Action<string> Builder;

        public static void Load(string scene)
        {
            GameObject.scene.Clear();
            running.Clear();
            doomed.Clear();
            // The build index comes from the name here, "level3" giving 3 and any other name 0,
            // unlike Unity, where it is the scene's place in the build settings.
            SceneManager.active = new Scene { name = scene, buildIndex = scene.StartsWith("level") ? int.Parse(scene.Substring(5)) : 0 };
            Builder(scene);
        }

        // One frame of the given length
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var go in GameObject.scene.ToArray())
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy)
                    {
                        // The loop sends no Awake, unlike Unity, which calls it before OnEnable
                        // and Start.
                        if (!b.started)
                        {
                            b.started = true;
                            if (b.Send("Start") is IEnumerator routine)
                                b.StartCoroutine(routine);
                        }
                        b.Send("Update");
                    }
            foreach (var c in running.ToArray())
                if (running.Contains(c) && Time.time >= c.resumeAt - 0.0001f)
                    Step(c);
            foreach (var o in doomed)
                Remove(o);
            doomed.Clear();
            if (SceneManager.requested != null)
            {
                string scene = SceneManager.requested;
                SceneManager.requested = null;
                Load(scene);
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            running.Add(c);
            Step(c);
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
                running.Remove(c);
            else
                c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Stop(MonoBehaviour owner)
        {
            running.RemoveAll(c => c.owner == owner);
        }

        static void Remove(Object o)
        {
            // No OnDestroy is sent, unlike Unity, and removing only a component leaves its
            // coroutines running, whereas Unity stops them.
            o.gone = true;
            if (o is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)o;
            GameObject.scene.Remove(go);
            running.RemoveAll(c => c.owner.gameObject == go);
            go.transform.parent = null;
            foreach (var child in go.transform.children.ToArray())
                Remove(child.gameObject);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;
        internal static string requested;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Loaded at the end of the frame
        public static void LoadSceneAsync(string sceneName)
        {
            requested = sceneName;
        }
    }
}
