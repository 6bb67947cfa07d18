// Stand-in for Unity's cameras, renderers, sprites, materials, particles, audio and the Animator.
// Nothing is drawn or heard: each holds its state, and audio reports what it plays. The Animator
// runs the clips a view names (a start condition, a length and timed events that call methods).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main {
			get { return Engine.AllObjects(false).Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		/// <summary>A plain pinhole projection onto the fixed screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float z = local.z == 0 ? 1e-4f : local.z;
			return new Vector3(Screen.width / 2f + local.x * f / z, Screen.height / 2f + local.y * f / z, local.z);
		}
	}

	public class Canvas : Behaviour { }

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	public class Renderer : Component
	{
		[SerializeField] internal bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder;
		public Material[] sharedMaterials = new Material[0];
		/// <summary>
		/// Both materials and material hand back the shared materials themselves, unlike Unity,
		/// which gives this renderer its own copies on first access.
		/// </summary>
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
		public Material material {
			get { if (sharedMaterials.Length == 0) sharedMaterials = new[] { new Material() }; return sharedMaterials[0]; }
			set { sharedMaterials = new[] { value }; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= positions.Length) Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { return colors.TryGetValue(property, out var c) ? c : Color.white; }
		public void SetColor(string property, Color value) { colors[property] = value; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { public Texture2D texture; }
	public class Shader : Object { }

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public float emissionRate = 10f;
		public bool playOnAwake = true;
		bool playing;
		Particle[] particles = new Particle[0];
		public bool isPlaying { get { return playing; } }
		public int particleCount { get { return particles.Length; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { particles = new Particle[0]; }
		public int GetParticles(Particle[] into)
		{
			int n = Math.Min(into.Length, particles.Length);
			Array.Copy(particles, into, n);
			return n;
		}
		public void SetParticles(Particle[] from, int size) { particles = from.Take(size).ToArray(); }
		public struct Particle
		{
			public Vector3 position;
			public Vector3 velocity;
			public float size;
			public Color32 color;
		}
	}
	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class AudioClip : Object
	{
		internal string path;
		/// <summary>
		/// Always 0 here, where Unity gives the clip's length in seconds.
		/// </summary>
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		bool playing;
		public bool isPlaying { get { return playing; } }
		internal override void Changed()
		{
			if (enabled && owner.activeInHierarchy && playOnAwake && clip != null && !playing) Play();
		}
		public void Play()
		{
			playing = true;
			Engine.Report("sound: " + name + " plays " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : ""));
		}
		public void Stop() { if (playing) Engine.Report("sound: " + name + " stops"); playing = false; }
		public void Pause() { if (playing) Engine.Report("sound: " + name + " pauses"); playing = false; }
		public void PlayOneShot(AudioClip c) { Engine.Report("sound: " + name + " plays " + (c == null ? "nothing" : c.name)); }
		/// <summary>
		/// volumeScale is ignored.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
	}

	/// <summary>One clip of an Animator: plays when its condition becomes true ("" is the entry clip
	/// played on enable; "Param=3", "Flag=true" or a trigger name), and calls its events' methods on
	/// the object's scripts at their times, as Unity's animation events do.</summary>
	[Serializable]
	public class AnimatorClip
	{
		public string when = "";
		public float length;
		public bool loop;
		public AnimatorEvent[] events = new AnimatorEvent[0];
	}
	[Serializable]
	public class AnimatorEvent
	{
		public float t;
		public string fn;
		public object arg;
	}

	public class Animator : Behaviour
	{
		public AnimatorClip[] clips = new AnimatorClip[0];
		public float speed = 1f;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		AnimatorClip current;
		float clipTime;

		internal override void Changed()
		{
			if (enabled && owner.activeInHierarchy) Play(clips.FirstOrDefault(c => string.IsNullOrEmpty(c.when)));
			else current = null;
		}

		void Play(AnimatorClip clip) { current = clip; clipTime = 0f; if (clip != null) Fire(-1f, 0f); }

		void Set(string name, object value)
		{
			parameters[name] = value;
			if (!enabled || owner == null || !owner.activeInHierarchy) return;
			foreach (var c in clips) {
				if (string.IsNullOrEmpty(c.when)) continue;
				var parts = c.when.Split('=');
				if (parts[0].Trim() != name) continue;
				bool match = parts.Length == 1 ? (value is bool b ? b : true) : string.Equals(Convert.ToString(value).ToLowerInvariant(), parts[1].Trim().ToLowerInvariant());
				if (match) { Play(c); return; }
			}
		}
		public void SetInteger(string name, int value) { Set(name, value); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetBool(string name, bool value) { Set(name, value); }
		public void SetTrigger(string name) { Set(name, true); }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
		public void Play(string clipWhen) { Play(clips.FirstOrDefault(c => c.when == clipWhen)); }

		void Fire(float from, float to)
		{
			foreach (var e in current.events.Where(e => e.t > from && e.t <= to).ToArray()) {
				foreach (var c in owner.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed)
						Engine.CallMessage(c, e.fn, e.arg == null ? new object[0] : new[] { e.arg });
				if (current == null || destroyed) return;
			}
		}

		void Advance(float dt)
		{
			if (current == null) return;
			var clip = current;
			float from = clipTime;
			clipTime += dt * speed;
			Fire(from, clipTime);
			if (current == clip && clip.loop && clip.length > 0 && clipTime >= clip.length) { clipTime -= clip.length; Fire(-1f, clipTime); }
		}

		internal static void AdvanceAll(float dt)
		{
			foreach (var a in Engine.AllObjects(false).SelectMany(g => g.components.OfType<Animator>()).ToArray())
				if (a.enabled && !a.destroyed && a.owner.activeInHierarchy) a.Advance(dt);
		}
	}
}
