/*
 * Rare-box offer popup: a caller passes a level, a diamond price and buy and close callbacks to
 * SetDataAndShow, and DoShow draws that level's portrait and its attack and speed bars. Paying
 * diamonds or a finished rewarded ad runs the buy callback; Close or the pause key runs the close
 * callback. The ad button starts a video with CallBack_DoInit as the named callback, which marks
 * the ad type as Rare and reports the reward. isClose is cleared on show and set on every exit,
 * and DoPauseKey checks it before running the close callback.
 */
using System;
using UnityEngine;

public class Page_RareBox : Page_RareBoxAutoProduce{
	private static Page_RareBox _inst;
	private int level;
	private string txtdiamond;
	private int RareBoxAds;
	private System.Action buyCallBack;
	private System.Action closeCallBack;
	private bool isClose = false;
	private static string UIPath
	{
		get
		{
			return "Page_RareBox";
		}
	}

	public static Page_RareBox inst
	{
		get
		{
			if (_inst == null)
			{
				_inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_RareBox>();
			}
			return _inst;
		}
	}

    public void CallBack_DoInit(string msg)
    {
        // A null message counts as success; any text other than "success" gives no reward.
        if (msg != null && msg != "success")
        {
            return;
        }
        CacheDate.instance.adsType = CacheDate.AdsType.Rare;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }
    void OnEnable()
    {        
        // Checked on each enable, so the ad button follows whether the ad layer currently allows
        // placement "8".
        Ads.gameObject.SetActive(ADS.Instance.isShowADS("8"));
    }
	protected override void DoInit()
    {
        base.DoInit();
        Ads.OnClick = (obj) =>
        {
            ADS.Instance.showVideoADS(this.gameObject.name, "CallBack_DoInit", "8");
        };
        Diamond.OnClick = (obj) =>
        {
            // txtdiamond is the price passed in by the caller; it is checked before it is spent,
            // and the buy callback runs before the close animation starts.
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(txtdiamond, SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(txtdiamond, SLongMoneyManager.MoneyType.Diamond);
                isClose = true;
                UtilsEvent.Excute(buyCallBack);
                UIUtils.CloseWindows(Ts, this, Shadow2);
            }
            else
            {
                Page_Diamonds.inst.Show();
                Debug.LogError("砖石不足");
            }
        };
        Close.OnClick = (obj) =>
        {
            isClose = true;
            UtilsEvent.Excute(closeCallBack);
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };
    }

    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2, () =>
        {
            EFF.Init();
        });
        SetText(diamond, txtdiamond);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(Level, level);
        // Portrait sprite name comes from the level, e.g. level 5 gives "role_5"; thingData must
        // have an entry at that index for the bars below.
        SetSprite(Role, "role_" + level);
        Atk.fillAmount = SingerObject<CombineThingDataManager>.inst.thingData[level].atkRate;
        Speed.fillAmount = SingerObject<CombineThingDataManager>.inst.thingData[level].atkSpeedRate;
        SetText(ATKLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(ATKLan.key));
        SetText(SPEEDLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(SPEEDLan.key));
    }

	protected override void ReLoad()
	{
		SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
	}

    public void SetDataAndShow(int _lvl, string _diamond, System.Action _buyCallBack, System.Action _closeCallBack)
    {
        buyCallBack = _buyCallBack;
        closeCallBack = _closeCallBack;
        level = _lvl;
        // All values are stored before Show, because DoShow reads level and txtdiamond.
        txtdiamond = _diamond;
        Show();
    }
    //广告回调处理
    public void AdsCallBack()
    {
        //确保回调只调用一次
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        // Set so that a later pause-key press does not also run the close callback.
        isClose = true;
        UtilsEvent.Excute(buyCallBack);
        Hide();
    }

    public override void DoPauseKey()
    {
        if(isClose == false)
        {
            isClose = true;
            UtilsEvent.Excute(closeCallBack);
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }        
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
