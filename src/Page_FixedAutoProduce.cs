/*
 * Base window for the gift popup that binds each public field to a child of the prefab by a fixed
 * hierarchy path. Page_Fixed calls this DoInit first, before it wires its handlers on these
 * fields.
 */
using UnityEngine;
public class Page_FixedAutoProduce :Window
{
	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	public UIeff EFF;
	public LanguageComponent Title;
	public CKButton Close;
	public UISprite Award;
	public GameObject Level;
	public UILabel LevelLab;
	public UILabel Content;
	public CKButton Ads;
	public UIeff EFF2;
	public LanguageComponent AdsLan;
	public CKButton Diamond;
	public UILabel diamond;

	/// <summary>
	/// Each lookup assumes its path exists. If a child is renamed or moved, transform.Find returns
	/// null and the chained call throws, so these strings must track the prefab.
	/// </summary>
	protected override void DoInit ()
	{
		Shadow = transform.Find ("Shadow").GetComponent< CKButton >();
		Shadow2 = transform.Find ("Shadow2").gameObject;
		Ts = transform.Find ("GameObject").GetComponent< TweenScale >();
		EFF = transform.Find ("GameObject/EFF").GetComponent< UIeff >();
		Title = transform.Find ("GameObject/BG/Sprite/Title").GetComponent< LanguageComponent >();
		Close = transform.Find ("GameObject/BG/Close").GetComponent< CKButton >();
		Award = transform.Find ("GameObject/Award").GetComponent< UISprite >();
		Level = transform.Find ("GameObject/Award/Level").gameObject;
		LevelLab = transform.Find ("GameObject/Award/Level/Label").GetComponent< UILabel >();
		Content = transform.Find ("GameObject/Content").GetComponent< UILabel >();
		Ads = transform.Find ("GameObject/Ads").GetComponent< CKButton >();
		EFF2 = transform.Find ("GameObject/Ads/EFF").GetComponent< UIeff >();
		AdsLan = transform.Find ("GameObject/Ads/Label").GetComponent< LanguageComponent >();
		Diamond = transform.Find ("GameObject/Diamond").GetComponent< CKButton >();
		diamond = transform.Find ("GameObject/Diamond/diamond").GetComponent< UILabel >();
	}
}
