public enum Language
{
	zhCN,
	enUS,
	ruRU,
}

public enum MessageWindowType
{
	Wallpaper,
	SystemPrompt,
}

/// <summary>
/// The unit a number counts; its name starts the plural language ids, e.g. Crystal_Ru2.
/// </summary>
public enum PluralUnit
{
	None,
	Crystal,
}
