using UnityEngine;

/// <summary>
/// Settings kept on the device, through the engine's PlayerPrefs.
/// </summary>
public static class LocalSave
{
	public static string GetString(string _key)
	{
		return PlayerPrefs.GetString(_key);
	}

	public static void SetString(string _key, string _value)
	{
		PlayerPrefs.SetString(_key, _value);
	}
}
