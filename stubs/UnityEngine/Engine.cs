// Stand-in for the Unity player loop: the scene's root objects, Awake/OnEnable/Start/Update/
// FixedUpdate/LateUpdate/OnDisable/OnDestroy, Invoke, coroutines, deferred Destroy and a fixed
// frame step of 1/60 s. Also Time, Input, Screen, Application, Debug and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static bool loadingTemplate;
		internal const float Step = 1f / 60f;
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		class Invocation { public MonoBehaviour target; public string method; public float at; public float repeat; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static float fixedAccumulator;
		/// <summary>Lines that plug-in and engine stand-ins report (sounds, ads, analytics) since the last Drain.</summary>
		static readonly List<string> reports = new List<string>();
		public static bool QuitRequested { get; internal set; }

		public static void Report(string line) { reports.Add(line); }
		public static string[] DrainReports() { var a = reports.ToArray(); reports.Clear(); return a; }

		/// <summary>Destroys every object and clears the engine's state (a fresh start of the program).</summary>
		public static void Reset()
		{
			if (roots.Count > 0) Broadcast("OnApplicationQuit");
			foreach (var r in roots.ToArray()) DestroyNow(r.owner);
			roots.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); reports.Clear();
			Time.time = 0; Time.timeScale = 1f; fixedAccumulator = 0; QuitRequested = false;
			Input.Reset(); PlayerPrefs.Load(); Physics.Reset(); Resources.ClearCache(); Social.Reset(); Random.Reseed();
		}

		/// <summary>Loads a view as the scene: its root objects come alive as Unity loads a scene.</summary>
		public static void LoadScene(string path)
		{
			var scene = Resources.LoadScene(path);
			foreach (var go in scene) Prefabs.Clone(go, null, null, keepName: true);
		}

		public static void RunFrames(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }
		public static void RunSeconds(float seconds) { RunFrames((int)Math.Ceiling(seconds / Step - 1e-4)); }

		public static void Frame()
		{
			// Time.deltaTime here is always the fixed 1/60 s step times timeScale, however much
			// real time passed, whereas Unity measures the real length of each frame.
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0) {
				fixedAccumulator -= Time.fixedDeltaTime;
				ForEachBehaviour("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Input.BeginFrame();
			ForEachBehaviour("Update");
			RunInvokes();
			RunCoroutines();
			Animator.AdvanceAll(Time.deltaTime);
			ForEachBehaviour("LateUpdate");
			// OnGUI runs once per frame here, whereas Unity may call it several times in a frame,
			// once for each GUI event such as layout and repaint.
			ForEachBehaviour("OnGUI");
			RunDestroys();
		}

		static void RunStarts()
		{
			foreach (var c in Behaviours()) {
				if (c.started || !c.awoken || !c.enabled) continue;
				c.started = true;
				Call(c, "Start");
			}
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var go in AllObjects(false).ToArray())
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed && m.owner.activeInHierarchy) yield return m;
		}

		static void ForEachBehaviour(string message)
		{
			foreach (var c in Behaviours()) if (c.enabled && c.started && !c.destroyed && c.owner.activeInHierarchy) Call(c, message);
		}

		internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
		{
			foreach (var r in roots.ToArray()) foreach (var g in Walk(r, includeInactive)) yield return g;
		}
		static IEnumerable<GameObject> Walk(Transform t, bool inactive)
		{
			if (t.destroyed || (!inactive && !t.owner.activeSelfFlag)) yield break;
			yield return t.owner;
			foreach (var c in t.children.ToArray()) foreach (var g in Walk(c, inactive)) yield return g;
		}

		internal static IEnumerable<Object> FindObjectsOfType(Type type)
		{
			if (typeof(GameObject).IsAssignableFrom(type)) return AllObjects(false).Cast<Object>();
			return AllObjects(false).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).Cast<Object>();
		}

		// ---- lifecycle ----
		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call(c, "Awake");
			if (c is Behaviour b && b.enabled && !c.destroyed && c.owner.activeInHierarchy) {
				if (c is MonoBehaviour) Call(c, "OnEnable"); else b.Changed();
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach (var g in Walk(go.transform, false).ToArray()) {
				if (!g.activeInHierarchy) continue;
				foreach (var c in g.components.ToArray()) {
					if (c.destroyed || !g.activeInHierarchy) continue;
					if (!c.awoken) Wake(c);
					else if (c is Behaviour b && b.enabled) { if (c is MonoBehaviour) Call(c, "OnEnable"); else b.Changed(); }
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (var g in Walk(go.transform, true).ToArray()) {
				foreach (var c in g.components.ToArray()) {
					if (c is Behaviour b && b.enabled && c.awoken && !c.destroyed) { if (c is MonoBehaviour) Call(c, "OnDisable"); else b.Changed(); }
				}
			}
			foreach (var co in coroutines.ToArray())
				if (co.owner.owner == go || co.owner.transform.IsChildOf(go.transform)) co.done = true;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			destroyQueue.Add((obj, Time.time + t));
		}

		static void RunDestroys()
		{
			var due = destroyQueue.Where(d => d.at <= Time.time + 1e-6f).ToList();
			foreach (var d in due) { destroyQueue.Remove(d); DestroyNow(d.obj); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go) {
				bool wasActive = go.activeInHierarchy;
				if (wasActive && !go.isTemplate) Deactivate(go);
				foreach (var g in Walk(go.transform, true).ToArray()) {
					foreach (var c in g.components.ToArray()) {
						if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
						c.destroyed = true;
						invokes.RemoveAll(i => i.target == c);
					}
					g.destroyed = true;
				}
				var t = go.transform;
				if (t.parentTransform != null) t.parentTransform.children.Remove(t); else roots.Remove(t);
			} else if (obj is Transform tr) {
				DestroyNow(tr.owner);
			} else if (obj is Component c) {
				if (c is Behaviour b && b.enabled && c.awoken && c.owner.activeInHierarchy && c is MonoBehaviour) Call(c, "OnDisable");
				if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
				c.destroyed = true;
				c.owner.components.Remove(c);
				invokes.RemoveAll(i => i.target == c);
			} else obj.destroyed = true;
		}

		// ---- Invoke and coroutines ----
		internal static void Invoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, at = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && i.method == method);
		}
		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == target && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (var i in invokes.Where(i => i.at <= Time.time + 1e-6f).OrderBy(i => i.at).ToList()) {
				if (!invokes.Contains(i)) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				CallMessage(i.target, i.method, new object[0]);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToArray()) {
				if (co.done || co.owner.destroyed) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.waitUntil > Time.time + 1e-6f) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}
		static void Advance(Coroutine co)
		{
			co.waitFor = null; co.waitUntil = 0;
			while (co.stack.Count > 0) {
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				var y = top.Current;
				if (y is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
				if (y is Coroutine other) { co.waitFor = other; return; }
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				return;
			}
			co.done = true;
		}

		// ---- calling the game's methods by name ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
			return methodCache[(type, name)] = list.ToArray();
		}

		/// <summary>Calls a lifecycle message if the component defines it; exceptions are logged as Unity does.</summary>
		internal static void Call(Component c, string message, params object[] args)
		{
			var m = Methods(c.GetType(), message).FirstOrDefault(x => x.GetParameters().Length == args.Length)
				?? (args.Length > 0 ? Methods(c.GetType(), message).FirstOrDefault(x => x.GetParameters().Length == 0) : null);
			if (m == null) return;
			var result = Invoke(c, m, m.GetParameters().Length == 0 ? new object[0] : args);
			if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
		}

		/// <summary>SendMessage, Invoke and animation events: a method of that name taking these arguments.</summary>
		public static bool CallMessage(Component c, string name, object[] args)
		{
			foreach (var m in Methods(c.GetType(), name)) {
				var ps = m.GetParameters();
				if (ps.Length != args.Length) continue;
				var conv = new object[args.Length];
				bool ok = true;
				for (int i = 0; i < ps.Length && ok; i++) ok = TryConvert(args[i], ps[i].ParameterType, out conv[i]);
				if (!ok) continue;
				var result = Invoke(c, m, conv);
				if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
				return true;
			}
			if (args.Length == 0) return false;
			var noArg = Methods(c.GetType(), name).FirstOrDefault(m => m.GetParameters().Length == 0);
			if (noArg != null) { Invoke(c, noArg, new object[0]); return true; }
			return false;
		}

		static bool TryConvert(object v, Type t, out object result)
		{
			result = v;
			if (v == null) return !t.IsValueType;
			if (t.IsInstanceOfType(v)) return true;
			try {
				if (t.IsEnum) { result = v is string s ? Enum.Parse(t, s) : Enum.ToObject(t, Convert.ToInt32(v)); return true; }
				if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) { result = Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture); return true; }
			} catch (Exception) { }
			return false;
		}

		static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static bool IsChildOf(this Transform t, Transform parent)
		{
			for (var x = t; x != null; x = x.parentTransform) if (x == parent) return true;
			return false;
		}

		/// <summary>Sends a message to every active behaviour (OnApplicationPause, OnApplicationQuit).</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (var c in Behaviours()) Call(c, message, args);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = Engine.Step;
		/// <summary>
		/// The default fixed step here is 1/60 s, whereas Unity's default fixed timestep is 0.02 s.
		/// </summary>
		public static float fixedDeltaTime { get; set; } = Engine.Step;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97 }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
		static bool mouseHeld, mouseDown, mouseUp, pendingMouseDown, pendingMouseUp;
		public static Vector3 mousePosition { get; private set; }

		internal static void Reset()
		{
			held.Clear(); down.Clear(); pendingDown.Clear(); pendingUp.Clear();
			mouseHeld = mouseDown = mouseUp = pendingMouseDown = pendingMouseUp = false;
			mousePosition = Vector3.zero;
		}
		/// <summary>The host presses or releases the pointer (touch) at a screen position; it counts from the next frame.</summary>
		public static void SetPointer(float x, float y, bool? pressed)
		{
			mousePosition = new Vector3(x, y, 0);
			if (pressed == true) pendingMouseDown = true;
			if (pressed == false) pendingMouseUp = true;
		}
		public static void PressKey(KeyCode key) { pendingDown.Add(key); pendingUp.Add(key); }
		internal static void BeginFrame()
		{
			mouseDown = pendingMouseDown; pendingMouseDown = false;
			if (mouseDown) mouseHeld = true;
			mouseUp = !mouseDown && pendingMouseUp;
			if (mouseUp) { pendingMouseUp = false; mouseHeld = false; }
			down.Clear(); down.UnionWith(pendingDown); pendingDown.Clear();
			held.UnionWith(down);
			foreach (var k in pendingUp.ToArray()) if (!down.Contains(k)) { held.Remove(k); pendingUp.Remove(k); }
		}
		/// <summary>
		/// Only button 0 is tracked here, so buttons 1 and 2 always read false, whereas Unity
		/// reports them as well.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 640 by 1136 here, whereas Unity reports the size of the
		/// actual screen or window.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
	}

	public static class Application
	{
		/// <summary>The device language, from the GAME_LANGUAGE setting (a SystemLanguage name; default English).</summary>
		public static SystemLanguage systemLanguage {
			get {
				var s = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
				return !string.IsNullOrEmpty(s) && Enum.TryParse(s, true, out SystemLanguage l) ? l : SystemLanguage.English;
			}
		}
		/// <summary>The platform the game believes it runs on, from GAME_PLATFORM (default Android).</summary>
		public static RuntimePlatform platform {
			get {
				var s = Environment.GetEnvironmentVariable("GAME_PLATFORM");
				return !string.IsNullOrEmpty(s) && Enum.TryParse(s, true, out RuntimePlatform p) ? p : RuntimePlatform.Android;
			}
		}
		/// <summary>
		/// Unity's internetReachability is read-only, but here it can be set, and it starts as a
		/// local-network connection.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath { get { Directory.CreateDirectory(PlayerPrefs.Folder); return PlayerPrefs.Folder; } }
		public static void Quit() { Engine.Report("application: quit"); Engine.QuitRequested = true; }
		/// <summary>Writes a placeholder image file where the screenshot would go (nothing is drawn).</summary>
		public static void CaptureScreenshot(string filename)
		{
			var path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			// The file is written at once, whereas Unity saves a screenshot only after the current
			// frame has been rendered.
			File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
			Engine.Report("screenshot: " + filename);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// isDebugBuild is always false here, whereas Unity returns true in the Editor and in
		/// development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static bool Verbose = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
		/// <summary>
		/// Log and LogWarning print only when GAME_LOG is "1", whereas Unity always records them;
		/// LogError and LogException always print here.
		/// </summary>
		public static void Log(object message) { if (Verbose) Console.Error.WriteLine("[log] " + message); }
		public static void LogWarning(object message) { if (Verbose) Console.Error.WriteLine("[warning] " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
		public static void LogException(Exception e) { Console.Error.WriteLine("[exception] " + e); }
	}

	public static class LayerMask
	{
		/// <summary>
		/// The layer names are fixed here, whereas Unity reads them from the project's tag and
		/// layer settings.
		/// </summary>
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "OtherPlayer", "Rope", "Ring" };
		public static int NameToLayer(string name) { return layers.IndexOf(name); }
	}

	/// <summary>Saves kept in a JSON file in the folder named by GAME_DATA (default: "data" beside the program).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static string Folder {
			get {
				var f = Environment.GetEnvironmentVariable("GAME_DATA");
				return string.IsNullOrEmpty(f) ? Path.Combine(AppContext.BaseDirectory, "data") : Path.GetFullPath(f);
			}
		}
		static string FilePath { get { return Path.Combine(Folder, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			var saved = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
			var inv = System.Globalization.CultureInfo.InvariantCulture;
			foreach (var p in saved) {
				string v = p.Value.Substring(2);
				values[p.Key] = p.Value[0] == 'i' ? int.Parse(v, inv) : p.Value[0] == 'f' ? float.Parse(v, inv) : (object)v;
			}
		}
		public static void Save()
		{
			Directory.CreateDirectory(Folder);
			var inv = System.Globalization.CultureInfo.InvariantCulture;
			var saved = values.ToDictionary(p => p.Key, p => (p.Value is int ? "i:" : p.Value is float ? "f:" : "s:") + Convert.ToString(p.Value, inv));
			File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(saved, new System.Text.Json.JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
		/// <summary>
		/// Each SetInt, SetFloat or SetString here rewrites the file at once, and so do DeleteKey
		/// and DeleteAll, whereas Unity keeps changes in memory until Save is called or the
		/// application quits.
		/// </summary>
		static void Set(string key, object v) { values[key] = v; Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}
}
