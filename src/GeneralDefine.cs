public class GeneralDefine : PluginSingleton<GeneralDefine>
{
	public int HeroMaxLevel = 100;

	// Seconds to wait for the WeRec SDK before asking again.
	public float InitWeRecTime = 3f;
}
