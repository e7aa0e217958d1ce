/*
 * Holds the boost window's widget references and fills them in DoInit by looking up fixed child
 * paths under the loaded prefab. Page_Buff derives from it and calls base.DoInit first, so each
 * field is set before the subclass wires click handlers or reads labels. The paths mirror the
 * prefab: a root GameObject carrying the position tween, an income window with two boost blocks,
 * and a time window with three shop entries.
 */
using UnityEngine;
/// <summary>
/// AutoProduce
/// </summary>
public class Page_BuffAutoProduce : Window
{
    /// <summary>
    /// Shadow and Shadow2 sit beside the animated root; Page_Buff passes Shadow2 to the open and
    /// close helpers.
    /// </summary>
    public CKButton Shadow;
    public GameObject Shadow2;
    /// <summary>
    /// Tween on the panel root, which the shared open and close helpers animate.
    /// </summary>
    public TweenPosition Tp;
    public CKButton Close;
    public LanguageComponent Title;
    public CKButton IncomeProps;
    public LanguageComponent IncomePropsLan;
    public CKButton TimeProps;
    public LanguageComponent TimePropsLan;
    public GameObject IncomeWindow;
    public CKButton Ads1;
    /// <summary>
    /// Effects under each ad button; Page_Buff re-initialises them when the window opens and when
    /// the income tab is selected.
    /// </summary>
    public UIeff EFF1;
    public LanguageComponent AdsLan1;
    public CKButton IncomeDiamond1;
    public UILabel IncomeDiamondnNum1;
    /// <summary>
    /// Sprites whose fillAmount shows the share of boost time left.
    /// </summary>
    public UISprite BuffTime1;
    public UILabel TimeLabel1;
    public LanguageComponent Content1;
    public CKButton Ads2;
    public UIeff EFF2;
    public LanguageComponent AdsLan2;
    public CKButton IncomeDiamond2;
    public UILabel IncomeDiamondnNum2;
    public UISprite BuffTime2;
    public UILabel TimeLabel2;
    public LanguageComponent Content2;
    public GameObject TimeWindow;
    public LanguageComponent TimeLan1;
    public CKButton TimeDiamond1;
    public UILabel TimeDiamondNum1;
    /// <summary>
    /// Show the currency each time-shop entry pays out, as computed by Page_Buff.Init.
    /// </summary>
    public UILabel money1;
    public LanguageComponent TimeLan2;
    public CKButton TimeDiamond2;
    public UILabel TimeDiamondNum2;
    public UILabel money2;
    public LanguageComponent TimeLan3;
    public CKButton TimeDiamond3;
    public UILabel TimeDiamondNum3;
    public UILabel money3;

