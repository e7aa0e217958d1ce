/*
 * The first read of inst loads the GameWindow prefab and attaches this component, which other code
 * then reaches through inst. DoInit binds every button to open its page and hides the prince, the
 * helps and the new-scene effect. DoShow sets the map background and fills the labels at once, and
 * Update refreshes them every frame. ShowRank sends the coin count to RankServer, hands the
 * returned JSON to Tools_JsonUtility and then opens Page_Rank.
 */
using UnityEngine;
using Spine.Unity;

/// <summary>
/// The main screen: the wallet, one button for each page that nothing else opens, the board and
/// the battle area, the flying gift and the prince.
/// </summary>
public class GameWindow : Window
{
    private static GameWindow _inst;

    public UILabel coinLabel;
    public UILabel diamondLabel;
    public UILabel incomeLabel;

    public CKButton Shop;
    public CKButton Buff;
    public CKButton Skill;
    public CKButton Daily;
    public CKButton Task;
    public CKButton Roulette;
    public CKButton Diamonds;
    public CKButton Illustration;
    public CKButton Information;
    public CKButton Rank;

    public Transform board;
    public Transform battle;
    public FlyRoundLineComponent gift;
    public UISprite sceneBg;
    public UISprite newSceneEff;

    public IdelExcuteComponent idleCom;
    public SkeletonAnimation princeSkeletonAnimation;
    public HelpManager helps;

    private static string UIPath
    {
        get
        {
            return "GameWindow";
        }
    }

    public static GameWindow inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<GameWindow>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// This is only another name for battle; CTProjectEntry hands it to MouseDragManager and to
    /// BattleManager.
    /// </summary>
    public Transform battleArea
    {
        get
        {
            return battle;
        }
    }

    protected override void DoInit()
    {
        Shop.OnClick = go => Page_Shop.inst.Show();
        Buff.OnClick = go => Page_Buff.inst.ShowByType(Page_Buff.IntoType.IncomeProps);
        Skill.OnClick = go => Page_Skill.inst.Show();
        Daily.OnClick = go => Page_Daily.inst.Show();
        Task.OnClick = go => Page_Task.inst.Show();
        Roulette.OnClick = go => Page_Roulette.inst.Show();
        Diamonds.OnClick = go => Page_Diamonds.inst.Show();
        Illustration.OnClick = go => Page_Illustration.inst.Show();
        Information.OnClick = go => Page_Information.inst.Show();
        Rank.OnClick = go => ShowRank();
        princeSkeletonAnimation.gameObject.SetActive(false);
        helps.gameObject.SetActive(false);
        newSceneEff.gameObject.SetActive(false);
    }

    protected override void DoShow()
    {
        ChangeScene();
        // Calling Update directly fills the labels on the frame the window shows, instead of
        // leaving them stale until the next frame.
        Update();
    }

    /// <summary>
    /// Shows the wallet and the income per second.
    /// </summary>
    void Update()
    {
        // Coins and income pass through SLongUnitTransform before display, while diamonds are
        // shown as GetMoney returns them.
        SetText(coinLabel, SingerObject<SLongUnitTransform>.inst.Transform(SingerObject<SLongMoneyManager>.inst.GetMoney(SLongMoneyManager.MoneyType.Money1)));
        SetText(diamondLabel, SingerObject<SLongMoneyManager>.inst.GetMoney(SLongMoneyManager.MoneyType.Diamond));
        SetText(incomeLabel, SingerObject<SLongUnitTransform>.inst.Transform(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(true)) + "/s");
    }

    /// <summary>
    /// Submits the player's coins to the rank server, reads back the top list and the player's own
    /// entry, and shows them.
    /// </summary>
    void ShowRank()
    {
        string name = SingerObject<PlayerInfo>.inst.GetName();
        // Submitting first means the top list and the player's own entry are fetched only after
        // the current coin count has been sent.
        RankServer.Submit(name, SingerObject<SLongMoneyManager>.inst.GetMoney(SLongMoneyManager.MoneyType.Money1));
        Tools_JsonUtility.instance.jsonInfo = RankServer.GetTopJson(50);
        Tools_JsonUtility.instance.ownJsonInfo = RankServer.GetOwnJson(name);
        Tools_JsonUtility.instance.GetJsonInfo();
        Tools_JsonUtility.instance.GetOwnJsonInfo();
        Page_Rank.inst.Show();
    }

    /// <summary>
    /// Shows the background of the current map.
    /// </summary>
    public void ChangeScene()
    {
        // The sprite name is "bg_" followed by curMap's string form; if curMap is an enum, that is
        // the member name, not its number.
        SetSprite(sceneBg, "bg_" + SingerObject<GameSceneManager>.inst.curMap);
    }

    public void PlayNewSceneEff()
    {
        // Cancelling first makes each call restart the one-second timer, so a hide still pending
        // from an earlier call cannot cut a later effect short.
        newSceneEff.gameObject.SetActive(true);
        CancelInvoke("HideNewSceneEff");
        Invoke("HideNewSceneEff", 1f);
    }

    void HideNewSceneEff()
    {
        newSceneEff.gameObject.SetActive(false);
    }
}
