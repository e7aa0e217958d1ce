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
    public CKGame game;

    void Awake()
    {
        inst = this;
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
        GameWindow.inst.Show();
        game.StartGame();
    }

    void Update()
    {
        SingerObject<WindowManager>.inst.DoUpdate(Time.deltaTime);
    }

    void OnApplicationPause(bool paused)
    {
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
    }
}
