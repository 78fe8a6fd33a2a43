/*
 * Item rows keyed by ID in uniformItem, read by GetRef, which logs an unknown ID and returns null;
 * RewardStruct pairs an item with a count.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefUniformItem : RefBase
{
	public static Dictionary<int, RefUniformItem> uniformItem = new Dictionary<int, RefUniformItem>();

	public int ID;		//道具ID

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetInt("ID");
	}

	public static RefUniformItem GetRef(int _id)
	{
		RefUniformItem _ref = null;

		if (false == uniformItem.TryGetValue(_id, out _ref))
		{
			Debug.LogError("道具表不存在这个ID : " + _id);
		}

		return _ref;
	}
}

public struct RewardStruct
{
	/// <summary>
	/// Can be null, since GetRef returns null for an unknown ID.
	/// </summary>
	public RefUniformItem item;
	public int count;

	public RewardStruct(RefUniformItem _item, int _count)
	{
		item = _item;
		count = _count;
	}
}
