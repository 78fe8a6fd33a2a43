/*
 * Holds upgrade experience rows keyed by level and converts between a level and total experience
 * by summing or subtracting those per-level costs.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class RefCardExp : RefBase
{
	public static Dictionary<int, RefCardExp> cardexp = new Dictionary<int, RefCardExp>();
	
	public int 		Level;			//卡牌等级	
	public int 		UpExp;			//升级需要经验
	
	public override string GetFirstKeyName()
	{
		return "Level";
	}

	public override void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		base.LoadByLine(_value, _line);
		
			
		Level = GetInt("Level");						//卡牌等级	
		UpExp = GetInt("UpExp");						//升级需要经验
	}
	
	/// <summary>
	/// A level with no row costs int.MaxValue, which stops GetLevelByExp from passing it.
	/// </summary>
	public static int GetUpgradeExp(int _level)
	{
		RefCardExp ret = null;
		
		if (!cardexp.TryGetValue(_level, out ret))
		{
			return int.MaxValue;
		}
		
		return ret.UpExp;
	}

	/// <summary>
	/// Sums the costs of the levels below _level. With 100 for level 1 and 200 for level 2, level 3
	/// totals 300 and level 1 totals 0.
	/// </summary>
	public static int GetTotalExp(int _level)
	{
		int totalExp = 0;
		for (int i = 1; i != _level; i++)
		{
			totalExp += GetUpgradeExp(i);
		}

		return totalExp;
	}

	/// <summary>
	/// Subtracts each level's cost while the remainder covers it, stopping at HeroMaxLevel. With
	/// costs of 100 and 200, 250 experience gives level 2 with 150 left over.
	/// </summary>
	public static int GetLevelByExp(int _totalExp)
	{
		int level = 1;
		int maxLevel = PluginSingleton<GeneralDefine>.Instance.HeroMaxLevel;

		while (_totalExp >= GetUpgradeExp(level))
		{
			_totalExp -= GetUpgradeExp(level);
			level++;
			if (level >= maxLevel) break;
        }
		return level;
	}
}
