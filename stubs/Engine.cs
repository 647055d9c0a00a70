// Stand-in for the Unity engine's scene: objects, components, transforms, messages, coroutines and
// the frame loop, with only the members that the game's scripts call. No rendering, physics or
// asset loading. Engine is the stand-in's own entry: the host loads a scene and steps frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			var found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Components of active objects, in an array of the type asked for.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(Alive(a), Alive(b));
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		static Object Alive(Object o)
		{
			return ReferenceEquals(o, null) || o.dead ? null : o;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			// Every object gets a RectTransform, so that UI objects find theirs.
			Attach(new RectTransform());
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			Attach(component);
			Engine.Fill(component);
			if (activeInHierarchy && !Engine.loading)
			{
				Engine.Wake(component);
			}
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;

			var tree = Subtree();
			var before = tree.Select(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			if (Engine.loading) return;

			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == before[i]) continue;
				foreach (var component in tree[i].components.ToList())
				{
					if (value) Engine.Wake(component);
					else Engine.Sleep(component);
				}
			}
		}

		internal List<GameObject> Subtree()
		{
			var tree = new List<GameObject> { this };
			foreach (var child in transform.children)
			{
				tree.AddRange(child.gameObject.Subtree());
			}
			return tree;
		}

		/// <summary>
		/// Calls the method on each component that has it; a string argument is converted to the
		/// method's parameter type.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			var received = false;
			foreach (var component in components.ToList())
			{
				received |= Engine.Call(component, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool awoken, enabledCalled, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Position and rotation relative to the parent; scale is always one.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		/// <summary>
		/// Keeps the local position and rotation.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(string methodName)
		{
			var method = GetType().GetMethod(methodName, Engine.Flags);
			Engine.StartRoutine(this, methodName, (IEnumerator)method.Invoke(this, null));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, null, routine);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Delayed(methodName, time));
		}

		IEnumerator Delayed(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Game time: each frame adds deltaTime, which is the frame's length times timeScale.
	/// </summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message.ToString());
		}

		public static void LogError(object message)
		{
			Engine.Print("Error: " + message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// The bundle id; the player settings give it, here the host sets it.
		/// </summary>
		public static string identifier = "";

		public static void OpenURL(string url)
		{
			Engine.Print("Open URL: " + url);
		}

		public static void Quit()
		{
			Engine.Print("Application quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The stand-in's own loop, in place of the engine's player: loads a scene, runs frames and
	/// keeps what the stand-ins printed.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool loading;
		static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Everything the stand-ins printed since the scene was loaded.</summary>
		public static List<string> Output = new List<string>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>
		/// Drops the old scene, reads PlayerPrefs afresh, builds the new scene, then sends Awake and
		/// OnEnable to the components of its active objects, as a scene load does.
		/// </summary>
		public static void Load(Action build)
		{
			foreach (var g in objects.ToList())
			{
				Kill(g);
			}
			routines.Clear();
			destroyQueue.Clear();
			Output.Clear();
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.Reload();

			loading = true;
			build();
			loading = false;

			foreach (var g in objects.ToList())
			{
				foreach (var component in g.components.ToList())
				{
					if (g.activeInHierarchy) Wake(component);
				}
			}
		}

		public static void Print(string line)
		{
			Output.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate, Update, the due coroutines and Invokes, then the
		/// Destroys.
		/// </summary>
		public static void Step()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (var component in Live())
			{
				if (component.started || !Alive(component)) continue;
				component.started = true;
				Call(component, "Start");
			}
			foreach (var message in new[] { "FixedUpdate", "Update" })
			{
				foreach (var component in Live())
				{
					if (Alive(component)) Call(component, message);
				}
			}
			foreach (var routine in routines.ToList())
			{
				if (!routines.Contains(routine) || routine.frame == frame || Time.time < routine.resumeAt) continue;
				if (!Alive(routine.owner)) routines.Remove(routine);
				else Advance(routine);
			}
			foreach (var obj in destroyQueue.ToList())
			{
				var g = obj as GameObject;
				if (g == null) continue;
				if (g.transform.parent != null) g.transform.SetParent(null);
				Kill(g);
			}
			destroyQueue.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
			{
				Step();
			}
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Alive(Component component)
		{
			return !component.dead && component.gameObject.activeInHierarchy;
		}

		static void Kill(GameObject g)
		{
			foreach (var tree in g.Subtree())
			{
				foreach (var component in tree.components)
				{
					if (!tree.dead) Sleep(component);
					component.dead = true;
				}
				tree.dead = true;
				objects.Remove(tree);
			}
		}

		internal static void Wake(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				Call(component, "Awake");
			}
			if (!component.enabledCalled)
			{
				component.enabledCalled = true;
				Call(component, "OnEnable");
			}
		}

		internal static void Sleep(Component component)
		{
			if (!component.enabledCalled) return;
			component.enabledCalled = false;
			Call(component, "OnDisable");
			routines.RemoveAll(r => r.owner == component);
		}

		/// <summary>
		/// Sends one message; what it throws is logged as an error, as the engine does.
		/// </summary>
		internal static bool Call(Component target, string name, object arg = null)
		{
			var method = Method(target.GetType(), name, arg == null ? 0 : 1);
			if (method == null) return false;

			var args = arg == null ? null : new[] { Convert(arg, method.GetParameters()[0].ParameterType) };
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		static object Convert(object arg, Type type)
		{
			return arg is string && type != typeof(string) ? System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) : arg;
		}

		static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = type.FullName + "." + name + "/" + parameters;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (var t = type; method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[key] = method;
			}
			return method;
		}

		/// <summary>
		/// Serialization as a scene gives it: null public strings, arrays, Lists and
		/// [Serializable] classes get an empty value.
		/// </summary>
		internal static void Fill(Component component)
		{
			foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var type = field.FieldType;
				if (field.IsNotSerialized || field.GetValue(component) != null) continue;

				if (type == typeof(string)) field.SetValue(component, "");
				else if (type.IsArray) field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
				else if ((type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
					|| (type.IsClass && (type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(type)))
				{
					field.SetValue(component, Activator.CreateInstance(type));
				}
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			var routine = new Routine { owner = owner, name = name, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			// Anything but WaitForSeconds resumes on the next frame.
			var wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame;
			routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds - 0.0001f;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}
	}
}
