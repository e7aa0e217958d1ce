using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the battle of the current map: the warriors in the open battle slots attack the enemy on
/// their cooldown, taps hit it too; after BossCountOneLvl enemies the level's boss comes with its
/// timer. Progress (level, enemies beaten in it) is kept per map.
/// </summary>
public class BattleManager : SingerMonoObject<BattleManager>
{
    public enum BattleType
    {
        Normal,
        Boss,
    }

    string SAVE_LVL_KEY = "BATTLE_LVL_SAVE_KEY";
    string SAVE_TIMES_KEY = "BATTLE_TIMES_SAVE_KEY";

    public bool HasBossBattle = true;
    /// <summary>
    /// Enemies to beat in a level before its boss comes.
    /// </summary>
    public long BossCountOneLvl = 5;
    /// <summary>
    /// Levels in the enemy table.
    /// </summary>
    public int BossAllWave
    {
        get { return SingerObject<BattleWrap>.inst.actorsEmenyHasBossBattle.Count; }
    }
    /// <summary>
    /// (attacker, enemy, killed) after each warrior's hit.
    /// </summary>
    public Action<BattleActor, BattleActor, bool> OnAttack;

    Battle battle = new Battle();
    int curMap = -1;
    int lvl;
    long times;
    bool nextEnemy;

    // one per battle slot: the warrior's level and its attacker
    List<int> warriorLvls = new List<int>();
    List<BattleActor> warriors = new List<BattleActor>();

    UILabel enemyLabel;
    UILabel hpLabel;
    CutDownBar bossCd;
    UILabel bossCdLabel;

    /// <summary>
    /// The display under battleArea: "enemy" (name and level), "hp", "bossCd" (timer and seconds).
    /// Call before the first EnterBattle.
    /// </summary>
    public void Init(Transform battleArea)
    {
        enemyLabel = battleArea.Find("enemy").GetComponent<UILabel>();
        hpLabel = battleArea.Find("hp").GetComponent<UILabel>();
        bossCd = battleArea.Find("bossCd").GetComponent<CutDownBar>();
        bossCdLabel = bossCd.GetComponent<UILabel>();
        battle.SetBossCd(bossCd);
        // Page_Victory sends it with the won level when it closes.
        SingerObject<EventDispatcher>.inst.AddEvent("OnEndBossBattle", OnEndBossBattle);
    }

    /// <summary>
    /// Goes on with the map's saved progress: the boss when its enemies are beaten.
    /// </summary>
    public void EnterBattle(int bigMapType)
    {
        if (bigMapType != curMap)
        {
            Load(bigMapType);
        }
        bool isBoss = times >= BossCountOneLvl;
        EnterBattle(bigMapType, -1, isBoss, isBoss ? BattleType.Boss : BattleType.Normal, false);
    }

    /// <summary>
    /// _times -1 keeps the current count; showWarning shows the boss banner.
    /// </summary>
    public void EnterBattle(int bigMapType, int _times, bool isBoss, BattleType battleType, bool showWarning)
    {
        if (bigMapType != curMap)
        {
            Load(bigMapType);
        }
        nextEnemy = false;
        if (_times >= 0)
        {
            times = _times;
        }
        if (!battle.IsEnd)
        {
            // a running battle is dropped
            ObjectPoolManager.inst.ReturnPool<BattleActor>(battle.enemy);
            bossCd.SetActive(false);
            bossCd.Stop();
        }
        battle.StartBattle(curMap, times, lvl, isBoss, battleType);
        ShowBattle();
        if (showWarning)
        {
            BossWarningWindow.inst.ShowNewScene(1);
        }
    }

    /// <summary>
    /// The boss battle of the current level again (Page_Defeat's ad).
    /// </summary>
    public void ReStartBattle()
    {
        EnterBattle(curMap, (int)times, true, BattleType.Boss, false);
    }

    /// <summary>
    /// Back to the level's first enemy; the caller enters the battle.
    /// </summary>
    public void ReturnFirstEnemy()
    {
        times = 0;
    }

    public bool IsBossBattle()
    {
        return battle.isBossBattle;
    }

    /// <summary>
    /// The warriors' attack multiplier: 1 + the Attack skill's level (+100% each).
    /// </summary>
    public int GetAtkRate()
    {
        return 1 + GetSkillManager().GetSkillLevel(SkillManager.SkillType.Attack);
    }

    /// <summary>
    /// A tap hits with the strongest battle warrior's attack (a level-1 warrior's when the slots
    /// are empty), raised by the ClickAtk skill (+100% a level).
    /// </summary>
    public void ClickAttack()
    {
        if (battle.IsEnd)
        {
            return;
        }
        int maxLvl = 1;
        SingerObject<SceneThingManager>.inst.GetBattleThingLvls((SceneThingManager.BigMapType)curMap).ListDoSomething((l, i) =>
        {
            maxLvl = Mathf.Max(maxLvl, l);
        });
        string atk = SingerObject<CombineThingDataManager>.inst.thingData[maxLvl].tableData.atk;
        battle.ClickAttack(SLongNumberCalculator.multiply(atk, 1 + GetSkillManager().GetSkillLevel(SkillManager.SkillType.ClickAtk)));
    }

