/*
 * Builds the list of battle levels from the boss-battle enemy table and tracks, per scene, which
 * levels are passed, in dictionaries saved through UtilsTableData. Init must run before the other
 * methods; Save reads passStatus without a null check. The public IsPassLvl and IsMaxLvl also
 * report level finish and start to UmenManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleLvlManager : SingerObject<BattleLvlManager>
{
    public List<BattleLvlData> lvls;
    int maxLvl;

    string PASS_LVL_SAVE_KEY = "PASS_MAX_LVL_SAVE_KEY";
    /// <summary>
    /// List：场景id，
    /// Dictionary:：key：id，
    ///              value：0未通关，1，通关
    /// </summary>
    public List<Dictionary<int, int>> passStatus;

    string spPrevEnemy = "monster_";

    public void Init(Dictionary<int, List<BattleActor>> _actorsEmenyHasBossBattle)
    {
        lvls = new List<BattleLvlData>();
        passStatus = new List<Dictionary<int, int>>();
        int maxId = 1;
        // Only scene 0 is loaded; Save writes the same single entry.
        for (int i = 0; i < maxId; i++)
        {
            passStatus.Add(UtilsTableData.GetIntIntDatasFromCache(PASS_LVL_SAVE_KEY + i));
            // With no saved data, every level key starts as 0, meaning not passed.
            if (passStatus[i].Count == 0)
            {
                _actorsEmenyHasBossBattle.DicDoSomething<int, List<BattleActor>>((k, v) =>
                {
                    passStatus[i][k] = 0;
                });
            }
        }
        _actorsEmenyHasBossBattle.DicDoSomething<int, List<BattleActor>>((k, v) =>
        {
            var bld = new BattleLvlData();
            bld.lvl = k;
            var actorData = SingerObject<BattleWrap>.inst.GetBossData(k);
            if (actorData != null)
            {
                bld.icon = spPrevEnemy + actorData.id;
            }
            else bld.icon = spPrevEnemy + 101;
            if (k > maxLvl)
            {
                maxLvl = k;
            }
            lvls.Add(bld);
        });
    }

    public bool IsPassLvl(BattleLvlData lvlData, int bmt)
    {
        if (lvlData == null)
            return false;
        UmenManager.Instance.FinishLevel(lvlData.lvl);
        return IsPassLvl(bmt, lvlData.lvl);
    }

    public bool IsMaxLvl(int lvl)
    {
        UmenManager.Instance.StartLevel(lvl);
        return lvl >= maxLvl;
    }

    /// <summary>
    /// Scenes outside the list are ignored; a level missing from the dictionary is added as passed.
    /// </summary>
    public void RecordPassLvl(int bmt, int lvl)
    {
        if (passStatus == null || passStatus.Count <= bmt)
            return;
        passStatus[bmt][lvl] = 1;
    }

    bool IsPassLvl(int bmt, int lvl)
    {
        return passStatus != null && passStatus.Count > bmt && passStatus[bmt].ContainsKey(lvl) && passStatus[bmt][lvl] == 1;
    }

    public void Save()
    {
        for (int i = 0, cnt = 1; i < cnt; i++)
        {
            UtilsTableData.SaveDatas<int, int>(PASS_LVL_SAVE_KEY + i, passStatus[i]);
        }
    }
}
