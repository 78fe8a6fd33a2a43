/*
 * Rune-link rows keyed by ID in cardRune; GetRef logs an unknown ID and hands back null.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefCardRune : RefBase
{
	public static Dictionary<int, RefCardRune> cardRune = new Dictionary<int, RefCardRune>();

	public int			ID;			//连接符图ID
	public List<int>	RuneList;	//符文ID列表

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetInt("ID");
		// The cell "3,7" gives [3, 7], keeping cell order; a bad entry leaves the list empty.
		RuneList = GetList<int>("RuneList", typeof(int));
	}

	public static RefCardRune GetRef(int _id)
	{
		RefCardRune _ref = null;

		if (false == cardRune.TryGetValue(_id, out _ref))
		{
			Debug.LogError("连接符图表不存在这个ID : " + _id);
		}

		return _ref;
	}
}
