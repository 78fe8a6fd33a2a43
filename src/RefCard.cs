/*
 * Holds one hero card row per instance: base stats with per-level growth, skill ids, star values
 * and links to fate, rune, model and convergence rows, plus a static map from card id to row.
 * LoadByLine reads the columns and then reshapes ConvergenceHeroID, which is also where the major
 * flag is set. Instance helpers compute level-scaled stats and resolve related rows and language
 * text. The static comparers order cards for sorting, and IsElement and IsCampType treat None as
 * matching every card.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;
using System;

public class RefCard : RefBase
{
	/// <summary>
	/// Keyed by card id. GetCardData reads it, including for the cards named in ConvergenceHeroID.
	/// </summary>
	public static Dictionary<int, RefCard> card = new Dictionary<int, RefCard>();

	public int 				ID;								//数据ID
	public string 			Name;							//卡牌名字
	public GenderType 		GenderType;						//卡牌性别
	public CampType 		CampType;						//卡牌阵营
	public StandType 		StandType;
	public int				CardLevel;						//卡牌等级
	public int				ModelID;						//模型ID
	public int				ModelScale;
	public MonsterType 		MonsterType;
	public bool 			IsAwaken;						//是否能觉醒
	public bool 			IsShowCardManual;				//是否显示在图鉴上
	public int 				ConnectionID;					//归属ID
	public ElementType 		ElementID;						//卡牌技能元素
	public List<int> 		StarLevel;					    //卡牌星级和品质
	public int 				Attack;							//基础攻击力
	public float 			GrowAttack;						//每级成长攻击力
	public int 				Defense;						//基础防御力
	public float 			GrowDefense;					//每级成长防御力
	public int 				MaxHp;							//基础生命值
	public float 			GrowMaxHp;						//每级成长生命值
	public int 				WatchRange;						//视野范围
	public int 				MoveSpeed;						//基础移动速度
	public int 				AtkSpeed;						//攻击速度
	public int 				Dodge;							//躲闪
	public int 				DodgeUp;           				//躲闪提升
	public int 				Percision;						//精准
	public int 				PercisionUp;					//精准提升
	public int 				Parry;							//格挡
	public int 				ParryUp;						//格挡提升
	public int 				BreakParry;						//破击
	public int 				BreakParryUp;					//破击提升 
	public int 				BaseSkillID;					//普通技能ID
	public int 				ActiveSkillID;					//愤怒技能ID
	public int 				LeaderSkillID;					//统帅技能ID
	public List<int> 		PassiveSkillID;					//被动技能ID
	public string 			paramOne;						//内丹专属计算公式
	public List<int> 		FateID;							//内丹列表 
	public List<int> 		QualityUpRuneList;				//突破后连接符图
	public CombatType 		CombatTypeID;					//战斗类型
	public int 				StandID;
	public int 				CritRate;						//暴击率
	public int 				CritRateUp;						//暴击率显示
	public int 				CritResistRate;					//暴击抵抗率
	public int 				CritResistRateUp;				//暴击抵抗率提升
	public int 				CriticalDamage;					//暴击伤害
	public int 				AwakenID;						//可觉醒某个英雄
	public int 				CardExp;						//卡牌升级经验
	public int 				SoulStone;						//卡牌转魂石
	public string 			Description;					//描述
	public List<int> 		DropId;							//卡的不重复的经验道具
	public int 				FinalDamage;
	public int 				GrowFinalDamage;				//最终伤害系数加值
	public int 				FinalDefense;
	public int 				GrowFinalDefense;				//最终防御系数加值
	public bool 			Star8Break;						//是否是可以突破到9星的卡牌
	public List<int>		ConvergenceHeroID;				//汇合英雄
	/// <summary>
	/// Assigned in LoadByLine only when ConvergenceHeroID has at least two entries, taken from that
	/// list's leading flag.
	/// </summary>
	public bool				major;							//是否是主将
	
	public override string GetFirstKeyName()
	{
		return "ID";
    }
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);
        //数据ID
        ID = GetInt("ID");
		Name = GetString("Name");								//卡牌名字
		GenderType = (GenderType)GetEnum("GenderType", typeof(GenderType));						//卡牌性别
		CampType = (CampType)GetEnum("CampType", typeof(CampType));							//卡牌阵营
		StandType = (StandType)GetEnum("StandType", typeof(StandType));
		CardLevel = GetInt("CardLevel");						//卡牌等级
		ModelID = GetInt("ModelID");							//模型ID
		ModelScale = GetInt("ModelScale");						//模型缩放
		MonsterType = (MonsterType)GetEnum("MonsterType", typeof(MonsterType));						//卡牌怪物类型
		IsAwaken = GetBool("IsAwaken");							//是否能觉醒
		IsShowCardManual = GetBool("IsShowCardManual");			//是否显示在图鉴上
		ConnectionID = GetInt("ConnectionID");					//归属ID
		ElementID = (ElementType)GetEnum("ElementID", typeof(ElementType));						//卡牌技能元素
		StarLevel = GetList<int> ("StarLevel", typeof(int));	//卡牌星级和品质
		Attack = GetInt("Attack");								//基础攻击力
		GrowAttack = GetFloat("GrowAttack");					//每级成长攻击力
		Defense = GetInt("Defense");							//基础防御力
		GrowDefense = GetFloat("GrowDefense");					//每级成长防御力
		MaxHp = GetInt("MaxHp");								//基础生命值
		GrowMaxHp = GetFloat("GrowMaxHp");						//每级成长生命值
		WatchRange = GetInt("WatchRange");						//视野范围
		MoveSpeed = GetInt("MoveSpeed");						//基础移动速度
		AtkSpeed = GetInt("AtkSpeed");							//攻击速度
		Dodge = GetInt("Dodge");								//躲闪
		Percision = GetInt("Percision");						//精准
		Parry = GetInt("Parry");								//格挡
		BreakParry = GetInt("BreakParry");						//破击
		BaseSkillID = GetInt("BaseSkillID");					//普通技能ID
		ActiveSkillID = GetInt("ActiveSkillID");				//愤怒技能ID
		PassiveSkillID = GetList<int>("PassiveSkillID", typeof(int));						//被动技能ID
		LeaderSkillID = GetInt("LeaderSkillID");				//统帅技能ID
		paramOne = GetString("paramOne");						//内丹专属计算公式
		FateID = GetList<int> ("FateID", typeof(int));			//内丹列表
		QualityUpRuneList = GetList<int> ("QualityUpRuneList", typeof(int));//突破后连接符图
		CombatTypeID = (CombatType)GetEnum("CombatTypeID", typeof(CombatType));				//战斗类型
		StandID = GetInt("StandID");
		CritRate = GetInt("CritRate");							//暴击率
		CritResistRate = GetInt("CritResistRate");				//暴击抵抗率
		CriticalDamage = GetInt("CriticalDamage");				//暴击伤害
		AwakenID = GetInt("AwakenID");							//可觉醒某个英雄
		CardExp = GetInt("CardExp");							//卡牌升级经验
		SoulStone = GetInt("SoulStone");						//卡牌转魂石
		Description = GetString("Description");					//描述
		DropId = GetList<int>("DropId", typeof(int));						//卡的不重复的经验道具
		FinalDamage = GetInt("FinalDamage");
		GrowFinalDamage = GetInt("GrowFinalDamage");			//最终伤害系数加值
		FinalDefense = GetInt("FinalDefense");
		GrowFinalDefense = GetInt("GrowFinalDefense");			//最终防御系数加值
		Star8Break = GetBool("Star8Break");                     //是否是可以突破到9星的卡牌                
		ConvergenceHeroID = GetList<int> ("ConvergenceHeroID", typeof(int));			//汇合英雄
		// With two or more entries, the first value is a flag, not a card id. A flag of 1 marks
		// this card as the main hero, and the flag is then removed. For example, 1,1001,1002 gives
		// major true and the list 1001,1002, while 0,1001,1002 gives major false and the same
		// list.
		if(ConvergenceHeroID.Count >= 2) {
			if(ConvergenceHeroID[0] == 1) {
				major = true;
			} else {
				major = false;
			}
			ConvergenceHeroID.RemoveAt(0);
		} else {
			// With fewer than two entries there is no flag. Zero ids are dropped, so a lone 0
			// leaves an empty list, and major is not assigned in this branch.
			ConvergenceHeroID.RemoveAll(id => id == 0);
		}
		
	}
	
	/// <summary>
	/// Logs and returns null when the id is absent.
	/// </summary>
	public static RefCard GetCardData(int _id)
	{
		RefCard cardData = null;
		
		if( card.TryGetValue(_id, out cardData) )
		{
			return cardData;
		}
		
		Debug.LogError(string.Format("refcard doesn't exist key : {0}", _id));
		
		return cardData;
	}
	
	/// <summary>
	/// Expects at least two StarLevel entries. Subtracting from int.MaxValue inverts the order for
	/// string comparison: a StarLevel[1] of 5 gives 2147483642 and 6 gives 2147483641, so higher
	/// values sort first. For small non-negative values every result has ten digits, so the D4
	/// padding never applies and text order matches numeric order.
	/// </summary>
	public string GetViewCardSortName()
	{
		return (int.MaxValue - StarLevel[1]).ToString("D4");
	}
	
	/// <summary>
	/// Cards that cannot awaken come before those that can, since false compares lower than true.
	/// Ties are broken by the sort name, which puts a higher StarLevel[1] first.
	/// </summary>
	public static int ComparerCard(RefCard c1, RefCard c2)
	{
		int result = c1.IsAwaken.CompareTo(c2.IsAwaken);
		if (result == 0)
		{
			result = string.Compare(c1.GetViewCardSortName(), c2.GetViewCardSortName());
		}
		return result;
	}
	
	/// <summary>
	/// The arguments are swapped so that the order is descending by CardExp.
	/// </summary>
	public static int ComparerExpCard(RefCard c1, RefCard c2)
	{
		return c2.CardExp.CompareTo(c1.CardExp);
	}
	
	/// <summary>
	/// Collects the equipment ids needed by all of this card's fates, each id once, in first-seen
	/// order. Fate ids with no row are skipped.
	/// </summary>
	public List<int> GetCardFateEquipList()
	{
		List<int> result = new List<int>();
		
		for( int i = 0; i < FateID.Count; i++ )
		{
			RefCardFate fate = RefCardFate.GetCardFate(FateID[i]);
			
			if( fate == null )
			{
				continue;
			}
			
			for( int j = 0; j < fate.NeedEquipID.Count; j++ )
			{
				int id = fate.NeedEquipID[j];
				
				if( !result.Contains(id) )
				{
					result.Add(id);
				}
			}
		}
		
		return result;
	}

	/// <summary>
	/// Growth is multiplied by the full level, not by level minus one: MaxHp 100, GrowMaxHp 2.5 and
	/// level 10 give 125.
	/// </summary>
	public float GetGrowHp(int level)
	{
		return MaxHp + GrowMaxHp * level;
	}

	/// <summary>
	/// _quality is a 1-based position in QualityUpRuneList, whose entry names a RefCardRune row;
	/// index then picks from that row's RuneList. With QualityUpRuneList 501,502, quality 2 reads
	/// row 502 and quality 3 returns -1. A rune id with no row returns 0.
	/// </summary>
	public int GetNeedRuneId(int _quality, int index)
	{
		if (_quality > QualityUpRuneList.Count)
		{
			return -1;
		}
		//星级-（也就是品质1-对应连接符图中第1个突破）找到连接符id，然后在RefCardRune表中拿第*个符文id
		var runeId = QualityUpRuneList[_quality-1];
		var qualityref = RefCardRune.GetRef(runeId);
		if (null == qualityref)
		{
			return 0;
		}
		return qualityref.RuneList[index];
	}
	
	/// <summary>
	/// Name and Description hold keys that are passed to RefLanguage.GetLang for the displayed
	/// text.
	/// </summary>
	public string GetName()
	{
		return RefLanguage.GetLang(Name);
	}
	
	public string GetDescription()
	{
		return RefLanguage.GetLang(Description);
	}
	
    /// <summary>
    /// Resolves ModelID through RefModel and returns an empty string when that model row is absent.
    /// </summary>
    public string GetIconId()
    {
        RefModel model = RefModel.GetModel(ModelID);

        if (model == null)
        {
            return string.Empty;
        }

        return model.IconID;
    }

    /// <summary>
    /// None matches any card. Each element is paired with its Super variant, so Fire and SuperFire
    /// match each other in either direction. An element outside these cases is logged and gives
    /// false.
    /// </summary>
    public bool IsElement(ElementType _elementType)
    {
		switch (_elementType)
		{
			case ElementType.None:
			{
				return true;
			}
			case ElementType.Fire:
			case ElementType.SuperFire:
			{
				if (ElementID == ElementType.Fire || ElementID == ElementType.SuperFire)
				{
					return true;
				}
			}
				break;
			case ElementType.Earth:
			case ElementType.SuperEarth:
			{
				if (ElementID == ElementType.Earth || ElementID == ElementType.SuperEarth)
				{
					return true;
				}
			}
				break;
			case ElementType.Wind:
			case ElementType.SuperWind:
			{
				if (ElementID == ElementType.Wind || ElementID == ElementType.SuperWind)
				{
					return true;
				}
			}
				break;
			case ElementType.Water:
			case ElementType.SuperWater:
			{
				if (ElementID == ElementType.Water || ElementID == ElementType.SuperWater)
				{
					return true;
				}
			}
				break;
			default:
				Debug.LogError("未处理的元素类型：" + _elementType);
				break;
		}
		
		return false;
    }
	
	/// <summary>
	/// None matches any card. The four listed camps must equal this card's CampType exactly, and
	/// any other value is logged and gives false.
	/// </summary>
	public bool IsCampType(CampType _campType)
	{
		switch (_campType)
		{
			case CampType.None:
			{
				return true;
			}
			case CampType.ThreeKingdoms:
			case CampType.Eastern:
			case CampType.Western:
			case CampType.Blizzard:
			{
				if (_campType == CampType)
				{
					return true;
				}
			}
				break;
			default:
				Debug.LogError("未处理的阵营类型：" + _campType);
				break;
		}
		
		return false;
	}
	
	/// <summary>
	/// True only when the second StarLevel entry exceeds 5; a list shorter than two gives false.
	/// </summary>
	public bool HasCardChip()
	{
		if (StarLevel.Count >= 2 && StarLevel[1] > 5)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Collapses each Super element onto its base element, for example SuperWater to Water.
	/// Anything else, None included, maps to None.
	/// </summary>
	public static ElementType GetAttachType(ElementType _type)
	{
		if (_type == ElementType.Earth || _type == ElementType.SuperEarth)
		{
			return ElementType.Earth;
		}
		if (_type == ElementType.Water || _type == ElementType.SuperWater)
		{
			return ElementType.Water;
		}
		if (_type == ElementType.Fire || _type == ElementType.SuperFire)
		{
			return ElementType.Fire;
		}
		if (_type == ElementType.Wind || _type == ElementType.SuperWind)
		{
			return ElementType.Wind;
		}
		return ElementType.None;
    }

	/// <summary>
	/// Adds level times the growth value to the base, so level 0 gives the base alone;
	/// GetFinalDefense below works the same way.
	/// </summary>
	public int GetFinalDamage(int level)
	{
		return FinalDamage + level * GrowFinalDamage;
	}
	
	public int GetFinalDefense(int level)
	{
		return FinalDefense + level * GrowFinalDefense;
	}
	
	/// <summary>
	/// Returns the ConvergenceSkillID of the first extra attribute, in the order GetAllExtraAttr
	/// gives them, whose AddType includes NewSkill. Returns 0 when no attribute does.
	/// </summary>
	public int GetConvergenceSkillID()
	{
		int extraSkillId = 0;
		// 遍历所有的额外属性
		List<RefStarLangExtraAttr> allExtraAttr = RefStarLangExtraAttr.GetAllExtraAttr(this);
		for (int i = 0;i < allExtraAttr.Count;i++)		
		{
			for (int j = 0;j < allExtraAttr[i].AddType.Count;j++)
			{
				if (allExtraAttr[i].AddType[j] == LightenType.NewSkill)
				{
					return allExtraAttr[i].ConvergenceSkillID;
				}
			}
		}
		return extraSkillId;
	}
	
	public string GetConvergenceSkillDesc()
	{
		// 包括基础描述
		string desc = string.Empty;
		string hids = string.Empty;
		// Builds the list of convergence hero names joined by 、, skipping ids that have no card
		// row.
		for (int i = 0;i < ConvergenceHeroID.Count;i++)
		{
			RefCard card = GetCardData(ConvergenceHeroID[i]);
			if (null == card)
			{
				continue;
			}
			hids += hids == string.Empty ? card.GetName() : "、" + card.GetName();
		}
		if (major)
		{
			int starLevel = 0;
			// 遍历所有的额外属性
			List<RefStarLangExtraAttr> allExtraAttr = RefStarLangExtraAttr.GetAllExtraAttr(this);
			// The break leaves only the inner loop, so each later attribute with NewSkill
			// overwrites starLevel and the last match is the one used.
			for (int i = 0;i < allExtraAttr.Count;i++)
			{
				for (int j = 0;j < allExtraAttr[i].AddType.Count;j++)
				{
					if (allExtraAttr[i].AddType[j] == LightenType.NewSkill)
					{
						starLevel = allExtraAttr[i].LightenLevel;
						break;
					}
				}
			}
			desc = GameMessage.GetLang("MajorHeroDesc", hids, starLevel);
		}
		else if (ConvergenceHeroID.Count > 0)
		{
			// For a card that is not major, the first convergence hero is treated as the main card
			// and its name goes into the message. If that row is missing, the result stays empty
			// and an error is logged.
			RefCard mainCard = GetCardData(ConvergenceHeroID[0]);
			if (null != mainCard)
			{
				desc = GameMessage.GetLang("MinorHeroDesc", hids, mainCard.GetName());
			}
			else
			{
				Debug.LogError("副将卡牌合体技能描述出错！～找不到合体技的主将,refCard:  " + ConvergenceHeroID[0]);
			}
		}
		return desc;
    }
}
