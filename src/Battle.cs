/*
 * Runs one fight against a single pooled enemy whose HP and attack are decimal strings handled by
 * SLongNumberCalculator. StartBattle picks and fills the enemy, and for boss or non-Normal fights
 * it starts the countdown set by SetBossCd. Attack and ClickAttack lower HP, and reaching zero
 * wins, while the countdown running out loses. Both paths go through beEnd, which returns the
 * enemy to the pool and tells BattleManager.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Battle
{
    const string zero = "0";
    public bool IsEnd = true;
    public BattleActor enemy;
    public int bigMapType;
    public int lvl;

    //================BOSS================
    public bool isBossBattle;
    public CutDownBar bossCd;
    public BattleManager.BattleType battleType;
    //================BOSS================

    public void Attack(BattleActor ba)
    {
        if (ba != null && enemy != null)
        {
            try
            {
                var atk = SLongNumberCalculator.multiply(ba.Attack, BattleManager.inst.GetAtkRate());
                // Any result other than 1 from the comparison zeroes HP and ends the fight as a
                // win. Because killEnemy runs first, DoBattleEnd has already run when OnAttack
                // reports the kill.
                if (SLongNumberCalculator.num1BiggerThanNum2(enemy.Hp, atk) == 1)
                {
                    enemy.Hp = SLongNumberCalculator.sub(enemy.Hp, atk);
                }
                else
                {
                    enemy.Hp = zero;
                    killEnemy();
                }
                BattleManager.inst.OnAttack.Excute(ba, enemy, enemy.Hp == zero);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    /// <summary>
    /// Click damage is applied as given, without the attack rate, and raises no OnAttack event.
    /// </summary>
    public void ClickAttack(string atk)
    {
        if (enemy != null)
        {
            if (SLongNumberCalculator.num1BiggerThanNum2(enemy.Hp, atk) == 1)
            {
                enemy.Hp = SLongNumberCalculator.sub(enemy.Hp, atk);
            }
            else
            {
                enemy.Hp = zero;
                killEnemy();
            }
        }
    }

    public void StartBattle(int _bigMapType, long times, int _lvl, bool isBoss, BattleManager.BattleType _battleType)
    {
        bigMapType = _bigMapType;
        isBossBattle = isBoss || _battleType != BattleManager.BattleType.Normal;
        battleType = _battleType;
        if (BattleManager.inst.HasBossBattle)
        {
            lvl = _lvl;
            if (isBoss)
            {
                enemy = ObjectPoolManager.inst.GetFromPool<BattleActor>();
                BattleManager.CloneActor(enemy, GetBossData(_lvl));
            }
            else
            {
                // Enemies of a level repeat in turn: with 3 enemies, times 7 picks index 1.
                int index = (int)(times % SingerObject<BattleWrap>.inst.GetEnemyCount(_lvl));
                enemy = ObjectPoolManager.inst.GetFromPool<BattleActor>();
                BattleManager.CloneActor(enemy, GetEnemyData(_lvl, index));
            }
        }
        else
        {
            // Without boss battles, every BossCountOneLvl fights make a level, and levels wrap
            // over BossAllWave groups. With 10 per level, 3 waves and times 47, lvl is 4, the
            // group is 1 and index is 7 + 10 = 17.
            lvl = (int)(times / BattleManager.inst.BossCountOneLvl);

            int loopBossIndex = lvl % BattleManager.inst.BossAllWave;
            int index = (int)(times % BattleManager.inst.BossCountOneLvl + loopBossIndex * BattleManager.inst.BossCountOneLvl);
            enemy = ObjectPoolManager.inst.GetFromPool<BattleActor>();
            BattleManager.CloneActor(enemy, GetEnemyData(index));

            // HP grows linearly with the fight count and overrides the table entry, so times 47
            // gives 4700.
            enemy.Hp = enemy.MaxHp = "" + times * 100;
        }
        IsEnd = false;
        if (isBoss || _battleType != BattleManager.BattleType.Normal)
        {
            startCd();
        }
    }

    public void SetBossCd(CutDownBar cd)
    {
        bossCd = cd;
        if (bossCd != null)
        {
            bossCd.OnTimeEnd = (_cd) =>
            {
                // Running out of time ends the fight as a loss.
                beEnd(false);
            };
            // Kept hidden until startCd shows it for a boss or non-Normal fight.
            bossCd.SetActive(false);
        }
    }

    void startCd()
    {
        if (bossCd != null)
        {
            bossCd.SetActive(true);
            bossCd.StartCutDown(SingerObject<BattleWrap>.inst.GetBossPassTime(lvl, bigMapType));
        }
    }

    void stopCd()
    {
        if (bossCd != null)
        {
            bossCd.SetActive(false);
            bossCd.Stop();
        }
    }

    void killEnemy()
    {
        beEnd(true);
    }

    void beEnd(bool win)
    {
        ObjectPoolManager.inst.ReturnPool<BattleActor>(enemy);
        stopCd();
        IsEnd = true;
        BattleManager.inst.DoBattleEnd(win);
    }

    BattleActor GetEnemyData(int ind)
    {
        return UtilsCollections.GetByIndex<BattleActor>(SingerObject<BattleWrap>.inst.actorsEmeny, ind);
    }

    BattleActor GetEnemyData(int lvl, int ind)
    {
        return UtilsCollections.GetByIndex<BattleActor>(UtilsCollections.GetByKey<int, List<BattleActor>>(SingerObject<BattleWrap>.inst.actorsEmenyHasBossBattle, lvl), ind);
    }

    BattleActor GetBossData(int lvl)
    {
        return SingerObject<BattleWrap>.inst.GetBossData(lvl);
    }
}
