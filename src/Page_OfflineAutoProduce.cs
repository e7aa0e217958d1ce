/*
 * Base class that finds the offline-earnings popup's widgets by fixed child paths under this
 * transform and stores them in public fields for Page_Offline. The subclass calls this DoInit
 * first, so every field is set before its handlers are wired; a missing path makes Find return
 * null and the following GetComponent call throws.
 */
using UnityEngine;

public class Page_OfflineAutoProduce : Window{
	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	public LanguageComponent Title;
	public CKButton Close;
	public UILabel Money;
	public CKButton Ads;
	public UIeff EFF;
	public UILabel AdsLabel;
	public LanguageComponent AdsLan;
	public CKButton Diamond;
	public LanguageComponent DiamondLan;
	public UILabel diamond;
	protected override void DoInit()
	{
		Shadow = transform.Find("Shadow").GetComponent<CKButton>();
		Shadow2 = transform.Find("Shadow2").gameObject;
		Ts = transform.Find("GameObject").GetComponent<TweenScale>();
		Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
		Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
		Money = transform.Find("GameObject/Money").GetComponent<UILabel>();
		Ads = transform.Find("GameObject/Ads").GetComponent<CKButton>();
		EFF = transform.Find("GameObject/Ads/EFF").GetComponent<UIeff>();
		// AdsLabel and AdsLan read the same Label node, one as a UILabel and one as a
		// LanguageComponent.
		AdsLabel = transform.Find("GameObject/Ads/Label").GetComponent<UILabel>();
		AdsLan = transform.Find("GameObject/Ads/Label").GetComponent<LanguageComponent>();
		Diamond = transform.Find("GameObject/Diamond").GetComponent<CKButton>();
		DiamondLan = transform.Find("GameObject/Diamond/Label").GetComponent<LanguageComponent>();
		diamond = transform.Find("GameObject/Diamond/diamond").GetComponent<UILabel>();
	}
}
