/*
 * Binds the fields of a tip popup to child nodes of the prefab, looked up by hierarchy path when
 * the window initialises.
 */
using UnityEngine;

public class Page_TipsAutoProduce : Window
{		
	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
		
	public LanguageComponent Title;
	public UILabel Content;	
	
	public CKButton Close;		
	
	
	public CKButton OK;
	public LanguageComponent OKLan;
						
	/// <summary>
	/// Every Find path is relative to this window's transform. Renaming or moving a node in the
	/// prefab makes the matching lookup fail, so each path must track the hierarchy.
	/// </summary>
	protected override void DoInit() {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = transform.Find("Shadow2").gameObject;
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();
        Title = transform.Find("GameObject/BG/Title").GetComponent<LanguageComponent>();
        Content = transform.Find("GameObject/Content").GetComponent<UILabel>();
        Close = transform.Find("GameObject/Close").GetComponent<CKButton>();
        OK = transform.Find("GameObject/OK").GetComponent<CKButton>();
        OKLan = transform.Find("GameObject/OK/Label").GetComponent<LanguageComponent>();
    }
}
