/*
 * Holds camp bonus rows, each tying a camp to a skill, a buff level and a required count, and
 * picks the row that fits a given count. GetCampSkill gathers one camp's rows from the static map,
 * sorts them by ObtainedCount and chooses a tier. The icon, name and description helpers then
 * resolve SkillId through RefSkillInfo.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class RefCampSkill : RefBase
{
    /// <summary>
    /// Keyed by ID; GetRef and GetCampSkill read it.
    /// </summary>
    public static Dictionary<int, RefCampSkill> campskills = new Dictionary<int, RefCampSkill>();

    public int ID;                     //ID
    public CampType Camp;              //阵营
    public int BuffLevel;              //buff等级
    public int SkillId;               //技能ID
    public int ObtainedCount;            //激活所需数量

    public override string GetFirstKeyName()
    {
        return "ID";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        base.LoadByLine(_value, _line);

        ID = GetInt("ID");
        Camp = (CampType)GetEnum("Camp", typeof(CampType));
        BuffLevel = GetInt("BuffLevel");
        SkillId = GetInt("SkillId");
        ObtainedCount = GetInt("ObtainedCount");
    }

    public static RefCampSkill GetRef(int _id)
    {
        RefCampSkill _ref = null;

        campskills.TryGetValue(_id, out _ref);

        // An id of 0 returns null without a log, so 0 can stand for no entry.
        if (_ref == null && _id != 0)
        {
            Debug.LogError("RefCampSkill 表格找不到 key:" + _id + "    找数值策划");
        }

        return _ref;
    }


    //通过阵营获得所有该阵营的列表
    private static List<RefCampSkill> GetCampskillList(CampType _Camp)
    {
        List<RefCampSkill> campskilllist = new List<RefCampSkill>();

        foreach (RefCampSkill item in campskills.Values)
        {
            if (item.Camp == _Camp)
            {
                campskilllist.Add(item);
            }
        }

        return campskilllist;
    }

    /// <summary>
    /// Returns the row with the smallest ObtainedCount above _obtainedCount, capped at the highest
    /// row. With thresholds 2, 4 and 6, a count of 1 gives the 2 row, 3 gives the 4 row, 4 gives
    /// the 6 row, and 6 or more gives the 6 row. CampType.None returns null without logging, while
    /// a camp with no rows logs and returns null.
    /// </summary>
    public static RefCampSkill GetCampSkill(CampType _camp, int _obtainedCount)
    {
        if (_camp == CampType.None)
        {
            return null;
        }

        List<RefCampSkill> list = GetCampskillList(_camp);

        int count = list.Count;

        if (count == 0)
        {
            Debug.LogError("没有阵营类型" + _camp + "对应的阵营bufff数据");
            return null;
        }

		// The list is rebuilt on each call, so sorting it ascending leaves the shared map
		// untouched; the tier checks below depend on this order.
		list.Sort(Sort);

        if (_obtainedCount < list[0].ObtainedCount)
        {
            return list[0];
        }
        else if (_obtainedCount >= list[count - 1].ObtainedCount)
        {
            return list[count - 1];
        }
        else
        {
            // The branches above rule out values below the first threshold and at or above the
            // last one, so a matching i is found before i + 1 can pass the end.
            for (int i = 0; i < count; i++)
            {
                if (_obtainedCount >= list[i].ObtainedCount && _obtainedCount < list[i + 1].ObtainedCount)
                {
                    return list[i + 1];
                }
            }
        }

        return null;
    }

    private static int Sort(RefCampSkill x, RefCampSkill y)
    {
        return x.ObtainedCount.CompareTo(y.ObtainedCount);
    }

    /// <summary>
    /// The three display helpers resolve SkillId through RefSkillInfo and return an empty string
    /// when that row is missing; GetDesc always asks for the level 1 description.
    /// </summary>
    public string GetIconId()
    {
        RefSkillInfo skillRef = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (skillRef == null)
        {
            return string.Empty;
        }
        return skillRef.IconId;
    }

    public string GetDesc()
    {
        RefSkillInfo skillRef = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (skillRef == null)
        {
            return string.Empty;
        }
        return skillRef.GetSkillDesc(1);
    }

    public string GetName()
    {
        RefSkillInfo skillRef = RefSkillInfo.GetRefSkillInfo(SkillId);
        if (skillRef == null)
        {
            return string.Empty;
        }
        return skillRef.GetSkillName();
    }
}
