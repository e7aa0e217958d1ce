/*
 * Shows three daily tasks. Each row has a description, a reward icon and amount, a progress count
 * and bar, and a claim or claimed marker. The singleton loads its prefab on first use. DoInit
 * wires the close and claim buttons after the base class has found the child objects. DoShow opens
 * the window, localizes the fixed labels and fills the rows. Each claim marks a task completed in
 * CacheDate and then redraws all three rows. isClose stops the back key from closing a window that
 * is already closing, and it resets on every show.
 */
using UnityEngine;

public class Page_Daily : Page_DailyAutoProduce
{

    static Page_Daily _inst;

    static string UIPath
    {
        get { return "Page_Daily"; }
    }

    bool isClose = false;
    public static Page_Daily inst
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed component as null, so a
            // destroyed page is rebuilt from the prefab here.
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Daily>();
            }
            return _inst;
        }
    }

    protected override void DoInit()
    {
        base.DoInit();

        Close.OnClick = (GameObject go) =>
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };

        claim1.OnClick = (GameObject go) =>
        {
            CacheDate.instance.Completed(CacheDate.DailyTask.Synthesis);
            Init();
        };

        claim2.OnClick = (GameObject go) =>
        {
            CacheDate.instance.Completed(CacheDate.DailyTask.Ads);
            Init();
        };

        claim3.OnClick = (GameObject go) =>
        {
            CacheDate.instance.Completed(CacheDate.DailyTask.Sign);
            Init();
        };

    }

    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2);

        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(Claim1.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Claim1.key));
        SetText(Claim2.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Claim2.key));
        SetText(Claim3.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Claim3.key));

        Init();
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// Rows 0, 1 and 2 use the same index in DailyTaskList, in CacheDate.dailyList and, through a
    /// cast, in CacheDate.DailyTask.
    /// </summary>
    void Init()
    {
        InitDaily(daily1, 0);
        InitDaily(daily2, 1);
        InitDaily(daily3, 2);
    }

    void InitDaily(Transform it, int index)
    {

        it.Find("desc").GetComponent<LanguageComponent>().key = DailyTaskList.inst.list[index].desc1;
        SetText(it.Find("desc").GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(it.Find("desc").GetComponent<LanguageComponent>().key));

        SetSprite(it.Find("type").GetComponent<UISprite>(), DailyTaskList.inst.list[index].moneyType.ToString());
        SetText(it.Find("award").GetComponent<UILabel>(), "x" + DailyTaskList.inst.list[index].bonusValue);

        SetText(it.Find("total/Label").GetComponent<UILabel>(), CacheDate.instance.dailyList[index] + "/" + DailyTaskList.inst.list[index].value);
        // The fill is progress over target; for example, 3 of 5 gives 0.6.
        it.Find("total/bg").GetComponent<UISprite>().fillAmount = (float)CacheDate.instance.dailyList[index] / (float)DailyTaskList.inst.list[index].value;

        // A completed task shows only the "get" marker. An open task shows the claim button once
        // progress reaches the target, for example 5 of 5, and shows neither marker before that.
        if (CacheDate.instance.IsCompleted((CacheDate.DailyTask)index) == false)
        {

            it.Find("get").GetComponent<Transform>().gameObject.SetActive(false);

            if (CacheDate.instance.dailyList[index] >= DailyTaskList.inst.list[index].value)
            {
                it.Find("claim").GetComponent<Transform>().gameObject.SetActive(true);
            }
            else
            {
                it.Find("claim").GetComponent<Transform>().gameObject.SetActive(false);
            }
        }
        else
        {
            it.Find("get").GetComponent<Transform>().gameObject.SetActive(true);
            it.Find("claim").GetComponent<Transform>().gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// The back key closes the window only if no close is under way, so repeated presses don't
    /// start the closing animation twice.
    /// </summary>
    public override void DoPauseKey()
    {
        if (isClose == false)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
