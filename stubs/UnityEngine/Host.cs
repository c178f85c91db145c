// Stand-in for Unity's engine (UnityEngine): Host does the engine's part of a frame (it exists only in
// this stand-in), with Time, coroutines and their waits, Application, Input and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The frame loop that Unity runs; the example and the tests drive it.</summary>
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public object wait;
			public double resumeAt;
			public int frame;
			public bool done;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static int frame;

		/// <summary>The live objects of the open scene (not destroyed, not prefabs).</summary>
		internal static IEnumerable<GameObject> Scene()
		{
			return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.asset).ToArray();
		}

		/// <summary>Takes an object and its children out of the scene, as a prefab asset: Instantiate copies
		/// it into the scene, and nothing runs on the original.</summary>
		public static void Prefab(GameObject go) { go.asset = true; }

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			Application.Advance(frame);
			foreach (MonoBehaviour b in Behaviours(false))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			Physics.Simulate();
			foreach (MonoBehaviour b in Behaviours(true))
				Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
			{
				if (r.done || r.frame == frame)
					continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					r.done = true;
				else if (r.wait is WaitForSeconds ? Time.now >= r.resumeAt - 1e-4 : !(r.wait is AsyncOperation op) || op.isDone)
					Advance(r);
			}
			routines.RemoveAll(r => r.done);
			foreach (MonoBehaviour b in Behaviours(true))
				Call(b, "LateUpdate", null);
			foreach (GameObject g in Scene())
				if (g.activeInHierarchy && g.GetComponent<Renderer>() != null)
					CallAll(g, "OnWillRenderObject", null);
			FlushDestroys();
			Input.keys.Clear();
		}

		/// <summary>Runs frames of 0.02 s for the given time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
				Step(0.02f);
		}

		/// <summary>Empties the scene and resets time, settings, PlayerPrefs and input.</summary>
		public static void Clear()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			Physics.touching.Clear();
			frame = 0;
			Time.now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			PlayerPrefs.DeleteAll();
			Input.keys.Clear();
			Application.Reset();
			QualitySettings.SetQualityLevel(0);
			RenderSettings.fogColor = Color.white;
			RenderSettings.fogDensity = 0f;
			Screen.width = 1920;
			Screen.height = 1080;
			SystemInfo.Reset();
		}

		/// <summary>Makes Input.GetKeyDown(key) true for the next frame.</summary>
		public static void PressKey(string key) { Input.keys.Add(key); }

		static List<MonoBehaviour> Behaviours(bool started)
		{
			return Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled && b.started == started).ToList();
		}

		internal static MethodInfo Method(Type type, string name)
		{
			return Methods(type, name).FirstOrDefault();
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls the named method, whatever its access, as Unity calls event methods and messages;
		/// an exception is logged and the frame goes on. Returns whether there was such a method.</summary>
		internal static bool Call(MonoBehaviour target, string name, object arg)
		{
			MethodInfo[] found = Methods(target.GetType(), name);
			foreach (MethodInfo m in found)
			{
				if (target.destroyed)
					break;
				try
				{
					object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
					if (result is IEnumerator e)
						StartRoutine(target, e);
				}
				catch (TargetInvocationException ex)
				{
					Debug.LogError(target.GetType().Name + "." + name + ": " + ex.InnerException);
				}
			}
			return found.Length > 0;
		}

		/// <summary>Calls the named method on every MonoBehaviour of the object; returns whether any had it.</summary>
		internal static bool CallAll(GameObject g, string name, object arg)
		{
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				received |= Call(b, name, arg);
			return received;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name = null)
		{
			var r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Advance(r);
		}

		/// <summary>Ends the owner's routines that were started by the given method name.</summary>
		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines)
				if (r.owner == owner && r.name == name)
					r.done = true;
		}

		static void Advance(Routine r)
		{
			r.frame = frame;
			try
			{
				r.done = !r.body.MoveNext();
			}
			catch (Exception ex)
			{
				r.done = true;
				Debug.LogError(r.owner.GetType().Name + " coroutine: " + ex);
			}
			r.wait = r.done ? null : r.body.Current;
			if (r.wait is WaitForSeconds w)
				r.resumeAt = Time.now + w.seconds;
		}

		static void FlushDestroys()
		{
			while (true)
			{
				var due = destroys.Where(d => d.Value <= Time.now + 1e-4).ToList();
				if (due.Count == 0)
					return;
				destroys.RemoveAll(due.Contains);
				foreach (KeyValuePair<Object, double> d in due)
				{
					if (d.Key is GameObject g)
						DestroyObject(g);
					else if (d.Key is Component c && !c.destroyed)
					{
						c.destroyed = true;
						c.gameObject.components.Remove(c);
					}
				}
			}
		}

		static void DestroyObject(GameObject g)
		{
			if (g.destroyed)
				return;
			g.transform.SetParentRaw(null);
			foreach (GameObject o in objects.Where(o => !o.destroyed && o.transform.root == g.transform).ToArray())
			{
				o.destroyed = true;
				foreach (Component c in o.components)
					c.destroyed = true;
			}
			objects.RemoveAll(o => o.destroyed);
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public class YieldInstruction { }

	/// <summary>Waits scaled time, so a pause (timeScale 0) holds it.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A level load; done on the frame after it was asked for.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		internal int frame;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	/// <summary>No scenes exist here: loads are only recorded.</summary>
	public static class Application
	{
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel(string name) { loadedLevelName = name; }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation { level = index, frame = Host.frame };
			loads.Add(op);
			return op;
		}

		internal static void Advance(int frame)
		{
			foreach (AsyncOperation op in loads.Where(o => o.frame < frame).ToArray())
			{
				op.isDone = true;
				loadedLevel = op.level;
				loads.Remove(op);
			}
		}

		internal static void Reset()
		{
			loads.Clear();
			loadedLevel = 0;
			loadedLevelName = null;
		}
	}

	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string>();
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
