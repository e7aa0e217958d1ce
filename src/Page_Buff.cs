/*
 * Runs the boost shop window with two tabs. On the income tab, a video ad or a diamond payment
 * grants a timed attack-speed or triple boost. On the time tab, diamonds buy a lump of currency
 * equal to the current per-second income times a configured count. DoInit wires the buttons and
 * caches table prices and counts, DoShow restores the active tab and recomputes the amounts
 * through Init, and FixedUpdate keeps the remaining-time bars current. curType records which boost
 * an ad or purchase is for, so AdsCallBack can grant it later, and isClose stops the close
 * animation from starting twice.
 */
using UnityEngine;
/// <summary>
/// Logic
/// </summary>
public class Page_Buff : Page_BuffAutoProduce
{
    private static Page_Buff _inst;

    /// <summary>
    /// Big-number strings computed by Init; the time-tab buttons pay out these cached values.
    /// </summary>
    private string _money1;
    private string _money2;
    private string _money3;
    /// <summary>
    /// Multipliers from TableTimePropsList rows 0 to 2, set in DoInit; Init multiplies the
    /// per-second income by them.
    /// </summary>
    private int _times1;
    private int _times2;
    private int _times3;
    private string _secondMoney;

    private static string UIPath => "Page_Buff";

    public static Page_Buff inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Buff>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Selected tab; as an enum field it starts at IncomeProps, and DoShow styles the window from
    /// it.
    /// </summary>
    IntoType intoType;
    int buffAds;

    private void OnEnable()
    {
        // Checked on every enable: both ad buttons show only if the ad service reports placement
        // "5" available, the same id the ad clicks request.
        Ads1.gameObject.SetActive(ADS.Instance.isShowADS("5"));
        Ads2.gameObject.SetActive(ADS.Instance.isShowADS("5"));
    }

