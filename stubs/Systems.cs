// Stand-in for the Unity engine: time, screen, input set by the host, saved settings, logging, and
// the parts with no engine behind them here (cameras, renderers, particles, audio, assets).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>0 freezes game time, timers and motion.</summary>
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 600;
	}

	public enum KeyCode { None, Escape, C, X, Z }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it; positions are in pixels from the bottom left, as in Unity.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), releasing = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();
		static int nextFinger;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		/// <summary>The host maps no virtual buttons.</summary>
		public static bool GetButtonDown(string buttonName) => false;
		/// <summary>Defaults to a phone lying flat, screen up.</summary>
		public static Vector3 acceleration { get; set; } = new Vector3(0, 0, -1);
		public static Touch[] touches => touchList.ToArray();

		// Host side.
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		/// <summary>The key is down for this frame and up on the next.</summary>
		public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); releasing.Add(key); }
		public static int BeginTouch(Vector2 position)
		{
			touchList.Add(new Touch { fingerId = nextFinger, position = position, phase = TouchPhase.Began });
			return nextFinger++;
		}
		public static void MoveTouch(int fingerId, Vector2 position)
		{
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			if (i >= 0) touchList[i] = new Touch { fingerId = fingerId, position = position, phase = TouchPhase.Moved };
		}
		public static void EndTouch(int fingerId)
		{
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			if (i >= 0) touchList[i] = new Touch { fingerId = fingerId, position = touchList[i].position, phase = TouchPhase.Ended };
		}

		internal static void EndFrame()
		{
			up.Clear();
			foreach (KeyCode k in releasing) { held.Remove(k); up.Add(k); }
			releasing.Clear();
			down.Clear();
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
			{
				Touch t = touchList[i];
				if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) t.phase = TouchPhase.Stationary;
				touchList[i] = t;
			}
		}
	}

	/// <summary>Kept in the file that the host names, one "key value" a line, so they survive a restart; in memory when none is named.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file;

		/// <summary>Host side: naming a file loads the values kept in it; SetInt and DeleteAll write them back.</summary>
		public static string File
		{
			get => file;
			set
			{
				file = value;
				ints.Clear();
				if (file == null || !System.IO.File.Exists(file)) return;
				foreach (string[] w in System.IO.File.ReadAllLines(file).Select(l => l.Split(' ')).Where(w => w.Length == 2))
					if (int.TryParse(w[1], out int v)) ints[w[0]] = v;
			}
		}

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; Write(); }
		public static void DeleteAll() { ints.Clear(); Write(); }
		static void Write()
		{
			if (file != null) System.IO.File.WriteAllLines(file, ints.Select(p => p.Key + " " + p.Value));
		}
		public static IEnumerable<KeyValuePair<string, int>> All => ints.OrderBy(p => p.Key);
	}

	/// <summary>Log lines go to standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main => Engine.LiveComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera" && c.gameObject.activeInHierarchy);

		/// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float z = Math.Abs(local.z) < 1e-4f ? 1e-4f : local.z;
			return new Vector3(Screen.width / 2f + local.x / z * f, Screen.height / 2f + local.y / z * f, local.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;
		internal float size = 1f, lifetime = 1f;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public MainModule main => new MainModule(this);

		/// <summary>Writes through to its particle system, as in Unity.</summary>
		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public float startSize { get => system.size; set => system.size = value; }
			public float startLifetime { get => system.lifetime; set => system.lifetime = value; }
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>No sound is made.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}
}
