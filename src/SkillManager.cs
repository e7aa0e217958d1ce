using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The prince's skills of one map (SceneThingManager.skillManagers holds one per map). Init(map)
/// must be called once after construction; the levels are saved at each upgrade.
/// </summary>
public class SkillManager
{
    public enum SkillType
    {
        None,
        Attack,     // warriors' attack +%  (BattleManager.GetAtkRate)
        BossTime,   // boss timer +%, victory reward x(level + 5)
        AtkCd,      // warriors' attack cooldown -%
        ClickAtk,   // tap hit +%
    }

    int map;
    Dictionary<SkillType, Skill> skills;

    string SAVE_KEY { get { return Application.productName + "_skillLvls_" + map; } }

    public void Init(int _map)
    {
        map = _map;
        skills = new Dictionary<SkillType, Skill>();
        AddSkill(SkillType.Attack, 100, 9, "1000");
        AddSkill(SkillType.BossTime, 10, 10, "2000");
        AddSkill(SkillType.AtkCd, 5, 10, "1500");
        AddSkill(SkillType.ClickAtk, 100, 9, "800");
        Dictionary<int, int> lvls = UtilsTableData.GetIntIntDatasFromCache(SAVE_KEY);
        foreach (Skill skill in skills.Values)
        {
            skill.curLvl = lvls.GetByKey((int)skill.type);
        }
    }

    void AddSkill(SkillType type, int addValue, int maxLvl, string price)
    {
        string key = "skill_" + type.ToString().ToLower();
        skills[type] = new Skill() { type = type, name = key, desc = key + "_desc", addValue = addValue, maxLvl = maxLvl, price = price };
    }

    public Skill GetSkill(SkillType type)
    {
        Skill skill;
        skills.TryGetValue(type, out skill);
        return skill;
    }

    public int GetSkillLevel(SkillType type)
    {
        return GetSkill(type).curLvl;
    }

    /// <summary>
    /// Refused at max level and, outside test mode, when the coins do not cover the price; the
    /// caller pays the price after a success.
    /// </summary>
    public bool UpgradeLvl(SkillType type, int n)
    {
        Skill skill = GetSkill(type);
        if (skill.curLvl + n > skill.maxLvl)
        {
            return false;
        }
        if (!CTProjectEntry.inst.IsTest && !SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(skill.GetUpLvlMoneyValue(), SLongMoneyManager.MoneyType.Money1))
        {
            return false;
        }
        skill.curLvl += n;
        Save();
        return true;
    }

    public void Save()
    {
        Dictionary<int, int> lvls = new Dictionary<int, int>();
        foreach (Skill skill in skills.Values)
        {
            lvls[(int)skill.type] = skill.curLvl;
        }
        UtilsTableData.SaveDatas(SAVE_KEY, lvls);
    }
}
