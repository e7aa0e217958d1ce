/*
 * Base class that finds the ranking window's widgets by fixed child paths, including the list view
 * and the player's own rank, score and avatar widgets, and stores them in public fields. Page_Rank
 * calls this DoInit before wiring its handlers, so every field is set first.
 */
using UnityEngine;

public class Page_RankAutoProduce : Window{
	public GameObject Shadow2;
	public TweenPosition Tp;
	public LanguageComponent Title;
	public CKButton Close;
	public UILabel PlayerRank;
	public LanguageComponent Content;
	public ListView listView;
	public UILabel Rank;
	public GameObject NoDIY;
	public UITexture DIY;
	public UILabel Money;	

	protected override void DoInit()
	{
		Shadow2 = transform.Find("Shadow2").gameObject;
		Tp = transform.Find("GameObject").GetComponent<TweenPosition>();
		Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
		Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
		PlayerRank = transform.Find("GameObject/BG/Sprite (2)/Sprite/Label").GetComponent<UILabel>();
		Content = transform.Find("GameObject/BG/Content").GetComponent<LanguageComponent>();
		listView = transform.Find("GameObject/listView").GetComponent<ListView>();
		Rank = transform.Find("GameObject/Player/rank").GetComponent<UILabel>();
		// NoDIY is the default role sprite, hidden once a downloaded avatar is shown in DIY.
		NoDIY = transform.Find("GameObject/Player/role/Sprite").gameObject;
		DIY = transform.Find("GameObject/Player/role/DIY").GetComponent<UITexture>();
		Money = transform.Find("GameObject/Player/money/money").GetComponent<UILabel>();
	}
}
