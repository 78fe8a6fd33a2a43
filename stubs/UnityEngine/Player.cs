// Stand-in for the Unity engine (UnityEngine): Screen, Time, Application, SystemInfo, PlayerPrefs and the player's frame loop. There is no Unity here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime;
	}

	public static class Application
	{
		// Set by Quit: the stand-in only records the request.
		public static bool QuitRequested;

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
		}

		public static void Quit()
		{
			QuitRequested = true;
		}
	}

	public static class SystemInfo
	{
		// Lowercase hex SHA-1 of /etc/machine-id, or of the machine name when that file is missing;
		// worked out once, since it cannot change while the program runs.
		public static readonly string deviceUniqueIdentifier = Convert.ToHexStringLower(SHA1.HashData(
			File.Exists("/etc/machine-id")
				? File.ReadAllBytes("/etc/machine-id")
				: Encoding.UTF8.GetBytes(Environment.MachineName)));
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static string GetString(string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}
	}

	// The frame loop that the Unity player runs; here a caller drives it one frame at a time.
	public static class StandInPlayer
	{
		// Frames begun so far; a yield waits at least until a later frame.
		internal static int frameCount;

		public static void RunFrame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			List<GameObject> objects = new List<GameObject>(GameObject.all);

			foreach (MonoBehaviour behaviour in Behaviours(objects, true))
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours(objects, true))
			{
				if (behaviour.started)
					Call(behaviour, "Update");
			}
			foreach (MonoBehaviour behaviour in Behaviours(objects, false))
			{
				foreach (CoroutineState state in behaviour.coroutines.ToArray())
				{
					if (state.Ready() && !state.Step())
						behaviour.coroutines.Remove(state);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours(objects, true))
				Call(behaviour, "OnRenderObject");

			Time.time += deltaTime;
		}

		private static List<MonoBehaviour> Behaviours(List<GameObject> objects, bool activeOnly)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (activeOnly && !go.activeSelf)
					continue;
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour behaviour)
						found.Add(behaviour);
				}
			}
			return found;
		}

		// Calls Awake once, when the behaviour's object is active.
		internal static void Wake(MonoBehaviour behaviour)
		{
			if (behaviour != null && !behaviour.awoken && behaviour.gameObject.activeSelf)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
		}

		// Calls a parameterless instance method by name, public or not, declared on the class or a base.
		internal static void Call(object target, string methodName)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(target, null);
					return;
				}
			}
		}
	}
}
