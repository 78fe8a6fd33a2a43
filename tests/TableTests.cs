/*
 * Checks the reference tables that GameFixture loaded: cards and their convergence partners,
 * experience levels, buffs, camp skills, break quality and costs, and card chips. It also checks
 * the tab-separated loader itself. Each table tried returns null for an unknown id.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

[Collection("Game")]
public class TableTests
{
	[Fact]
	public void CardConvergenceAndLookups()
	{
		RefCard major = RefCard.GetCardData(101);
		RefCard minor = RefCard.GetCardData(102);
		Assert.True(major.major);
		// 101 is the major card, with partners 102 and 103. 102 points back to 101, and 103 has
		// none.
		Assert.Equal(new List<int> { 102, 103 }, major.ConvergenceHeroID);
		Assert.False(minor.major);
		Assert.Equal(new List<int> { 101 }, minor.ConvergenceHeroID);
		Assert.Empty(RefCard.GetCardData(103).ConvergenceHeroID);

		Assert.Equal("与关羽、张飞合体，7星解锁合体技", major.GetConvergenceSkillDesc());
		Assert.Equal("赵云的合体技由主将赵云释放", minor.GetConvergenceSkillDesc());
		// Only the major card reports the convergence skill id, and the minor card gets 0.
		Assert.Equal(5002, major.GetConvergenceSkillID());
		Assert.Equal(0, minor.GetConvergenceSkillID());

		Assert.Equal(new List<int> { 601, 602, 603 }, major.GetCardFateEquipList());
		Assert.Equal(new[] { 702, 0, -1 }, new[] { major.GetNeedRuneId(1, 1), major.GetNeedRuneId(2, 0), major.GetNeedRuneId(3, 0) });
		Assert.Equal("icon_hero_101", major.GetIconId());
		Assert.Equal("", minor.GetIconId());
		Assert.Equal(125f, major.GetGrowHp(10));
		Assert.Equal(80, major.GetFinalDamage(3));
		Assert.Null(RefCard.GetCardData(9999));
	}

	[Fact]
	public void CardElementCampChipAndOrder()
	{
		RefCard card = RefCard.GetCardData(101);
		// Card 101 is fire, so None and SuperFire also match it, but Water does not.
		Assert.Equal(new[] { true, true, true, false }, new[] {
			card.IsElement(ElementType.None), card.IsElement(ElementType.Fire), card.IsElement(ElementType.SuperFire), card.IsElement(ElementType.Water) });
		// A super element reduces to its base element.
		Assert.Equal(ElementType.Earth, RefCard.GetAttachType(ElementType.SuperEarth));
		Assert.Equal(new[] { true, true, false, false }, new[] {
			card.IsCampType(CampType.None), card.IsCampType(CampType.ThreeKingdoms), card.IsCampType(CampType.Eastern), card.IsCampType((CampType)99) });
		Assert.True(card.HasCardChip());
		Assert.False(RefCard.GetCardData(103).HasCardChip());

		List<RefCard> cards = new List<RefCard>(RefCard.card.Values);
		cards.Sort(RefCard.ComparerCard);
		Assert.Equal(new[] { 103, 102, 101 }, cards.ConvertAll(c => c.ID));
		cards.Sort(RefCard.ComparerExpCard);
		Assert.Equal(new[] { 101, 103, 102 }, cards.ConvertAll(c => c.ID));
	}

	[Fact]
	public void CardExpLevels()
	{
		Assert.Equal(200, RefCardExp.GetUpgradeExp(2));
		// A level beyond the table needs int.MaxValue, so it can never be reached.
		Assert.Equal(int.MaxValue, RefCardExp.GetUpgradeExp(99));
		Assert.Equal(300, RefCardExp.GetTotalExp(3));
		// 350 is past the 300 total of level 3, which gives level 3.
		Assert.Equal(3, RefCardExp.GetLevelByExp(350));
		// A large amount stops at level 5 here. Lowering HeroMaxLevel to 3 caps it at 3, and the
		// old value is restored because GeneralDefine is shared.
		Assert.Equal(5, RefCardExp.GetLevelByExp(100000));

		GeneralDefine define = PluginSingleton<GeneralDefine>.Instance;
		int maxLevel = define.HeroMaxLevel;
		define.HeroMaxLevel = 3;
		try
		{
			Assert.Equal(3, RefCardExp.GetLevelByExp(100000));
		}
		finally
		{
			define.HeroMaxLevel = maxLevel;
		}
	}

	[Fact]
	public void BuffValuesGrowByLevel()
	{
		RefBuffInfo burn = RefBuffInfo.GetRefBuffInfo(1);
		// The fixed value grows by 20 per level: 100 at level 1 and 100 + 2 × 20 = 140 at level 3.
		Assert.Equal(new[] { 100, 140, 20, 2 }, new[] { burn.GetFixedValue(1), burn.GetFixedValue(3), burn.GetProportion(3), burn.GetExtraProportion(2) });
		Assert.Equal(ElementType.Fire, burn.ElementType);

		RefBuffInfo shield = RefBuffInfo.GetRefBuffInfo(2);
		Assert.Equal(-1, shield.DurationTime);
		Assert.Equal(new List<BuffType> { (BuffType)1, (BuffType)3 }, shield.ImmuneList);
		Assert.Null(RefBuffInfo.GetRefBuffInfo(99));
	}

	[Fact]
	public void CampSkillTiers()
	{
		// For ThreeKingdoms, level 1 gives skill 2, level 3 gives skill 3, and levels 6 and 60
		// give skill 1.
		Assert.Equal(new[] { 2, 3, 1, 1 }, new[] {
			RefCampSkill.GetCampSkill(CampType.ThreeKingdoms, 1).ID, RefCampSkill.GetCampSkill(CampType.ThreeKingdoms, 3).ID,
			RefCampSkill.GetCampSkill(CampType.ThreeKingdoms, 6).ID, RefCampSkill.GetCampSkill(CampType.ThreeKingdoms, 60).ID });
		Assert.Null(RefCampSkill.GetCampSkill(CampType.None, 3));
		Assert.Null(RefCampSkill.GetCampSkill(CampType.Western, 3));
		Assert.Null(RefCampSkill.GetRef(0));

		RefCampSkill tier = RefCampSkill.GetRef(3);
		Assert.Equal(new[] { "icon_skill_5001", "蜀国之力", "1级：全体攻击提升" }, new[] { tier.GetIconId(), tier.GetName(), tier.GetDesc() });
		RefCampSkill noSkill = RefCampSkill.GetRef(4);
		// A tier without a skill returns empty strings for icon, name and description.
		Assert.Equal(new[] { "", "", "" }, new[] { noSkill.GetIconId(), noSkill.GetName(), noSkill.GetDesc() });
	}

	[Fact]
	public void BreakQualityBandsAndCosts()
	{
		RefCardBreak cardBreak = RefCardBreak.GetRef(1);
		// Levels 5, 15 and 30 fall in bands 1, 2 and 3, and 31, past the last band, gives 1.
		Assert.Equal(new[] { 1, 2, 3, 1 }, new[] { (int)cardBreak.GetQuality(5), (int)cardBreak.GetQuality(15), (int)cardBreak.GetQuality(30), (int)cardBreak.GetQuality(31) });
		Assert.Null(RefCardBreak.GetRef(9));

		RefCardBreakCondition condition = RefCardBreakCondition.GetRef(1);
		Assert.Equal(new[] { "801x5", "802x7" }, Costs(condition.GetBreakCostItems()));
		Assert.Equal(new[] { "801x1" }, Costs(condition.GetReBreakCostItems(CardRebreakType.Normal)));
		Assert.Equal(new[] { "802x3" }, Costs(condition.GetReBreakCostItems(CardRebreakType.Advance)));
		Assert.Equal(new[] { "801x4", "802x8" }, Costs(condition.GetReBreakCostItems(CardRebreakType.Extreme)));
		// An undefined rebreak type gives an empty cost list, not null.
		Assert.Empty(condition.GetReBreakCostItems((CardRebreakType)9));
	}

	private static string[] Costs(List<RewardStruct> _costs)
	{
		// Formats each cost as item id, x, count, such as 801x5.
		return _costs.ConvertAll(c => c.item.ID + "x" + c.count).ToArray();
	}

	[Fact]
	public void CardChipByIdAndByCard()
	{
		RefCardChip chip = RefCardChip.GetRefCardChip(1);
		// The same chip is found by its own id 1 and by its card's id 101.
		Assert.Same(chip, RefCardChip.GetRef(101));
		Assert.Null(RefCardChip.GetRef(555));
		Assert.Null(RefCardChip.GetRefCardChip(555));
		Assert.Equal("赵云碎片", chip.GetName());
		Assert.Equal("集齐30个碎片可合成", chip.GetDescription());
	}

	[Fact]
	public void LoaderReadsCellsAndLogsThoseThatDoNotParse()
	{
		Dictionary<int, RefCard> table = new Dictionary<int, RefCard>();
		StringWriter errors = new StringWriter();
		TextWriter stderr = System.Console.Error;
		System.Console.SetError(errors);
		try
		{
			RefBase.Load(table, "ID\tAttack\tGrowAttack\tIsAwaken\tElementID\tCampType\tStarLevel\r\n"
				+ "7\t12\t1.5\t1\tSuperWater\t2\t1,6\r\n"
				+ "8\tlots\t\tyes\tPlasma\t\t1,x\r\n");
		}
		finally
		{
			// Standard error is put back in finally, so a failed load cannot leave it redirected.
			System.Console.SetError(stderr);
		}

		RefCard good = table[7];
		// In row 7, IsAwaken 1 reads as true and elements are read by name. Camp 2 is Eastern, and
		// 1,6 splits into a list whose second item is 6.
		Assert.Equal(new object[] { 12, 1.5f, true, ElementType.SuperWater, CampType.Eastern, 6 },
			new object[] { good.Attack, good.GrowAttack, good.IsAwaken, good.ElementID, good.CampType, good.StarLevel[1] });
		RefCard bad = table[8];
		// Row 8's unreadable cells fall back to defaults: 0, false, None, and an empty list for
		// 1,x.
		Assert.Equal(new object[] { 0, 0f, false, ElementType.None, CampType.None, 0 },
			new object[] { bad.Attack, bad.GrowAttack, bad.IsAwaken, bad.ElementID, bad.CampType, bad.StarLevel.Count });
		Assert.Contains("RefCard line 3 column Attack", errors.ToString());
		Assert.Contains("RefCard line 3 column StarLevel", errors.ToString());
		// Empty cells are not logged: GrowAttack is blank in row 8 and silently takes 0.
		Assert.DoesNotContain("GrowAttack", errors.ToString());
	}
}