    /// <summary>
    /// Called by Battle when the enemy dies (win) or the boss timer runs out.
    /// </summary>
    public void DoBattleEnd(bool win)
    {
        if (!battle.isBossBattle)
        {
            // The next enemy comes on the next frame: Battle still reads the beaten one after this.
            times++;
            nextEnemy = true;
            return;
        }
        if (!win)
        {
            Page_Defeat.inst.Show();
            // Ad revive when an ad can be shown, else the Back button.
            Page_Defeat.inst.IsScene(!ADS.Instance.isShowADS("2"));
            return;
        }
        int passLvl = lvl;
        SingerObject<BattleLvlManager>.inst.RecordPassLvl(curMap, passLvl);
        // The reward is the boss's health times the multiplier Page_Victory shows.
        string money = SLongNumberCalculator.multiply(SingerObject<BattleWrap>.inst.GetBossData(passLvl).MaxHp, GetSkillManager().GetSkillLevel(SkillManager.SkillType.BossTime) + 5);
        times = 0;
        // The last level is played again.
        if (SingerObject<BattleWrap>.inst.actorsEmenyHasBossBattle.ContainsKey(lvl + 1))
        {
            lvl++;
        }
        TaskManager tm = SingerObject<TaskManager>.inst;
        tm.NotifyCheckCanComplete((int)TaskType.BossKillTimes, tm.GetTypeValue((int)TaskType.BossKillTimes) + 1);
        tm.NotifyCheckCanComplete((int)TaskType.LevelUp, lvl);
        Page_Victory.inst.SetDataAndShow("0", money, passLvl);
    }

    void OnEndBossBattle(object obj)
    {
        Page_PrinceUnLockPanel.inst.PlayPrinceUnLock((int)obj, true);
    }

    /// <summary>
    /// Copies every field of from into to.
    /// </summary>
    public static void CloneActor(BattleActor to, BattleActor from)
    {
        to.AtkCd = from.AtkCd;
        to.MaxHp = from.MaxHp;
        to.Hp = from.Hp;
        to.Attack = from.Attack;
        to.Def = from.Def;
        to.Sp = from.Sp;
        to.name = from.name;
        to.curAtkCd = from.curAtkCd;
        to.id = from.id;
        to.smallScene = from.smallScene;
        to.index = from.index;
        to.battleIndex = from.battleIndex;
    }

    void Update()
    {
        if (nextEnemy)
        {
            bool isBoss = times >= BossCountOneLvl;
            EnterBattle(curMap, (int)times, isBoss, isBoss ? BattleType.Boss : BattleType.Normal, isBoss);
        }
        if (!battle.IsEnd)
        {
            DoAttack(Time.deltaTime);
        }
        ShowBattle();
    }

    /// <summary>
    /// Each warrior's cooldown runs at the attack speed (AtkSpeedManager); the AtkCd skill shortens
    /// it.
    /// </summary>
    void DoAttack(float deltaTime)
    {
        List<int> lvls = SingerObject<SceneThingManager>.inst.GetBattleThingLvls((SceneThingManager.BigMapType)curMap);
        float cdRate = (100 - GetSkillManager().GetSkill(SkillManager.SkillType.AtkCd).GetCurAddValue()) / 100f;
        for (int i = 0; i < lvls.Count; i++)
        {
            if (warriors.Count <= i)
            {
                warriors.Add(new BattleActor());
                warriorLvls.Add(0);
            }
            BattleActor ba = warriors[i];
            if (warriorLvls[i] != lvls[i])
            {
                warriorLvls[i] = lvls[i];
                ba.curAtkCd = 0;
                if (lvls[i] > 0)
                {
                    TableThing td = SingerObject<CombineThingDataManager>.inst.thingData[lvls[i]].tableData;
                    ba.Attack = td.atk;
                    ba.AtkCd = td.atkCd;
                }
            }
            if (lvls[i] <= 0)
            {
                continue;
            }
            ba.curAtkCd += deltaTime * SingerObject<AtkSpeedManager>.inst.curSpeed;
            float cd = ba.AtkCd * cdRate;
            if (ba.curAtkCd >= cd)
            {
                ba.curAtkCd -= cd;
                battle.Attack(ba);
                if (battle.IsEnd)
                {
                    return;
                }
            }
        }
    }

    void ShowBattle()
    {
        if (enemyLabel == null || battle.enemy == null)
        {
            return;
        }
        enemyLabel.text = SingerObject<LanguageManager>.inst.GetTxt(battle.enemy.name) + " Lv." + battle.lvl;
        hpLabel.text = SingerObject<SLongUnitTransform>.inst.Transform(battle.enemy.Hp) + " / " + SingerObject<SLongUnitTransform>.inst.Transform(battle.enemy.MaxHp);
        if (battle.isBossBattle && !battle.IsEnd)
        {
            bossCdLabel.text = Mathf.CeilToInt(bossCd.curSecond) + "s";
        }
    }

    SkillManager GetSkillManager()
    {
        return SingerObject<SceneThingManager>.inst.skillManagers[curMap];
    }

    void Load(int bigMapType)
    {
        Save();
        curMap = bigMapType;
        lvl = PlayerPrefs.GetInt(SAVE_LVL_KEY + curMap, 1);
        times = PlayerPrefs.GetInt(SAVE_TIMES_KEY + curMap, 0);
    }

    public void Save()
    {
        if (curMap < 0)
        {
            return;
        }
        PlayerPrefs.SetInt(SAVE_LVL_KEY + curMap, lvl);
        PlayerPrefs.SetInt(SAVE_TIMES_KEY + curMap, (int)times);
    }
}
