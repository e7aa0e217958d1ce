using UnityEngine;

/// <summary>
/// 物体
/// </summary>
public class CombineThingData
{
    /// <summary>
    /// Money amounts are held as strings, not numbers.
    /// </summary>
    public TableThing tableData;
    //每秒生成银币
    public string moneyPerSec;
    //购买开始价格
    public string moneyBuyStart;
    //攻击速度天赋，未实装
    public float atkSpeedRate;
    //攻击力天赋，未实装
    public float atkRate;
}
