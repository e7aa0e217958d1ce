using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

/// <summary>
/// Shop prices and buying. With M the highest level reached on the map, level L is sold for coins
/// when L &lt;= M - 3 (level 1 always), for diamonds when L = M - 2, needs level L + 2 when
/// L = M - 1 and is hidden (???) when L = M. One coin row may be given free by an ad instead.
/// Each coin buy raises that level's price by a fifth; the buy counts are saved.
/// </summary>
public class CTBuyManager : SingerObject<CTBuyManager>
{
    public Action<SceneThingManager.BigMapType, int> OnBuySuccess;

    Dictionary<SceneThingManager.BigMapType, Dictionary<int, int>> buyTimes = new Dictionary<SceneThingManager.BigMapType, Dictionary<int, int>>();
    int adsLvl;
    SceneThingManager.BigMapType adsMap;

    string SaveKey(SceneThingManager.BigMapType bmt)
    {
        return Application.productName + "_buyTimes_" + (int)bmt;
    }

    Dictionary<int, int> GetBuyTimes(SceneThingManager.BigMapType bmt)
    {
        if (!buyTimes.ContainsKey(bmt))
        {
            buyTimes[bmt] = UtilsTableData.GetIntIntDatasFromCache(SaveKey(bmt));
        }
        return buyTimes[bmt];
    }

    public Money GetBuyMoney(SceneThingManager.BigMapType bmt, int lvl)
    {
        int maxLvl = SingerObject<SceneThingManager>.inst.GetBigMapMaxLvl(bmt);
        Money m = new Money();
        if (lvl > 1 && lvl == maxLvl)
        {
            m.moneyType = -3;
            m.moneyValue = string.Empty;
        }
        else if (lvl > 1 && lvl == maxLvl - 1)
        {
            m.moneyType = -2;
            m.moneyValue = (lvl + 2).ToString();
        }
        else if (lvl > 1 && lvl == maxLvl - 2)
        {
            m.moneyType = 1;
            m.moneyValue = SingerObject<CombineThingDataManager>.inst.thingData[lvl].tableData.diamondBuy.ToString();
        }
        else if (lvl == adsLvl && bmt == adsMap)
        {
            m.moneyType = -1;
            m.moneyValue = string.Empty;
        }
        else
        {
            int times;
            GetBuyTimes(bmt).TryGetValue(lvl, out times);
            BigInteger price = BigInteger.Parse(SingerObject<CombineThingDataManager>.inst.thingData[lvl].moneyBuyStart);
            m.moneyType = 0;
            m.moneyValue = (price * BigInteger.Pow(6, times) / BigInteger.Pow(5, times)).ToString();
        }
        return m;
    }

    /// <summary>
    /// The free row: the highest coin row, while the ad button may show (AdsBtnShowRule) and the
    /// ShopBuyAds function is unlocked.
    /// </summary>
    public void ResetAdsBtn(SceneThingManager.BigMapType bmt)
    {
        adsMap = bmt;
        adsLvl = 0;
        if (SingerObject<AdsBtnShowRule>.inst.CanShowAdsBtn() && SingerObject<LevelUnlockMananger>.inst.IsUnlock(LevelUnlockMananger.UnlockFunction.ShopBuyAds, SingerObject<SceneThingManager>.inst.GetBigMapMaxLvl(bmt)))
        {
            adsLvl = SingerObject<SceneThingManager>.inst.GetProduceLvl(bmt);
        }
    }

    /// <summary>
    /// Coins or diamonds: pays and puts the warrior's egg on the board (nothing when the board is
    /// full or the money short). The free row plays the ad; LookAdsCallBack gives the warrior.
    /// </summary>
    public void Buy(int lvl, Money money, SceneThingManager.BigMapType bmt)
    {
        if (money.moneyType == -1)
        {
            adsMap = bmt;
            ADS.Instance.showVideoADS(Page_Shop.inst.gameObject.name, "CallBack_DoInit", "7");
            return;
        }
        if (money.moneyType != 0 && money.moneyType != 1)
        {
            return;
        }
        SLongMoneyManager.MoneyType mt = (SLongMoneyManager.MoneyType)money.moneyType;
        if (!SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(money.moneyValue, mt))
        {
            return;
        }
        SceneAndIndex sai = SingerObject<SceneThingManager>.inst.ProduceNewThing(bmt, lvl, true);
        if (sai == null)
        {
            return;
        }
        ObjectPoolManager.inst.ReturnPool(sai);
        SingerObject<SLongMoneyManager>.inst.UseMoney(money.moneyValue, mt);
        if (mt == SLongMoneyManager.MoneyType.Money1)
        {
            int times;
            GetBuyTimes(bmt).TryGetValue(lvl, out times);
            GetBuyTimes(bmt)[lvl] = times + 1;
        }
        UtilsEvent.Excute(OnBuySuccess, bmt, lvl);
    }

    /// <summary>
    /// After the shop's ad: the free row's warrior, once; the ad button then waits (AdsBtnShowRule).
    /// On a full board nothing is given and the row stays free.
    /// </summary>
    public void LookAdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        int lvl = adsLvl;
        if (lvl <= 0)
        {
            return;
        }
        SceneAndIndex sai = SingerObject<SceneThingManager>.inst.ProduceNewThing(adsMap, lvl, true);
        if (sai == null)
        {
            return;
        }
        ObjectPoolManager.inst.ReturnPool(sai);
        adsLvl = 0;
        SingerObject<AdsBtnShowRule>.inst.UseAdsTimes();
        UtilsEvent.Excute(OnBuySuccess, adsMap, lvl);
    }

    public void Save()
    {
        foreach (var kv in buyTimes)
        {
            UtilsTableData.SaveDatas(SaveKey(kv.Key), kv.Value);
        }
    }
}
