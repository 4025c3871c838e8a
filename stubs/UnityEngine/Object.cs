// Plain stand-in for the Unity engine, not the engine: Object, GameObject and the component base
// classes, with only the members that this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Copies the object with its children and its scripts' fields; a reference that leads inside
		// the original leads to the copy's own part.
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here; Unity can also clone a component, copying its
			// whole object.
			GameObject copy = Clone((GameObject)original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform)
					continue;
				for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
				{
					if (type == typeof(MonoBehaviour))
						continue;
					// Every field is copied here, private ones included, while Unity copies only
					// serialized fields and leaves the rest at their defaults.
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(pair.Key);
						Object inside = value as Object;
						if (inside != null && map.ContainsKey(inside))
							value = map[inside];
						field.SetValue(pair.Value, value);
					}
				}
			}
			foreach (Object part in map.Values)
				if (part is MonoBehaviour)
					((MonoBehaviour)part).Wake();
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component component in original.components)
				if (!(component is Transform))
					map[component] = copy.Attach(component.GetType());
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		public static void Destroy(Object obj, float t)
		{
			Host.Destroy((GameObject)obj, Time.time + t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Attach(typeof(Transform));
			Host.scene.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			// Scripts get no OnEnable or OnDisable call here when the object is switched, as they
			// do in Unity, and a child stays findable under an inactive parent.
			active = value;
		}

		internal Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component AddComponent(Type type)
		{
			Component component = Attach(type);
			if (component is MonoBehaviour)
				((MonoBehaviour)component).Wake();
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		// Calls the method on each script of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component takes is ignored here; Unity by default logs an error
			// for it.
			foreach (Component component in components.ToArray())
				component.Call(methodName, value == null ? new object[0] : new object[] { value });
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.scene)
				if (go.active && go.name == name)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An unknown tag gives an empty result here, unlike Unity, which throws for a tag that
			// is not defined.
			return Host.scene.FindAll(go => go.active && go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Calls one of the script's own messages (Start, Update, OnTriggerEnter...) where it has it.
		internal void Call(string method, params object[] args)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (gameObject.activeSelf)
					Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal bool Runs { get { return enabled && gameObject.activeSelf; } }

		internal void Wake()
		{
			Call("Awake");
			if (Runs)
				Call("OnEnable");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		// Stops every coroutine that this script started under that name.
		public void StopCoroutine(string methodName)
		{
			Host.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
