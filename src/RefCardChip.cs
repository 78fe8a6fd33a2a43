/*
 * Holds card fragment rows in a static map by fragment id and offers two lookups, by fragment id
 * or by the card a fragment belongs to, plus localized name and description text.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class RefCardChip : RefBase
{
	public static Dictionary<int, RefCardChip> cardChip = new Dictionary<int, RefCardChip>();
	
	public int 		ID;				//碎片ID
	public string 	Name;			//碎片名字
	public string 	IconID;			//图标ID
	public int 		Quality;		//碎片品质
	public int 		CardID;			//对应精灵ID
	public int 		ChipCount;		//碎片数目
	public int 		CostGold;		//需要消耗金币	
	public int 		SoulStone;		//转魂石数量
	public string 	Description;	//描述
	
	public override string GetFirstKeyName()
	{
		return "ID";
	}
	
	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		
			
		ID = GetInt("ID");								//碎片ID
		Name = GetString("Name");						//碎片Name
		IconID = GetString("IconID");					//图标ID
		Quality = GetInt("Quality");					//碎片品质
		CardID = GetInt("CardID");						//对应精灵ID
		ChipCount = GetInt("ChipCount");				//碎片数目
		CostGold = GetInt("CostGold");					//需要消耗金币  
		SoulStone = GetInt("SoulStone");				//转魂石数量
		Description = GetString("Description");			//描述
	}
	
	/// <summary>
	/// Looks up by fragment id, the map key, and logs a miss.
	/// </summary>
	public static RefCardChip GetRefCardChip(int _id)
	{
		RefCardChip _ref = null;
		
		if( false == cardChip.TryGetValue(_id, out _ref) )
		{
			Debug.LogError("卡牌碎片表不存在这个ID ： " + _id);
		}
		
		return _ref;
	}

	/// <summary>
	/// Looks up by CardID with a linear scan over all rows. Returns the first match the enumeration
	/// yields, or null without a log when nothing matches.
	/// </summary>
	public static RefCardChip GetRef(int _cardId)
	{
		foreach (RefCardChip _ref in cardChip.Values)
		{
			if (_ref.CardID == _cardId)
			{
				return _ref;
			}
		}
		return null;
	}
	
	public string GetName()
	{
		return RefLanguage.GetLang(this.Name);
	}
	
	/// <summary>
	/// The localized description is used as a format string with ChipCount as its first argument,
	/// so {0} in the text shows the fragment count.
	/// </summary>
	public string GetDescription()
	{
		return string.Format(RefLanguage.GetLang(Description), ChipCount);
    }
}
