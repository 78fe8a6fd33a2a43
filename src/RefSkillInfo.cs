/*
 * Skill rows keyed by ID in skillInfo; Name and Description hold language ids, turned into text
 * through RefLanguage.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefSkillInfo : RefBase
{
	public static Dictionary<int, RefSkillInfo> skillInfo = new Dictionary<int, RefSkillInfo>();

	public int		ID;				//技能ID
	public string	Name;			//技能名字
	public string	IconId;			//图标ID
	public string	Description;	//描述，{0}为技能等级

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetInt("ID");
		Name = GetString("Name");
		IconId = GetString("IconId");
		Description = GetString("Description");
	}

	public static RefSkillInfo GetRefSkillInfo(int _id)
	{
		RefSkillInfo _ref = null;

		if (false == skillInfo.TryGetValue(_id, out _ref))
		{
			Debug.LogError("技能表不存在这个ID : " + _id);
		}

		return _ref;
	}

	public string GetSkillName()
	{
		// An id with no language row comes back unchanged.
		return RefLanguage.GetLang(Name);
	}

	public string GetSkillDesc(int _level)
	{
		// With text "Lv {0}" and level 3 this gives "Lv 3"; a placeholder above {0} throws
		// FormatException.
		return RefLanguage.GetLang(Description, _level);
	}
}
