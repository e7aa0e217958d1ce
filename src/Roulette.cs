using UnityEngine;

/// <summary>
/// The wheel on Page_Roulette (GameObject/Roulette). Its Ads button spins after the ad while spins
/// remain, its Diamond button spins for diamonds_LuckySpin; a spin turns for spinTime seconds, lands
/// on a random row of the spin table and hands it to Page_Roulette.FinishCallBack.
/// </summary>
public class Roulette : MonoBehaviour
{
    public static Roulette instance;
    /// <summary>
    /// True while the wheel turns; Page_Roulette refuses to close then.
    /// </summary>
    public bool isWork = false;
    public float spinTime = 3f;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The buttons are bound here, after Page_Roulette's DoInit has found them.
    /// </summary>
    void Start()
    {
        Page_Roulette.inst.Ads.OnClick = delegate (GameObject go)
        {
            if (isWork == false && CacheDate.instance.RouletteTimes > 0)
            {
                ADS.Instance.showVideoADS(PathName(), "CallBack_DoInit", "4");
            }
        };
        Page_Roulette.inst.Diamond.OnClick = delegate (GameObject go)
        {
            if (isWork)
            {
                return;
            }
            string price = TableDiamondsExpendList.inst.list[0].diamonds_LuckySpin.ToString();
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(price, SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(price, SLongMoneyManager.MoneyType.Diamond);
                Spin();
            }
            else
            {
                Page_Diamonds.inst.Show();
            }
        };
    }

    /// <summary>
    /// Ad result sent by name from showVideoADS; anything but null or "success" gives nothing.
    /// </summary>
    public void CallBack_DoInit(string msg)
    {
        if (msg != null && msg != "success")
        {
            return;
        }
        CacheDate.instance.adsType = CacheDate.AdsType.Roulette;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }

    /// <summary>
    /// The answer is sent to this object by name; its path ("Page_Roulette/GameObject/Roulette") is
    /// used because the main window's Roulette button has the same name.
    /// </summary>
    string PathName()
    {
        string path = name;
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }

    public void AdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        Page_Roulette.inst.ExpendTimes();
        Spin();
    }

    void Spin()
    {
        isWork = true;
        if (SoundManager.inst.IsOpenSe)
        {
            Page_Roulette.inst.Sound.Play();
        }
        Invoke("SpinEnd", spinTime);
    }

    /// <summary>
    /// The spin table has no weights, so every wedge is equally likely; wedges are 1-based.
    /// </summary>
    void SpinEnd()
    {
        isWork = false;
        Page_Roulette.inst.FinishCallBack(Random.Range(0, TableLuckSpinList.inst.list.Count) + 1);
    }
}
