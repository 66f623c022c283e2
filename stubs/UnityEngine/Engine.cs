// A stand-in for the Unity engine: the frame loop, time, input, the application and its files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	// HOST: plays the engine's loop over the objects of the one scene.
	public static class EngineLoop
	{
		const float Epsilon = 1e-4f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<Object, float> destroyAt = new Dictionary<Object, float>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wakeAt, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		internal static int frameCount;
		static float time;

		public static void Frame(float deltaTime = 0.02f)
		{
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			time += Time.deltaTime;
			// Awake and Start both wait for the next Frame here, whereas Unity calls Awake as soon
			// as an active object is made or instantiated.
			foreach (var b in Running(false)) if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in Running(true)) if (!b.started) { b.started = true; Call(b, "Start"); }
			// FixedUpdate runs exactly once a frame with that frame's deltaTime here, whereas
			// Unity runs it on its own fixed step, zero or several times a frame.
			Phase("FixedUpdate");
			Phase("Update");
			foreach (var c in coroutines.ToArray())
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.frame < frameCount && time + Epsilon >= c.wakeAt) { coroutines.Remove(c); Step(c.owner, c.routine); }
			Phase("LateUpdate");
			foreach (var due in destroyAt.Where(d => time + Epsilon >= d.Value).Select(d => d.Key).ToArray())
			{
				destroyAt.Remove(due);
				Remove(due);
			}
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = 0; i < Math.Round(seconds / deltaTime); i++) Frame(deltaTime);
		}

		public static void Clear()
		{
			foreach (var g in objects.ToArray()) g.destroyed = true;
			objects.Clear();
			destroyAt.Clear();
			coroutines.Clear();
			time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Clear();
			Application.loadedLevel = 0;
		}

		static IEnumerable<MonoBehaviour> Running(bool enabledOnly) => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
			.OfType<MonoBehaviour>().Where(b => !enabledOnly || b.enabled).ToArray();

		static void Phase(string message)
		{
			// Checked again at each call, since an earlier call may turn an object off.
			foreach (var b in Running(true))
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
		}

		internal static void Call(MonoBehaviour b, string message, object value = null)
		{
			var method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == message);
			if (method == null) return;
			try { method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{message}: {e.InnerException.Message}"); }
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0), frameCount));
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj && !destroyAt.ContainsKey(obj)) destroyAt[obj] = time + t;
		}

		static void Remove(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform) Remove(child.gameObject);
				g.transform.Detach();
				objects.Remove(g);
				foreach (var c in g.components) c.destroyed = true;
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, int> buttons = new Dictionary<string, int>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);
		public static bool GetButton(string buttonName) => buttons.ContainsKey(buttonName);
		public static bool GetButtonDown(string buttonName) => buttons.TryGetValue(buttonName, out var frame) && frame == EngineLoop.frameCount;
		public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());

		// HOST: the keyboard; a press counts as down in the next frame only.
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void SetKey(KeyCode key, bool down) => SetButton(key.ToString(), down);
		public static void SetButton(string buttonName, bool down)
		{
			if (!down) buttons.Remove(buttonName);
			else if (!buttons.ContainsKey(buttonName)) buttons[buttonName] = EngineLoop.frameCount + 1;
		}
		internal static void Clear() { axes.Clear(); buttons.Clear(); }
	}

	public static class Application
	{
		static string dataPath;
		public static int loadedLevel { get; internal set; }
		public static string persistentDataPath
		{
			get => dataPath ??= Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin")).FullName;
			set => dataPath = value;
		}

		// There are no scene files: loading one only records and prints it.
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Console.WriteLine($"LoadLevel {index}");
		}
		public static void Quit() => Console.WriteLine("Quit");
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
		/// <summary>
		/// Public properties are written too, since System.Text.Json serializes them by default,
		/// whereas Unity's JsonUtility writes fields only.
		/// </summary>
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);
		public static T FromJson<T>(string json)
		{
			try { return JsonSerializer.Deserialize<T>(json, fields); }
			catch (JsonException e) { throw new ArgumentException(e.Message); }
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
