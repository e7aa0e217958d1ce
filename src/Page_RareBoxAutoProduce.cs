/*
 * Binds a window's widgets to public fields by looking up fixed child paths under its transform
 * when the window initialises. The fields cover the backdrop, the scale tween on the content root,
 * the title, the close button, a reward preview with level, attack and speed indicators, and ad
 * and diamond buttons.
 */
using UnityEngine;

public class Page_RareBoxAutoProduce : Window
{
    public CKButton Shadow;
    public GameObject Shadow2;
    public TweenScale Ts;
    public CKButton Close;
    public LanguageComponent Title;
    public UISprite Role;
    public UILabel Level;
    public UISprite Atk;
    public LanguageComponent ATKLan;
    public UISprite Speed;
    public LanguageComponent SPEEDLan;
    public CKButton Ads;
    public UIeff EFF;
    public UILabel AdsLabel;
    public LanguageComponent AdsLan;
    public CKButton Diamond;
    public UILabel diamond;
    /// <summary>
    /// Code that reads these fields must run after this method. Every path must exist in the loaded
    /// prefab, because transform.Find returns null for a missing child and the chained GetComponent
    /// call then throws, which stops the remaining bindings.
    /// </summary>
    protected override void DoInit()
    {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = transform.Find("Shadow2").gameObject;
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();
        Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
        Title = transform.Find("GameObject/BG/Title").GetComponent<LanguageComponent>();
        Role = transform.Find("GameObject/Award/Role").GetComponent<UISprite>();
        Level = transform.Find("GameObject/Award/Data/Level/Label").GetComponent<UILabel>();
        Atk = transform.Find("GameObject/Award/Data/Atk/Sprite").GetComponent<UISprite>();
        ATKLan = transform.Find("GameObject/Award/Data/Atk/Label").GetComponent<LanguageComponent>();
        Speed = transform.Find("GameObject/Award/Data/Speed/Sprite").GetComponent<UISprite>();
        SPEEDLan = transform.Find("GameObject/Award/Data/Speed/Label").GetComponent<LanguageComponent>();
        Ads = transform.Find("GameObject/Ads").GetComponent<CKButton>();
        EFF = transform.Find("GameObject/Ads/EFF").GetComponent<UIeff>();
        AdsLabel = transform.Find("GameObject/Ads/Label").GetComponent<UILabel>();
        // AdsLabel and AdsLan both come from the same Label node: one is the text widget and the
        // other is the language component on that same object.
        AdsLan = transform.Find("GameObject/Ads/Label").GetComponent<LanguageComponent>();
        Diamond = transform.Find("GameObject/Diamond").GetComponent<CKButton>();
        diamond = transform.Find("GameObject/Diamond/diamond").GetComponent<UILabel>();
    }
}
