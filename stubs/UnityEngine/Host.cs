// Plain stand-in for the Unity engine, not the engine: the player loop that runs a scene's frames
// (Host), time, level loading, saved progress, randomness, the log and the Java bridge, with only
// the members that this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLevel;
		static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
		static HashSet<object> overlaps = new HashSet<object>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static int frame;

		// Tells Application.LoadLevel how to build the named scene.
		public static void Register(string level, Action build)
		{
			levels[level] = build;
		}

		// Takes an object and its children out of the scene, as a prefab is kept apart from it.
		public static GameObject Prefab(GameObject prefab)
		{
			scene.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
			return prefab;
		}

		public static void Load(string level)
		{
			foreach (GameObject go in scene.ToArray())
				Remove(go);
			overlaps.Clear();
			levels[level]();
		}

		// Plays that many seconds of frames, at 30 a second.
		public static void Play(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 30); i++)
				Frame();
		}

		// One frame; input, such as a touch, is passed on after Start and before Update.
		public static void Frame(Action input = null)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				foreach (Component component in go.components)
					if (component is MonoBehaviour)
						scripts.Add((MonoBehaviour)component);
			foreach (MonoBehaviour script in scripts)
				if (script.Runs && !script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			if (input != null)
				input();
			foreach (MonoBehaviour script in scripts)
				if (script.Runs)
					script.Call("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
				if (coroutines.Contains(coroutine) && coroutine.resumeAt <= Time.time && coroutine.frame < frame)
					Step(coroutine);
			Triggers();
			foreach (KeyValuePair<GameObject, float> due in new List<KeyValuePair<GameObject, float>>(destroys))
				if (due.Value <= Time.time)
					Remove(due.Key);
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
			Time.time += Time.deltaTime;
			frame++;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine coroutine = new Coroutine();
			coroutine.owner = owner;
			coroutine.routine = routine;
			coroutine.name = name;
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			coroutine.frame = frame;
		}

		internal static void Destroy(GameObject go, float at)
		{
			float earlier;
			if (!destroys.TryGetValue(go, out earlier) || at < earlier)
				destroys[go] = at;
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children)
				Remove(child.gameObject);
			foreach (Component component in go.components)
			{
				if (component is MonoBehaviour && ((MonoBehaviour)component).Runs)
					component.Call("OnDisable");
				component.Call("OnDestroy");
			}
			coroutines.RemoveAll(c => c.owner.gameObject == go);
			destroys.Remove(go);
			scene.Remove(go);
		}

		internal static List<SphereCollider> Colliders()
		{
			List<SphereCollider> colliders = new List<SphereCollider>();
			foreach (GameObject go in scene)
				if (go.activeSelf && go.GetComponent<SphereCollider>() != null)
					colliders.Add(go.GetComponent<SphereCollider>());
			return colliders;
		}

		// OnTriggerEnter on both sides, once, when two colliders start to overlap and one is a trigger.
		static void Triggers()
		{
			List<SphereCollider> colliders = Colliders();
			HashSet<object> now = new HashSet<object>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					object pair = Tuple.Create(a, b);
					now.Add(pair);
					if (overlaps.Contains(pair))
						continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			overlaps = now;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float time { get; internal set; }

		public static float deltaTime { get { return timeScale / 30; } }
	}

	public enum RuntimePlatform
	{
		Android,
		WindowsEditor
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// The scene is swapped at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
		}
	}

	// Kept as key=value lines in a plain text file in the working folder.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 point;
				do
					point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (point.magnitude > 1);
				return point;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Reaches the class of that full name in stubs/, method by method, as the JNI bridge reaches Java.
	public class AndroidJavaObject
	{
		protected Type type;
		object target;

		internal AndroidJavaObject(object target)
		{
			this.target = target;
			if (target != null)
				type = target.GetType();
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		protected object Invoke(string methodName, object[] args)
		{
			object result = type.GetMethod(methodName).Invoke(target, args);
			return result == null || result.GetType().IsPrimitive || result is string ? result : new AndroidJavaObject(result);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}
	}
}
