/*
 * Runs the role shop window, a lazily created singleton that lists every role from level 1 up to
 * the current map's highest level. Each role gets a buy button styled by its price type. DoShow
 * rebuilds the id list and the roleD map of displayed items. The list view then calls back into
 * the display handler set in DoInit, which stores each item and styles it through InitRole. A
 * purchase goes through BuyRole to CTBuyManager, whose success event restyles the bought row, and
 * Update re-checks coin affordability every two seconds. The scroll position is saved when the
 * window closes and restored on the next show.
 */
using System.Collections.Generic;
using UnityEngine;
public class Page_Shop : Page_ShopAutoProduce
{
    private static Page_Shop _inst;
    /// <summary>
    /// On first access this loads the Page_Shop prefab and attaches this component. Later accesses
    /// return the same instance.
    /// </summary>
    public static Page_Shop inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Shop>();
            }
            return _inst;
        }
    }
    private static string UIPath { get { return "Page_Shop"; } }
    /// <summary>
    /// Scroll position that CloseListView saves and RefreshListView restores between a close and
    /// the next show.
    /// </summary>
    private float transformY;
    private float offsetY;
    /// <summary>
    /// Maps each displayed role id to its list item. It is recreated empty on every show and read
    /// by Refresh.
    /// </summary>
    Dictionary<int,ListItem> roleD;
    /// <summary>
    /// Seconds since the last Refresh. Update compares it with cd, the two-second period.
    /// </summary>
    float cdTime;
    float cd = 2.0f;
    bool isClose = false;
    protected override void DoInit()
    {
        base.DoInit();

        // Subscribed in DoInit, so BuyCallBack runs for each successful purchase that CTBuyManager
        // reports.
        SingerObject<CTBuyManager>.inst.OnBuySuccess += BuyCallBack;



        if (UIUtils.CanClose)
        {
            Shadow.OnClick = delegate (GameObject go)
            {
                isClose = true;
                // CloseListView is handed to CloseWindows so the scroll position is recorded as
                // the window closes.
                UIUtils.CloseWindows(Tp, this, Shadow2, CloseListView);
            };
        }

        Close.OnClick = delegate (GameObject go)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, CloseListView);
        };


        // Runs once for each list item and caches its child widgets under string keys. InitRole
        // and Refresh then fetch them with GetCustomObj instead of searching the hierarchy again.
        roleView.OnInitItemEvent = delegate (ListItem it)
        {
            
            it.AddCustomObj("role",it.transform.Find("role").GetComponent<UISprite>());
            it.AddCustomObj("sale", it.transform.Find("sale").GetComponent<Transform>());
            it.AddCustomObj("buy",it.transform.Find("buy").GetComponent<UISprite>());
            it.AddCustomObj("type",it.transform.Find("buy/type").GetComponent<UISprite>());
            it.AddCustomObj("money",it.transform.Find("buy/money").GetComponent<UILabel>());
            it.AddCustomObj("moneyLan",it.transform.Find("buy/money").GetComponent<LanguageComponent>());
            it.AddCustomObj("level",it.transform.Find("level").GetComponent<UILabel>());
            it.AddCustomObj("btn",it.transform.Find("buy").GetComponent<CKButton>());
            it.AddCustomObj("boxc", it.transform.Find("buy").GetComponent<BoxCollider>());
            it.AddCustomObj("atk",it.transform.Find("atk/progress").GetComponent<UISprite>());
            it.AddCustomObj("speed",it.transform.Find("speed/progress").GetComponent<UISprite>());
            it.AddCustomObj("atkLab",it.transform.Find("atk/Label").GetComponent<UILabel>());
            it.AddCustomObj("speedLab", it.transform.Find("speed/Label").GetComponent<UILabel>());
            it.AddCustomObj("atkLan", it.transform.Find("atk/Label").GetComponent<LanguageComponent>());
            it.AddCustomObj("speedLan", it.transform.Find("speed/Label").GetComponent<LanguageComponent>());
            it.AddCustomObj("eff", it.transform.Find("buy/EFF").GetComponent<UIeff>());

        };

        roleView.OnDisplayItemEvent = delegate (ListItem it, object obj)
        {
            // The item's GameObject is renamed to the role id so the buy button's click handler
            // can read the id back from its parent's name.
            int key = obj.TransformObj<int>();
            it.name = key.ToString();
            it.GetCustomObj<CKButton>("btn").OnClick = delegate (GameObject go)
            {
                // After a purchase every item is restyled, treating item i as role i + 1. This
                // matches the 1..MaxCount order that DoShow builds.
                BuyRole(int.Parse(go.transform.parent.name));
                for(int i = 0; i< roleView.GetLitems().Count;i++)
                {
                    InitRole(roleView.GetLitems()[i], i+1);
                }
            };
            // Each key may be displayed only once per show, because Dictionary.Add throws on a
            // duplicate key and roleD is cleared only in DoShow.
            roleD.Add(key, it);
            InitRole(it, key);
        };
    }

    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key)); 
        
        cdTime = 0;
        // roleD is recreated before SetData so the display handler adds into an empty map.
        roleD = new Dictionary<int, ListItem>();
        SingerObject<CTBuyManager>.inst.ResetAdsBtn(SingerObject<GameSceneManager>.inst.curMap);
        // One entry per level from 1 to the map's highest level; for example, MaxCount 5 lists
        // thingData[1] through thingData[5].
        int MaxCount = SingerObject<SceneThingManager>.inst.GetBigMapMaxLvl(SingerObject<GameSceneManager>.inst.curMap);
        roleValue = new List<int>();
        for (int i = 1; i <= MaxCount; i++)
        {
            roleValue.Add(SingerObject<CombineThingDataManager>.inst.thingData[i].tableData.id);
        }
        roleView.SetData(roleValue);
        isClose = false;
        UIUtils.OpenWindows(Tp, this, Shadow2);
        // Restores the scroll position that CloseListView saved on the previous close.
        RefreshListView();
        // Deactivating and then reactivating the list's GameObject makes Unity run its OnDisable
        // and OnEnable callbacks again after the new data is set.
        roleView.gameObject.SetActive(false);
        roleView.gameObject.SetActive(true);
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }
    //买角色
    private void BuyRole(int id)
    {
        Debug.Log("---------BuyRole-----------id:" + id);
        Money MoneyData = SingerObject<CTBuyManager>.inst.GetBuyMoney(SingerObject<GameSceneManager>.inst.curMap, id);
        if(MoneyData.moneyType == 1 && !SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(MoneyData.moneyValue, (SLongMoneyManager.MoneyType)MoneyData.moneyType))
        {
            Page_Diamonds.inst.Show();
            return;
        }
        SingerObject<CTBuyManager>.inst.Buy(id, MoneyData, SingerObject<GameSceneManager>.inst.curMap);
    }

    /// <summary>
    /// Continues only when msg is null or exactly "success". It then marks the ad source as Shop
    /// and reports the reward to ADS, passing that name as both arguments.
    /// </summary>
    public void CallBack_DoInit(string msg)
    {
        if (msg != null && msg != "success")
            return;

        CacheDate.instance.adsType = CacheDate.AdsType.Shop;
        ADS.Instance.onRewGivenCallback(CacheDate.instance.adsType.ToString(), CacheDate.instance.adsType.ToString());
    }

    /// <summary>
    /// Restyles only the bought row; role i sits at list index i - 1.
    /// </summary>
    void BuyCallBack(SceneThingManager.BigMapType bmt, int i)
    {
        SLongMoneyManager.MoneyType moneyType = (SLongMoneyManager.MoneyType)SingerObject<CTBuyManager>.inst.GetBuyMoney(SingerObject<GameSceneManager>.inst.curMap, i).moneyType;
        InitRole(roleView.GetListItem(i - 1), i);
    }


    /// <summary>
    /// Styles one list item for role id, using the price CTBuyManager returns for the current map.
    /// The sale badge and the role tint are set by only some cases, so they are reset first; items
    /// are restyled repeatedly after purchases and would otherwise keep old values.
    /// </summary>
    void InitRole(ListItem it, int id)
    {
            Money m = SingerObject<CTBuyManager>.inst.GetBuyMoney(SingerObject<GameSceneManager>.inst.curMap, id);
            SLongMoneyManager.MoneyType mt = (SLongMoneyManager.MoneyType)m.moneyType;

            it.GetCustomObj<Transform>("sale").gameObject.SetActive(false);
            SetSprite(it.GetCustomObj<UISprite>("role"), "role_" + id);
            //使用表配置
            SetText(it.GetCustomObj<UILabel>("level"), SingerObject<CombineThingDataManager>.inst.thingData[id].tableData.name);
            it.GetCustomObj<UISprite>("atk").fillAmount = SingerObject<CombineThingDataManager>.inst.thingData[id].atkRate;
            it.GetCustomObj<UISprite>("speed").fillAmount = SingerObject<CombineThingDataManager>.inst.thingData[id].atkSpeedRate;
            SetText(it.GetCustomObj<UILabel>("atkLab"), SingerObject<LanguageManager>.inst.GetTxt(it.GetCustomObj<LanguageComponent>("atkLan").key));
            SetText(it.GetCustomObj<UILabel>("speedLab"), SingerObject<LanguageManager>.inst.GetTxt(it.GetCustomObj<LanguageComponent>("speedLan").key));
            it.GetCustomObj<UISprite>("role").color = new Color32(0xff, 0xff, 0xff, 0xff);
            // The stored money type is shifted by three before matching. Each case label is
            // therefore the enum member whose value is three more than the type it handles, and
            // the value Max + 1 is matched as well. When no case matches, the item keeps the
            // button sprite, text and collider state from its previous styling.
            switch (mt+3)
            {
                //UI特殊处理
                case SLongMoneyManager.MoneyType.Money1:
                    // Locked and hidden: a grey button, a lock icon, a "???" price, a black
                    // silhouette, and a disabled collider so the button ignores clicks.
                    SetSprite(it.GetCustomObj<UISprite>("buy"), "ui_common_button_gray");
                    SetSprite(it.GetCustomObj<UISprite>("type"), "ui_common_icon_Lock");
                    SetText(it.GetCustomObj<UILabel>("money"), "???");
                    it.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("42404EFF");
                    it.GetCustomObj<UISprite>("role").color = new Color32(0x00, 0x00, 0x00, 0xff);
                    it.GetCustomObj<BoxCollider>("boxc").enabled = false;
                    break;
                case SLongMoneyManager.MoneyType.Diamond:
                    SetSprite(it.GetCustomObj<UISprite>("buy"), "ui_common_button_gray");
                    SetSprite(it.GetCustomObj<UISprite>("type"), "ui_common_icon_Lock");
                    // Locked but visible: moneyValue is shown as a level, so 12 becomes "LV 12",
                    // and clicks are disabled.
                    SetText(it.GetCustomObj<UILabel>("money"), "LV " + m.moneyValue);
                    it.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("42404EFF");
                    it.GetCustomObj<BoxCollider>("boxc").enabled = false;
                    break;
                case SLongMoneyManager.MoneyType.Sp:
                    SetSprite(it.GetCustomObj<UISprite>("buy"), "ui_common_button_purple");
                    SetSprite(it.GetCustomObj<UISprite>("type"), "ui_common_icon_tv");
                    // The TV icon appears only when the ad setting for key 7 allows it. The button
                    // stays clickable either way.
                    it.GetCustomObj<UISprite>("type").gameObject.SetActive(ADS.Instance.isShowADS("7"));
                    SetText(it.GetCustomObj<UILabel>("money"), SingerObject<LanguageManager>.inst.GetTxt("FREE"));
                    it.GetCustomObj<UIeff>("eff").Init();
                    it.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("7B3D96FF");
                    it.GetCustomObj<BoxCollider>("boxc").enabled = true;
                    break;
                case SLongMoneyManager.MoneyType.Max:
                    SetSprite(it.GetCustomObj<UISprite>("type"), "ui_common_icon_coin");
                    SetText(it.GetCustomObj<UILabel>("money"), SingerObject<SLongUnitTransform>.inst.Transform(m.moneyValue));
                    // Coin price: the button is green and clickable only when the Money1 balance
                    // covers moneyValue. Refresh repeats this check every two seconds.
                    if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(m.moneyValue, SLongMoneyManager.MoneyType.Money1))
                    {
                        SetSprite(it.GetCustomObj<UISprite>("buy"), "ui_common_button_green");
                        it.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("237A5EFF");
                        it.GetCustomObj<BoxCollider>("boxc").enabled = true;
                    }
                    else
                    {
                        SetSprite(it.GetCustomObj<UISprite>("buy"), "ui_common_button_gray");
                        it.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("42404EFF");
                        it.GetCustomObj<BoxCollider>("boxc").enabled = false;
                    }


                    // A positive map discount shows the sale badge with its percentage, so 20
                    // becomes "20%". Zero or less leaves the badge hidden by the reset above.
                    int discoung = SingerObject<DiscountManager>.inst.GetDiscount(SingerObject<GameSceneManager>.inst.curMap);
                    if (discoung > 0)
                    {
                        it.GetCustomObj<Transform>("sale").gameObject.SetActive(true);
                        SetText(it.GetCustomObj<Transform>("sale").Find("Label").GetComponent<UILabel>(), discoung + "%");
                    }
                    break;
                case SLongMoneyManager.MoneyType.Max + 1:
                    SetSprite(it.GetCustomObj<UISprite>("buy"), "ui_common_button_blue");
                    SetSprite(it.GetCustomObj<UISprite>("type"), "ui_common_icon_diamond");
                    SetText(it.GetCustomObj<UILabel>("money"), SingerObject<SLongUnitTransform>.inst.Transform(m.moneyValue));
                    it.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("3C68CBFF");
                    // This button is clickable regardless of balance. Any balance check happens
                    // only after a click, in BuyRole.
                    it.GetCustomObj<BoxCollider>("boxc").enabled = true;
                    break;
            }
    }

    /// <summary>
    /// Accumulates frame time and calls Refresh once cdTime passes cd. At 60 frames per second that
    /// is roughly every 120 frames.
    /// </summary>
    void Update()
    {
        cdTime += Time.deltaTime;
        if(cdTime > cd)
        {
            cdTime = 0;
            Refresh();
            
        }
    }
    /// <summary>
    /// Updates only items whose moneyType is 0, setting them to green and clickable or grey and
    /// disabled according to the Money1 balance. Items with other price types stay as InitRole
    /// styled them.
    /// </summary>
    public void Refresh()
    {
        foreach (var kv in roleD)
        {
            Money MoneyData = SingerObject<CTBuyManager>.inst.GetBuyMoney(SingerObject<GameSceneManager>.inst.curMap, kv.Key);
            if (MoneyData.moneyType == 0)
            {
                if (SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(MoneyData.moneyValue, SLongMoneyManager.MoneyType.Money1))
                {
                    SetSprite(kv.Value.GetCustomObj<UISprite>("buy"), "ui_common_button_green");
                    kv.Value.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("237A5EFF");
                    kv.Value.GetCustomObj<BoxCollider>("boxc").enabled = true;
                }
                else
                {
                    SetSprite(kv.Value.GetCustomObj<UISprite>("buy"), "ui_common_button_gray");
                    kv.Value.GetCustomObj<UILabel>("money").effectColor = UIUtils.HexToColor("42404EFF");
                    kv.Value.GetCustomObj<BoxCollider>("boxc").enabled = false;
                }
            }
        }

    }
    /// <summary>
    /// Records the list's local Y position and its panel's clip offset Y so the next DoShow can
    /// return to the same scroll point.
    /// </summary>
    public void CloseListView()
    {
        transformY = roleView.gameObject.GetComponent<Transform>().localPosition.y;
        offsetY = roleView.gameObject.GetComponent<UIPanel>().clipOffset.y;
    }
     public void RefreshListView()
     {
        // A saved value of exactly zero counts as nothing saved, since both fields start at zero.
        // The first show therefore keeps the list's default position, and so does a show after
        // closing at a zero position.
        if (transformY==0 || offsetY==0)
        {
            return;
        }
        roleView.gameObject.GetComponent<Transform>().localPosition = new Vector3(0, transformY, 0);
        roleView.gameObject.GetComponent<UIPanel>().clipOffset = new Vector2(0, offsetY);
    }

    List<int> roleValue;


    /// <summary>
    /// Closes the same way as the close button, but only once; isClose is set here and reset in
    /// DoShow.
    /// </summary>
    public override void DoPauseKey()
    {

        if (isClose == false)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, CloseListView);
        }
    }
    /// <summary>
    /// Hides the banner that DoShow showed.
    /// </summary>
    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
