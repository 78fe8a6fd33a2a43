// Stand-in for the Unity engine (UnityEngine): the Android Java bridge classes. There is no Unity here, and no Java VM.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// No Java VM here, so every static field reads as default(T).
		public T GetStatic<T>(string fieldName)
		{
			return default(T);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
