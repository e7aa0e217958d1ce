using UnityEngine;

/// <summary>
/// Shows the award the wheel landed on. When it is given an amount (coins, or diamonds when
/// isCoin is false), confirming pays it through GetMoneyWindow; other awards were already granted
/// by Page_Roulette and are only shown.
/// </summary>
public class Page_Award : Window
{
    private static Page_Award _inst;
    public static Page_Award inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Award>();
            }
            return _inst;
        }
    }

    private static string UIPath { get { return "Page_Award"; } }

    GameObject Shadow2;
    TweenScale Ts;
    UILabel AwardLabel;
    UILabel Num;
    CKButton Confirm;

    string _desc;
    string _count;
    bool _isCoin;
    bool isClose = false;

    protected override void DoInit()
    {
        Shadow2 = transform.Find("Shadow2").gameObject;
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();
        AwardLabel = transform.Find("GameObject/AwardLabel").GetComponent<UILabel>();
        Num = transform.Find("GameObject/Num").GetComponent<UILabel>();
        Confirm = transform.Find("GameObject/Confirm").GetComponent<CKButton>();
        Confirm.OnClick = delegate (GameObject go)
        {
            TakeAward();
        };
    }

    /// <summary>
    /// id is the wedge (1-based), desc the award's language key, count the amount still to pay
    /// (empty when there is none).
    /// </summary>
    public void SetDataAndShow(int id, string desc, string count, bool isCoin = true)
    {
        _desc = desc;
        _count = count;
        _isCoin = isCoin;
        Show();
    }

    protected override void DoShow()
    {
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2);
        SetText(AwardLabel, SingerObject<LanguageManager>.inst.GetTxt(_desc));
        SetText(Num, string.IsNullOrEmpty(_count) ? string.Empty : "x" + SingerObject<SLongUnitTransform>.inst.Transform(_count));
    }

    /// <summary>
    /// Pays once and closes; the back key does the same, so a won award is never lost.
    /// </summary>
    void TakeAward()
    {
        if (isClose)
        {
            return;
        }
        isClose = true;
        if (!string.IsNullOrEmpty(_count))
        {
            GetMoneyWindow.inst.SetDataAndShow(_count, _isCoin ? SLongMoneyManager.MoneyType.Money1 : SLongMoneyManager.MoneyType.Diamond);
        }
        UIUtils.CloseWindows(Ts, this, Shadow2);
    }

    public override void DoPauseKey()
    {
        TakeAward();
    }
}
