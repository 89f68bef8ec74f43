// Plain stand-in for the Unity engine: the frame loop that the host calls, and the engine's static
// services (time, input, screen, levels, log, saved settings).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Not Unity's: the host's part. It builds GameObjects, then calls Frame once a frame.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time;
		private static int frameCount;
		private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal class Coroutine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		/// <summary>Start to scripts not yet started, trigger contacts, Update, coroutines, then due destroys.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Engine.time += deltaTime;
			Engine.frameCount++;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				script.Send("Start");
			}
			Engine.SendTriggers();
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
			{
				if (script.gameObject.active && !script.destroyed)
				{
					script.Send("Update");
				}
			}
			foreach (Coroutine routine in Engine.coroutines.ToArray())
			{
				if (routine.owner.destroyed)
				{
					Engine.coroutines.Remove(routine);
				}
				else if (Engine.coroutines.Contains(routine) && Engine.time >= routine.resumeAt && Engine.frameCount > routine.frame)
				{
					Engine.Step(routine);
				}
			}
			foreach (GameObject gameObject in Engine.objects.Where(o => o.destroyAt <= Engine.time).ToArray())
			{
				Engine.Remove(gameObject);
			}
			Input.buttonUp = -1;
		}

		private static MonoBehaviour[] Scripts() => Engine.objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		internal static IEnumerable<Collider> Colliders() => Engine.objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>());

		/// <summary>OnTriggerEnter to the scripts of both objects when a collider starts to overlap a trigger.</summary>
		private static void SendTriggers()
		{
			Collider[] colliders = Engine.Colliders().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					float apart = System.Numerics.Vector3.Distance(a.transform.position.numerics, b.transform.position.numerics);
					if ((a.isTrigger || b.isTrigger) && apart < a.radius + b.radius && now.Add((a, b)) && !Engine.contacts.Contains((a, b)))
					{
						a.gameObject.SendAll("OnTriggerEnter", b);
						b.gameObject.SendAll("OnTriggerEnter", a);
					}
				}
			}
			Engine.contacts = now;
		}

		internal static void Step(Coroutine routine)
		{
			if (!routine.body.MoveNext())
			{
				Engine.coroutines.Remove(routine);
				return;
			}
			routine.resumeAt = Engine.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
			routine.frame = Engine.frameCount;
		}

		/// <summary>Takes the object and its children out of the scene; active ones are sent OnDisable.</summary>
		internal static void Remove(GameObject gameObject)
		{
			if (gameObject.gone)
			{
				return;
			}
			if (gameObject.active)
			{
				gameObject.SendAll("OnDisable");
			}
			gameObject.gone = true;
			Engine.objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Engine.Remove(child.gameObject);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static int buttonUp = -1;

		public static bool GetMouseButtonUp(int button) => button == Input.buttonUp;

		/// <summary>Not Unity's: the host releases the button for the next frame only.</summary>
		public static void ReleaseMouseButton(int button) => Input.buttonUp = button;
	}

	public enum ScreenOrientation
	{
		Unknown,
		LandscapeLeft
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	/// <summary>Scenes are not written, so a loaded level is empty but for the objects kept.</summary>
	public static class Application
	{
		public static string loadedLevelName;
		public static string openedURL;

		public static void LoadLevel(string name)
		{
			foreach (GameObject gameObject in Engine.objects.Where(o => !o.kept).ToArray())
			{
				Engine.Remove(gameObject);
			}
			Application.loadedLevelName = name;
		}

		/// <summary>Records and prints the address; it opens nothing.</summary>
		public static void OpenURL(string url)
		{
			Application.openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		/// <summary>Draws nothing: no renderer is rebuilt.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static float GetFloat(string key) => PlayerPrefs.floats.TryGetValue(key, out float value) ? value : 0f;

		public static void SetFloat(string key, float value) => PlayerPrefs.floats[key] = value;

		public static void DeleteKey(string key) => PlayerPrefs.floats.Remove(key);
	}

	/// <summary>Clips are names only: the host adds them, nothing is animated.</summary>
	public class Animation : Component
	{
		private readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		private string playing;

		public AnimationState this[string name] => this.clips.TryGetValue(name, out AnimationState state) ? state : null;

		public void AddClip(string name) => this.clips[name] = new AnimationState();

		public bool Play(string animation)
		{
			if (this.clips.ContainsKey(animation))
			{
				this.playing = animation;
			}
			return this.playing == animation;
		}

		public bool IsPlaying(string name) => this.playing == name;
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class SpriteRenderer : Component
	{
	}
}
