/*
 * Offline-earnings popup that is fetched through the lazy inst property, given the earned amount
 * with SetDataAndShow and then shown. Each way out credits _money through
 * OffLineMoneyManager.TakeOffLineMoneyKown with its own code: 1 for Close, the backdrop and the
 * pause key, 3 after paying diamonds, and 2 from AdsCallBack. The ad button starts a video with
 * CallBack_DoInit as the named callback, which marks the ad type as Offline and reports the
 * reward. isClose is cleared on each show and set by every crediting path, and DoPauseKey checks
 * it before crediting.
 */
using Spine;
using UnityEngine;

public class Page_Offline : Page_OfflineAutoProduce
{
    private static Page_Offline _inst;
    private int offlineAds;
    /// <summary>
    /// DoPauseKey reads this so that a pause-key press after a button has already credited _money
    /// does not credit it again.
    /// </summary>
    private bool isClose = false;
    private static string UIPath
    {
        get
        {
            return "Page_Offline";
        }
    }

    /// <summary>
    /// Earned amount as text, set only by SetDataAndShow; DoShow formats it for the label and every
    /// credit call passes it on.
    /// </summary>
    private string _money;

    public static Page_Offline inst
    {
        get
        {
            if (_inst == null)
            {
                // Loads the prefab named by UIPath on first use and attaches this component to it;
                // later reads reuse the same instance.
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Offline>();
            }
            return _inst;
        }
    }

    void OnEnable()
    {        
        // Runs on each enable, so the ad button is shown only when the ad layer currently allows
        // placement "1".
        Ads.gameObject.SetActive(ADS.Instance.isShowADS("1"));
    }

    protected override void DoInit()
    {
        base.DoInit();
        // Read once at init, so the backdrop gets a click handler only if closing was allowed at
        // that moment.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (obj) => {
                SingerObject<OffLineMoneyManager>.inst.TakeOffLineMoneyKown(_money, 1);
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            };
        }
        Close.OnClick = (obj) =>
        {
            SingerObject<OffLineMoneyManager>.inst.TakeOffLineMoneyKown(_money, 1);
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
            GetMoneyWindow.inst.SetDataAndShow("0", SLongMoneyManager.MoneyType.Money1);

        };
            Ads.OnClick = (obj) =>
            {
                ADS.Instance.showVideoADS(this.gameObject.name, "CallBack_DoInit", "1");
            };
        Diamond.OnClick = (obj) =>
        {
            // The price is the first table row's offline-earnings diamond cost, turned into text
            // for the money manager; it is checked before it is spent.
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableDiamondsExpendList.inst.list[0].dimands_OfflineEarnings.ToString(), SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableDiamondsExpendList.inst.list[0].dimands_OfflineEarnings.ToString(), SLongMoneyManager.MoneyType.Diamond);
                SingerObject<OffLineMoneyManager>.inst.TakeOffLineMoneyKown(_money, 3);
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            }
            else
            {
                Page_Diamonds.inst.Show();
                Debug.LogError("砖石不足");
            }
        };
        SetText(diamond, TableDiamondsExpendList.inst.list[0].dimands_OfflineEarnings);
    }
    public void CallBack_DoInit(string msg)
    {
        // A null message is treated like "success"; any other text ends here without a reward.
        if (msg != null && msg != "success")
        {
            return;
        }
        CacheDate.instance.adsType = CacheDate.AdsType.Offline;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }

    protected override void DoShow()
    {
        // Close stays hidden for two seconds; OnShowColse is invoked by name to reveal it.
        Close.gameObject.SetActive(false);
        Invoke("OnShowColse", 2f);
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2, () =>
        {
            EFF.Init();
        });

        SetText(Money, SingerObject<SLongUnitTransform>.inst.Transform(_money));
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(AdsLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(AdsLan.key));
        SetText(DiamondLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(DiamondLan.key));
    }
    void OnShowColse()
    {
        Close.gameObject.SetActive(true);
    }
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    public void SetDataAndShow(string money)
    {
        _money = money;
        Show();
    }

    public override void DoPauseKey()
    {
        if (isClose == false)
        {
            SingerObject<OffLineMoneyManager>.inst.TakeOffLineMoneyKown(_money, 1);
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }
    public void AdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        SingerObject<OffLineMoneyManager>.inst.TakeOffLineMoneyKown(_money,2);
        Hide();
    }
    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
