/*
 * Resolves the victory popup's child nodes by hierarchy path and exposes them to the subclass that
 * drives the popup. Text nodes sit under "GameObject/BG/Sprite", and buttons and labels sit under
 * "GameObject".
 */
using UnityEngine;


public class Page_VictoryAutoProduce : Window
{		
	public CKButton Shadow;
	public GameObject Shadow2;
	public UIeff Eff;
	public TweenScale Ts;
		
	public LanguageComponent Title;
	public LanguageComponent Content;
    public GameObject CN;
    public GameObject HANT;

    public CKButton Close;
	
	public UILabel Money;
	public UILabel MoneyDesc;

    public CKButton Ads;
	public UILabel AdsLabel;		
	
	public CKButton Diamond;
	public LanguageComponent DiamondLan;
    public UILabel diamond;

    public GameObject goPanel;

    public Spine.Unity.SkeletonAnimation victory;
    public Spine.Unity.SkeletonAnimation victoryTexiao;

    protected override void DoInit()
    {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = transform.Find("Shadow2").gameObject;
        Eff = transform.Find("Eff").GetComponent<UIeff>();
        // Ts and goPanel both reference the same "GameObject" node, so hiding goPanel also hides
        // the tweened content.
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();

        Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
        Content = transform.Find("GameObject/BG/Sprite/Content").GetComponent<LanguageComponent>();
        CN = transform.Find("GameObject/BG/Sprite/CN").gameObject;
        HANT = transform.Find("GameObject/BG/Sprite/HANT").gameObject; ;

        Close = transform.Find("GameObject/Close").GetComponent<CKButton>();

        Money = transform.Find("GameObject/Money/Label").GetComponent<UILabel>();
        MoneyDesc = transform.Find("GameObject/Money/Desc").GetComponent<UILabel>();

        Ads = transform.Find("GameObject/Ads").GetComponent<CKButton>();
        AdsLabel = transform.Find("GameObject/Ads/Label").GetComponent<UILabel>();

        Diamond = transform.Find("GameObject/Diamond").GetComponent<CKButton>();
        DiamondLan = transform.Find("GameObject/Diamond/Label").GetComponent<LanguageComponent>();
        diamond = transform.Find("GameObject/Diamond/diamond").GetComponent<UILabel>();

        goPanel = transform.Find("GameObject").gameObject;

        // The two Spine animations live outside "GameObject", so they keep playing while that
        // panel is hidden.
        victory = transform.Find("Victory").GetComponent<Spine.Unity.SkeletonAnimation>();
        victoryTexiao = transform.Find("VictoryTexiao").GetComponent<Spine.Unity.SkeletonAnimation>();
    }

}
