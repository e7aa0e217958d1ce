/*
 * Holds the references for the daily task window and fills them in DoInit by looking up child
 * objects at fixed paths under the prefab's root. A subclass must call base.DoInit before touching
 * any of these fields.
 */
using UnityEngine;

public class Page_DailyAutoProduce : Window {

	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	
	public LanguageComponent Title;
	
	public CKButton Close;
	
	/// <summary>
	/// These are the row roots; Page_Daily reads their desc, type, award, total, get and claim
	/// children by name.
	/// </summary>
	public Transform daily1;
	public CKButton claim1;
	public LanguageComponent Claim1;
	
	public Transform daily2;
	public CKButton claim2;
	public LanguageComponent Claim2;
	
	public Transform daily3;
	public CKButton claim3;
	public LanguageComponent Claim3;
	

    protected override void DoInit()
    {
									        // Each path must match the prefab's hierarchy. If a
									        // child is renamed or moved, Find returns null and the
									        // GetComponent call on it throws, which stops the rest
									        // of the lookups.
									        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
								            Shadow2 = transform.Find("Shadow2").gameObject;
								            Ts = transform.Find("GameObject").GetComponent<TweenScale>();
								            Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
								            Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
								            daily1 = transform.Find("GameObject/daily1").GetComponent<Transform>();
								            claim1 = transform.Find("GameObject/daily1/claim").GetComponent<CKButton>();
								            Claim1 = transform.Find("GameObject/daily1/claim/Label").GetComponent<LanguageComponent>();
								            daily2 = transform.Find("GameObject/daily2").GetComponent<Transform>();
								            claim2 = transform.Find("GameObject/daily2/claim").GetComponent<CKButton>();
								            Claim2 = transform.Find("GameObject/daily2/claim/Label").GetComponent<LanguageComponent>();
								            daily3 = transform.Find("GameObject/daily3").GetComponent<Transform>();
								            claim3 = transform.Find("GameObject/daily3/claim").GetComponent<CKButton>();
								            Claim3 = transform.Find("GameObject/daily3/claim/Label").GetComponent<LanguageComponent>();
								}

}
