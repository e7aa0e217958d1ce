/*
 * Shows a collection page with two tabs, one for characters and one for battle levels, and draws
 * each row as unlocked or locked. DoShow refreshes maxLvl, builds an id list for the character
 * view and an index list for the level view, and always opens on the character tab. The tab
 * buttons swap sprites, label outline colors and which view and container are active. The list
 * views then fill rows through the init and display callbacks bound in DoInit.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 页面
/// </summary>
public partial class Page_Illustration : Page_IllustrationAutoProduce
{
    /// <summary>
    /// 获取UI路径
    /// </summary>
    static string UIPath
    {
        get { return "Page_Illustration"; }
    }

    /// <summary>
    /// 单例
    /// </summary>
    static Page_Illustration _inst;
    /// <summary>
    /// Created on first access from the prefab at UIPath; later calls return the same instance.
    /// </summary>
    public static Page_Illustration inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Illustration>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Highest level on the current big map, refreshed in DoShow; a character row counts as
    /// unlocked when its id is at most this value.
    /// </summary>
    int maxLvl;

    /// <summary>
    /// 这个方法用于组件获取与事件绑定
    /// </summary>
    protected override void DoInit()
    {
        base.DoInit();
        // The backdrop closes the window only if UIUtils.CanClose was true at init; the Close
        // button is always bound.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (o) =>
            {
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            };
        }

        Close.OnClick = (o) =>
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };

        // Character tab: gives this button the button02 sprite and the first outline color and
        // gives the other button the opposite pair. Only the character view and container stay
        // active. Level.OnClick mirrors this, and DoShow repeats the same state.
        Characters.OnClick = (o) =>
        {
            SetSprite(Characters.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
            SetSprite(Level.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
            Characters.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
            Level.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");
            CharacterView.gameObject.SetActive(true);
            LevelView.gameObject.SetActive(false);
            CharacterContainer.SetActive(true);
            LevelContainer.SetActive(false);
        };

        Level.OnClick = (o) =>
        {
            SetSprite(Characters.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
            SetSprite(Level.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
            Characters.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");
            Level.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
            CharacterView.gameObject.SetActive(false);
            LevelView.gameObject.SetActive(true);
            CharacterContainer.SetActive(false);
            LevelContainer.SetActive(true);
        };

        // Runs per row object and caches its child parts under string keys. The display callback
        // reads them back by the same keys, so the two must match.
        CharacterView.OnInitItemEvent = (it) =>
        {
            it.AddCustomObj<UISprite>("role", it.transform.Find("unlock/role").GetComponent<UISprite>());
            it.AddCustomObj<UILabel>("level", it.transform.Find("unlock/level").GetComponent<UILabel>());
            it.AddCustomObj<Transform>("unlock", it.transform.Find("unlock").GetComponent<Transform>());
            it.AddCustomObj<Transform>("lock", it.transform.Find("lock").GetComponent<Transform>());
        };

        // Each row's data is a character id. With maxLvl 8, id 5 shows the unlocked part with
        // sprite role_5 and level text 5, while id 9 shows only the lock.
        CharacterView.OnDisplayItemEvent = (it, obj) =>
        {
            int index = obj.TransformObj<object, int>();
            it.name = index.ToString();
            if (index <= maxLvl)
            {
                
                it.GetCustomObj<Transform>("unlock").gameObject.SetActive(true);
                it.GetCustomObj<Transform>("lock").gameObject.SetActive(false);
                SetSprite(it.GetCustomObj<UISprite>("role"), "role_" + index);
                SetText(it.GetCustomObj<UILabel>("level"), index);
            }
            else
            {
                it.GetCustomObj<Transform>("unlock").gameObject.SetActive(false);
                it.GetCustomObj<Transform>("lock").gameObject.SetActive(true);
            }
        };

        LevelView.OnInitItemEvent = (it) =>
        {
            it.AddCustomObj<UISprite>("monster", it.transform.Find("unlock/monster").GetComponent<UISprite>());
            it.AddCustomObj<UILabel>("level", it.transform.Find("unlock/level").GetComponent<UILabel>());
            it.AddCustomObj<Transform>("unlock", it.transform.Find("unlock").GetComponent<Transform>());
            it.AddCustomObj<Transform>("lock", it.transform.Find("lock").GetComponent<Transform>());
        };

        // Here the data is a zero-based index into BattleLvlManager.lvls, so the row is named one
        // higher, and index 0 becomes "1". A row unlocks when IsPassLvl reports that level passed
        // on the current map, and then it shows the level's icon and lvl value.
        LevelView.OnDisplayItemEvent = (it, obj) =>
        {
            int index = obj.TransformObj<object, int>();
            it.name = (index + 1).ToString();
            if (SingerObject<BattleLvlManager>.inst.IsPassLvl(SingerObject<BattleLvlManager>.inst.lvls[index], (int)SingerObject<GameSceneManager>.inst.curMap))
            {
                it.GetCustomObj<Transform>("unlock").gameObject.SetActive(true);
                it.GetCustomObj<Transform>("lock").gameObject.SetActive(false);
                SetSprite(it.GetCustomObj<UISprite>("monster"), SingerObject<BattleLvlManager>.inst.lvls[index].icon);
                SetText(it.GetCustomObj<UILabel>("level"), SingerObject<BattleLvlManager>.inst.lvls[index].lvl);
            }
            else
            {
                it.GetCustomObj<Transform>("unlock").gameObject.SetActive(false);
                it.GetCustomObj<Transform>("lock").gameObject.SetActive(true);
            }
        };
    }

    /// <summary>
    /// 这个方法用于界面显示时候的初始化
    /// </summary>
    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(CharacterLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(CharacterLan.key));
        SetText(LevelLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(LevelLan.key));
        // maxLvl is set before the lists are filled because the character display callback reads
        // it.
        maxLvl = SingerObject<SceneThingManager>.inst.GetBigMapMaxLvl(SingerObject<GameSceneManager>.inst.curMap);
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2, null,true);
        SetSprite(Characters.gameObject.GetComponent<UISprite>(), "ui_Illustration_button02");
        SetSprite(Level.gameObject.GetComponent<UISprite>(), "ui_Illustration_button01");
        Characters.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("B87B23FF");
        Level.transform.Find("Label").gameObject.GetComponent<UILabel>().effectColor = UIUtils.HexToColor("3653B4FF");
        // Both views stay active while their data is set. Afterwards the character view is turned
        // off and on again and the level view is hidden, which leaves the character tab showing.
        CharacterView.gameObject.SetActive(true);
        LevelView.gameObject.SetActive(true);
        CharacterContainer.SetActive(true);
        LevelContainer.SetActive(false);

        chValue = new List<int>();
        // Reads thingData entries 1 through Count, so it relies on that collection being keyed
        // from 1. Each entry adds its table id, which becomes a row's data.
        for (int i = 1; i <= SingerObject<CombineThingDataManager>.inst.thingData.Count;i++)
        {
            chValue.Add(SingerObject<CombineThingDataManager>.inst.thingData[i].tableData.id);
        }
        CharacterView.SetData(chValue);
        // Level rows get the positions 0 to Count-1 of lvls, and the display callback looks each
        // level up by that index.
        levelValue = new List<int>();
        for (int i = 0; i < SingerObject<BattleLvlManager>.inst.lvls.Count;i++)
        {
            levelValue.Add(i);
        }
        LevelView.SetData(levelValue);
        CharacterView.gameObject.SetActive(false);
        CharacterView.gameObject.SetActive(true);

        LevelView.gameObject.SetActive(false);
    }

    /// <summary>
    /// 这个方法用于重新加载界面
    /// </summary>
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// Both lists are rebuilt on every DoShow, so the rows reflect current progress each time the
    /// page opens.
    /// </summary>
    List<int> chValue,levelValue;
    bool isClose = false;
    /// <summary>
    /// Closes only if no close is under way, so the pause key does not repeat a close already
    /// started.
    /// </summary>
    public override void DoPauseKey()
    {
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }

    /// <summary>
    /// Hides the banner that DoShow turned on.
    /// </summary>
    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
