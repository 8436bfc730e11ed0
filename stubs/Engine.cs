// Stand-in for the Unity engine's object model and frame loop (UnityEngine.Object, Component,
// Behaviour, MonoBehaviour, GameObject, Transform), written from the scripts' calls. Engine is the
// host's side: the scene list, loading a scene and running a frame. No renderer, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add((Time.time + t, obj));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			// Runs the routine to its first yield at once, then the frame loop steps it once per
			// frame whatever it yields, unlike Unity, where a yielded WaitForSeconds holds it that
			// long.
			if (routine.MoveNext())
				Engine.coroutines.Add((this, routine));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}

		// Calls a message by name, public or not, as the engine does; false when the script has none.
		internal bool Send(string name, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			return true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			// Only sets the flag; unlike Unity, no OnEnable or OnDisable is sent.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no script takes is silently dropped, unlike Unity's default, which
			// logs an error.
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				script.Send(methodName, value);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	// World positions; moving an object moves its children with it. Forward is +Z.
	public class Transform : Component
	{
		Vector3 _position;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Num.Quaternion rotation = Num.Quaternion.Identity;

		public Vector3 position
		{
			get { return _position; }
			set { foreach (Transform child in children) child.position += value - _position; _position = value; }
		}

		public Transform parent
		{
			get { return _parent; }
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Vector3 up { get { return TransformDirection(Vector3.up); } }

		public void Rotate(Vector3 eulers)
		{
			Rotate(eulers.x, eulers.y, eulers.z);
		}

		public void Rotate(float x, float y, float z)
		{
			const float radians = MathF.PI / 180;
			// Children keep their positions and rotations, unlike Unity, where they turn with the
			// parent.
			rotation *= Num.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 f = (worldPosition - position).normalized;
			rotation = Num.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(f.x, f.z), -MathF.Asin(f.y), 0);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return Num.Vector3.Transform(direction, rotation);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Num.Vector3.Transform(point - position, Num.Quaternion.Inverse(rotation));
		}
	}

	// The host's side of the engine: the scene list, a scene load and the frame loop.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string[] scenes = new string[0];
		public static Action<int> build;
		public static float frameTime = 0.02f;
		public static RenderTexture screen;
		internal static readonly List<(float due, Object target)> destroys = new List<(float, Object)>();
		internal static readonly List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static int pending = -1;

		// Clears the scene and builds scene index from the list.
		public static void Load(int index)
		{
			objects.ForEach(g => g.destroyed = true);
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			pending = -1;
			Application.loadedLevel = index;
			build(index);
		}

		static bool Live(MonoBehaviour script)
		{
			return script.enabled && !script.gameObject.destroyed && script.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Running()
		{
			return objects.ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(Live).ToList();
		}

		// Runs one frame; true when it ended in a scene load.
		public static bool Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> fresh = Running().Where(s => !s.started).ToList();
			// Awake goes only to enabled scripts here; Unity also awakens a disabled script on an
			// active object.
			foreach (MonoBehaviour script in fresh.Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Send("Awake");
			}
			foreach (MonoBehaviour script in fresh)
			{
				script.started = true;
				script.Send("Start");
			}
			foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
				foreach (MonoBehaviour script in Running())
					if (script.started && Live(script))
						script.Send(message);
			screen = new RenderTexture();
			foreach (MonoBehaviour script in Running())
			{
				RenderTexture destination = new RenderTexture();
				if (script.Send("OnRenderImage", screen, destination))
					screen = destination;
			}
			foreach (var c in coroutines.ToList())
				if (c.owner.gameObject.destroyed || !c.routine.MoveNext())
					coroutines.Remove(c);
			foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				if (!call.owner.gameObject.destroyed)
					call.owner.Send(call.method);
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Remove((GameObject)d.target);
			}
			Input.key = null;
			if (pending < 0)
				return false;
			Load(pending);
			return true;
		}

		// The scripts destroy whole objects only; children go with them.
		static void Remove(GameObject g)
		{
			g.destroyed = true;
			foreach (Transform child in g.transform.children.ToList())
				Remove(child.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
		}
	}
}
