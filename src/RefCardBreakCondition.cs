/*
 * Holds card break rows: the break types, the required quality, and paired item id and count lists
 * for a break and for three reset levels, kept in a static map by CardBreakID. The cost helpers
 * walk one item list, resolve each id through RefUniformItem and pair it with the count at the
 * same position, producing RewardStruct entries.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class RefCardBreakCondition : RefBase 
{
	/// <summary>
	/// Keyed by CardBreakID; GetRef reads it and logs any id it cannot find.
	/// </summary>
	public static Dictionary<int, RefCardBreakCondition> cardBreakConditions = new Dictionary<int, RefCardBreakCondition>();
	
	public int 				CardBreakID;					//突破ID
	public List<int>		BreakTypeID;					//突破时使用的突破物种类，1对应1星
	public CardQuality_NewType		NeedCardQuality;			//需求卡牌品质 
	public List<int>		CostItemList; 					//突破时使用的材料id列表， 前4个为本命碎片，后4个为当前卡牌
	public List<int>		CostCountList;					//突破时使用的材料个数列表，前4个为本命碎片数量，后4个为当前卡牌数量
	public List<int>		ReBreakCostItemList;			//重置时使用的对应的id列表
	public List<int>		ReBreakCostCountList;			//重置时使用材料的个数
	public List<int>		HighReBreakCostItemList;		//高级重置时使用的对应的id列表
	public List<int>		HighCostCountList;				//高级重置时使用材料的个数
	public List<int>		ExtremeReBreakCostItemList;		//极限重置时使用的对应的id列表
	public List<int>		ExtremeCostCountList;			//极限重置时使用材料的个数
	public override string GetFirstKeyName() 
	{
		return "CardBreakID";
	}
	
	public override void LoadByLine(Dictionary<string, string> _value, int _line) 
	{
		base.LoadByLine(_value, _line);
		
		CardBreakID = GetInt("CardBreakID");								
		BreakTypeID = GetList<int>("BreakTypeID", typeof(int));				
		NeedCardQuality = (CardQuality_NewType)GetEnum("NeedCardQuality", typeof(CardQuality_NewType));		
		CostItemList = GetList<int>("CostItemList", typeof(int));			
		CostCountList = GetList<int>("CostCountList", typeof(int));			
		ReBreakCostItemList = GetList<int>("ReBreakCostItemList", typeof(int));		
		ReBreakCostCountList = GetList<int>("ReBreakCostCountList", typeof(int));	
		HighReBreakCostItemList = GetList<int>("HighReBreakCostItemList", typeof(int));
		HighCostCountList = GetList<int>("HighCostCountList", typeof(int));			
		ExtremeReBreakCostItemList = GetList<int>("ExtremeReBreakCostItemList", typeof(int));
		ExtremeCostCountList = GetList<int>("ExtremeCostCountList", typeof(int));
	}
	
	public static RefCardBreakCondition GetRef(int _id)
	{
		RefCardBreakCondition _ref = null;
		
		if( false == cardBreakConditions.TryGetValue(_id, out _ref) )
		{
			Debug.LogError("卡牌觉醒突破条件表不存在这个ID : "+_id);
		}
		
		return _ref;
	}
	
	/// <summary>
	/// Items and counts are matched by position, so CostCountList must be at least as long as
	/// CostItemList. An id with no RefUniformItem row is skipped without shifting the pairing. For
	/// example, if the second of three ids has no row, the result holds items one and three with
	/// counts one and three.
	/// </summary>
	public List<RewardStruct> GetBreakCostItems()
	{
		List<RewardStruct> allCost = new List<RewardStruct>();
		for (int i = 0;i < CostItemList.Count;i++)
		{
			RefUniformItem costItem = RefUniformItem.GetRef(CostItemList[i]);
			if (null == costItem)
			{
				continue;
			}
			
			allCost.Add(new RewardStruct(costItem, CostCountList[i]));
		}
		return allCost;
	}
	
	/// <summary>
	/// The reset type picks which item list and count list are paired, using the same position rule
	/// as GetBreakCostItems. A type other than Normal, Advance or Extreme gives an empty list.
	/// </summary>
	public List<RewardStruct> GetReBreakCostItems(CardRebreakType _type)
	{
		List<RewardStruct> allCost = new List<RewardStruct>();
		switch (_type) 
		{
		case CardRebreakType.Normal:
		{
			// Each branch indexes its count list with the same i as its item list, so the two
			// lists of a pair must line up entry for entry.
			for (int i = 0;i < ReBreakCostItemList.Count;i++)
			{
				RefUniformItem costItem = RefUniformItem.GetRef(ReBreakCostItemList[i]);
				if (null == costItem)
				{
					continue;
				}
				
				allCost.Add(new RewardStruct(costItem, ReBreakCostCountList[i]));
			}
		}
			break;
		case CardRebreakType.Advance:
		{
			for (int i = 0;i < HighReBreakCostItemList.Count;i++)
			{
				RefUniformItem costItem = RefUniformItem.GetRef(HighReBreakCostItemList[i]);
				if (null == costItem)
				{
					continue;
				}
				
				allCost.Add(new RewardStruct(costItem, HighCostCountList[i]));
			}
		}
			break;
		case CardRebreakType.Extreme:
		{
			for (int i = 0;i < ExtremeReBreakCostItemList.Count;i++)
			{
				RefUniformItem costItem = RefUniformItem.GetRef(ExtremeReBreakCostItemList[i]);
				if (null == costItem)
				{
					continue;
				}
				
				allCost.Add(new RewardStruct(costItem, ExtremeCostCountList[i]));
			}
		}
			break;
		}
		return allCost;
	}
}
