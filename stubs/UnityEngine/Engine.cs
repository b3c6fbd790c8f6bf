// Stand-in for the engine's player loop (not the engine itself): the host loads scenes and runs frames
// here; each frame runs pending Starts, Updates, coroutines, movement, trigger messages and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static int levelToLoad = -1;
        internal static double time;
        internal static int frameCount;
        internal static bool mouseDown, pointerOverUI;

        // The host's part: its build list, where printed lines go, and whether the player quit.
        public static Action<int> buildScene;
        public static int sceneCount;
        public static Action<string> output = Console.WriteLine;
        public static bool quit;

        public static void Print(string line) { output(line); }

        public static IEnumerable<GameObject> Roots { get { return scene.Where(g => g.ownTransform.parent is null); } }

        public static void Reset()
        {
            Clear();
            touching.Clear();
            time = 0;
            frameCount = 0;
            Time.timeScale = 1;
            quit = false;
            levelToLoad = -1;
            SetMouse(new Vector3(Camera.screenWidth / 2, Camera.screenHeight / 2, 0), false, false);
            PlayerPrefs.values = null;
        }

        static void Clear()
        {
            foreach (GameObject g in scene) Mark(g);
            scene.Clear();
            scripts.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
        }

        // Builds scene i of the host's build list; every script of it then wakes, in the order added.
        public static void Load(int i)
        {
            Clear();
            Application.loadedLevel = i;
            loading = true;
            try { buildScene(i); }
            finally { loading = false; }
            foreach (MonoBehaviour s in scripts.ToList()) Awake(s);
        }

        internal static void RequestLoad(int i)
        {
            if (i >= 0 && i < sceneCount) levelToLoad = i;
            else Debug.Log("Scene " + i + " couldn't be loaded: it is not in the build list.");
        }

        // Takes an object the host built out of the scene: it gets no messages and no look-up finds it.
        public static GameObject Prefab(GameObject g)
        {
            foreach (GameObject o in Tree(g))
            {
                o.prefab = true;
                scene.Remove(o);
                scripts.RemoveAll(s => s.go == o);
            }
            return g;
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.ownTransform.children.SelectMany(c => Tree(c.go)));
        }

        public static void SetMouse(Vector3 screenPoint, bool down, bool overUI)
        {
            Input.mousePosition = screenPoint;
            mouseDown = down;
            pointerOverUI = overUI;
        }

        internal static void Added(MonoBehaviour s)
        {
            foreach (FieldInfo f in Serialized(s))
            {
                if (f.GetValue(s) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(s, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(s, Activator.CreateInstance(f.FieldType));
            }
            if (s.go.prefab) return;
            scripts.Add(s);
            if (!loading && s.go.activeInHierarchy) Awake(s);
        }

        // The fields the engine keeps for a script, as it serializes them: the public ones.
        static FieldInfo[] Serialized(object script) { return script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance); }

        internal static void AwakeTree(GameObject g)
        {
            if (loading || g.prefab) return;
            foreach (GameObject o in Tree(g).Where(o => o.activeInHierarchy))
                foreach (MonoBehaviour s in o.components.OfType<MonoBehaviour>().ToList()) Awake(s);
        }

        static void Awake(MonoBehaviour s)
        {
            if (s.awoken || !s.go.activeInHierarchy) return;
            s.awoken = true;
            Send(s, "Awake");
        }

        internal static Object Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(original, null, map);
            root.name = original.name + "(Clone)";
            if (position.HasValue) root.ownTransform.localPosition = position.Value;
            if (rotation.HasValue) root.ownTransform.rotation = rotation.Value;
            foreach (var pair in map.Where(p => p.Key is MonoBehaviour))
                foreach (FieldInfo f in Serialized(pair.Key))
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            foreach (MonoBehaviour s in map.Values.OfType<MonoBehaviour>()) scripts.Add(s);
            AwakeTree(root);
            return root;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            g.active = original.active;
            map[original] = g;
            Transform from = original.ownTransform, to = g.ownTransform;
            map[from] = to;
            to.parent = parent;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component copy = c.Copy();
                copy.go = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in from.children) CopyTree(child.go, to, map);
            return g;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array a)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in list) n.Add(Remap(e, map));
                return n;
            }
            return value;
        }

        static bool Live(Component c) { return !c.destroyed && !c.go.prefab && c.go.activeInHierarchy; }
        static bool StartPending(MonoBehaviour s) { return s.awoken && !s.started && s.enabled; }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;

            foreach (MonoBehaviour s in scripts.Where(s => StartPending(s) && Live(s)).ToList())
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.started).ToList())
                if (s.enabled && Live(s)) Send(s, "Update");

            foreach (Coroutine c in coroutines.ToList())
            {
                if (!Live(c.owner)) coroutines.Remove(c);
                else if (c.frame != frameCount && time >= c.resumeAt - 1e-6 && !Resume(c)) coroutines.Remove(c);
            }

            // Bodies move by velocity alone, with no gravity and no collision response, whereas a
            // Unity Rigidbody falls under gravity by default.
            foreach (Rigidbody r in scene.SelectMany(g => g.components).OfType<Rigidbody>().Where(Live).ToList())
                r.go.ownTransform.position = r.go.ownTransform.position + r.velocity * Time.deltaTime;

            // Here trigger messages come after Update and coroutines, while in Unity the physics
            // step and its trigger messages run before Update.
            Triggers();

            foreach (Object o in destroyQueue.ToList())
            {
                // Destroyed objects get no OnDestroy message here, unlike in Unity.
                if (o is GameObject g) { Mark(g); Tree(g).ToList().ForEach(t => scene.Remove(t)); g.ownTransform.parent?.children.Remove(g.ownTransform); }
                else if (o is Component c && !(c.go is null)) { c.destroyed = true; c.go.components.Remove(c); }
            }
            destroyQueue.Clear();
            scripts.RemoveAll(s => s.destroyed);

            mouseDown = pointerOverUI = false;
            if (levelToLoad >= 0)
            {
                int i = levelToLoad;
                levelToLoad = -1;
                Load(i);
            }
        }

        static void Mark(GameObject g)
        {
            foreach (GameObject o in Tree(g))
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
        }

        // Runs a coroutine up to its next yield; false once it has finished.
        internal static bool Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(c.owner, "coroutine", e); return false; }
            if (!more) return false;
            c.frame = frameCount;
            // Any yielded value other than WaitForSeconds waits exactly one frame. So yielding a
            // nested coroutine does not wait for it to finish, as Unity does.
            c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static void Triggers()
        {
            // An object takes part once its scripts' Start has run, as the engine starts it before its first physics step.
            List<Collider> all = scene.SelectMany(g => g.components).OfType<Collider>()
                .Where(c => Live(c) && !c.go.components.OfType<MonoBehaviour>().Any(StartPending)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
            foreach (var p in now) Pair(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed).ToList())
                Pair(p, "OnTriggerExit");
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (!(a is BoxCollider p) || !(b is BoxCollider q)) return false;
            Vector3 pMin = p.Min, pMax = p.Max, qMin = q.Min, qMax = q.Max;
            return pMin.x < qMax.x && qMin.x < pMax.x && pMin.y < qMax.y && qMin.y < pMax.y && pMin.z < qMax.z && qMin.z < pMax.z;
        }

        static void Pair((Collider a, Collider b) p, string message)
        {
            foreach (MonoBehaviour s in p.a.go.components.OfType<MonoBehaviour>().ToList()) Send(s, message, p.b);
            foreach (MonoBehaviour s in p.b.go.components.OfType<MonoBehaviour>().ToList()) Send(s, message, p.a);
        }

        // Calls a script's message method, private ones included; an exception is printed and play goes on.
        internal static void Send(MonoBehaviour s, string message, Collider other = null)
        {
            Type t = s.GetType();
            if (!methods.TryGetValue((t, message), out MethodInfo m))
            {
                Type[] args = message.StartsWith("OnTrigger") ? new[] { typeof(Collider) } : Type.EmptyTypes;
                for (Type c = t; m == null && c != typeof(MonoBehaviour); c = c.BaseType)
                    m = c.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                methods[(t, message)] = m;
            }
            if (m == null) return;
            try { m.Invoke(s, other is null ? null : new object[] { other }); }
            catch (TargetInvocationException e) { Report(s, message, e.InnerException); }
        }

        public static void Report(object where, string message, Exception e)
        {
            Print(e.GetType().Name + ": " + e.Message + " (in " + where?.GetType().Name + "." + message + ")");
        }
    }
}
