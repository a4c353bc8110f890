// The engine's side of the Unity stand-in: not part of Unity's API. Tests and the example drive the
// game through it: Reset empties the world, Step runs one frame in Unity's order, Press and the
// mouse and axis setters feed the legacy input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        const double Epsilon = 1e-5;
        static readonly List<GameObject> world = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static int frame;

        /// <summary>Every Debug.Log line since the last Reset.</summary>
        public static readonly List<string> Logs = new List<string>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        public static void Reset(string sceneName = "", int buildIndex = 0)
        {
            foreach (GameObject go in world) Mark(go);
            world.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            frame = 0;
            Time.now = 0;
            Time.realNow = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1f;
            Input.Reset();
            PlayerPrefs.floats.Clear();
            Physics2D.Reset();
            SceneManager.Reset(sceneName, buildIndex);
            Logs.Clear();
            QuitRequested = false;
            Cursor.visible = true;
        }

        /// <summary>One frame: time, Start, FixedUpdate and physics, Update, timers and coroutines, end of frame.</summary>
        public static void Step(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.realNow += dt;

            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && mb.awoken)
                {
                    mb.started = true;
                    Messages.Send(mb, "Start");
                }

            if (Time.timeScale > 0)
            {
                // Exactly one FixedUpdate and one physics step run per frame, whatever dt is.
                // Unity runs as many fixed steps as the elapsed time calls for, which can be none
                // or several.
                foreach (MonoBehaviour mb in Behaviours())
                    if (mb.started) Messages.Send(mb, "FixedUpdate");
                Physics2D.Simulate();
            }

            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started) Messages.Send(mb, "Update");

            foreach (var call in invokes.ToArray())
                if (call.target.destroyed) invokes.Remove(call);
                else if (Time.now + Epsilon >= call.at)
                {
                    invokes.Remove(call);
                    Messages.Send(call.target, call.method);
                }

            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && !co.owner.destroyed && frame >= co.resumeFrame && Time.now + Epsilon >= co.resumeAt && Time.realNow + Epsilon >= co.resumeAtReal)
                    Advance(co);
            coroutines.RemoveAll(co => co.done || co.owner.destroyed);

            foreach (var d in destroys.ToArray())
                if (Time.now + Epsilon >= d.at)
                {
                    destroys.Remove(d);
                    DestroyNow(d.obj);
                }

            if (SceneManager.pending is Scene next)
            {
                SceneManager.active = next;
                SceneManager.pending = null;
                foreach (GameObject go in World())
                    if (!go.destroyed && !go.transform.Root().gameObject.keptOnLoad) DestroyNow(go);
                SceneManager.Loaded();
            }

            Input.EndFrame();
        }

        public static void Press(KeyCode key) => Input.keys.Add(key);
        public static void PressMouse(int button) => Input.buttons.Add(button);
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;
        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        internal static void Register(GameObject go) => world.Add(go);
        internal static GameObject[] World() => world.Where(go => !go.destroyed).ToArray();

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in World())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.enabled && !mb.destroyed && go.activeInHierarchy) yield return mb;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch { co.done = true; throw; }
                if (!more) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.resumeFrame = frame + 1;
                co.resumeAt = top.Current is WaitForSeconds w ? Time.now + w.seconds : double.MinValue;
                co.resumeAtReal = top.Current is WaitForSecondsRealtime r ? Time.realNow + r.seconds : double.MinValue;
                return;
            }
            co.done = true;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && co.routine == routine) co.done = true;
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine co in coroutines)
                if (!co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        internal static void Invoke(MonoBehaviour target, string method, float time) => invokes.Add((target, method, Time.now + time));

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) destroys.Add((obj, Time.now + t));
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent to the removed scripts, unlike Unity, which
        /// sends them to each destroyed script.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform.SetParentLocal(null);
                Mark(go);
                world.RemoveAll(w => w.destroyed);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void Mark(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children) Mark(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }
    }
}
