/*
 * Runs a diamond shop window whose seven buttons each pass an index to IAPManager, while
 * BuyCallBack shows the diamond amount for a purchase index. AdsCallBack grants a random diamond
 * amount and starts a 21600-second cooldown by saving the current DateTime ticks in PlayerPrefs.
 * CDTimer turns the saved ticks into remaining seconds and switches between the free and waiting
 * layouts. A Page_Diamonds_timer counts those seconds down, FixedUpdate copies the count into the
 * label, and TimerEndEvent restores the free layout when it reaches zero.
 */
using UnityEngine;

public class Page_Diamonds : Page_DiamondsAutoProduce
{

    /// <summary>
    /// These are diamond amounts by purchase index: BuyCallBack(0) shows 30 and BuyCallBack(5)
    /// shows 5700.
    /// </summary>
    private int[] _diamonds = { 30, 180, 420, 960, 2550, 5700 };
    private float[] _money = { 0.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f };

    static Page_Diamonds _inst;

    static string UIPath
    {
        get { return "Page_Diamonds"; }
    }
    public static Page_Diamonds inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Diamonds>();
            }
            return _inst;
        }
    }

    bool isClose = false;

    public Page_Diamonds_timer videoAdsTimer;
    public GameObject videoAdsTimerGO;

    /// <summary>
    /// PlayerPrefs key for the ticks of the last reward. MaxCD is in seconds, and 21600 is six
    /// hours.
    /// </summary>
    string SAVE_KEY = "_videoAds2DiamondTimes";
    public float MaxCD = 21600;

    void OnEnable()
    {
        btn0.transform.parent.gameObject.SetActive(ADS.Instance.isShowADS("6"));
    }

    protected override void DoInit()
    {
        base.DoInit();

        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (GameObject go) =>
            {
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            };
        }
        Close.OnClick = (GameObject go) =>
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };

        btn1.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(0);
        };

        btn2.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(1);
        };

        btn3.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(2);
        };

        btn4.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(3);
        };

        btn5.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(4);
        };

        btn6.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(5);
        };

        btn0.OnClick = (GameObject go) =>
        {
            IAPManager.inst.OnBuyCoins(6);
        };

        // Restores a running cooldown when the window opens: if the saved time is less than MaxCD
        // old, the timer restarts with the remainder.
        if (IsTimimg())
        {
            ResetVideoAdsTimer(CDTimer());
        }

        eff.Init();
    }
    void FixedUpdate()
    {
        ChangeTimeLabel();
    }
    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2);

        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    public override void DoPauseKey()
    {
        if (isClose == false)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }

    public void AdsCallBack()
    {
        // Saving the current ticks starts a new full cooldown, which CDTimer reads back at once.
        string curTimeStamp = System.DateTime.Now.Ticks + "";
        PlayerPrefs.SetString(SAVE_KEY, curTimeStamp);
        ResetVideoAdsTimer(CDTimer());
        GetMoneyWindow.inst.SetDataAndShow(global::Page_Diamonds.rand() + "", SLongMoneyManager.MoneyType.Diamond);
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        Hide();
    }

    public void ResetVideoAdsTimer(float time)
    {
        // The timer object and its component are created only when missing, so repeated resets
        // reuse them; the end handler is reassigned on each reset.
        if (videoAdsTimerGO == null)
        {
            videoAdsTimerGO = new GameObject("videoAdsTimer");
        }

        if (videoAdsTimer == null)
        {
            videoAdsTimer = videoAdsTimerGO.AddComponent<Page_Diamonds_timer>();
        }

        videoAdsTimer.ResetCD(time);
        videoAdsTimer.OnTimeEnd = (CutDown _cd) =>
        {
            TimerEndEvent();
        };
    }

    public float CDTimer()
    {


        // For example, a reward two hours ago gives 7200 passed seconds and returns 21600 - 7200 =
        // 14400 with the waiting layout, while no saved time returns MaxCD with the free layout.
        // Calling this also switches the layout, not just computes the number.
        float time = MaxCD;
        string lastAdsTime = PlayerPrefs.GetString(SAVE_KEY, "0");

        long lastTicks;
        // A missing or unparsable value leaves lastTicks at 0, which counts as never watched; so does a
        // cooldown that has passed.
        long.TryParse(lastAdsTime, out lastTicks);
        // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives seconds.
        if ((System.DateTime.Now.Ticks - lastTicks) / 10000000f >= MaxCD)
        {
            lastTicks = 0;
        }

        if (lastTicks > 0)
        {

            //上次时间与当前时间的差值
            float passedSeconds = (System.DateTime.Now.Ticks - lastTicks) / 10000000f;
            if (passedSeconds < MaxCD)
            {
                time = MaxCD - passedSeconds;
                isTimer = true;
            }

            free_in.SetActive(true);
            cutDownLabel.gameObject.SetActive(true);
            free.SetActive(false);
        }
        else
        {
            isTimer = false;
            SetText(cutDownLabel, "24:00:00");
            free_in.SetActive(false);
            cutDownLabel.gameObject.SetActive(false);
            free.SetActive(true);
        }

        return time;


    }
    public bool IsTimimg()
    {
        bool r = false;
        // Only a running cooldown returns less than MaxCD; this check also refreshes the layout
        // through CDTimer.
        if (CDTimer() < MaxCD)
        {
            r = true;
        }
        return r;
    }


    public void ChangeTimeLabel()
    {
        if (isTimer == true)
        {
            // downCd is truncated to whole seconds for the label, so 14399.6 becomes 14399.
            if (videoAdsTimer != null && videoAdsTimer.downCd > 0)
            {
                SetText(cutDownLabel, UtilsTime.GetHHMMSSString((int)videoAdsTimer.downCd));
            }
        }

    }

    /// <summary>
    /// Removes only the timer component; videoAdsTimerGO stays and gets a new timer on the next
    /// reset. The free reward shows again.
    /// </summary>
    public void TimerEndEvent()
    {

        if (videoAdsTimer != null)
        {
            Destroy(videoAdsTimer);
            isTimer = false;
            SetText(cutDownLabel, "24:00:00");
            free_in.SetActive(false);
            cutDownLabel.gameObject.SetActive(false);
            free.SetActive(true);
        }
    }

    bool isTimer = false;


    public void BuyCallBack(int id)
    {
        GetMoneyWindow.inst.SetDataAndShow(_diamonds[id] + "", SLongMoneyManager.MoneyType.Diamond);
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }

    public static int rand()
    {
        // Range with int arguments excludes the upper bound, so rand runs from 1 to 100 and each
        // branch's width is its chance in percent: 3 at 45%, 5 at 40%, 7 at 6%, 10 at 5%, 12 at
        // 2%, and 15 and 20 at 1% each.
        var rand = UnityEngine.Random.Range(1, 101);
        int count = 0;

        if (rand > 0 && rand <= 45)
        {
            count = 3;
        }
        else if (rand > 45 && rand <= 85)
        {
            count = 5;
        }
        else if (rand > 85 && rand <= 91)
        {
            count = 7;
        }
        else if (rand > 91 && rand <= 96)
        {
            count = 10;
        }
        else if (rand > 96 && rand <= 98)
        {
            count = 12;
        }
        else if (rand > 98 && rand <= 99)
        {
            count = 15;
        }
        else if (rand > 99 && rand <= 100)
        {
            count = 20;
        }

        return count;
    }
}
