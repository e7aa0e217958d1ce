using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The enemy table (table/BattleActor). smallScene is the enemy's level; within a level the rows
/// keep their order and the last one is the level's boss, the others its normal enemies.
/// </summary>
public class BattleWrap : SingerObject<BattleWrap>
{
    /// <summary>
    /// Normal enemies of every level, in table order.
    /// </summary>
    public List<BattleActor> actorsEmeny = new List<BattleActor>();
    /// <summary>
    /// key: level, value: the normal enemies of that level.
    /// </summary>
    public Dictionary<int, List<BattleActor>> actorsEmenyHasBossBattle = new Dictionary<int, List<BattleActor>>();
    Dictionary<int, BattleActor> bosses = new Dictionary<int, BattleActor>();

    /// <summary>
    /// Seconds of the boss timer before the BossTime skill.
    /// </summary>
    public float bossPassTime = 30f;

    public BattleWrap()
    {
        BattleActorList table = JsonUtility.FromJson<BattleActorList>(Resources.Load<TextAsset>("table/BattleActor").text);
        foreach (BattleActor actor in table.actors)
        {
            if (!actorsEmenyHasBossBattle.ContainsKey(actor.smallScene))
            {
                actorsEmenyHasBossBattle[actor.smallScene] = new List<BattleActor>();
            }
            actorsEmenyHasBossBattle[actor.smallScene].Add(actor);
        }
        foreach (var kv in actorsEmenyHasBossBattle)
        {
            List<BattleActor> actors = kv.Value;
            bosses[kv.Key] = actors[actors.Count - 1];
            actors.RemoveAt(actors.Count - 1);
            actorsEmeny.AddRange(actors);
        }
    }

    public long GetEnemyCount(int lvl)
    {
        return actorsEmenyHasBossBattle[lvl].Count;
    }

    public BattleActor GetBossData(int lvl)
    {
        BattleActor boss;
        bosses.TryGetValue(lvl, out boss);
        return boss;
    }

    /// <summary>
    /// Seconds to kill the boss: the base time raised by the map's BossTime skill (percent).
    /// </summary>
    public float GetBossPassTime(int lvl, int bigMapType)
    {
        Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[bigMapType].GetSkill(SkillManager.SkillType.BossTime);
        return bossPassTime * (100 + skill.GetCurAddValue()) / 100f;
    }
}
