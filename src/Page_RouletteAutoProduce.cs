/*
 * Binds the lucky-spin window's widgets to public fields by resolving fixed child paths when the
 * window initialises. The fields are the backdrop, the scale tween, the title, the close button,
 * six wedge labels, the spin counter, the ad and diamond buttons, an award panel with its label,
 * icon and buttons, and an audio source. Page_Roulette inherits these fields and calls this method
 * first from its own DoInit, so they are bound before its handlers use them.
 */
using UnityEngine;

public class Page_RouletteAutoProduce : Window
{
    public CKButton Shadow;
    public GameObject Shadow2;
    public TweenScale Ts;
    public LanguageComponent Title;
    public CKButton Close;
    public UILabel award1;
    public UILabel award2;
    public UILabel award3;
    public UILabel award4;
    public UILabel award5;
    public UILabel award6;
    public UILabel Times;
    public CKButton Ads;
    public UIeff EFF;
    public LanguageComponent AdsLan;
    public CKButton Diamond;
    public UILabel diamond;
    public GameObject Award;
    public UILabel AwardLabel;
    public UISprite AwardIcon;
    public CKButton CloseAward;
    public CKButton Confirm;
    public AudioSource Sound;
    /// <summary>
    /// Every path must exist in the prefab. A missing child makes transform.Find return null, and
    /// the chained GetComponent then throws and aborts the remaining bindings.
    /// </summary>
    protected override void DoInit()
    {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = transform.Find("Shadow2").gameObject;
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();
        Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
        Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
        // Page_Roulette reads these labels by position and fills awardN from table row N - 1.
        award1 = transform.Find("GameObject/Roulette/bg/award1/Label").GetComponent<UILabel>();
        award2 = transform.Find("GameObject/Roulette/bg/award2/Label").GetComponent<UILabel>();
        award3 = transform.Find("GameObject/Roulette/bg/award3/Label").GetComponent<UILabel>();
        award4 = transform.Find("GameObject/Roulette/bg/award4/Label").GetComponent<UILabel>();
        award5 = transform.Find("GameObject/Roulette/bg/award5/Label").GetComponent<UILabel>();
        award6 = transform.Find("GameObject/Roulette/bg/award6/Label").GetComponent<UILabel>();
        Times = transform.Find("GameObject/Times").GetComponent<UILabel>();
        Ads = transform.Find("GameObject/Ads").GetComponent<CKButton>();
        EFF = transform.Find("GameObject/Ads/EFF").GetComponent<UIeff>();
        AdsLan = transform.Find("GameObject/Ads/Label").GetComponent<LanguageComponent>();
        Diamond = transform.Find("GameObject/Diamond").GetComponent<CKButton>();
        diamond = transform.Find("GameObject/Diamond/diamond").GetComponent<UILabel>();
        // Award is bound as the panel's GameObject rather than as a component, while its children
        // are bound as individual widgets.
        Award = transform.Find("GameObject/Award").gameObject;
        AwardLabel = transform.Find("GameObject/Award/AwardLabel").GetComponent<UILabel>();
        AwardIcon = transform.Find("GameObject/Award/AwardIcon").GetComponent<UISprite>();
        CloseAward = transform.Find("GameObject/Award/Close").GetComponent<CKButton>();
        Confirm = transform.Find("GameObject/Award/Confirm").GetComponent<CKButton>();
        Sound = transform.Find("GameObject/Sound").GetComponent<AudioSource>();
    }
}
