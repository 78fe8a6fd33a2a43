/*
 * A ScriptableObject holding an app key and a string array, loaded lazily from a Resources asset
 * named GoogleSettings. If that asset is absent, an in-memory instance is created instead. The
 * AppKey and Stus properties read and write through Instance, so every GoogleSetting object shares
 * the same values.
 */
using UnityEngine;

public class GoogleSetting : ScriptableObject 
{
	private const string settingsAssetName = "GoogleSettings";

	private const string settingsPath = "Aries/Resources";

	private const string settingsAssetExtension = ".asset";

	private static GoogleSetting instance;

	[SerializeField]
	string[] stus;

	[SerializeField]
	string app_key = string.Empty;

	public static GoogleSetting Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load(settingsAssetName) as GoogleSetting;
				if (instance == null)
				{
					// If not found, autocreate the asset object.
					instance = CreateInstance<GoogleSetting>();
				}
			}
			return instance;
		}
	}

	public string AppKey
	{
		get
		{
			return Instance.app_key;
		}
		set
		{
			// Assignment and DirtyEditor happen only when the value actually changes.
			if ( Instance.app_key != value ) 
			{
				Instance.app_key = value;
				DirtyEditor();
			}
		}

	}

	public string[] Stus 
	{
		get 
		{
			return Instance.stus;
		}
		set 
		{
			// This compares array references, not contents, so assigning a different array with
			// equal elements still counts as a change.
			if ( Instance.stus != value ) 
			{
				Instance.stus = value;
				DirtyEditor();
			}
		}
	}

	static void DirtyEditor() 
	{
	}
}
