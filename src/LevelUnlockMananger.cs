/*
 * Maps game features to the player level that unlocks them. Data comes from TableLevelUnlockList,
 * where each row's id is cast to UnlockFunction and its value is the level. Init must be called to
 * load the table; until then IsUnlock reports every feature as unlocked.
 */
using System.Collections.Generic;
using Spine;

/// <summary>
/// 等级解锁控制器
/// </summary>
public class LevelUnlockMananger : SingerObject<LevelUnlockMananger>
{
    /// <summary>
    /// Row ids in the table must match these enum positions, with None at 0.
    /// </summary>
    public enum UnlockFunction
    {
        /// <summary>
        /// 无实际含义
        /// </summary>
        None,
        /// <summary>
        /// 插屏广告的参数
        /// </summary>
        InsertAds,
        /// <summary>
        /// 不明飞行物
        /// </summary>
        UFO,
        /// <summary>
        /// 排位赛相关
        /// </summary>
        Rank,
        /// <summary>
        /// 成就功能
        /// </summary>
        Achievement,
        /// <summary>
        /// 转盘等级
        /// </summary>
        LuckSpin,
        /// <summary>
        /// 时空
        /// </summary>
        TimeTool,
        /// <summary>
        /// 【神秘宝箱】
        /// </summary>
        RareBox,
        /// <summary>
        /// 【限时回归】
        /// </summary>
        Spree,
        /// <summary>
        /// 【VIP】自动弹窗
        /// </summary>
        VIPAutoShow,
        /// <summary>
        /// 【金币加速】
        /// </summary>
        ShopUpgradeAds,
        /// <summary>
        /// 【免费礼包】
        /// </summary>
        ShopBuyAds,
        Max
    }

    Dictionary<UnlockFunction, int> unlockLvls;
    public void Init()
    {
        unlockLvls = new Dictionary<UnlockFunction, int>();
        UtilsCollections.ListDoSomething(TableLevelUnlockList.inst.list, (row, ind) =>
         {
             unlockLvls[(UnlockFunction)row.id] = row.value;
         });
    }

    public bool IsUnlock(UnlockFunction func, int lvl)
    {
        // A feature with no table row counts as unlocked. For example, with Rank at 5, level 4 is
        // locked and level 5 is unlocked.
        return unlockLvls == null || !unlockLvls.ContainsKey(func) || unlockLvls[func] <= lvl;
    }


    /// <summary>
    /// Returns the features whose unlock level equals lvl exactly, or null rather than an empty
    /// list when none match.
    /// </summary>
    public List<UnlockFunction> UnlockNewFunction(int lvl)
    {
        List<UnlockFunction> list = null;
        UtilsCollections.DicDoSomething(unlockLvls, (k, v) =>
        {
            if (v == lvl)
            {
                if (list == null)
                {
                    list = new List<UnlockFunction>();
                }
                list.Add(k);
            }
        });
        return list;
    }

	/// <summary>
	/// 为特定功能返回是否显示为true
	/// </summary>
	public bool CanShowFunction(UnlockFunction fun)
    {
        // Returns false for the listed features, so among the named values only Rank, Achievement,
        // LuckSpin and TimeTool pass.
        return fun != UnlockFunction.UFO && fun != UnlockFunction.Max && fun!=UnlockFunction.None
            &&fun!=UnlockFunction.InsertAds  
            &&fun != UnlockFunction.RareBox && fun != UnlockFunction.Spree && fun != UnlockFunction.VIPAutoShow 
            && fun != UnlockFunction.ShopBuyAds && fun != UnlockFunction.ShopUpgradeAds;
    }
}
