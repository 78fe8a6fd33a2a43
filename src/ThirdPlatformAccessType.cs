/// <summary>
/// A region value marks the start of its block: IsCurrentRegion counts the types numbered
/// strictly between it and region + 999 as that region's.
/// </summary>
public enum ThirdPlatformAccessType
{
	Local = 0,
	FacebookForAndroid = 1,
	WesternForIOS = 2,
	SuperSDKForAndroid = 3,
	CNMJCrystalForIOS = 4,
	CNMJCrystalForAOS = 5,
	CNMJCrystalForWinStore = 6,
	MJPHLForAndorid = 7,

	ru_RU_REGION = 1000,
	RUAppStoreForIOS = 1001,
	RUGoogleForAndroid = 1002,
	RUGoogleBBSForAndroid = 1003,
}
