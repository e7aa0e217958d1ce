/*
 * Awake registers the entry as inst, takes the first game setting and attaches the service
 * components. Start then initialises the managers, wires the drag manager, the battle click events
 * and the buff callbacks, and shows GameWindow. After that it enters the battle of the current
 * map, sets up the award timers and finally starts the game. Update pumps the window manager, the
 * money manager and the insert-ad rule every frame. Save writes the managers on quit and whenever
 * the app is paused.
 */
using UnityEngine;

/// <summary>
/// The scene's entry: adds the scene singletons, initialises the managers, shows the main window
/// and starts the game and the battle. Saves every manager on quit and pause.
/// </summary>
public class CTProjectEntry : MonoBehaviour
{
    public static CTProjectEntry inst;
    public static GameSetting gameSetting;

    public bool IsTest = false;
    public bool IsGuiding = false;
    /// <summary>
    /// game is not assigned in this class, yet Start passes it to BuffManager and to the award
    /// timer condition and calls StartGame on it, so it must be set before Start runs.
    /// </summary>
    public CKGame game;

    private InsertAdsShowRule insertAdsShowRule = new InsertAdsShowRule();

    void Awake()
    {
        inst = this;
        // An empty GameSettingList throws here, so at least one setting must exist before Awake.
        gameSetting = GameSettingList.inst.list[0];
        gameObject.AddComponent<CacheDate>();
        gameObject.AddComponent<AdsManager>();
        gameObject.AddComponent<Ads_Manager>();
        gameObject.AddComponent<IAPManager>();
        gameObject.AddComponent<AppsFlyerManager>();
        gameObject.AddComponent<AnimationUtils>();
        gameObject.AddComponent<Tools_JsonUtility>();
        gameObject.AddComponent<test>();
    }

    void Start()
    {
        SingerObject<LanguageManager>.inst.Init();
        SingerObject<ItemManager>.inst.Init();
        SingerObject<TaskManager>.inst.Init();
        SingerObject<CombineTaskManager>.inst.Init();
        SingerObject<AwardPlaneManager>.inst.Init();
        SingerObject<PictureCache>.inst.Init();
        SingerObject<LevelUnlockMananger>.inst.Init();
        SingerObject<AdsBtnShowRule>.inst.Init();
        // The same MouseDragManager goes to clickEvent at once, and it receives the board and the
        // battle area only after GameWindow has been shown.
        MouseDragManager mouseDragManager = gameObject.AddComponent<MouseDragManager>();
        BattleClickEvent clickEvent = new BattleClickEvent();
        clickEvent.init(mouseDragManager);
        SingerObject<BuffManager>.inst.Init(cd => clickEvent.OnStartBuff(cd.buffType), cd => clickEvent.OnEndBuff(cd.buffType), -1, game);
        SingerObject<SceneThingManager>.inst.Init();
        GameWindow.inst.Show();
        mouseDragManager.Init(GameWindow.inst.board, GameWindow.inst.battleArea);
        SingerObject<BattleLvlManager>.inst.Init(SingerObject<BattleWrap>.inst.actorsEmenyHasBossBattle);
        SingerMonoObject<BattleManager>.inst.Init(GameWindow.inst.battleArea);
        SingerMonoObject<BattleManager>.inst.EnterBattle((int)SingerObject<GameSceneManager>.inst.curMap);
        Page_Roulette.inst.transform.Find("GameObject/Roulette").gameObject.AddComponent<Roulette>();
        SingerObject<TimeAwardManager>.inst.Init(GameWindow.inst.gift, () => game.isGaming);
        SingerMonoObject<TimeAwardNewManager>.inst.OnAwardMoneyTimeEnd = () => GameWindow.inst.gift.StartMove();
        SingerMonoObject<TimeAwardNewManager>.inst.OnAwardPackageTimeEnd = () => Page_Fixed.inst.Show();
        // Both end callbacks are assigned before Init. The two conditions passed to Init are true
        // only while the gift and Page_Fixed, respectively, are inactive.
        SingerMonoObject<TimeAwardNewManager>.inst.Init(() => !GameWindow.inst.gift.gameObject.activeSelf, () => !Page_Fixed.inst.gameObject.activeSelf);
        insertAdsShowRule.Init(InsertAdsShowRule.ShowType.Time);
        SingerObject<OffLineMoneyManager>.inst.Init();
        game.StartGame();
    }

    void Update()
    {
        SingerObject<WindowManager>.inst.DoUpdate(Time.deltaTime);
        SingerObject<GetMoneyManager>.inst.DoUpdate(Time.deltaTime);
        insertAdsShowRule.ShowInsert();
    }

    void OnApplicationPause(bool paused)
    {
        // Only the pausing side saves; resuming, with false, does nothing.
        if (paused)
        {
            Save();
        }
    }

    void OnApplicationQuit()
    {
        Save();
    }

    void Save()
    {
        SingerObject<ItemManager>.inst.Save();
        SingerObject<TaskManager>.inst.Save();
        SingerObject<AwardPlaneManager>.inst.Save();
        SingerObject<AdsBtnShowRule>.inst.Save();
        SingerObject<BuffManager>.inst.Save();
        SingerObject<SLongMoneyManager>.inst.Save();
        SingerObject<SceneThingManager>.inst.Save();
        SingerObject<CTBuyManager>.inst.Save();
        SingerObject<OffLineMoneyManager>.inst.Save();
        SingerObject<PictureCache>.inst.Save();
        SingerMonoObject<BattleManager>.inst.Save();
        SingerObject<BattleLvlManager>.inst.Save();
    }
}
