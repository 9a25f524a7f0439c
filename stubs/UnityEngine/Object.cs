/*
 * Stand-in for the game engine, which can't run here: objects in a scene with their components,
 * coroutines, and the frame loop and scene loads that a host (example/) drives through Engine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// False for null and for what has been destroyed, as the scripts' if(!temp) expects.
		/// </summary>
		public static implicit operator bool(Object obj) {
			return obj is not null && !obj.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			((GameObject)obj).Keep();
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject obj in Engine.objects)
				foreach (Component component in obj.components)
					if (component is T match && match)
						found.Add(match);
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components)
				if (component is T match && match)
					return match;
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component component in components)
				if (component.GetType().Name == type && component)
					return component;
			return null;
		}

		/// <summary>
		/// Calls the method, whatever its access, on each script of this object; a method that
		/// returns IEnumerator runs as a coroutine.
		/// </summary>
		public void SendMessage(string method) {
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour && behaviour)
					Engine.Call(behaviour, method);
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(obj => obj.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(obj => obj.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(obj => obj.tag == tag).ToArray();
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
				if (component != transform)
					copy.components.Add(component.Clone(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Keep() {
			kept = true;
			foreach (Transform child in transform.children)
				child.gameObject.Keep();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		internal virtual Component Clone(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>
	/// The position is kept as an offset from the parent, so moving a panel moves its buttons.
	/// Rotation is only counted; it turns nothing.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Rotate(float x, float y, float z) {
			eulerAngles += new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Runs the coroutine at once up to its first yield.
		/// </summary>
		public void StartCoroutine(string methodName) {
			Engine.Call(this, methodName);
		}

		/// <summary>
		/// Stops this script's coroutines of that method, however they were started.
		/// </summary>
		public void StopCoroutine(string methodName) {
			Engine.Stop(this, methodName);
		}

		internal override Component Clone(GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.Clone(owner);
			copy.started = false;
			return copy;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's side of the stand-in: scenes registered by name in build order, loads, and the
	/// frame: Start for scripts not yet started, Update for all, coroutines stepped, destroys
	/// done, a pending load done.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<string> scenes = new List<string>();
		static List<System.Action> builders = new List<System.Action>();
		static List<Routine> routines = new List<Routine>();
		static double clock;
		internal static string pending;
		internal static int loadedLevel = -1;
		public static string scene;
		public static bool quit;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double at;
		}

		public static void Register(string name, System.Action build) {
			scenes.Add(name);
			builders.Add(build);
		}

		/// <summary>
		/// Takes the object and its children out of the scene, to serve as a prefab.
		/// </summary>
		public static GameObject Prefab(GameObject obj) {
			objects.Remove(obj);
			foreach (Transform child in obj.transform.children)
				Prefab(child.gameObject);
			return obj;
		}

		/// <summary>
		/// Empties the scene, kept objects too, for a fresh start.
		/// </summary>
		public static void Reset() {
			foreach (GameObject obj in objects.ToArray())
				Remove(obj);
			routines.Clear();
			doomed.Clear();
			pending = null;
			quit = false;
		}

		public static bool Load(string name) {
			int index = scenes.IndexOf(name);
			if (index < 0) {
				System.Console.WriteLine("error: scene " + name + " is not registered");
				return false;
			}
			foreach (GameObject obj in objects.ToArray())
				if (!obj.kept)
					Remove(obj);
			loadedLevel = index;
			scene = name;
			System.Console.WriteLine("scene " + name);
			builders[index]();
			return true;
		}

		public static void Frame() {
			clock += Time.deltaTime;
			Input.Step();
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started && behaviour) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && behaviour)
					Call(behaviour, "Update");
			foreach (Routine routine in routines.ToArray()) {
				if (!routine.owner)
					routines.Remove(routine);
				else if (clock >= routine.at - 1e-6 && !Advance(routine))
					routines.Remove(routine);
			}
			foreach (Object obj in doomed.ToArray()) {
				if (obj is GameObject gone)
					Remove(gone);
				else if (obj is Component part) {
					part.destroyed = true;
					part.gameObject.components.Remove(part);
				}
			}
			doomed.Clear();
			if (pending != null) {
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		internal static void Call(MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (info != null && info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator body) {
				Routine routine = new Routine { owner = behaviour, body = body, method = method };
				if (Advance(routine))
					routines.Add(routine);
			}
		}

		internal static void Stop(MonoBehaviour behaviour, string method) {
			routines.RemoveAll(routine => routine.owner == behaviour && routine.method == method);
		}

		static bool Advance(Routine routine) {
			if (!routine.body.MoveNext())
				return false;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.at = clock + (wait != null ? wait.seconds : 0);
			return true;
		}

		static void Remove(GameObject obj) {
			obj.destroyed = true;
			objects.Remove(obj);
			foreach (Component component in obj.components)
				component.destroyed = true;
			foreach (Transform child in obj.transform.children.ToArray())
				Remove(child.gameObject);
			if (obj.transform.parent)
				obj.transform.parent.children.Remove(obj.transform);
		}
	}
}
