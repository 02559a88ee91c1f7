// Stand-in for the Unity player loop: EngineHost runs frames, scenes, messages, coroutines and destroys for the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static List<string> Output = new List<string>();
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> pendingDestroys = new List<(Object, double)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building, changed;
        static List<GameObject> sceneObjects = new List<GameObject>();
        internal static double time;
        internal static int frameCount;
        internal static string activeScene = "", pendingScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Output.Add(line);
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static bool IsRegistered(string name) { return scenes.ContainsKey(name); }

        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name) { prefab = true };
            changed = true;
            return go;
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Print("Scene '" + name + "' is not registered");
                return;
            }
            foreach (var go in all.ToArray())
                if (go.transform.parent == null && !go.prefab && !go.keep) DestroyNow(go);
            activeScene = name;
            building = true;
            try { build(); }
            finally { building = false; }
            WakeAll(SceneObjects());
            Print("Scene loaded: " + name);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // A fixed 1/60 s step times timeScale, unlike Unity, whose deltaTime follows real
            // frame time.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            var objects = SceneObjects();
            foreach (var mb in Behaviours(objects))
                if (mb.awoken && !mb.started)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (var mb in Behaviours(objects))
                if (mb.started) Send(mb, "Update");
            foreach (var co in coroutines.ToArray())
            {
                var go = co.owner.gameObject;
                if (co.owner.destroyed || !go.InScene || !go.activeInHierarchy) co.done = true;
                if (!co.done && frameCount >= co.resumeFrame && time >= co.resumeAt && (co.waitFor == null || co.waitFor.done)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            // One FixedUpdate per frame, after Update and coroutines; Unity runs it on its own
            // fixed timestep before Update, zero or more times a frame.
            if (Time.timeScale > 0)
                foreach (var mb in Behaviours(SceneObjects()))
                    if (mb.started) Send(mb, "FixedUpdate");
            foreach (var go in SceneObjects())
            {
                var body = go.GetComponent<Rigidbody2D>();
                // Bodies move only by velocity times deltaTime, not through a Unity physics step.
                if (body != null) go.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            iTween.Advance();
            Physics2D.CheckTriggers();
            var due = pendingDestroys.FindAll(d => d.at <= time + 1e-6);
            pendingDestroys.RemoveAll(d => d.at <= time + 1e-6);
            foreach (var d in due) DestroyNow(d.obj);
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
            Input.Clear();
        }

        public static void Reset()
        {
            foreach (var go in all.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            all.Clear();
            changed = true;
            pendingDestroys.Clear();
            coroutines.Clear();
            pendingScene = null;
            activeScene = "";
            building = false;
            time = 0;
            frameCount = 0;
            Time.timeScale = 1;
            Time.deltaTime = 1 / 60f;
            Screen.SetResolution(1920, 1080, true);
            Application.languageOverride = null;
            Advertisement.ready = true;
            Advertisement.result = ShowResult.Finished;
            Input.Clear();
            Input.SetAxis(0, 0);
            iTween.tweens.Clear();
            Random.rng = new System.Random(1);
            Physics2D.touching.Clear();
            Output.Clear();
        }

        // Active scene objects, roots in creation order, depth first; rebuilt after any change, never edited in place.
        internal static List<GameObject> SceneObjects()
        {
            if (!changed) return sceneObjects;
            var list = new List<GameObject>();
            foreach (var go in all)
                if (go.transform.parent == null && !go.prefab) Walk(go, true, list);
            changed = false;
            return sceneObjects = list;
        }

        static List<GameObject> Walk(GameObject go, bool activeOnly, List<GameObject> list)
        {
            if (activeOnly && !go.activeSelf) return list;
            list.Add(go);
            foreach (var child in go.transform.children) Walk(child.gameObject, activeOnly, list);
            return list;
        }

        static IEnumerable<MonoBehaviour> Behaviours(List<GameObject> objects)
        {
            foreach (var go in objects)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && go.InScene && go.activeInHierarchy) yield return mb;
        }

        // Awake (once) then OnEnable, object by object, for the active objects of the list.
        static void WakeAll(List<GameObject> objects)
        {
            foreach (var go in objects)
                foreach (var c in go.components.ToArray())
                    if (go.InScene && go.activeInHierarchy && !c.destroyed) Wake(c);
        }

        internal static void Activate(GameObject go) { WakeAll(Walk(go, true, new List<GameObject>())); }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.enabledSent && !mb.destroyed)
            {
                mb.enabledSent = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var o in Walk(go, false, new List<GameObject>()))
                foreach (var c in o.components)
                    if (c is MonoBehaviour mb) mb.enabledSent = false;
            foreach (var co in coroutines)
                if (!co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            MethodInfo m = null;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && (m == null || x.GetParameters().Length < m.GetParameters().Length)) m = x;
            return methods[(type, name)] = m;
        }

        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            var m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            try
            {
                var result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Print("Exception in " + mb.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Print("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                var method = co.routine.GetType().Name;
                method = method.StartsWith("<") ? method.Substring(1, method.IndexOf('>') - 1) : method;
                Print("Exception in " + co.owner.GetType().Name + "." + method + ": " + e.Message);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                return;
            }
            var current = co.routine.Current;
            // Any yield, WaitForEndOfFrame included, resumes on a later frame; Unity resumes
            // WaitForEndOfFrame at the end of the same frame.
            co.resumeFrame = frameCount + 1;
            co.waitFor = current as Coroutine;
            co.resumeAt = current is WaitForSeconds w ? time + w.seconds - 1e-6 : 0;
        }

        /// <summary>
        /// Sends no OnDisable or OnDestroy, unlike Unity, and skips a Transform silently where
        /// Unity refuses it with an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed || obj is Transform) return;
            obj.destroyed = true;
            changed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (var c in go.components) c.destroyed = true;
                all.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }
    }
}
