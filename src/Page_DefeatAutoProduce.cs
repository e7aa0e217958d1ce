/*
 * Fills the defeat popup's widget fields in DoInit by fixed child paths under the prefab root.
 * Page_Defeat.DoInit calls this first and only then attaches click handlers, so every field is
 * null until it runs. Transform.Find returns null for a missing node, so the GetComponent or
 * gameObject access right after it throws.
 */
using UnityEngine;

/// <summary>
/// Holds the Page_Defeat widget references, found by fixed paths under the prefab root.
/// </summary>
public class Page_DefeatAutoProduce : Window {

	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	
	public LanguageComponent Title;
	
	/// <summary>
	/// Page_Defeat.IsScene shows Content only for languages other than CN and HANT, and writes text
	/// into Content4 alone.
	/// </summary>
	public GameObject Content;
	public LanguageComponent Content1;
	public LanguageComponent Content2;
	public LanguageComponent Content3;
	public LanguageComponent Content4;
	public GameObject CN;
	public GameObject HANT;
	
	/// <summary>
	/// Ads and Back swap visibility in IsScene: true shows Back and false shows Ads. OnEnable may
	/// hide Ads again when ad placement "2" is unavailable.
	/// </summary>
	public CKButton Ads;
    public UIeff EFF;
	public LanguageComponent AdsLan;
	
	/// <summary>
	/// Drop is hidden on each DoShow and turned back on by an Invoke two seconds later.
	/// </summary>
	public CKButton Drop;
	public CKButton Back;
	public LanguageComponent DropLan;
	

    protected override void DoInit()
    {
									        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
								            Shadow2 = transform.Find("Shadow2").gameObject;
								            Ts = transform.Find("GameObject").GetComponent<TweenScale>();
								            Title = transform.Find("GameObject/BG/Title").GetComponent<LanguageComponent>();
								            Content = transform.Find("GameObject/BG/Content").gameObject;
								            Content1 = transform.Find("GameObject/BG/Content/Content1").GetComponent<LanguageComponent>();
								            Content2 = transform.Find("GameObject/BG/Content/Content2").GetComponent<LanguageComponent>();
								            Content3 = transform.Find("GameObject/BG/Content/Content3").GetComponent<LanguageComponent>();
								            Content4 = transform.Find("GameObject/BG/Content/Content4").GetComponent<LanguageComponent>();
								            // CN and HANT are separate localized layouts that sit
								            // beside the generic Content block.
								            CN = transform.Find("GameObject/BG/CN").gameObject;
								            HANT = transform.Find("GameObject/BG/HANT").gameObject;
								            Ads = transform.Find("GameObject/Ads").GetComponent<CKButton>();
								            // EFF sits under the Ads button; Page_Defeat starts it
								            // only after the open tween finishes.
								            EFF = transform.Find("GameObject/Ads/EFF").GetComponent<UIeff>();
								            AdsLan = transform.Find("GameObject/Ads/Label").GetComponent<LanguageComponent>();
								            Drop = transform.Find("GameObject/Drop").GetComponent<CKButton>();
								            Back = transform.Find("GameObject/Back").GetComponent<CKButton>();
								            DropLan = transform.Find("GameObject/Drop/Label").GetComponent<LanguageComponent>();
								}

}
