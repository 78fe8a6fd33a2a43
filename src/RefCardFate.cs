/*
 * Card-fate rows keyed by ID in cardFate; GetCardFate logs an unknown ID and returns null, so
 * callers must check.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCardFate : RefBase
{
	public static Dictionary<int, RefCardFate> cardFate = new Dictionary<int, RefCardFate>();

	public int			ID;				//内丹ID
	public List<int>	NeedEquipID;	//需要的装备ID

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetInt("ID");
		// An empty cell gives an empty list; one unparsable entry empties it and logs the line.
		NeedEquipID = GetList<int>("NeedEquipID", typeof(int));
	}

	public static RefCardFate GetCardFate(int _id)
	{
		RefCardFate _ref = null;

		if (false == cardFate.TryGetValue(_id, out _ref))
		{
			Debug.LogError("内丹表不存在这个ID : " + _id);
		}

		return _ref;
	}
}
