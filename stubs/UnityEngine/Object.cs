// Plain stand-in for the Unity engine: objects, components and scripts, with only what src/, the
// example and the tests use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal virtual bool destroyed => false;

		/// <summary>False for null and for a destroyed object, as `if (this.waypoint && ...)` reads it.</summary>
		public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.destroyed;

		public static void Destroy(Object obj) => Destroy(obj, 0f);

		/// <summary>The GameObject leaves the scene at the end of the frame when the earliest delay asked for ends.</summary>
		public static void Destroy(Object obj, float t)
		{
			GameObject gameObject = (GameObject)obj;
			double at = Engine.time + t;
			if (gameObject.destroyAt == null || at < gameObject.destroyAt)
			{
				gameObject.destroyAt = at;
			}
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal bool active = true;
		internal bool gone;
		internal bool kept;
		internal double? destroyAt;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal override bool destroyed => this.gone;
		public bool activeSelf => this.active;
		public Transform transform => (Transform)this.components[0];
		public GameObject gameObject => this;

		/// <summary>On an active object a script is sent Awake, then OnEnable, at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			if (this.active && component is MonoBehaviour script)
			{
				script.Enable();
			}
			return component;
		}

		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (value == this.active)
			{
				return;
			}
			this.active = value;
			foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToArray())
			{
				if (value)
				{
					script.Enable();
				}
				else
				{
					script.Send("OnDisable");
				}
			}
		}

		internal void SendAll(string message, params object[] args)
		{
			foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToArray())
			{
				script.Send(message, args);
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool destroyed => this.gameObject.gone;
		public Transform transform => this.gameObject.transform;
		public T GetComponent<T>() => this.gameObject.GetComponent<T>();
	}

	/// <summary>Messages (Awake, Start, Update, OnTriggerEnter, ...) are found by name, private or public.</summary>
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		internal void Send(string message, params object[] args)
		{
			MethodInfo method = this.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal void Enable()
		{
			if (!this.awoken)
			{
				this.awoken = true;
				this.Send("Awake");
			}
			this.Send("OnEnable");
		}

		/// <summary>Runs the IEnumerator method up to its first yield now, and on from there each frame.</summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Coroutine routine = new Engine.Coroutine { owner = this, name = methodName, body = (IEnumerator)method.Invoke(this, null) };
			Engine.coroutines.Add(routine);
			Engine.Step(routine);
		}

		public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>position is the parent's position plus localPosition; rotation is the object's own.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition;
			set => this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position;
		}

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => this.parentTransform;
			set
			{
				Vector3 world = this.position;
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
				this.position = world;
			}
		}

		public Vector3 right => this.TransformDirection(new Vector3(1f, 0f, 0f));

		public Transform GetChild(int index) => this.children[index];

		public Vector3 TransformDirection(Vector3 direction) => this.rotation * direction;

		/// <summary>Degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => this.rotation = this.rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		/// <summary>Along the object's own axes.</summary>
		public void Translate(float x, float y, float z) => this.position = this.position + this.TransformDirection(new Vector3(x, y, z));
	}
}
