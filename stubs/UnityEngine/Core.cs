// Stand-in for the Unity engine (UnityEngine): Debug, Object, Component, MonoBehaviour, ScriptableObject, attributes, yield instructions and Vector3. There is no Unity here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2
	}

	public class Object
	{
		public string name { get; set; }
		public HideFlags hideFlags { get; set; }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null)
				return GameObject.CopyOf(go);
			// A component is copied alone and still points at the original's gameObject; Unity
			// copies the whole GameObject instead.
			return (Object)original.MemberwiseClone();
		}

		// No scenes here, so nothing is ever unloaded.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		internal Object CloneFields()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Called on a field-by-field copy made by Instantiate, before it is attached.
		internal virtual void OnCopied()
		{
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
		internal List<CoroutineState> coroutines = new List<CoroutineState>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine handle = new Coroutine();
			CoroutineState state = new CoroutineState { routine = routine, handle = handle };
			if (state.Step())
				coroutines.Add(state);
			return handle;
		}

		internal override void OnCopied()
		{
			awoken = false;
			started = false;
			coroutines = new List<CoroutineState>();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Activator.CreateInstance(typeof(T), true);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
	}

	// A running coroutine: its routine and what it is waiting for.
	internal class CoroutineState
	{
		public IEnumerator routine;
		public Coroutine handle;
		public int yieldFrame;
		public float resumeTime;

		// Runs the routine to its next yield; false when it has finished.
		public bool Step()
		{
			if (!routine.MoveNext())
				return false;
			yieldFrame = StandInPlayer.frameCount;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeTime = wait != null ? Time.time + wait.seconds : Time.time;
			return true;
		}

		public bool Ready()
		{
			return StandInPlayer.frameCount > yieldFrame && Time.time >= resumeTime;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				// Only an exact zero gives zero here; Unity also returns zero below about 1e-5.
				if (m == 0f)
					return new Vector3(0f, 0f, 0f);
				return new Vector3(x / m, y / m, z / m);
			}
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}
	}
}
