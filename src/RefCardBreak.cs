/*
 * Holds break type rows, each a list of break value thresholds, in a static map by BreakTypeID,
 * and maps a break value to a quality through those thresholds.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class RefCardBreak : RefBase
{
	public static Dictionary<int, RefCardBreak> cardBreaks = new Dictionary<int, RefCardBreak>();
	
	public int				BreakTypeID;					//觉醒突破ID
	public List<int>		QualityValue;					//转职所需的对应的突破值 
	
	public override string GetFirstKeyName() 
	{
		return "BreakTypeID";
	}
	
	public override void LoadByLine(Dictionary<string, string> _value, int _line) 
	{
		base.LoadByLine(_value, _line);
		
		BreakTypeID		= GetInt("BreakTypeID");	
		QualityValue	= GetList<int>("QualityValue", typeof(int));		
	}
	
	public static RefCardBreak GetRef(int _id)
	{
		RefCardBreak _ref = null;
		
		if( false == cardBreaks.TryGetValue(_id, out _ref) )
		{
			Debug.LogError("卡牌觉醒突破表不存在这个ID: "+_id);
		}
		
		return _ref;
	}
	
	/// <summary>
	/// Finds the first i where QualityValue[i] &lt; _proValue &lt;= QualityValue[i+1] and returns
	/// quality i + 1. With thresholds 0, 10 and 30, a value of 15 gives 2 and 5 gives 1. A value
	/// outside every interval, such as 0 or 40, also gives 1.
	/// </summary>
	public CardQuality_Type GetQuality(int _proValue)
	{
		int index = 0;
		for (int i = 0; i < QualityValue.Count - 1; i++)
		{
			if (_proValue > QualityValue[i] && _proValue <= QualityValue[i+1])
			{
				index = i;
				break;
			}
		}
		
		return (CardQuality_Type)(index + 1);
	}
}
