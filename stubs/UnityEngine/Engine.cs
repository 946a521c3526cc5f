// Stand-in for part of the Unity engine: the player loop (Start, triggers, Update, invokes, coroutines,
// destruction), the object registries and Instantiate. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame is exactly 100 ms of game time, so Time.deltaTime is always 0.1; in Unity
        /// the frame length follows the real clock.
        /// </summary>
        internal const int FrameMs = 100;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Game time in milliseconds (100 per frame); Time.time is this / 1000.</summary>
        internal static long timeMs;
        internal static int frameCount;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;
        /// <summary>Exceptions thrown by scripts (Awake, Start, Update, invokes, coroutines, triggers, OnDestroy) since Reset.</summary>
        public static int exceptionCount;

        static long lastId;
        internal static long NextId() => ++lastId;

        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<Component> pendingStart = new List<Component>();
        static readonly List<Component> updaters = new List<Component>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly Dictionary<Type, List<Component>> byType = new Dictionary<Type, List<Component>>();
        static readonly Dictionary<Type, List<List<Component>>> queries = new Dictionary<Type, List<List<Component>>>();
        static readonly Dictionary<string, List<GameObject>> tags = new Dictionary<string, List<GameObject>>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, long due)> destroyQueue = new List<(Object, long)>();
        static List<(Collider, Collider)> touchingList = new List<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Component[] updateBuffer = new Component[64];
        static bool dirty;
        static long invokeSeq;

        sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string name;
            public long due, interval, seq;
            public bool repeat, cancelled;
        }

        // ---- host API ----

        /// <summary>Forgets every object (they then compare equal to null), invoke, coroutine and trigger pair;
        /// time, frameCount, input, Random, quitRequested, Application.openedURLs and exceptionCount go back to
        /// their start. PlayerPrefs are kept.</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            gameObjects.Clear(); pendingStart.Clear(); updaters.Clear(); colliders.Clear();
            byType.Clear(); queries.Clear(); tags.Clear(); invokes.Clear(); coroutines.Clear();
            destroyQueue.Clear(); touching.Clear(); touchingList.Clear();
            Array.Clear(updateBuffer);
            dirty = false;
            timeMs = 0; frameCount = 0;
            Input.Clear();
            Random.InitState(Random.DefaultSeed);
            quitRequested = false;
            Application.openedURLs.Clear();
            exceptionCount = 0;
        }

        /// <summary>One frame: time += 0.1 s, Start, triggers, Update, invokes, coroutines, destruction, input flags cleared.</summary>
        public static void Frame()
        {
            timeMs += FrameMs;
            frameCount++;
            RunStarts();
            RunTriggers();
            RunUpdates();
            RunInvokes();
            RunCoroutines();
            RunDestroyQueue();
            Input.EndFrame();
            if (dirty) Compact();
        }

        /// <summary>Runs seconds * 10 frames (rounded).</summary>
        public static void Run(float seconds)
        {
            long frames = (long)Math.Round(seconds * 1000.0 / FrameMs);
            for (long i = 0; i < frames; i++) Frame();
        }

        /// <summary>
        /// A GameObject flagged as a prefab: nothing on it or under it ever runs (no Awake, Start, Update,
        /// triggers, invokes, coroutines), Find* and Raycast ignore it; Instantiate makes live copies.
        /// Parent a child under the prefab root BEFORE adding components to it, or they get Awake as live objects.
        /// </summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name) { isPrefab = true };

        // ---- reflection cache ----

        sealed class Hooks { public MethodInfo awake, enable, start, update, stay, exit, destroy; }

        static readonly Dictionary<Type, Hooks> hooks = new Dictionary<Type, Hooks>();
        static readonly Dictionary<(Type, string), MethodInfo> named = new Dictionary<(Type, string), MethodInfo>();
        static readonly Type[] colliderArg = { typeof(Collider) };

        /// <summary>
        /// Only Awake, OnEnable, Start, Update, OnTriggerStay, OnTriggerExit and OnDestroy are
        /// looked up, so unlike Unity no script ever gets LateUpdate, FixedUpdate, OnDisable or
        /// OnTriggerEnter.
        /// </summary>
        static Hooks HooksOf(Type t)
        {
            if (!hooks.TryGetValue(t, out Hooks h))
            {
                h = new Hooks
                {
                    awake = FindMethod(t, "Awake", Type.EmptyTypes),
                    enable = FindMethod(t, "OnEnable", Type.EmptyTypes),
                    start = FindMethod(t, "Start", Type.EmptyTypes),
                    update = FindMethod(t, "Update", Type.EmptyTypes),
                    stay = FindMethod(t, "OnTriggerStay", colliderArg),
                    exit = FindMethod(t, "OnTriggerExit", colliderArg),
                    destroy = FindMethod(t, "OnDestroy", Type.EmptyTypes),
                };
                hooks[t] = h;
            }
            return h;
        }

        /// <summary>A method of the script class or its bases (any visibility), not of the engine's own classes.</summary>
        static MethodInfo FindMethod(Type t, string name, Type[] args)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, AnyInstance, null, args, null);
                if (m != null) return m;
            }
            return null;
        }

        static MethodInfo Named(Type t, string name)
        {
            if (!named.TryGetValue((t, name), out MethodInfo m))
                named[(t, name)] = m = FindMethod(t, name, Type.EmptyTypes);
            return m;
        }

        static object Call(Object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e, target, m.Name);
                return null;
            }
        }

        static void Report(Exception e, Object target, string method)
        {
            exceptionCount++;
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (in " + target.GetType().Name + "." + method + ")");
        }

        // ---- registries ----

        internal static void Register(GameObject go) { gameObjects.Add(go); }

        internal static void Attach(GameObject go, Component c, bool awakeNow)
        {
            c.go = go;
            go.components.Add(c);
            if (!byType.TryGetValue(c.GetType(), out List<Component> list))
            {
                byType[c.GetType()] = list = new List<Component>();
                queries.Clear();
            }
            list.Add(c);
            if (c is Transform) { c.awoken = c.started = true; return; }
            if (c is Collider col) colliders.Add(col);
            Hooks h = HooksOf(c.GetType());
            if (h.update != null) updaters.Add(c);
            if (h.start != null || h.update != null) pendingStart.Add(c);
            else c.started = true;
            if (awakeNow && go.live) Awake(c);
        }

        static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            MethodInfo m = HooksOf(c.GetType()).awake;
            if (m != null) Call(c, m, null);
            Enable(c);
        }

        /// <summary>OnEnable: right after Awake, and again each time the object becomes active.</summary>
        static void Enable(Component c)
        {
            // Behaviour.enabled is a plain field here, so setting it calls no OnEnable; Unity
            // calls OnEnable or OnDisable when that flag flips.
            MethodInfo m = HooksOf(c.GetType()).enable;
            if (m != null && !c.destroyed && c.go.live && (c is not Behaviour b || b.enabled)) Call(c, m, null);
        }

        internal static void Retag(GameObject go, string oldTag, string newTag)
        {
            if (oldTag != "Untagged" && tags.TryGetValue(oldTag, out List<GameObject> old)) old.Remove(go);
            if (newTag == "Untagged" || go.destroyed) return;
            if (!tags.TryGetValue(newTag, out List<GameObject> list)) tags[newTag] = list = new List<GameObject>();
            int i = list.Count;
            while (i > 0 && list[i - 1].id > go.id) i--;
            list.Insert(i, go);
        }

        /// <summary>After SetActive or a parent change: Awake what became live, stop coroutines of what no longer is.</summary>
        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now) AwakeTree(go);
            else StopCoroutinesUnder(go);
        }

        static void AwakeTree(GameObject go)
        {
            if (go.destroyed || !go.active || go.inert) return;
            foreach (Component c in go.components.ToArray())
                if (!c.awoken && go.live) Awake(c);
                else if (c.awoken) Enable(c);
            foreach (Transform child in go.transform.children.ToArray())
                AwakeTree(child.go);
        }

        static bool IsUnder(GameObject go, GameObject root)
        {
            for (Transform t = go.transform; t is not null; t = t.parentTransform)
                if (ReferenceEquals(t.go, root)) return true;
            return false;
        }

        // ---- Find ----

        static List<List<Component>> Query(Type type)
        {
            if (!queries.TryGetValue(type, out List<List<Component>> lists))
            {
                lists = new List<List<Component>>();
                foreach (var pair in byType)
                    if (type.IsAssignableFrom(pair.Key)) lists.Add(pair.Value);
                queries[type] = lists;
            }
            return lists;
        }

        internal static Object FindObjectOfType(Type type)
        {
            if (type == typeof(GameObject))
            {
                foreach (GameObject go in gameObjects) if (go.live) return go;
                return null;
            }
            Component best = null;
            foreach (List<Component> list in Query(type))
                foreach (Component c in list)
                    if (!c.destroyed && c.go.live)
                    {
                        if (best is null || c.id < best.id) best = c;
                        break;
                    }
            return best;
        }

        /// <summary>The live ones, as an array whose runtime type is type[].</summary>
        internal static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            if (type == typeof(GameObject))
            {
                foreach (GameObject go in gameObjects) if (go.live) found.Add(go);
            }
            else
            {
                List<List<Component>> lists = Query(type);
                foreach (List<Component> list in lists)
                    foreach (Component c in list)
                        if (!c.destroyed && c.go.live) found.Add(c);
                if (lists.Count > 1) found.Sort((a, b) => a.id.CompareTo(b.id));
            }
            Array result = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        /// <summary>
        /// A tag with no entries gives an empty array here, while Unity throws for a tag that is
        /// not defined in its tag list.
        /// </summary>
        internal static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            if (tag == "Untagged")
            {
                foreach (GameObject go in gameObjects) if (go.tag == tag && go.live) found.Add(go);
            }
            else if (tags.TryGetValue(tag, out List<GameObject> list))
            {
                foreach (GameObject go in list) if (go.live) found.Add(go);
            }
            return found.ToArray();
        }

        // ---- the frame's phases ----

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                for (int i = 0; i < pendingStart.Count; i++)
                {
                    Component c = pendingStart[i];
                    if (c.started || c.destroyed || c.dying || !c.awoken || (c is Behaviour b && !b.enabled) || !c.go.live) continue;
                    c.started = true;
                    any = true;
                    MethodInfo m = HooksOf(c.GetType()).start;
                    if (m == null) continue;
                    object result = Call(c, m, null);
                    if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine, "Start");
                }
                pendingStart.RemoveAll(c => c.started || c.destroyed);
            }
        }

        struct Box { public int index; public float minX, maxX, minY, maxY; }

        /// <summary>
        /// Overlap here is of axis-aligned boxes from transform.position and size in x and y only,
        /// z ignored, edges that just touch counting, and no Rigidbody or isTrigger is checked;
        /// Unity needs a physics step and a Rigidbody on one side, and sends OnTriggerEnter before
        /// the first OnTriggerStay, whereas this sends OnTriggerStay from the first overlapping
        /// frame.
        /// </summary>
        static void RunTriggers()
        {
            var live = new List<Collider>();
            foreach (Collider c in colliders)
                if (!c.destroyed && c.enabled && c.go.live) live.Add(c);
            var boxes = new Box[live.Count];
            for (int i = 0; i < boxes.Length; i++)
            {
                Vector3 p = live[i].transform.position, s = live[i].size;
                float hx = Math.Abs(s.x) / 2f, hy = Math.Abs(s.y) / 2f;
                boxes[i] = new Box { index = i, minX = p.x - hx, maxX = p.x + hx, minY = p.y - hy, maxY = p.y + hy };
            }
            Array.Sort(boxes, (a, b) => a.minX != b.minX ? a.minX.CompareTo(b.minX) : a.index.CompareTo(b.index));
            var pairs = new List<(int, int)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length && boxes[j].minX <= boxes[i].maxX; j++)
                    if (boxes[j].minY <= boxes[i].maxY && boxes[i].minY <= boxes[j].maxY) // touching counts
                        pairs.Add((Math.Min(boxes[i].index, boxes[j].index), Math.Max(boxes[i].index, boxes[j].index)));
            pairs.Sort();

            var nowList = new List<(Collider, Collider)>(pairs.Count);
            var now = new HashSet<(Collider, Collider)>();
            foreach ((int a, int b) in pairs)
            {
                Collider ca = live[a], cb = live[b];
                nowList.Add((ca, cb));
                now.Add((ca, cb));
                SendTrigger(ca, cb, true);
                SendTrigger(cb, ca, true);
            }
            foreach ((Collider ca, Collider cb) in touchingList)
            {
                if (now.Contains((ca, cb)) || ca.destroyed || cb.destroyed) continue;
                if (!ca.go.activeInHierarchy || !cb.go.activeInHierarchy) continue;
                SendTrigger(ca, cb, false);
                SendTrigger(cb, ca, false);
            }
            touchingList = nowList;
            touching = now;
        }

        static void SendTrigger(Collider self, Collider other, bool stay)
        {
            List<Component> comps = self.go.components;
            int n = comps.Count;
            for (int i = 0; i < n && i < comps.Count; i++)
            {
                Component c = comps[i];
                if (c.destroyed || !self.go.live) continue;
                Hooks h = HooksOf(c.GetType());
                MethodInfo m = stay ? h.stay : h.exit;
                if (m != null) Call(c, m, new object[] { other });
            }
        }

        static void RunUpdates()
        {
            int n = updaters.Count;
            if (updateBuffer.Length < n) updateBuffer = new Component[n * 2];
            updaters.CopyTo(updateBuffer);
            for (int i = 0; i < n; i++)
            {
                Component c = updateBuffer[i];
                if (c.destroyed || c.dying || !c.started || (c is Behaviour b && !b.enabled) || !c.go.live) continue;
                Call(c, HooksOf(c.GetType()).update, null);
            }
            Array.Clear(updateBuffer, 0, n);
        }

        static long Ms(float seconds) => (long)Math.Round(seconds * 1000.0);

        internal static void AddInvoke(MonoBehaviour target, string name, float time, float rate, bool repeat)
        {
            if (target.destroyed) return;
            invokes.Add(new InvokeEntry
            {
                target = target, name = name, due = timeMs + Ms(time), interval = Ms(rate), repeat = repeat, seq = ++invokeSeq
            });
        }

        internal static void CancelInvoke(MonoBehaviour target, string name)
        {
            foreach (InvokeEntry e in invokes)
                if (ReferenceEquals(e.target, target) && (name == null || e.name == name)) e.cancelled = true;
        }

        static void RunInvokes()
        {
            List<InvokeEntry> due = null;
            foreach (InvokeEntry e in invokes)
                if (!e.cancelled && e.due <= timeMs) (due ??= new List<InvokeEntry>()).Add(e);
            if (due == null) return;
            due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
            foreach (InvokeEntry e in due)
            {
                while (!e.cancelled && e.due <= timeMs)
                {
                    if (e.target.destroyed) { e.cancelled = true; break; }
                    if (!e.repeat) e.cancelled = true;
                    else e.due = e.interval > 0 ? e.due + e.interval : timeMs + 1;
                    if (e.target.go.inert) continue;
                    MethodInfo m = Named(e.target.GetType(), e.name);
                    if (m == null)
                        Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.name + " couldn't be called.");
                    else
                        Call(e.target, m, null);
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName)
        {
            MethodInfo m = Named(owner.GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (owner.destroyed || !owner.go.activeInHierarchy) return StartCoroutine(owner, null, methodName);
            return Call(owner, m, null) is IEnumerator routine ? StartCoroutine(owner, routine, methodName) : null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner.destroyed || owner.go is null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            if (routine == null || owner.go.inert) return null;
            var co = new Coroutine { owner = owner, routine = routine, name = name };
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
                Report(e, co.owner, co.name ?? co.routine.GetType().Name);
                more = false;
            }
            if (co.finished) return; // stopped from inside
            if (!more) { co.finished = true; return; }
            co.resumeFrame = frameCount + 1;
            co.resumeAtMs = 0;
            co.waitingFor = null;
            // WaitForSeconds is checked once per 100 ms frame, so it ends on a frame boundary; any
            // other yielded value, null included, waits exactly one frame, whereas Unity resumes
            // WaitForEndOfFrame later in the same frame.
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.resumeAtMs = timeMs + Ms(w.seconds); break;
                case Coroutine other: co.waitingFor = other; break;
                case IEnumerator nested: co.waitingFor = StartCoroutine(co.owner, nested, null); break;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in coroutines)
                if (ReferenceEquals(co.owner, owner) && (name == null || co.name == name)) co.finished = true;
        }

        static void StopCoroutinesUnder(GameObject root)
        {
            foreach (Coroutine co in coroutines)
                if (!co.finished && IsUnder(co.owner.go, root)) co.finished = true;
        }

        static void RunCoroutines()
        {
            int n = coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                Coroutine co = coroutines[i];
                if (co.finished) continue;
                if (co.owner.destroyed || !co.owner.go.live) { co.finished = true; continue; }
                if (frameCount < co.resumeFrame || timeMs < co.resumeAtMs) continue;
                if (co.waitingFor != null && !co.waitingFor.finished) continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.finished);
        }

        // ---- destruction ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            obj.dying |= t <= 0;
            destroyQueue.Add((obj, timeMs + Math.Max(0, Ms(t))));
        }

        static void RunDestroyQueue()
        {
            if (destroyQueue.Count == 0) return;
            var later = new List<(Object, long)>();
            for (int i = 0; i < destroyQueue.Count; i++)
            {
                (Object obj, long due) = destroyQueue[i];
                if (due <= timeMs) DestroyNow(obj);
                else later.Add((obj, due));
            }
            destroyQueue.Clear();
            destroyQueue.AddRange(later);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            switch (obj)
            {
                case GameObject root:
                    var all = new List<GameObject>();
                    Collect(root, all);
                    foreach (GameObject go in all)
                        foreach (Component c in go.components.ToArray()) CallOnDestroy(c);
                    foreach (GameObject go in all)
                    {
                        if (go.destroyed) continue;
                        go.destroyed = true;
                        foreach (Component c in go.components) c.destroyed = true;
                        if (go.tag != "Untagged" && tags.TryGetValue(go.tag, out List<GameObject> list)) list.Remove(go);
                    }
                    root.transform.SetParentRaw(null);
                    break;
                // Destroying a Transform does nothing and reports nothing; Unity also keeps the
                // Transform but logs an error.
                case Transform:
                    return;
                case Component component:
                    CallOnDestroy(component);
                    component.destroyed = true;
                    component.go.components.Remove(component);
                    break;
                default:
                    obj.destroyed = true;
                    return;
            }
            dirty = true;
            foreach (Coroutine co in coroutines)
                if (co.owner.destroyed) co.finished = true;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.go, all);
        }

        static void CallOnDestroy(Component c)
        {
            if (c.destroyed || !c.awoken) return;
            MethodInfo m = HooksOf(c.GetType()).destroy;
            if (m != null) Call(c, m, null);
        }

        static void Compact()
        {
            dirty = false;
            gameObjects.RemoveAll(go => go.destroyed);
            pendingStart.RemoveAll(c => c.destroyed);
            updaters.RemoveAll(c => c.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            foreach (List<Component> list in byType.Values) list.RemoveAll(c => c.destroyed);
            invokes.RemoveAll(e => e.target.destroyed);
            coroutines.RemoveAll(co => co.owner.destroyed);
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool placed)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component comp ? comp.go : original as GameObject;
            if (source is null) return original.CloneShallow();

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject root = CloneTree(source, map, pairs);
            foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
            root.transform.localPosition = placed ? position : source.transform.localPosition;
            root.transform.localRotation = placed ? rotation : source.transform.localRotation;
            AwakeTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject from, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            // The clone keeps the source's name; Unity adds (Clone) to the name of the
            // instantiated root.
            var to = new GameObject(from.name) { active = from.active };
            to.tag = from.tag;
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localScale = from.transform.localScale;
            to.transform.localRotation = from.transform.localRotation;
            foreach (Component c in from.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                Attach(to, copy, false);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in from.transform.children)
            {
                if (child.go.destroyed) continue;
                CloneTree(child.go, map, pairs).transform.SetParentRaw(to.transform);
            }
            return to;
        }

        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Public and [SerializeField] instance fields of the class and its bases below Component.</summary>
        static FieldInfo[] SerializedFields(Type type)
        {
            if (!serialized.TryGetValue(type, out FieldInfo[] fields))
            {
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(AnyInstance))
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                            list.Add(f);
                serialized[type] = fields = list.ToArray();
            }
            return fields;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        /// <summary>References into the cloned tree point at the clones; arrays and lists become new ones.</summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            // Reference values that are neither Objects, arrays nor List<> instances, such as
            // plain classes or dictionaries, are handed to the clone as the very same instance;
            // Unity gives a clone its own copy of a serializable class.
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object clone) ? clone : o;
                case string:
                    return value;
                case Array array:
                    var copy = (Array)array.Clone();
                    Type element = array.GetType().GetElementType();
                    if (array.Rank == 1 && !element.IsValueType && element != typeof(string))
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(Remap(item, map));
                return list;
            }
            return value;
        }
    }
}
