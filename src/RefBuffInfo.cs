/*
 * Holds one buff table row per instance, with a static map from buff id to row that GetRefBuffInfo
 * reads. LoadByLine copies each named column into a typed field, converting enum columns through
 * GetEnum and list columns through GetList. The three level helpers scale the level-one base
 * values linearly by their per-level steps, so a caller passes a level and gets the value for that
 * level.
 */
using System.Collections.Generic;
using UnityEngine;
using P31RestKit;

public  class  RefBuffInfo:RefBase
{
	/// <summary>
	/// Keyed by buff id; GetRefBuffInfo only reads it, and nothing in this class adds to it.
	/// </summary>
	public static Dictionary<int,RefBuffInfo> buffInfo = new Dictionary<int, RefBuffInfo>();
	
	public int 			BuffId;					//BufferID				
	public string		EffectName;				//负面特效名字
	public EffectPos	EffectPos;				//挂特效的位置
	public	int 		PerforParamOne;			//效果值参数，有变化量计算表则查表得到，没有则是数值
	public	int 		PerforParamTwo;			//下同。
	public	int 		PerforParamThree;		//下同。
	public	int 		DurationTime;			//持续时间,< 0 为无限
	public	int 		DurationTimeUp;			//持续时间成长值, 等级每增长 1，成长值相应增长
	public	int 		Interval;				//产生效果间隔时间
	public	int 		BuffLevel;				//Buff等级
	public	BuffType 	BuffType;				//Buff大类
	public EffectType 	EffectType;				//buff增益减益类型
	public MarkType 	MarkType;				//buff中的标记类型
	public int 			CoverageType;			//Buff覆盖策略类型
	public int 			CoverageValue;			//覆盖策略类型对应的值
	public int 			MaxLayers;				//覆盖策略类型组合叠加类对应的值
	public SourceType	SourceType;				//本次伤害的来源类型，伤害降低或增加时使用
	public int 			FixedValue;				//等级1时的固定值
	public int			FixedValueUp;			//每级增长的固定值
	public int			Proportion;				//等级1时 比例系数
	public int			ProportionUp;			//每级增长的比例系数
	public int			ExtraProportion;		//等级1时额外增加的比例系数
	public int			ExtraProportionUp;		//每级增加的额外比例系数
	public ElementType 	ElementType;        	//本次伤害的元素类型，对元素伤害降低或增加时使用
	public List<BuffType>	ImmuneList;			//免疫本类buff列表 
	public List<MarkType>	ImmuneMarkList;		//免疫本MarkType的buff列表
	public int 			EndTriggerSkill;		//BUFF结束时触发的技能
	
	/// <summary>
	/// Returns the same column name that LoadByLine reads into BuffId.
	/// </summary>
	public override string GetFirstKeyName() 
	{
		return "BuffId";
	}
		
	public override void LoadByLine(Dictionary<string, string> _value,int _line)
	{
		// Runs before any column read; the Get* helpers are given only column names, not _value,
		// so they read from state held outside this method.
		base.LoadByLine(_value,_line);

		BuffId = GetInt("BuffId");
		EffectName = GetString("EffectName");
		EffectPos = (EffectPos)GetEnum("EffectPos", typeof(EffectPos));
		PerforParamOne = GetInt("PerforParamOne");
		PerforParamTwo = GetInt("PerforParamTwo");
		PerforParamThree = GetInt("PerforParamThree");
		DurationTime = GetInt("DurationTime");
		DurationTimeUp =  GetInt("DurationTimeUp");
		Interval = GetInt("Interval");
		BuffLevel = GetInt("BuffLevel");
		BuffType = (BuffType)GetEnum("BuffType", typeof(BuffType));
		EffectType = (EffectType)GetEnum("EffectType", typeof(EffectType));
		MarkType = (MarkType)GetEnum("MarkType", typeof(MarkType));
		CoverageType = GetInt("CoverageType");
		CoverageValue = GetInt("CoverageValue");
		MaxLayers = GetInt("MaxLayers");
		SourceType = (SourceType)GetEnum("SourceType", typeof(SourceType));
		FixedValue = GetInt("FixedValue");
		Proportion = GetInt("Proportion");
		ExtraProportion = GetInt("ExtraProportion");
		FixedValueUp = GetInt("FixedValueUp");
		ProportionUp = GetInt("ProportionUp");
		ExtraProportionUp = GetInt("ExtraProportionUp");
		ElementType = (ElementType)GetEnum("ElementType", typeof(ElementType));
		ImmuneList = GetList<BuffType> ("ImmuneList", typeof(BuffType));
		ImmuneMarkList = GetList<MarkType> ("ImmuneMarkList", typeof(MarkType));
		EndTriggerSkill = GetInt ("EndTriggerSkill");
        return;
	}

    

		
	/// <summary>
	/// Looks a buff row up by id and returns null when the id is absent.
	/// </summary>
	public static RefBuffInfo GetRefBuffInfo(int _buffId)
	{
		RefBuffInfo _refBuffInfo = null;
		
		if( buffInfo.TryGetValue(_buffId,out _refBuffInfo) )
		{
			return _refBuffInfo;
		}

		// On a miss, TryGetValue leaves _refBuffInfo null, so every missing id is logged here. A
		// key stored with a null value would instead be returned by the branch above, with no log.
		if( null == _refBuffInfo )
		{
			Debug.LogError("refbuffinfo 表格找不到 key:" + _buffId +"    找数值策划");
		}
		
		return _refBuffInfo;
	}

	/// <summary>
	/// Level 1 yields FixedValue itself, and each higher level adds one FixedValueUp. For example,
	/// FixedValue 100, FixedValueUp 20 and level 3 give 100 + 20 * 2 = 140. Level 0 or below steps
	/// back under the base.
	/// </summary>
	public int GetFixedValue(int _lv)
	{
		return FixedValue + FixedValueUp * (_lv - 1);
	}

	/// <summary>
	/// Uses the same linear rule as GetFixedValue, on the proportion columns.
	/// </summary>
	public int GetProportion(int _lv)
	{
		return Proportion + ProportionUp * (_lv - 1);
	}

	/// <summary>
	/// Uses the same linear rule again, on the extra proportion columns; level 1 returns
	/// ExtraProportion unchanged.
	/// </summary>
	public int GetExtraProportion(int _lv)
	{
		return ExtraProportion + ExtraProportionUp * (_lv - 1);
	}
}
