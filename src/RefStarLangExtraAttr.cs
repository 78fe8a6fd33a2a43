/*
 * Star-lighting extra attributes keyed by their own ID; a card's rows are found by CardID, not by
 * key.
 */
using System.Collections.Generic;

public class RefStarLangExtraAttr : RefBase
{
	public static Dictionary<int, RefStarLangExtraAttr> extraAttr = new Dictionary<int, RefStarLangExtraAttr>();

	public int					ID;
	public int					CardID;				//卡牌ID
	public List<LightenType>	AddType;			//点亮后增加的类型
	public int					ConvergenceSkillID;	//合体技能ID
	public int					LightenLevel;		//点亮所需星级

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetInt("ID");
		CardID = GetInt("CardID");
		// Entries parse by name or number, so "NewSkill" and "1" both give LightenType.NewSkill.
		AddType = GetList<LightenType>("AddType", typeof(LightenType));
		ConvergenceSkillID = GetInt("ConvergenceSkillID");
		LightenLevel = GetInt("LightenLevel");
	}

	/// <summary>
	/// The card's extra attributes, in table order.
	/// </summary>
	public static List<RefStarLangExtraAttr> GetAllExtraAttr(RefCard _card)
	{
		List<RefStarLangExtraAttr> result = new List<RefStarLangExtraAttr>();
		// Scans every row on each call; no card index is kept.
		foreach (RefStarLangExtraAttr attr in extraAttr.Values)
		{
			// _card must not be null; a card with no rows gets an empty list.
			if (attr.CardID == _card.ID)
			{
				result.Add(attr);
			}
		}
		return result;
	}
}
