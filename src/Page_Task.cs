/*
 * Shows tasks in a list with a claim button on each finished one. Init picks at most one unclaimed
 * task per task type through CheckTask, puts claimable ones first and hands the ids to listView.
 * DoInit sets the list callbacks: OnInitItemEvent caches each item's widgets under string keys,
 * and OnDisplayItemEvent fills them from TaskManager for the id it is given. Claiming a reward and
 * FBCallBack both call Init again so the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Page_Task : Page_TaskAutoProduce
{
    public Page_Task()
    {
    }

    private static string UIPath
    {
        get
        {
            return "Page_Task";
        }
    }

    public static Page_Task inst
    {
        get
        {
            if (_inst == null)
            {
                // Loads the prefab and attaches this component on first access; later calls reuse
                // it while _inst is non-null.
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true).AddComponent<Page_Task>();
            }
            return _inst;
        }
    }

    protected override void DoInit()
    {
        base.DoInit();
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = delegate(GameObject go)
            {
                isClose = true;
                UIUtils.CloseWindows(Tp, this, Shadow2, null);
            };
        }
        Close.OnClick = delegate(GameObject go)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, null);
        };
        // Stores each item's widgets under string keys so the display callback reads them with
        // GetCustomObj instead of Find.
        listView.OnInitItemEvent = delegate(ListItem it)
        {
            it.AddCustomObj("desc", it.transform.Find("desc").GetComponent<UILabel>());
            it.AddCustomObj("descLan", it.transform.Find("desc").GetComponent<LanguageComponent>());
            it.AddCustomObj("type", it.transform.Find("type").GetComponent<UISprite>());
            it.AddCustomObj("award", it.transform.Find("award").GetComponent<UILabel>());
            it.AddCustomObj("claim", it.transform.Find("claim").GetComponent<CKButton>());
            it.AddCustomObj("lan", it.transform.Find("claim/Label").GetComponent<LanguageComponent>());
            it.AddCustomObj("lanLabel", it.transform.Find("claim/Label").GetComponent<UILabel>());
            it.AddCustomObj("total", it.transform.Find("total/bg").GetComponent<UISprite>());
            it.AddCustomObj("totalLabel", it.transform.Find("total/Label").GetComponent<UILabel>());
        };
        listView.OnDisplayItemEvent = delegate(ListItem it, object obj)
        {
            // The item is named after its task id so the claim handler can parse the id back from
            // the button's parent name.
            int id = UtilsObjectTransform.TransformObj<object, int>(obj);
            it.name = id.ToString();
            SetText(it.GetCustomObj<UILabel>("desc"), SingerObject<TaskManager>.inst.GetDesc(SingerObject<TaskManager>.inst.tasks[id]));
            SetText(it.GetCustomObj<UILabel>("totalLabel"), SingerObject<TaskManager>.inst.GetTypeValue(SingerObject<TaskManager>.inst.tasks[id].type) + "/" + SingerObject<TaskManager>.inst.tasks[id].value);
            // Fill is progress over target; progress 3 of target 10 gives 0.3 and the label reads
            // "3/10".
            it.GetCustomObj<UISprite>("total").fillAmount = (float)SingerObject<TaskManager>.inst.GetTypeValue(SingerObject<TaskManager>.inst.tasks[id].type) / (float)SingerObject<TaskManager>.inst.tasks[id].value;
            SetText(it.GetCustomObj<UILabel>("award"), "x" + SingerObject<TaskManager>.inst.tasks[id].rewardCount);
            SetSprite(it.GetCustomObj<UISprite>("type"), SingerObject<TaskManager>.inst.tasks[id].rewardId.ToString());
            if (SingerObject<TaskManager>.inst.CanGetAward(SingerObject<TaskManager>.inst.tasks[id]))
            {
                it.GetCustomObj<CKButton>("claim").gameObject.SetActive(true);
                SetText(it.GetCustomObj<UILabel>("lanLabel"), SingerObject<LanguageManager>.inst.GetTxt(it.GetCustomObj<LanguageComponent>("lan").key));
                // The handler is replaced on each display and reads the id from the parent item's
                // name at click time instead of capturing it, then rebuilds the list.
                it.GetCustomObj<CKButton>("claim").OnClick = delegate(GameObject go)
                {
                    SingerObject<TaskManager>.inst.GetTaskAward(SingerObject<TaskManager>.inst.tasks[int.Parse(go.transform.parent.name)]);
                    Init();
                };
                // The return skips the hide below, so only claimable rows keep a visible claim
                // button.
                return;
            }
            it.GetCustomObj<CKButton>("claim").gameObject.SetActive(false);
        };
    }

    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Tp, this, Shadow2, null, true);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        Init();
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// Reads tasks[1] through tasks[Count], so task keys are expected to run from 1 to Count.
    /// </summary>
    private void Init()
    {
        List<int> list = new List<int>();
        tasklist = new List<Task>();
        for (int i = 1; i <= SingerObject<TaskManager>.inst.tasks.Count; i++)
        {
            if (!SingerObject<TaskManager>.inst.IsGetAward(SingerObject<TaskManager>.inst.tasks[i]))
            {
                CheckTask(SingerObject<TaskManager>.inst.tasks[i]);
            }
        }
        for (int j = 0; j < tasklist.Count; j++)
        {
            if (SingerObject<TaskManager>.inst.CanGetAward(tasklist[j]))
            {
                // Claimable tasks are inserted at the front, which reverses their order: with
                // tasklist A (claimable), B, C (claimable), the list becomes C, A, B.
                list.Insert(0, tasklist[j].id);
            }
            else
            {
                list.Add(tasklist[j].id);
            }
        }
        listView.SetData(list);
        // Turning the list's GameObject off and on after SetData makes Unity run its OnDisable and
        // OnEnable again.
        listView.gameObject.SetActive(false);
        listView.gameObject.SetActive(true);
    }

    /// <summary>
    /// Keeps one task per type, the one with the smallest value. With values 50 then 10 for one
    /// type, 50 is removed and 10 appended at the end; with 10 then 50, 50 is ignored. On equal
    /// values the later task replaces the earlier.
    /// </summary>
    private void CheckTask(Task _task)
    {
        for (int i = 0; i < tasklist.Count; i++)
        {
            if (tasklist[i].type == _task.type)
            {
                if (tasklist[i].value >= _task.value)
                {
                    tasklist.RemoveAt(i);
                    tasklist.Add(_task);
                    return;
                }
                return;
            }
        }
        tasklist.Add(_task);
    }

    /// <summary>
    /// Closes at most once until the next show resets isClose.
    /// </summary>
    public override void DoPauseKey()
    {
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, null);
        }
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }

    /// <summary>
    /// Grants the share reward only while CacheDate.instance.FB is 0, then sets it to 1 and saves
    /// "FB_Share" so it is not granted again; the diamond amount comes from the first
    /// GameSettingList entry.
    /// </summary>
    public void FBCallBack()
    {
        if (CacheDate.instance.FB == 0)
        {
            CacheDate.instance.FB = 1;
            GetMoneyWindow.inst.SetDataAndShow(GameSettingList.inst.list[0].shareDiamonsd.ToString(), SLongMoneyManager.MoneyType.Diamond);
            PlayerPrefs.SetInt("FB_Share", 1);
            ShareTaskItem.gameObject.SetActive(false);
            Init();
        }
    }

    private static Page_Task _inst;

    /// <summary>
    /// Rebuilt from scratch by every Init call.
    /// </summary>
    private List<Task> tasklist = new List<Task>();

    private bool isClose;

    private static Action<ListItem> rb;
}
