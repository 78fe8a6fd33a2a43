/*
 * Model rows keyed by ID in model, read by GetModel, which logs an unknown ID and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class RefModel : RefBase
{
	public static Dictionary<int, RefModel> model = new Dictionary<int, RefModel>();

	public int		ID;			//模型ID
	public string	IconID;		//图标ID

	public override string GetFirstKeyName()
	{
		return "ID";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);

		ID = GetInt("ID");
		// An empty cell gives an empty string, never null.
		IconID = GetString("IconID");
	}

	public static RefModel GetModel(int _id)
	{
		RefModel _ref = null;

		if (false == model.TryGetValue(_id, out _ref))
		{
			Debug.LogError("模型表不存在这个ID : " + _id);
		}

		return _ref;
	}
}
