// Stand-in for the Unity engine: the host API (scenes, prefab assets, the frame loop, reset) that
// the start program and the tests drive, and the engine core behind it (life cycle, Invoke,
// deferred Destroy, messages, scene loading).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		static Host() {
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		// The builder creates that scene's objects (see LoadScene).
		public static void RegisterScene(int index, Action builder) { Engine.scenes[index] = builder; }

		// Destroys the scene (except DontDestroyOnLoad objects), then runs the scene's builder in
		// "building" mode, in which AddComponent, SetActive and Instantiate run no Awake/OnEnable;
		// when the builder returns, Awake then OnEnable run for all active scene objects.
		public static void LoadScene(int index) { Engine.LoadScene(index); }

		// A new root GameObject that is an asset (a prefab): active but outside the scene, with no
		// life cycle, not found by any Find, not seen by physics. Objects parented under it are
		// assets too.
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.m_IsAsset = true;
			return go;
		}

		// Frames until that much real (unscaled) time has passed.
		public static void Run(float seconds) {
			double end = Engine.realTime + seconds - 1e-7;
			while (Engine.realTime < end) Engine.Frame();
		}

		// Forgets all engine state: objects (they all become destroyed), registered scenes, invokes,
		// time, timeScale, PlayerPrefs cache and path, Tick listeners, fades, sounds, physics layers,
		// NoNetwork.
		public static void Reset() { NoNetwork = false; Engine.Reset(); }

		// Set only by tests, to play with no network: Application.internetReachability then reports
		// NotReachable.
		public static bool NoNetwork;

		// The PlayerPrefs file; setting it (re)loads the prefs from it. null: in memory only.
		public static string PrefsPath {
			get { return PlayerPrefs.path; }
			set { PlayerPrefs.Load(value); }
		}

		// After Update each frame, with the game-time delta (0 while timeScale is 0).
		internal static event Action<float> Tick;

		internal static void FireTick(float dt) {
			Action<float> t = Tick;
			if (t == null) return;
			foreach (Action<float> d in t.GetInvocationList()) {
				try { d(dt); } catch (Exception e) { Engine.Report(e); }
			}
		}

		internal static void ClearTick() { Tick = null; }
	}

	// The engine core.
	internal static class Engine {
		internal const double FrameTime = 1.0 / 60.0;

		internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();   // every live GameObject, in creation order
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Animator> animators = new List<Animator>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static long invokeSeq;

		internal static bool building;
		internal static int pendingLevel = -1;

		// Time (seconds). gameTime is scaled by timeScale; realTime is not.
		internal static double gameTime, realTime, fixedTime;
		internal static float deltaTime, unscaledDeltaTime;
		internal static bool inFixedStep;

		// ---------------------------------------------------------------- frame loop

		internal static void Frame() {
			double dt = FrameTime * Time.timeScale;
			realTime += FrameTime;
			gameTime += dt;
			deltaTime = (float)dt;
			unscaledDeltaTime = (float)FrameTime;

			StartPass();

			// Fixed steps of game time: FixedUpdate, then physics (and its messages).
			double step = Time.fixedDeltaTime;
			while (fixedTime + step <= gameTime + 1e-9) {
				fixedTime += step;
				inFixedStep = true;
				try {
					int n = scripts.Count;
					for (int i = 0; i < n; i++) {
						MonoBehaviour s = scripts[i];
						if (s.m_Live && s.m_Started) Call(Messages.Of(s).FixedUpdate, s);
					}
					try { Physics2D.Simulate((float)step); } catch (Exception e) { Report(e); }
				} finally { inFixedStep = false; }
			}

			RunInvokes();

			StartPass();
			int count = scripts.Count;
			for (int i = 0; i < count; i++) {
				MonoBehaviour s = scripts[i];
				if (s.m_Live && s.m_Started) Call(Messages.Of(s).Update, s);
			}

			int na = animators.Count;
			for (int i = 0; i < na; i++) {
				Animator a = animators[i];
				if (a.m_Live) {
					try { a.Advance(deltaTime * a.speed); } catch (Exception e) { Report(e); }
				}
			}

			Host.FireTick(deltaTime);

			UI.Graphic.AdvanceFades(deltaTime, unscaledDeltaTime);

			ProcessDestroys();

			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
			Compact();
		}

		// Start once, before the first Update (and FixedUpdate), for every live script.
		static void StartPass() {
			for (int i = 0; i < scripts.Count; i++) {
				MonoBehaviour s = scripts[i];
				if (s.m_Live && !s.m_Started) {
					s.m_Started = true;
					Call(Messages.Of(s).Start, s);
				}
			}
		}

		static void Compact() {
			objects.RemoveAll(g => g.m_Destroyed);
			scripts.RemoveAll(s => s.m_Destroyed);
			animators.RemoveAll(a => a.m_Destroyed);
		}

		// ---------------------------------------------------------------- life cycle

		internal static void Register(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) { scripts.Add(mb); return; }
			Animator a = c as Animator;
			if ((object)a != null) animators.Add(a);
		}

		// After an activation change of go (SetActive, SetParent...): brings its subtree's
		// behaviours to their state (Awake, OnEnable, OnDisable).
		internal static void Refresh(GameObject go) {
			if (building || go.m_Destroyed) return;
			List<Behaviour> list = new List<Behaviour>();
			Collect(go.transform, list);
			Activate(list);
		}

		static void Collect(Transform t, List<Behaviour> list) {
			foreach (Component c in t.m_GameObject.m_Components) {
				Behaviour b = c as Behaviour;
				if ((object)b != null) list.Add(b);
			}
			foreach (Transform child in t.m_Children) Collect(child, list);
		}

		// Awake for the scripts that are now active in the scene and were never awake, then
		// OnEnable/OnDisable wherever the live state changed. Each state is re-checked just before
		// its call, since a callback may change things.
		internal static void Activate(List<Behaviour> list) {
			if (building) return;
			foreach (Behaviour b in list) {
				MonoBehaviour mb = b as MonoBehaviour;
				if ((object)mb == null || mb.m_Awoken || mb.m_Destroyed) continue;
				GameObject go = mb.m_GameObject;
				if (!go.InScene || !go.activeInHierarchy) continue;
				mb.m_Awoken = true;
				Call(Messages.Of(mb).Awake, mb);
			}
			foreach (Behaviour b in list) UpdateLive(b);
		}

		static void UpdateLive(Behaviour b) {
			GameObject go = b.m_GameObject;
			MonoBehaviour mb = b as MonoBehaviour;
			bool want = !building && !b.m_Destroyed && b.m_Enabled && go.InScene && go.activeInHierarchy
				&& ((object)mb == null || mb.m_Awoken);
			if (want == b.m_Live) return;
			b.m_Live = want;
			if (want) {
				try { b.EngineEnable(); } catch (Exception e) { Report(e); }
				if ((object)mb != null) Call(Messages.Of(mb).OnEnable, mb);
			} else {
				try { b.EngineDisable(); } catch (Exception e) { Report(e); }
				if ((object)mb != null) Call(Messages.Of(mb).OnDisable, mb);
			}
		}

		// ---------------------------------------------------------------- destroy

		internal static void Destroy(Object obj) {
			if (obj == null) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			GameObject go = obj as GameObject;
			if ((object)go == null && obj is Component) go = ((Component)obj).m_GameObject;
			if ((object)go != null && !go.InScene) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
			if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		// End of frame: destroys what Destroy asked for (OnDisable first).
		static void ProcessDestroys() {
			for (int guard = 0; toDestroy.Count > 0 && guard < 100; guard++) {
				Object[] batch = toDestroy.ToArray();
				toDestroy.Clear();
				List<GameObject> roots = new List<GameObject>();
				List<Component> comps = new List<Component>();
				foreach (Object o in batch) {
					if (o.m_Destroyed) continue;
					if (o is GameObject) roots.Add((GameObject)o); else comps.Add((Component)o);
				}
				DestroyNow(roots, comps);
			}
		}

		// Immediately: OnDisable for every live behaviour concerned, then all are marked destroyed
		// and detached.
		static void DestroyNow(List<GameObject> roots, List<Component> comps) {
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject g in roots) Collect(g.transform, live);
			foreach (Component c in comps) if (c is Behaviour) live.Add((Behaviour)c);
			foreach (Behaviour b in live) {
				if (!b.m_Live || b.m_Destroyed) continue;
				b.m_Live = false;
				try { b.EngineDisable(); } catch (Exception e) { Report(e); }
				MonoBehaviour mb = b as MonoBehaviour;
				if ((object)mb != null) Call(Messages.Of(mb).OnDisable, mb);
			}
			foreach (Component c in comps) {
				if (c.m_Destroyed) continue;
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
			}
			foreach (GameObject g in roots) {
				if (g.m_Destroyed) continue;
				Transform p = g.transform.m_Parent;
				if ((object)p != null) p.m_Children.Remove(g.transform);
				g.transform.m_Parent = null;
				MarkDestroyed(g.transform);
			}
		}

		static void MarkDestroyed(Transform t) {
			GameObject g = t.m_GameObject;
			g.m_Destroyed = true;
			foreach (Component c in g.m_Components) c.m_Destroyed = true;
			foreach (Transform child in t.m_Children) MarkDestroyed(child);
		}

		// ---------------------------------------------------------------- scenes

		internal static void LoadScene(int index) {
			Action builder;
			if (!scenes.TryGetValue(index, out builder)) {
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			List<GameObject> doomed = new List<GameObject>();
			foreach (GameObject g in objects)
				if (!g.m_Destroyed && (object)g.transform.m_Parent == null && !g.m_IsAsset && !g.m_DontDestroyOnLoad) doomed.Add(g);
			DestroyNow(doomed, new List<Component>());
			Compact();

			building = true;
			try { builder(); }
			catch (Exception e) { Report(e); }
			finally { building = false; }

			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject g in objects.ToArray()) {
				if (!g.InScene) continue;
				foreach (Component c in g.m_Components)
					if (c is Behaviour) all.Add((Behaviour)c);
			}
			Activate(all);
		}

		// Components (or GameObjects) of that type on active scene objects.
		internal static IEnumerable<Object> FindAll(Type type) {
			bool wantsObject = type.IsAssignableFrom(typeof(GameObject));
			foreach (GameObject g in objects.ToArray()) {
				if (!g.InScene || !g.activeInHierarchy) continue;
				if (wantsObject) { yield return g; continue; }
				foreach (Component c in g.m_Components.ToArray())
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---------------------------------------------------------------- Invoke

		sealed class InvokeEntry {
			public MonoBehaviour target;
			public string method;
			public double time;
			public double repeat;   // < 0: once
			public long seq;
			public bool dead;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat) {
			if (target.m_Destroyed) return;
			invokes.Add(new InvokeEntry {
				target = target, method = method, time = CurrentTime + delay, repeat = repeat, seq = invokeSeq++
			});
		}

		internal static void CancelInvoke(MonoBehaviour target, string method) {
			foreach (InvokeEntry e in invokes)
				if ((object)e.target == target && (method == null || e.method == method)) e.dead = true;
		}

		internal static bool IsInvoking(MonoBehaviour target, string method) {
			foreach (InvokeEntry e in invokes)
				if (!e.dead && (object)e.target == target && (method == null || e.method == method)) return true;
			return false;
		}

		// Fires every due invoke in time order; those added meanwhile wait for the next frame.
		static void RunInvokes() {
			long limit = invokeSeq;
			while (true) {
				InvokeEntry next = null;
				foreach (InvokeEntry e in invokes) {
					if (e.dead || e.seq >= limit || e.time > gameTime + 1e-9) continue;
					if (next == null || e.time < next.time || (e.time == next.time && e.seq < next.seq)) next = e;
				}
				if (next == null) break;
				if (next.target.m_Destroyed) { next.dead = true; continue; }
				if (next.repeat < 0) next.dead = true; else next.time += next.repeat;
				MethodInfo m = Messages.Find(next.target.GetType(), next.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
				else Call(m, next.target);
			}
			invokes.RemoveAll(e => e.dead || e.target.m_Destroyed);
		}

		internal static double CurrentTime { get { return inFixedStep ? fixedTime : gameTime; } }

		// ---------------------------------------------------------------- calls into the game

		internal static void Call(MethodInfo m, object target, object[] args = null) {
			if (m == null) return;
			try { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Report(e); }
		}

		// SendMessage to one script: true if it has such a method.
		internal static bool CallMessage(MonoBehaviour target, string method, object value) {
			MethodInfo m = null;
			if (value != null) m = Messages.FindWithArg(target.GetType(), method, value);
			if (m == null) m = Messages.Find(target.GetType(), method, 0);
			if (m == null) return false;
			Call(m, target, m.GetParameters().Length == 1 ? new object[] { value } : null);
			return true;
		}

		// Unity logs an exception and goes on: one line "Exception: <type>: <message> at <frame>".
		internal static void Report(Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string where = "?";
			System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(e, false);
			for (int i = 0; i < st.FrameCount; i++) {
				MethodBase mb = st.GetFrame(i).GetMethod();
				if (mb == null) continue;
				Type t = mb.DeclaringType;
				string label = (t != null ? t.Name + "." : "") + mb.Name;
				if (where == "?") where = label;
				if (t != null && t.Namespace != null && t.Namespace.StartsWith("System")) continue;
				where = label;
				break;
			}
			string msg = (e.Message ?? "").Replace('\r', ' ').Replace('\n', ' ');
			Console.Out.WriteLine("Exception: " + e.GetType().FullName + ": " + msg + " at " + where);
		}

		// ---------------------------------------------------------------- reset

		internal static void Reset() {
			foreach (GameObject g in objects) {
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
			objects.Clear();
			scripts.Clear();
			animators.Clear();
			toDestroy.Clear();
			invokes.Clear();
			scenes.Clear();
			building = false;
			pendingLevel = -1;
			gameTime = realTime = fixedTime = 0;
			deltaTime = unscaledDeltaTime = 0f;
			inFixedStep = false;
			Time.ResetSettings();
			PlayerPrefs.Load(null);
			Host.ClearTick();
			UI.Graphic.ResetFades();
			AudioListener.volume = 1f;
			Application.targetFrameRate = -1;
			Physics2D.Reset();
		}
	}

	// The message methods of each script type, found by reflection (private too) and cached.
	internal sealed class Messages {
		public MethodInfo Awake, OnEnable, OnDisable, Start, Update, FixedUpdate;

		static readonly Dictionary<Type, Messages> byType = new Dictionary<Type, Messages>();
		static readonly Dictionary<ValueTuple<Type, string>, MethodInfo[]> byName = new Dictionary<ValueTuple<Type, string>, MethodInfo[]>();

		internal static Messages Of(MonoBehaviour s) {
			Type t = s.GetType();
			Messages m;
			if (!byType.TryGetValue(t, out m)) {
				m = new Messages {
					Awake = Find(t, "Awake", 0), OnEnable = Find(t, "OnEnable", 0), OnDisable = Find(t, "OnDisable", 0),
					Start = Find(t, "Start", 0), Update = Find(t, "Update", 0), FixedUpdate = Find(t, "FixedUpdate", 0)
				};
				byType[t] = m;
			}
			return m;
		}

		// Instance methods of that name with at most one parameter, most derived class first,
		// up to (not including) MonoBehaviour.
		static MethodInfo[] Candidates(Type type, string name) {
			MethodInfo[] found;
			ValueTuple<Type, string> key = (type, name);
			if (byName.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) list.Add(m);
			}
			found = list.ToArray();
			byName[key] = found;
			return found;
		}

		internal static MethodInfo Find(Type type, string name, int parameterCount) {
			if (name == null) return null;
			foreach (MethodInfo m in Candidates(type, name))
				if (m.GetParameters().Length == parameterCount) return m;
			return null;
		}

		internal static MethodInfo FindWithArg(Type type, string name, object value) {
			if (name == null) return null;
			foreach (MethodInfo m in Candidates(type, name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) return m;
			}
			return null;
		}
	}
}
