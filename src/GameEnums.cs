// The data tables' enums. Where no code names a member, the data gives the value as a number.

public enum ElementType
{
	None,
	Fire,
	Earth,
	Wind,
	Water,
	SuperFire,
	SuperEarth,
	SuperWind,
	SuperWater,
}

public enum CampType
{
	None,
	ThreeKingdoms,
	Eastern,
	Western,
	Blizzard,
}

public enum CardRebreakType
{
	Normal,
	Advance,
	Extreme,
}

public enum LightenType
{
	None,
	NewSkill,
}

public enum EffectPos { None }

public enum BuffType { None }

public enum EffectType { None }

public enum MarkType { None }

public enum SourceType { None }

public enum GenderType { None }

public enum StandType { None }

public enum MonsterType { None }

public enum CombatType { None }

public enum CardQuality_Type { None }

public enum CardQuality_NewType { None }
