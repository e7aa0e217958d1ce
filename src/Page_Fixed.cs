/*
 * Shows a timed gift popup that picks one reward row at random each time it opens and pays it out
 * either for a diamond cost or through a rewarded video. DoShow picks awardIndex and shows its
 * icon, text and optional level badge. The Diamond button, AdsCallBack and GetAward all pay out
 * that same index. Close paths set isClose, which stops Update's timer and the pause key from
 * closing the window again. DoShow clears isClose and the timer on every showing.
 */
using System;
using UnityEngine;


/// <summary>
/// 页面
/// </summary>
public partial class Page_Fixed : Page_FixedAutoProduce
{
    /// <summary>
    /// 获取UI路径
    /// </summary>
    static string UIPath
    {
        get { return "Page_Fixed"; }
    }

    /// <summary>
    /// 单例
    /// </summary>
    static Page_Fixed _inst;
    /// <summary>
    /// Created on first access by loading the prefab at UIPath and adding this component to it;
    /// later calls return the same instance.
    /// </summary>
    public static Page_Fixed inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Fixed>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Result handler for the video started in Ads.OnClick, which passes this method's name as a
    /// string, so the two must stay in step. A null message or "success" goes on, and any other
    /// message returns. It records the ad type as Fixed and reports it to ADS; it grants no award
    /// itself.
    /// </summary>
    public void CallBack_DoInit(string msg)
    {
        if (msg != null && msg != "success")
        {
            return;
        }
        CacheDate.instance.adsType = CacheDate.AdsType.Fixed;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }

    /// <summary>
    /// Runs each time the window is enabled, so the ad button follows ad availability for the same
    /// id that Ads.OnClick uses.
    /// </summary>
    void OnEnable()
    {
        Ads.gameObject.SetActive(ADS.Instance.isShowADS("9"));
    }

    /// <summary>
    /// 这个方法用于组件获取与事件绑定
    /// </summary>
    protected override void DoInit()
    {
        base.DoInit();
        // The backdrop closes the window only if UIUtils.CanClose was true at init; the Close
        // button below is always bound.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (o) =>
            {
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            };
        }

        Close.OnClick = (o) =>
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };

        Ads.OnClick = (o) =>
        {
            ADS.Instance.showVideoADS(gameObject.name, "CallBack_DoInit", "9");
        };

        // The cost is the first row of the diamond expense table, passed as a string. If the
        // player lacks it, the diamond page opens and this window stays open.
        Diamond.OnClick = (o) =>
        {
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableDiamondsExpendList.inst.list[0].diamonds_Spree.ToString(), SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableDiamondsExpendList.inst.list[0].diamonds_Spree.ToString(), SLongMoneyManager.MoneyType.Diamond);
                // The reward uses awardIndex, picked in DoShow, so the paid reward matches the icon the
                // player saw.
                GetAward(awardIndex);
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            }
            else
            {
                Page_Diamonds.inst.Show();
                Debug.LogError("钻石不足");
            }
        };

        SetText(diamond,TableDiamondsExpendList.inst.list[0].diamonds_Spree);
    }

    /// <summary>
    /// Turns a spree row into a payout by its award_id. Coin awards are current-map income per
    /// second times a duration in seconds. With award_value 5, OneMinueCoin pays 5 × 60 = 300
    /// seconds of income and OneHourCoin pays 5 × 3600 = 18000. Diamond pays award_value diamonds,
    /// and any other type goes to TimeAwardManager with the same index.
    /// </summary>
    public void GetAward(int index)
    {
        TableSpree tableSpree = TableSpreeList.inst.list.GetByIndex(index);
        switch ((AwardManager.AwardType)tableSpree.award_id)
        {
            case AwardManager.AwardType.OneMinueCoin:
                string minuteCoins = SLongNumberCalculator.multiply(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SingerObject<GameSceneManager>.inst.curMap,true), tableSpree.award_value * 60);
                GetMoneyWindow.inst.SetDataAndShow(minuteCoins, SLongMoneyManager.MoneyType.Money1);
                break;
            case AwardManager.AwardType.OneHourCoin:
                string hourCoins = SLongNumberCalculator.multiply(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SingerObject<GameSceneManager>.inst.curMap, true), tableSpree.award_value * 60 * 60);
                GetMoneyWindow.inst.SetDataAndShow(hourCoins, SLongMoneyManager.MoneyType.Money1);
                break;
            case AwardManager.AwardType.Diamond:
                GetMoneyWindow.inst.SetDataAndShow(tableSpree.award_value.ToString(), SLongMoneyManager.MoneyType.Diamond);
                break;
            default:
                SingerObject<TimeAwardManager>.inst.GetAward(index);
                break;
        }
    }

    /// <summary>
    /// 这个方法用于界面显示时候的初始化
    /// </summary>
    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2,()=> {
            EFF2.Init();
        },true);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(AdsLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(AdsLan.key));
        // The chosen index is kept so that later payouts match the icon and text set here.
        awardIndex = RandomAward();
        SetSprite(Award, TableSpreeList.inst.list[awardIndex].icon.ToString());
        SetText(Content, SingerObject<LanguageManager>.inst.GetTxt(TableSpreeList.inst.list[awardIndex].desc2));
        // The badge shows only for the box award id. It displays the current produce level plus
        // box_IncLv, so level 12 with an increment of 3 shows 15.
        if (TableSpreeList.inst.list[awardIndex].award_id == GameSettingList.inst.list[0].box_award_id)
        {
            Level.SetActive(true);
            SetText(LevelLab, SingerObject<SceneThingManager>.inst.GetProduceLvl(SingerObject<GameSceneManager>.inst.curMap) + GameSettingList.inst.list[0].box_IncLv);
        }
        else
        {
            Level.SetActive(false);
        }
        // Restarts the auto-close timer for this showing.
        cd = 0;
    }

    private int awardIndex = 0;
    private int fixedAds = 0;
    private float cd = 0;
    /// <summary>
    /// Adds the seconds since DoShow and closes the window once spree_DisplayTime is reached,
    /// unless a close has already begun.
    /// </summary>
    private void Update()
    {
        cd += Time.deltaTime;
        if (!isClose && cd >= GameSettingList.inst.list[0].spree_DisplayTime)
        {
            isClose = true;
            cd = 0;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }

    /// <summary>
    /// 这个方法用于界面隐藏
    /// </summary>
    protected override void DoHide()
    {
        base.DoHide();
        // Clears any award effect by passing the None type, then hides the banner shown in DoShow.
        SingerObject<AwardManager>.inst.ShowEffect(AwardManager.AwardType.None, 0);
        AdsManager.Instance.onHideBanner();
    }

    /// <summary>
    /// 这个方法用于重新加载界面
    /// </summary>
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// Draws a whole number from 0 to 100, since the int overload excludes 101. It returns the
    /// first row whose rate is at least the draw: with rates 30, 70, 100, a draw of 50 gives index
    /// 1. If no row reaches the draw, it returns 0.
    /// </summary>
    public int RandomAward()
    {
        float random = UnityEngine.Random.Range(0, 101);
        for (int i = 0; i < TableSpreeList.inst.list.Count; i++)
        {
            if (random <= TableSpreeList.inst.list[i].rate)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Resets the ad type to Null, pays the award picked in DoShow, then calls Hide directly
    /// instead of the close tween.
    /// </summary>
    public void AdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        GetAward(awardIndex);
        Hide();
    }

    bool isClose = false;
    /// <summary>
    /// Closes only if no close is under way, so the pause key does not repeat a close already
    /// started.
    /// </summary>
    public override void DoPauseKey()
    {
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }
}
