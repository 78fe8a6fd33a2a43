using System.Collections.Generic;

/// <summary>
/// The game's texts, one column per language, and the windows where a notice with that id shows.
/// </summary>
public class RefLanguage : RefBase
{
	public static Dictionary<string, RefLanguage> language = new Dictionary<string, RefLanguage>();

	public string ID;
	public string zhCN;
	public string enUS;
	public string ruRU;
	public List<MessageWindowType> Windows;

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetString("ID");
		zhCN = GetString("zhCN");
		enUS = GetString("enUS");
		ruRU = GetString("ruRU");
		Windows = GetList<MessageWindowType>("Windows", typeof(MessageWindowType));
	}

	/// <summary>
	/// The text in the current language, or the id itself when no row has it.
	/// </summary>
	public static string GetLang(string _id)
	{
		RefLanguage lang;
		if (_id == null || !language.TryGetValue(_id, out lang))
		{
			return _id;
		}
		return GetLanguage(lang);
	}

	public static string GetLang(string _id, params object[] _obj)
	{
		return string.Format(GetLang(_id), _obj);
	}

	public static string GetLanguage(RefLanguage _lang)
	{
		switch (PluginSingleton<GameMessage>.Instance.CurLanguage)
		{
			case Language.enUS:
				return _lang.enUS;
			case Language.ruRU:
				return _lang.ruRU;
			default:
				return _lang.zhCN;
		}
	}
}
