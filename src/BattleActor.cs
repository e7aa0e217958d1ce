using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class BattleActor  {

    public float AtkCd = 1;
    public string MaxHp;
    public string Hp;
    public string Attack;
    public string Def;
    public string Sp;
    public string name;
    /// <summary>
    /// 当前的CD
    /// </summary>
    public float curAtkCd;
    /// <summary>
    /// 怪物ID
    /// </summary>
    public int id;
    /// <summary>
    /// 所属小场景
    /// </summary>
    public int smallScene;
    /// <summary>
    /// 他在当前场景中的顺序
    /// </summary>
    public int index;
    /// <summary>
    /// 他出现在的次数
    /// </summary>
    public int battleIndex;
}

[Serializable]
public class BattleActorList
{
    public List<BattleActor> actors;
}
