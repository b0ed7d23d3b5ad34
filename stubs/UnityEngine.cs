// Stand-in for the Unity engine: what src/ and the start use, and a player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	namespace EventSystems { }

	namespace Events
	{
		public class UnityEvent
		{
			Action calls;

			public void AddListener(Action call) => calls += call;
			public void Invoke() => calls?.Invoke();
		}
	}

	namespace UI
	{
		public class Image : MonoBehaviour
		{
			public float fillAmount;
		}
	}

	namespace SceneManagement
	{
		public static class SceneManager
		{
			internal static AsyncOperation loading;

			public static AsyncOperation LoadSceneAsync(string sceneName) => loading = new() { progress = 0.9f };
		}
	}

	public class Object
	{
		public string name;
		internal bool kept, doomed, gone;

		public static implicit operator bool(Object obj) => obj != null && !obj.gone && (obj is not MonoBehaviour m || m.gameObject);
		/// <summary>
		/// Destroy only marks the object and only GameObjects leave at frame end, so a destroyed
		/// component stays and tests true, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object obj) => obj.doomed = true;
		public static void DontDestroyOnLoad(Object obj) => obj.kept = true;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new();
		internal List<MonoBehaviour> scripts = new();
		public string tag;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var script = new T { gameObject = this };
			scripts.Add(script);
			script.Call("Awake");
			return script;
		}

		public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
		/// <summary>
		/// A message no script handles is dropped silently, unlike Unity's default, which logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName, object value) => scripts.ForEach(s => s.Call(methodName, value));
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
		internal bool started;
		internal List<IEnumerator> routines = new();

		public void StartCoroutine(IEnumerator routine)
		{
			// Each yield waits one frame whatever it yields, unlike Unity, which honours yield
			// instructions such as WaitForSeconds.
			if (routine.MoveNext()) routines.Add(routine);
		}

		internal void Call(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public static class PlayerLoop
	{
		public static void Frame()
		{
			foreach (var script in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.scripts).ToList())
			{
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
				script.Call("Update");
				script.routines.RemoveAll(r => !r.MoveNext());
			}
			if (SceneManagement.SceneManager.loading?.allowSceneActivation == true)
			{
				SceneManagement.SceneManager.loading = null;
				GameObject.all.ForEach(g => g.doomed |= !g.kept);
			}
			Time.time += Time.deltaTime;
			GameObject.all.RemoveAll(g => g.gone = g.doomed);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : MonoBehaviour
	{
		float end;
		public AudioClip clip;

		public bool isPlaying => Time.time < end;
		public void Play() => end = Time.time + clip.length;
	}

	public class AsyncOperation
	{
		public float progress;
		public bool allowSceneActivation = true;
	}

	public class WaitForEndOfFrame { }

	public static class Time
	{
		public static float deltaTime = 1f / 60;
		internal static float time;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
