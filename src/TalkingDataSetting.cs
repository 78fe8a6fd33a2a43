using UnityEngine;

public class TalkingDataSetting : ScriptableObject
{
	private const string settingsAssetName = "TalkingDataSettings";

	private static TalkingDataSetting instance;

	[SerializeField]
	string app_id = string.Empty;

	/// <summary>
	/// Loaded lazily from Resources. If absent, an empty instance is created and cached in memory
	/// only, so AppId is empty.
	/// </summary>
	public static TalkingDataSetting Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load(settingsAssetName) as TalkingDataSetting;
				if (instance == null)
				{
					instance = CreateInstance<TalkingDataSetting>();
				}
			}
			return instance;
		}
	}

	public string AppId
	{
		get
		{
			return Instance.app_id;
		}
	}
}
