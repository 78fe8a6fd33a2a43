/*
 * Boots the game: Awake keeps the launcher across scenes, fills fourteen static tables from
 * tab-separated files in Data, logs the row total, and only then starts the message and platform
 * singletons.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: keeps its object across scenes, loads the data tables from Data/ and starts the
/// messages and the platform.
/// </summary>
public class GameLauncher : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);

		int rows = Load(RefLanguage.language) + Load(RefCard.card) + Load(RefCardExp.cardexp) + Load(RefBuffInfo.buffInfo)
			+ Load(RefCampSkill.campskills) + Load(RefCardBreak.cardBreaks) + Load(RefCardBreakCondition.cardBreakConditions)
			+ Load(RefCardChip.cardChip) + Load(RefSkillInfo.skillInfo) + Load(RefCardFate.cardFate) + Load(RefCardRune.cardRune)
			+ Load(RefModel.model) + Load(RefStarLangExtraAttr.extraAttr) + Load(RefUniformItem.uniformItem);
		Debug.Log(GetType() + "/Awake()/loaded 14 tables, " + rows + " rows, from " + Path.Combine(Application.dataPath, "Data"));

		PluginSingleton<GameMessage>.Instance.Init();
		PluginSingleton<ThirdPlatformMgr>.Instance.Init();
	}

	private static int Load<TKey, TRef>(Dictionary<TKey, TRef> _table) where TRef : RefBase, new()
	{
		// Clearing makes a reload replace the table; otherwise rows dropped from the file would
		// remain.
		_table.Clear();
		// The file is named after the row class, e.g. RefCardFate.txt; a missing file throws and
		// skips the Init calls.
		RefBase.Load(_table, File.ReadAllText(Path.Combine(Application.dataPath, "Data", typeof(TRef).Name + ".txt")));
		return _table.Count;
	}
}
