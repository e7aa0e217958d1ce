/*
 * Drives the victory popup shown after a battle. SetDataAndShow stores the reward and level and
 * shows the window. DoShow restarts the Spine victory animations and hides the button panel until
 * they end, then fills the labels. Every exit path calls toNext first and then closes or hides the
 * window: the shadow, the delayed close button, the display timer, the pause key, the gem purchase
 * and the rewarded-ad callback. Hiding dispatches the end-of-boss-battle event and moves on to the
 * next scene. _money is shared by these paths and set to null once paid, so later toNext calls pay
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Page_Victory : Page_VictoryAutoProduce
{
	static Page_Victory _inst;
	string _exp;
	string _money;
	int _lvl;

    public static Page_Victory inst
    {
        get
        {
            if (_inst == null)
            {
                // Created on first access by loading the prefab and attaching this component to
                // it.
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true).AddComponent<Page_Victory>();

            }
            return _inst;
        }
    }


    private static string UIPath
    {
        get { return "Page_Victory"; }
    }
	
	
	float cd=0;
    private int victoryAds;
    private bool isClose = false;
    private bool isTop = true;

    /// <summary>
    /// The ad button is visible only while the ad placement "3" can be shown, and this is checked
    /// each time the window is enabled.
    /// </summary>
    private void OnEnable()
    {
        Ads.gameObject.SetActive(ADS.Instance.isShowADS("3"));
    }

    protected override void DoInit()
    {
        base.DoInit();

        // CanClose is read once here, so the shadow click is wired only if it was true when the
        // window initialised.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (go) =>
            {
                toNext();
                isClose = true;
                UIUtils.CloseWindows(Ts , this , Shadow2);
            };
        }
        Close.OnClick = (go) =>
        {
            // The reward window opens 1.5 seconds after the close tween starts, not before it.
            Invoke("toNext", 1.5f);
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);

        };
        Ads.OnClick = (go) =>
        {
            ADS.Instance.showVideoADS(gameObject.name, "CallBack_DoInit", "3");
        };
        Diamond.OnClick = (go) =>
        {

            // The gem cost comes from the first row of the expense table. Spending it pays five
            // times the reward and clears _money, so the toNext call after it shows nothing more.
            if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableDiamondsExpendList.inst.list[0].diamones_Victory.ToString(), SLongMoneyManager.MoneyType.Diamond))
            {
                SingerObject<SLongMoneyManager>.inst.UseMoney(TableDiamondsExpendList.inst.list[0].diamones_Victory.ToString(), SLongMoneyManager.MoneyType.Diamond);
                Debug.Log(_money  + "-----------------------");
                GetMoneyWindow.inst.SetDataAndShow(SLongNumberCalculator.multiply(_money, 5), SLongMoneyManager.MoneyType.Money1);
                _money = null;
                toNext();
                isClose = true;
                UIUtils.CloseWindows(Ts , this , Shadow2);
            }
		                     
            else
            {
                Page_Diamonds.inst.Show();
                FreshDepth();
                Debug.LogError("´íÎó´ò¿ª×êÊ¯ÉÌµê");
            }
		                        
        };
    }

    /// <summary>
    /// A null message also counts as success; only a non-null message other than "success" stops
    /// the reward.
    /// </summary>
    public void CallBack_DoInit(string msg)
    {
        if (msg != null && msg != "success")
        {
            return;
        }

        CacheDate.instance.adsType = CacheDate.AdsType.Victory;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }

	public void onNextPlay()
	{
		toNext();
	}

    /// <summary>
    /// Pays three times the reward, then calls Hide directly instead of playing the close tween.
    /// </summary>
    public void AdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;

        GetMoneyWindow.inst.SetDataAndShow(SLongNumberCalculator.multiply(_money, 3), SLongMoneyManager.MoneyType.Money1);
        _money = null;
        toNext();
        isClose = true;
        Hide();
    }

    void toNext()
    {
        // Pays the shown reward once; the ad and gem paths paid their multiple and cleared it.
        if (_money != null)
        {
            GetMoneyWindow.inst.SetDataAndShow(_money, SLongMoneyManager.MoneyType.Money1);
            _money = null;
        }
    }
	
	IEnumerator startToNext()
	{
		yield return new WaitForSeconds(3);
		
		SingerMonoObject<BattleManager>.inst.EnterBattle((int)SingerObject<GameSceneManager>.inst.curMap, -1, false, BattleManager.BattleType.Normal, false);
		GameWindow.inst.ChangeScene();
	}

    protected override void DoShow()
    {
        Close.gameObject.SetActive(false);
        isClose = false;

        goPanel.SetActive(false);

        victory.state.SetAnimation(0, victory.AnimationName, false);
        victoryTexiao.state.SetAnimation(0, victoryTexiao.AnimationName, false);

        // Removing the handler before adding it keeps one subscription, even though DoShow runs on
        // every showing.
        victory.state.End -= onSkeFinish;
        victory.state.End += onSkeFinish;

        UIUtils.OpenWindows(Ts, this, Shadow2, () =>
        {
            Ts.duration = 1f;
        });

        SetText(Title.gameObject.GetComponent<UILabel>() , SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(AdsLabel, SingerObject<LanguageManager>.inst.GetTxt(AdsLabel.gameObject.GetComponent<LanguageComponent>().key));


        SetText(DiamondLan.gameObject.GetComponent<UILabel>() , SingerObject<LanguageManager>.inst.GetTxt(DiamondLan.key));
        SetText(Money , SingerObject<SLongUnitTransform>.inst.Transform(_money));


		// The multiplier is the BossTime skill level plus 5. Level 2 gives "x7", which is then
		// passed to GetTxt as a lookup key.
		string desc = "x" + ( Prince.Instance._skillManager.GetSkillLevel(SkillManager.SkillType.BossTime) + 5);
		SetText(MoneyDesc , SingerObject<LanguageManager>.inst.GetTxt(desc));

        if (SingerObject<LanguageManager>.inst.languageType == LanguageManager.LanguageType.CN)
        {
            Content.gameObject.SetActive(false);
            CN.SetActive(true);
            HANT.SetActive(false);
        }
        else if(SingerObject<LanguageManager>.inst.languageType == LanguageManager.LanguageType.HANT)
        {
            Content.gameObject.SetActive(false);
            CN.SetActive(false);
            HANT.SetActive(true);
        }
        else
        {
            Content.gameObject.SetActive(true);
            SetText(Content.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Content.key));
        }


        // Resets the auto-close timer that Update counts up.
        cd = 0;

        depth = 101;

        // The close button appears 2 seconds after showing. Other windows are cleared after 1
        // second.
        Invoke("CloseShow", 2f);
        Invoke("ClearWindow", 1f);
    }

	void CloseShow()
	{
		Close.gameObject.SetActive(true);
	}
	
	void ClearWindow()
	{
		SingerObject<WindowManager>.inst.ShowOneWindow(this);
	}
	
	void Update()
	{
        // Panel depth is forced to 140 on every frame.
        GetComponent<UIPanel>().depth = 140;

        cd += Time.deltaTime;
        // When the configured display time runs out, the reward is paid and the window closes, the
        // same as a manual close.
        if (cd >= GameSettingList.inst.list[0].victory_DisplayTime)
        {
            toNext();
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
            cd = 0;
        }
    }

	protected override void DoHide()
	{
		OnShowBoss();
	}
	
	void OnShowBoss()
	{
		SingerObject<EventDispatcher>.inst.DispatchEvent("OnEndBossBattle" , _lvl);
        Debug.Log(_lvl);
		// Levels above 3 go through the boss-warning scene. Lower levels play the scene effect and
		// enter a normal battle on the current map directly.
		if(_lvl > 3)
		{
			BossWarningWindow.inst.ShowNewScene(0);
		}
		else
		{
            GameWindow.inst.PlayNewSceneEff();
			SingerMonoObject<BattleManager>.inst.EnterBattle((int)SingerObject<GameSceneManager>.inst.curMap, -1, false, BattleManager.BattleType.Normal, false);
			GameWindow.inst.ChangeScene();
		}
	}
	
	void OnEndBossBattle()
	{
		SingerObject<EventDispatcher>.inst.DispatchEvent("OnEndBossBattle" , _lvl);
	}
	
	protected override void ReLoad()
	{
		SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath , false);
	}
	
	/// <summary>
	/// Data must be set before Show, because DoShow reads _money to fill the money label.
	/// </summary>
	public void SetDataAndShow(string exp , string money , int lvl)
	{
		_exp = exp;
		_money = money;
		_lvl = lvl;
        Show();
        DiamondState();
    }

    /// <summary>
    /// Both the button and its collider are toggled, so a player who cannot afford it can neither
    /// see it as active nor click it.
    /// </summary>
    public void DiamondState()
    {
        if (!SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(TableDiamondsExpendList.inst.list[0].diamones_Victory.ToString(), SLongMoneyManager.MoneyType.Diamond))
        {
            Diamond.transform.GetComponent<UIButton>().isEnabled = false;
            Diamond.transform.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            Diamond.transform.GetComponent<UIButton>().isEnabled = true;
            Diamond.transform.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Raised at the end of the victory Spine track. It reveals the button panel that DoShow hid.
    /// </summary>
    public void onSkeFinish(Spine.TrackEntry trackEntry)
    {
        Debug.Log("winwindowµ÷ÓÃÁË¡£¡£");
        if (goPanel != null)
        {
            goPanel.SetActive(true);
        }
    }

    public override void DoPauseKey()
    {
        // isClose makes the pause key act once per showing.
        if (!isClose)
        {
            isClose = true;
            toNext();
            UIUtils.CloseWindows(Ts , this , Shadow2);
        }
    }
}