    /// <summary>
    /// Transform.Find returns null for a missing path, so renaming or moving a child in the prefab
    /// makes the following GetComponent or gameObject access throw.
    /// </summary>
    protected override void DoInit()
    {
        this.Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        this.Shadow2 = transform.Find("Shadow2").gameObject;
        this.Tp = transform.Find("GameObject").GetComponent<TweenPosition>();
        this.Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
        this.Title = transform.Find("GameObject/BG/Title").GetComponent<LanguageComponent>();
        this.IncomeProps = transform.Find("GameObject/IncomeProps").GetComponent<CKButton>();
        this.IncomePropsLan = transform.Find("GameObject/IncomeProps/Label").GetComponent<LanguageComponent>();
        this.TimeProps = transform.Find("GameObject/TimeProps").GetComponent<CKButton>();
        this.TimePropsLan = transform.Find("GameObject/TimeProps/Label").GetComponent<LanguageComponent>();
        this.IncomeWindow = transform.Find("GameObject/IncomeWindow").gameObject;
        // Buff1 holds the attack-speed boost controls and Buff2 the triple boost, matching how
        // Page_Buff uses Ads1 and Ads2.
        this.Ads1 = transform.Find("GameObject/IncomeWindow/Buff1/Ads").GetComponent<CKButton>();
        this.EFF1 = transform.Find("GameObject/IncomeWindow/Buff1/Ads/EFF").GetComponent<UIeff>();
        this.AdsLan1 = transform.Find("GameObject/IncomeWindow/Buff1/Ads/Label").GetComponent<LanguageComponent>();
        this.IncomeDiamond1 = transform.Find("GameObject/IncomeWindow/Buff1/Diamond").GetComponent<CKButton>();
        this.IncomeDiamondnNum1 = transform.Find("GameObject/IncomeWindow/Buff1/Diamond/num").GetComponent<UILabel>();
        this.BuffTime1 = transform.Find("GameObject/IncomeWindow/Buff1/Time/Time").GetComponent<UISprite>();
        this.TimeLabel1 = transform.Find("GameObject/IncomeWindow/Buff1/Label").GetComponent<UILabel>();
        this.Content1 = transform.Find("GameObject/IncomeWindow/Buff1/Content").GetComponent<LanguageComponent>();
        this.Ads2 = transform.Find("GameObject/IncomeWindow/Buff2/Ads").GetComponent<CKButton>();
        this.EFF2 = transform.Find("GameObject/IncomeWindow/Buff2/Ads/EFF").GetComponent<UIeff>();
        this.AdsLan2 = transform.Find("GameObject/IncomeWindow/Buff2/Ads/Label").GetComponent<LanguageComponent>();
        this.IncomeDiamond2 = transform.Find("GameObject/IncomeWindow/Buff2/Diamond").GetComponent<CKButton>();
        this.IncomeDiamondnNum2 = transform.Find("GameObject/IncomeWindow/Buff2/Diamond/num").GetComponent<UILabel>();
        this.BuffTime2 = transform.Find("GameObject/IncomeWindow/Buff2/Time/Time").GetComponent<UISprite>();
        this.TimeLabel2 = transform.Find("GameObject/IncomeWindow/Buff2/Label").GetComponent<UILabel>();
        this.Content2 = transform.Find("GameObject/IncomeWindow/Buff2/Content").GetComponent<LanguageComponent>();
        this.TimeWindow = transform.Find("GameObject/TimeWindow").gameObject;
        // shop1 to shop3 line up with TableTimePropsList rows 0 to 2 as Page_Buff reads them.
        this.TimeLan1 = transform.Find("GameObject/TimeWindow/shop1/bg/Sprite/Label").GetComponent<LanguageComponent>();
        this.TimeDiamond1 = transform.Find("GameObject/TimeWindow/shop1/diamond").GetComponent<CKButton>();
        this.TimeDiamondNum1 = transform.Find("GameObject/TimeWindow/shop1/diamond/num").GetComponent<UILabel>();
        this.money1 = transform.Find("GameObject/TimeWindow/shop1/money").GetComponent<UILabel>();
        this.TimeLan2 = transform.Find("GameObject/TimeWindow/shop2/bg/Sprite/Label").GetComponent<LanguageComponent>();
        this.TimeDiamond2 = transform.Find("GameObject/TimeWindow/shop2/diamond").GetComponent<CKButton>();
        this.TimeDiamondNum2 = transform.Find("GameObject/TimeWindow/shop2/diamond/num").GetComponent<UILabel>();
        this.money2 = transform.Find("GameObject/TimeWindow/shop2/money").GetComponent<UILabel>();
        this.TimeLan3 = transform.Find("GameObject/TimeWindow/shop3/bg/Sprite/Label").GetComponent<LanguageComponent>();
        this.TimeDiamond3 = transform.Find("GameObject/TimeWindow/shop3/diamond").GetComponent<CKButton>();
        this.TimeDiamondNum3 = transform.Find("GameObject/TimeWindow/shop3/diamond/num").GetComponent<UILabel>();
        this.money3 = transform.Find("GameObject/TimeWindow/shop3/money").GetComponent<UILabel>();
    }
}
