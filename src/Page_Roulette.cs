/*
 * Drives the lucky-spin window, a lazily created singleton that binds its close handlers on init,
 * fills its labels from the spin table on show, and turns a finished spin into a reward popup.
 * Closing through the backdrop, the close button or the pause key is refused while
 * Roulette.instance.isWork is true. isClose stops the pause key from closing the window twice. The
 * remaining-spin count lives in CacheDate and is shown against a fixed total of three.
 */
using UnityEngine;

public class Page_Roulette : Page_RouletteAutoProduce
{
    private static Page_Roulette _inst;
    /// <summary>
    /// On first access this loads the prefab through AssetsManager and attaches this component.
    /// Later calls return the same instance for as long as it is not null.
    /// </summary>
    public static Page_Roulette inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Roulette>();
            }
            return _inst;
        }
    }

    private static string UIPath { get { return "Page_Roulette"; } }
    private int _id;
    bool isClose = false;
    /// <summary>
    /// Runs on every activation, so the spin counter's visibility follows the current ad setting
    /// for key 4 each time the window is enabled.
    /// </summary>
    void OnEnable()
    {   
        Times.gameObject.SetActive(ADS.Instance.isShowADS("4"));
    }
    protected override void DoInit()
    {
        base.DoInit();
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = delegate (GameObject go)
            {
                if (Roulette.instance.isWork == false)
                {
                    isClose = true;
                    UIUtils.CloseWindows(Ts, this, Shadow2);
                }
            };
        }

        Close.OnClick = delegate (GameObject go)
        {
            if (Roulette.instance.isWork == false)
            {
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            }
        };
        // The lucky-spin diamond price is read only once at init, from the first row of the
        // diamond cost table.
        SetText(diamond, TableDiamondsExpendList.inst.list[0].diamonds_LuckySpin.ToString());
    }

    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        // EFF.Init is not called directly here; it is passed to OpenWindows as a callback.
        UIUtils.OpenWindows(Ts, this, Shadow2, () =>
        {
            EFF.Init();
        },true);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(AdsLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(AdsLan.key));
        // Shows the remaining spins over three; for example, RouletteTimes 2 gives "2/3".
        SetText(Times, CacheDate.instance.RouletteTimes + "/3");
        // The six wedge labels take rows 0 to 5 of TableLuckSpinList, so the table needs at least
        // six rows.
        SetText(award1, SingerObject<LanguageManager>.inst.GetTxt(TableLuckSpinList.inst.list[0].desc));
        SetText(award2, SingerObject<LanguageManager>.inst.GetTxt(TableLuckSpinList.inst.list[1].desc));
        SetText(award3, SingerObject<LanguageManager>.inst.GetTxt(TableLuckSpinList.inst.list[2].desc));
        SetText(award4, SingerObject<LanguageManager>.inst.GetTxt(TableLuckSpinList.inst.list[3].desc));
        SetText(award5, SingerObject<LanguageManager>.inst.GetTxt(TableLuckSpinList.inst.list[4].desc));
        SetText(award6, SingerObject<LanguageManager>.inst.GetTxt(TableLuckSpinList.inst.list[5].desc));
        SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.OnSpinHide);
    }
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// id is 1-based, and row id - 1 of TableLuckSpinList sets the award type and value. Coin
    /// awards scale the current map's per-second income: with award_value 2, OneHourCoin multiplies
    /// it by 2 * 60 * 60 = 7200 and OneMinueCoin by 2 * 60 = 120. Only the default branch grants
    /// the award here, through GetAward. The coin and diamond branches only pass the amount to
    /// Page_Award, and the diamond branch also passes false.
    /// </summary>
    public void FinishCallBack(int id)
    {
        _id = id;
        try
        {
            AwardManager.AwardType type = (AwardManager.AwardType)TableLuckSpinList.inst.list[id - 1].award_id;
            switch(type)
            {
                case AwardManager.AwardType.OneHourCoin:
                    string hourCoins = SLongNumberCalculator.multiply(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SingerObject<GameSceneManager>.inst.curMap, true), TableLuckSpinList.inst.list[id - 1].award_value * 60 * 60);
                    Page_Award.inst.SetDataAndShow(_id, TableLuckSpinList.inst.list[_id - 1].desc, hourCoins);
                    break;
                case AwardManager.AwardType.OneMinueCoin:
                    string minuteCoins = SLongNumberCalculator.multiply(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SingerObject<GameSceneManager>.inst.curMap, true), TableLuckSpinList.inst.list[id - 1].award_value * 60);
                    Page_Award.inst.SetDataAndShow(_id, TableLuckSpinList.inst.list[_id - 1].desc, minuteCoins);
                    break;
                case AwardManager.AwardType.Diamond:
                    Page_Award.inst.SetDataAndShow(_id, TableLuckSpinList.inst.list[_id - 1].desc, TableLuckSpinList.inst.list[id - 1].award_value.ToString(),false);
                    break;
                default:
                    GetAward(type, _id);
                    Page_Award.inst.SetDataAndShow(_id, TableLuckSpinList.inst.list[_id - 1].desc, string.Empty);
                    break;
            }
        }
        catch (System.Exception)
        {
            Debug.LogError("第" + id + "号奖励有误");
            throw;
        }
        
    }

    /// <summary>
    /// Adds the row's award_value of the given type through AwardManager for the current map, using
    /// the same 1-based id as FinishCallBack.
    /// </summary>
    public void GetAward(AwardManager.AwardType awardType,int id )
    {
        SingerObject<AwardManager>.inst.AddAward(awardType,TableLuckSpinList.inst.list[id-1].award_value, SingerObject<GameSceneManager>.inst.curMap);
    }

    /// <summary>
    /// Spends one spin and rewrites the counter; for example, 3/3 becomes 2/3.
    /// </summary>
    public void ExpendTimes()
    {
        CacheDate.instance.RouletteTimes--;
        SetText(Times, CacheDate.instance.RouletteTimes + "/3");
    }

    /// <summary>
    /// Clears the award effect by passing AwardType.None, then hides the banner that DoShow showed.
    /// </summary>
    protected override void DoHide()
    {
        base.DoHide();
        SingerObject<AwardManager>.inst.ShowEffect(AwardManager.AwardType.None);
        AdsManager.Instance.onHideBanner();
    }
    /// <summary>
    /// The pause key closes the window only when no close is already under way and the wheel is
    /// idle. DoShow resets isClose.
    /// </summary>
    public override void DoPauseKey()
    {     
        if (isClose== false && Roulette.instance.isWork == false)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }
}
