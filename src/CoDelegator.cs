using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours, on one object kept across scenes.
/// </summary>
public class CoDelegator : MonoBehaviour
{
	private static CoDelegator _instance;

	public static Coroutine Coroutine(IEnumerator _routine)
	{
		if (_instance == null)
		{
			GameObject go = new GameObject("CoDelegator");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<CoDelegator>();
		}
		return _instance.StartCoroutine(_routine);
	}
}