    /// <summary>
    /// Set when a close animation starts and cleared in DoShow; DoPauseKey checks it so the pause
    /// key cannot start a second close.
    /// </summary>
    bool isClose;
    protected override void DoInit()
    {
        base.DoInit();

        Close.OnClick = (go) =>
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2,()=> { 
                SingerObject<AwardManager>.inst.ShowEffect(AwardManager.AwardType.None, 0);
            });
        };

        IncomeProps.OnClick = (go) =>
        {
            // Clicking the tab that is already selected is ignored, so the effects are not
            // re-initialised.
            if (intoType != IntoType.IncomeProps)
            {
                SetSprite(IncomeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
                SetSprite(TimeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
                IncomeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
                TimeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");
                IncomeWindow.gameObject.SetActive(true);
                TimeWindow.gameObject.SetActive(false);
                EFF1.Init();
                EFF2.Init();
                intoType = IntoType.IncomeProps;
            }
        };

        TimeProps.OnClick = (go) =>
        {
            if (intoType != IntoType.TimeProps)
            {
                // The time tab opens only once the time tool is unlocked for the level
                // GetMapMaxLvl returns; otherwise the selection stays and a tip explains the
                // requirement.
                if (SingerObject<LevelUnlockMananger>.inst.IsUnlock(LevelUnlockMananger.UnlockFunction.TimeTool, SingerObject<GameSceneManager>.inst.GetMapMaxLvl()))
                {
                    SetSprite(IncomeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
                    SetSprite(TimeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
                    IncomeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");
                    TimeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
                    IncomeWindow.gameObject.SetActive(false);
                    TimeWindow.gameObject.SetActive(true);
                    intoType = IntoType.TimeProps;
                }
                else
                {
                    var td = TableDescriptionList.inst.list[0];

                    // The unlock row is looked up by the enum's integer value, so
                    // TableLevelUnlockList must follow UnlockFunction's order.
                    var unlockValue = TableLevelUnlockList.inst.list[(int)LevelUnlockMananger.UnlockFunction.TimeTool];

                    // The first description entry serves as a format string; its placeholders
                    // receive the unlock value and then the translated feature description.
                    SingerObject<CTMessageManager>.inst.ShowTip(string.Format(SingerObject<LanguageManager>.inst.GetTxt(td.desc), unlockValue.value, SingerObject<LanguageManager>.inst.GetTxt(unlockValue.desc)), td, null);
                }
            }
        };

        Ads1.OnClick = (go) =>
        {
            // Only the boost type is recorded here; AdsCallBack reads it later to grant the boost.
            curType = BuffManager.BuffType.AtkSpeed;
            // Passes this GameObject's name and the method name CallBack_DoInit for the ad result.
            ADS.Instance.showVideoADS(name, "CallBack_DoInit", "5");
        };

        Ads2.OnClick = (go) =>
        {
            curType = BuffManager.BuffType.Three;
            ADS.Instance.showVideoADS(name, "CallBack_DoInit", "5");
        };

        IncomeDiamond1.OnClick = (go) =>
        {
            curType = BuffManager.BuffType.AtkSpeed;
            // Both income boosts cost the same row-0 diamond amount and differ only in boost type,
            // duration setting and effect; with too few diamonds nothing is granted and the
            // diamond shop opens.
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableDiamondsExpendList.inst.list[0].diamonds_Buff.ToString(), SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableDiamondsExpendList.inst.list[0].diamonds_Buff.ToString(), SLongMoneyManager.MoneyType.Diamond);
                SingerObject<BuffManager>.inst.AddBuff(BuffManager.BuffType.AtkSpeed, CTProjectEntry.gameSetting.inc_Buff_Time);
                SingerObject<AwardManager>.inst.AddEffect(AwardManager.AwardType.DoubleSpeed);
                SingerMonoObject<SoundManager>.inst.PlayBgm(SoundClassify.BGMType.BGM4);
            }
            else
            {
                //允许购买  跳转
                Page_Diamonds.inst.Show();
                Debug.LogError("余额不足");
            }
        };

        IncomeDiamond2.OnClick = (go) =>
        {
           curType = BuffManager.BuffType.Three;
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableDiamondsExpendList.inst.list[0].diamonds_Buff.ToString(), SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableDiamondsExpendList.inst.list[0].diamonds_Buff.ToString(), SLongMoneyManager.MoneyType.Diamond);
                SingerObject<BuffManager>.inst.AddBuff(BuffManager.BuffType.Three, CTProjectEntry.gameSetting.inc_buff2_Time);
                SingerObject<AwardManager>.inst.AddEffect(AwardManager.AwardType.Three);
                SingerMonoObject<SoundManager>.inst.PlayBgm(SoundClassify.BGMType.BGM4);
            }
            else
            {
                //允许购买  跳转
                Page_Diamonds.inst.Show();
                Debug.LogError("余额不足");
            }
        };


        TimeDiamond1.OnClick = (go) =>
        {
            // In test mode the diamond check and charge are skipped, so the currency is granted
            // for free.
            if (!CTProjectEntry.inst.IsTest)
            {

                // With too few diamonds the shop opens and the method returns before anything is
                // granted.
                if (!SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableTimePropsList.inst.list[0].diamonds_TimeProps.ToString(), SLongMoneyManager.MoneyType.Diamond))
                {
                    Page_Diamonds.inst.Show();
                    Debug.LogError("余额不足");
                    return;
                }
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableTimePropsList.inst.list[0].diamonds_TimeProps.ToString(), SLongMoneyManager.MoneyType.Diamond);
            } 
            // Pays out the _money1 value cached by the last Init, then Init recomputes all three
            // amounts from the current income so the labels match the next purchase.
            GetMoneyWindow.inst.SetDataAndShow(_money1, SLongMoneyManager.MoneyType.Money1);
            Init();
        };

        TimeDiamond2.OnClick = (go) =>
        {
            if (!CTProjectEntry.inst.IsTest)
            {
                // Same flow as the first item, using table row 1 for the price and _money2 for the
                // payout.
                if (!SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableTimePropsList.inst.list[1].diamonds_TimeProps.ToString(), SLongMoneyManager.MoneyType.Diamond))
                {
                    Page_Diamonds.inst.Show();
                    Debug.LogError("余额不足");
                    return;
                }
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableTimePropsList.inst.list[1].diamonds_TimeProps.ToString(), SLongMoneyManager.MoneyType.Diamond);
            }
            GetMoneyWindow.inst.SetDataAndShow(_money2, SLongMoneyManager.MoneyType.Money1);
            Init();
        };

        TimeDiamond3.OnClick = (go) =>
        {
            if (!CTProjectEntry.inst.IsTest)
            {
                // Same flow again, with table row 2 and _money3.
                if (!SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableTimePropsList.inst.list[2].diamonds_TimeProps.ToString(), SLongMoneyManager.MoneyType.Diamond))
                {
                    Page_Diamonds.inst.Show();
                    Debug.LogError("余额不足");
                    return;
                }
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableTimePropsList.inst.list[2].diamonds_TimeProps.ToString(), SLongMoneyManager.MoneyType.Diamond);
            }
            GetMoneyWindow.inst.SetDataAndShow(_money3, SLongMoneyManager.MoneyType.Money1);
            Init();
        };

        // Prices and multipliers are read only here, not on each show.
        SetText(IncomeDiamondnNum1, TableDiamondsExpendList.inst.list[0].diamonds_Buff);
        SetText(IncomeDiamondnNum2, TableDiamondsExpendList.inst.list[0].diamonds_Buff);
        _times1 = TableTimePropsList.inst.list[0].getTimes;
        _times2 = TableTimePropsList.inst.list[1].getTimes;
        _times3 = TableTimePropsList.inst.list[2].getTimes;
        SetText(TimeDiamondNum1, TableTimePropsList.inst.list[0].diamonds_TimeProps);
        SetText(TimeDiamondNum2, TableTimePropsList.inst.list[1].diamonds_TimeProps);
        SetText(TimeDiamondNum3, TableTimePropsList.inst.list[2].diamonds_TimeProps);
    }

    public void CallBack_DoInit(string msg)
    {
        // Any message other than "success" or null stops here, and nothing is granted.
        if (msg != "success" && msg != null)
        {
            return;
        }
        // Marks the pending reward as a Buff reward before forwarding it; AdsCallBack resets the
        // marker to Null.
        CacheDate.instance.adsType = CacheDate.AdsType.Buff;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }

    private void FixedUpdate()
    {
        // Refreshes the boost bars and labels on every fixed step while the window is enabled.
        UpdateBuff();
    }


    protected override void DoShow()
    {
        // The banner shown here is hidden again in DoHide.
        AdsManager.Instance.onShowBanner();
        isClose = false;
        // The ad-button effects are re-initialised in the callback passed to the open helper.
        UIUtils.OpenWindows(Tp, this, Shadow2,()=> { EFF1.Init();
        EFF2.Init();
        }, true);
        // Recomputes the time-tab amounts each time the window opens, so they follow the current
        // per-second income.
        Init();
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(Content1.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Content1.key));
        SetText(Content2.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Content2.key));
        SetText(TimeLan1.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(TimeLan1.key));
        SetText(TimeLan2.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(TimeLan2.key));
        SetText(TimeLan3.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(TimeLan3.key));
        switch (intoType)
        {
            case IntoType.IncomeProps:
                SetSprite(IncomeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
                IncomeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
                IncomeWindow.gameObject.SetActive(true);
                TimeWindow.gameObject.SetActive(false);
                // While the time tool is still locked, the time tab is drawn with the grey sprite
                // and outline.
                if (SingerObject<LevelUnlockMananger>.inst.IsUnlock(LevelUnlockMananger.UnlockFunction.TimeTool, SingerObject<GameSceneManager>.inst.GetMapMaxLvl()))
                {
                    SetSprite(TimeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
                    TimeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");

                }
                else
                {
                    SetSprite(TimeProps.gameObject.GetComponent<UISprite>(), "ui_common_button_gray");
                    TimeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("42404EFF");
                }
                break;
            case IntoType.TimeProps:
                SetSprite(IncomeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
                SetSprite(TimeProps.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
                IncomeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");
                TimeProps.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
                IncomeWindow.gameObject.SetActive(false);
                TimeWindow.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }




    /// <summary>
    /// 防止广播把自身数据干掉
    /// </summary>
    protected override void ReLoad()
    {
        // base.ReLoad is not called here; the prefab is loaded again with the second argument
        // false.
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }
    BuffManager.BuffType curType;
    /// <summary>
    /// Grants the boost named by curType with its duration setting and effect; for any other
    /// curType only the music changes.
    /// </summary>
    public void AdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        if (curType == BuffManager.BuffType.AtkSpeed)
        {
            SingerObject<BuffManager>.inst.AddBuff(BuffManager.BuffType.AtkSpeed, CTProjectEntry.gameSetting.inc_Buff_Time);
            SingerObject<AwardManager>.inst.AddEffect(AwardManager.AwardType.DoubleSpeed);
        }
        else if (curType == BuffManager.BuffType.Three)
        {
            SingerObject<BuffManager>.inst.AddBuff(BuffManager.BuffType.Three, CTProjectEntry.gameSetting.inc_buff2_Time);
            SingerObject<AwardManager>.inst.AddEffect(AwardManager.AwardType.Three);
        }
        SingerMonoObject<SoundManager>.inst.PlayBgm(SoundClassify.BGMType.BGM4);
        
    }

    /// <summary>
    /// 刷新Buff
    /// </summary>
    void UpdateBuff()
    {
        // Fill is remaining time over the limit setting: 300 seconds left of a 1200 limit gives
        // 0.25. The float cast makes this a floating-point division.
        BuffTime1.fillAmount = (float)SingerObject<BuffManager>.inst.GetBuffTime(BuffManager.BuffType.AtkSpeed) / GameSettingList.inst.list[0].lim_Buff_Time;
        BuffTime2.fillAmount = (float)SingerObject<BuffManager>.inst.GetBuffTime(BuffManager.BuffType.Three) / GameSettingList.inst.list[0].lim_Buff2_Time;
        // The labels show the same remaining times, formatted by TransformSecond.
        SetText(TimeLabel1, UIUtils.TransformSecond(SingerObject<BuffManager>.inst.GetBuffTime(BuffManager.BuffType.AtkSpeed)));
        SetText(TimeLabel2, UIUtils.TransformSecond(SingerObject<BuffManager>.inst.GetBuffTime(BuffManager.BuffType.Three)));
    }

    public enum IntoType
    {
        IncomeProps,
        TimeProps
    }

    public void ShowByType(IntoType _intoType)
    {
        // intoType is set before Show so that DoShow opens on the requested tab.
        intoType = _intoType;
        Show();
    }

    public void Init()
    {
        // Income is multiplied as big-number text: with "500" per second and a multiplier of 60,
        // _money1 becomes "30000".
        _secondMoney = SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(false);
        _money1 = SLongNumberCalculator.multiply(_secondMoney, _times1);
        _money2 = SLongNumberCalculator.multiply(_secondMoney, _times2);
        _money3 = SLongNumberCalculator.multiply(_secondMoney, _times3);
        // Labels show the unit-formatted value, while the raw strings are kept for the payout.
        SetText(money1, SingerObject<SLongUnitTransform>.inst.Transform(_money1));
        SetText(money2, SingerObject<SLongUnitTransform>.inst.Transform(_money2));
        SetText(money3, SingerObject<SLongUnitTransform>.inst.Transform(_money3));
    }

    public override void DoPauseKey()
    {
        // Acts only when no close is under way; it then closes exactly like the Close button,
        // including the final ShowEffect call.
        if (isClose==false)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, () =>
            {
                SingerObject<AwardManager>.inst.ShowEffect(AwardManager.AwardType.None, 0);
            });
        }

    }

    protected override void DoHide()
    {
        base.DoHide();
        // Pairs with onShowBanner in DoShow.
        AdsManager.Instance.onHideBanner();
    }
}
