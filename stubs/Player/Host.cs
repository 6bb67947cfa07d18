// The host's part of the start (what the device and Unity's player do around the game): load the
// scene view, run frames, deliver typed input and print the screen as text. The tests drive the
// game through the same commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
	readonly TextWriter output;
	public bool Quit { get { return Engine.QuitRequested; } }

	public Host(TextWriter output) { this.output = output; }

	/// <summary>Starts the program: a fresh engine, the scene loaded, the first frames run.</summary>
	public void Start()
	{
		Engine.Reset();
		DialogManager.Reset();
		// The game's static balance event outlives its objects; a new start in the same process (the tests) begins with it empty, as a new process does.
		Game.SaveData.Coin.OnCurrencyBalanceChanged = delegate (int coin) { };
		AdColony.Reset();
		Engine.LoadScene("Scene");
		Engine.RunFrames(2);
		Print("start");
	}

	/// <summary>Runs one typed command and prints the screen.</summary>
	public void Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		var parts = line.Split(new[] { ' ' }, 2);
		string rest = parts.Length > 1 ? parts[1].Trim() : "";
		try {
			switch (parts[0]) {
			case "tap": Tap(rest); Engine.RunFrames(6); break;
			case "type": {
				var p = rest.Split(new[] { ' ' }, 2);
				var field = Object(p[0]).GetComponent<InputField>();
				if (field == null) throw new ArgumentException(p[0] + " is not an input field");
				field.text = p.Length > 1 ? p[1] : "";
				field.onEndEdit.Invoke();
				Engine.RunFrames(1);
				break;
			}
			case "down": Pointer(rest, true); break;
			case "move": Pointer(rest, null); break;
			case "up": Pointer(rest, false); break;
			case "drag": {
				var n = Numbers(rest, 4);
				Input.SetPointer(n[0], n[1], true); Engine.RunFrames(1);
				for (int i = 1; i <= 20; i++) { Input.SetPointer(n[0] + (n[2] - n[0]) * i / 20f, n[1] + (n[3] - n[1]) * i / 20f, null); Engine.RunFrames(1); }
				Input.SetPointer(n[2], n[3], false); Engine.RunFrames(2);
				break;
			}
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Engine.RunFrames(2); break;
			case "pause": Engine.Broadcast("OnApplicationPause", true); Engine.RunFrames(1); break;
			case "resume": Engine.Broadcast("OnApplicationPause", false); Engine.RunFrames(1); break;
			case "answer": DialogManager.Instance.Answer(rest.StartsWith("y", StringComparison.OrdinalIgnoreCase)); Engine.RunFrames(1); break;
			case "wait": Engine.RunSeconds(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "quit": Engine.Broadcast("OnApplicationQuit"); Application.Quit(); break;
			default: throw new ArgumentException("unknown command: " + parts[0] + " (tap, type, down, move, up, drag, key, pause, resume, answer, wait, quit)");
			}
		} catch (ArgumentException e) {
			output.WriteLine("! " + e.Message);
		}
		Print(line);
	}

	static float[] Numbers(string s, int count)
	{
		var n = s.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		if (n.Length != count) throw new ArgumentException("expected " + count + " numbers");
		return n;
	}

	static void Pointer(string rest, bool? pressed)
	{
		var n = Numbers(rest, 2);
		Input.SetPointer(n[0], n[1], pressed);
		Engine.RunFrames(pressed == false ? 2 : 1);
	}

	/// <summary>The active object at that path (from a root object, as GameObject.Find takes it).</summary>
	public static GameObject Object(string path)
	{
		var go = GameObject.Find(path.StartsWith("/") ? path : "/" + path);
		if (go == null) throw new ArgumentException("no active object at " + path);
		return go;
	}

	/// <summary>A click on the object: the first object from it upward that handles clicks gets them.</summary>
	public static void Tap(string path)
	{
		var target = Object(path);
		for (var t = target.transform; t != null; t = t.parent) {
			var handlers = t.GetComponents<IPointerClickHandler>();
			var button = t.GetComponent<Button>();
			if (handlers.Length == 0 && button == null) continue;
			var group = t.GetComponentsInParents<CanvasGroup>();
			if (group.Any(g => !g.interactable)) return;
			if (button != null && button.enabled && button.interactable) button.onClick.Invoke();
			foreach (var h in handlers)
				if (!(h is Behaviour b) || b.enabled)
					try { h.OnPointerClick(new PointerEventData { pointerPress = t.gameObject }); }
					catch (Exception e) { Debug.LogException(e); }
			return;
		}
		throw new ArgumentException(path + " does not take a tap");
	}

	void Print(string command)
	{
		output.Write(Screen());
		output.Flush();
	}

	/// <summary>What happened since the last print, then the active canvases and the battle's wrestlers.</summary>
	public static string Screen()
	{
		var sb = new StringBuilder();
		foreach (var r in Engine.DrainReports()) sb.Append("* ").AppendLine(r);
		foreach (var canvas in UnityEngine.Object.FindObjectsOfType<Canvas>()) {
			var root = canvas.transform;
			if (root.parent != null && root.parent.GetComponentsInParents<Canvas>().Any()) continue;
			sb.Append("[").Append(PathOf(root)).AppendLine("]");
			Describe(root, root, sb);
		}
		foreach (var w in UnityEngine.Object.FindObjectsOfType<Game.Battle.Wrestlers.Wrestler>()) {
			var p = w.transform.position;
			sb.AppendFormat(CultureInfo.InvariantCulture, "wrestler {0} ({1}) HP {2} at ({3:F1}, {4:F1}, {5:F1})", w.name, w.Character == null ? "?" : w.Character.Id.ToString(), w.GetHp(), p.x, p.y, p.z);
			if (w is Game.Battle.Wrestlers.Player pl && pl.Speed != null) sb.Append(" speed ").Append(pl.Speed.GetType().Name);
			if (w.transform.FindChild("Chair") != null) sb.Append(" holds Chair");
			sb.AppendLine();
		}
		return sb.ToString();
	}

	static void Describe(Transform t, Transform root, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		string rel = t == root ? "." : PathOf(t).Substring(PathOf(root).Length + 1);
		var text = t.GetComponent<Text>();
		if (text != null && text.enabled && text.text.Length > 0 && t.GetComponent<InputField>() == null)
			sb.Append("  ").Append(rel).Append(": \"").Append(text.text.Replace("\n", "\\n")).AppendLine("\"");
		var input = t.GetComponent<InputField>();
		if (input != null) sb.Append("  ").Append(rel).Append(" <input> \"").Append(input.text).AppendLine("\"");
		var image = t.GetComponent<Image>();
		if (image != null && image.enabled && image.sprite != null)
			sb.Append("  ").Append(rel).Append(" [").Append(image.sprite.texture != null && !image.sprite.name.StartsWith(image.sprite.texture.name) ? image.sprite.texture.name + ":" : "").Append(image.sprite.name).AppendLine("]");
		foreach (Transform child in t) Describe(child, root, sb);
	}

	public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}

static class TransformExtensions
{
	public static T[] GetComponentsInParents<T>(this Transform t)
	{
		var list = new System.Collections.Generic.List<T>();
		for (var x = t; x != null; x = x.parent) list.AddRange(x.GetComponents<T>());
		return list.ToArray();
	}
}
