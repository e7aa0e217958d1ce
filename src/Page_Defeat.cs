/*
 * Shows a window whose exits send the battle back to the current map's first enemy. Shadow, Drop
 * and Back close the window and make that return one second later; Drop and Back also show the tip
 * from description entry 8. The Ads button plays a video, and AdsCallBack restarts the battle with
 * an attack speed buff. DoShow hides Drop for two seconds and after one second asks the window
 * manager to show this window alone. IsScene picks the message and which buttons appear.
 */
using UnityEngine;

public class Page_Defeat : Page_DefeatAutoProduce
{

    static Page_Defeat _inst;

    static string UIPath
    {
        get { return "Page_Defeat"; }
    }
    public static Page_Defeat inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Defeat>();
            }
            return _inst;
        }
    }

    int defeatAds = 0;
    bool isClose = false;
    /// <summary>
    /// This method is reached through Invoke by name, so renaming it breaks the delayed return
    /// without a compile error.
    /// </summary>
    void onWait()
    {
        returnToFirstMonster();
    }

    void OnEnable()
    {
        // Ad button visibility is set on each enable; IsScene sets it again when called.
        Ads.gameObject.SetActive(ADS.Instance.isShowADS("2"));
    }

    protected override void DoInit()
    {
        base.DoInit();

        // Without CanClose the shadow gets no handler, so tapping it does nothing.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (GameObject go) =>
            {
                Invoke("onWait", 1);
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            };
        }

        Ads.OnClick = (GameObject go) =>
        {
            // The ad service gets this object's name and the callback method's name as strings, so
            // both must stay in step with CallBack_DoInit.
            ADS.Instance.showVideoADS(this.gameObject.name, "CallBack_DoInit", "2");
        };


        Drop.OnClick = (GameObject go) =>
        {
            Invoke("onWait", 1);
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
            TableDescription desc = TableDescriptionList.inst.list[8];
            SingerObject<CTMessageManager>.inst.ShowTip(SingerObject<LanguageManager>.inst.GetTxt(desc.desc), desc);
        };

        Back.OnClick = (GameObject go) =>
        {
            Invoke("onWait", 1);
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
            TableDescription desc = TableDescriptionList.inst.list[8];
            SingerObject<CTMessageManager>.inst.ShowTip(SingerObject<LanguageManager>.inst.GetTxt(desc.desc), desc);
        };
    }

    public void CallBack_DoInit(string msg)
    {
        // A null message counts the same as "success"; any other message grants nothing.
        if (msg == null || msg == "success")
        {
            CacheDate.instance.adsType = CacheDate.AdsType.Defeat;
            ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
        }
    }

    public void IsScene(bool isScene)
    {
        string key = string.Empty;

        if (isScene)
        {
            Ads.gameObject.SetActive(false);
            Back.gameObject.SetActive(true);
            key = "You are defeated!";
        }
        else
        {
            Ads.gameObject.SetActive(true);
            Back.gameObject.SetActive(false);
            key = "Be Sorry!";
        }

        // The Chinese and Traditional Chinese layouts each use their own Content4 label and set
        // its LanguageComponent key as well as its text. Other languages use the shared Content
        // label.
        if (SingerObject<LanguageManager>.inst.languageType == LanguageManager.LanguageType.CN)
        {
            Content.gameObject.SetActive(false);
            CN.SetActive(true);
            CN.transform.Find("Content4").GetComponent<LanguageComponent>().key = key;
            SetText(CN.transform.Find("Content4").GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(key));
            HANT.SetActive(false);
        }
        else if (SingerObject<LanguageManager>.inst.languageType == LanguageManager.LanguageType.HANT)
        {
            Content.gameObject.SetActive(false);
            CN.SetActive(false);
            HANT.SetActive(true);
            HANT.transform.Find("Content4").GetComponent<LanguageComponent>().key = key;
            SetText(HANT.transform.Find("Content4").GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(key));
        }
        else
        {
            Content.gameObject.SetActive(true);
            SetText(Content4.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(key));
        }
    }

    public void AdsCallBack()
    {
        // Restarts the battle, calls AddBuff with AtkSpeed and 15, shows the tip from description
        // entry 6 and hides the window, with isClose set so the back key won't close it again.
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        SingerMonoObject<BattleManager>.inst.ReStartBattle();
        SingerObject<BuffManager>.inst.AddBuff(BuffManager.BuffType.AtkSpeed, 15);
        TableDescription desc = TableDescriptionList.inst.list[6];
        SingerObject<CTMessageManager>.inst.ShowTip(SingerObject<LanguageManager>.inst.GetTxt(desc.desc), desc);
        isClose = true;
        Hide();
    }

    private void returnToFirstMonster()
    {
        SingerMonoObject<BattleManager>.inst.ReturnFirstEnemy();
        // Re-enters battle on the map the scene manager holds as current, cast to its int id.
        SingerMonoObject<BattleManager>.inst.EnterBattle((int)SingerObject<GameSceneManager>.inst.curMap);
    }

    protected override void DoShow()
    {

        AdsManager.Instance.onShowBanner();
        // Drop starts hidden, and CloseShow reveals it two seconds later.
        Drop.gameObject.SetActive(false);
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2, () =>
        {
            EFF.Init();
        });

        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(AdsLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(AdsLan.key));
        SetText(DropLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(DropLan.key));
        depth = 110;
        Invoke("CloseShow", 2);
        Invoke("ClearWindow", 1f);
    }

    void CloseShow()
    {
        Drop.gameObject.SetActive(true);
    }
	
    void ClearWindow()
    {
        SingerObject<WindowManager>.inst.ShowOneWindow(this);
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    public override void DoPauseKey()
    {
        if (isClose == false)
        {
            // Unlike the button paths, the back key resets the battle at once instead of after one
            // second.
            returnToFirstMonster();
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }

    /// <summary>
    /// Sets the panel depth to 140 on every frame, so any other depth given to this UIPanel lasts
    /// at most until the next Update.
    /// </summary>
    void Update()
    {
        GetComponent<UIPanel>().depth = 140;
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
