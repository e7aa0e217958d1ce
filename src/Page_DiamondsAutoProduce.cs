/*
 * Fills the diamond shop's widget fields in DoInit by fixed child paths under the prefab root.
 * Page_Diamonds.DoInit runs this first, then wires btn1..btn6 to purchase indexes 0..5 and btn0 to
 * index 6. It may then call CDTimer at once, which writes cutDownLabel, free_in and free, so those
 * lookups must come before it.
 */
using UnityEngine;

/// <summary>
/// Holds the Page_Diamonds widget references. Shop1..Shop6 are paid packs, and Shop0 is the ad slot
/// with its timer label.
/// </summary>
public class Page_DiamondsAutoProduce : Window {

	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	
	public LanguageComponent Title;
	
	public CKButton Close;
	
	public CKButton btn1;
	
	public CKButton btn2;
	
	public CKButton btn3;
	
	public CKButton btn4;
	
	public CKButton btn5;
	
	public CKButton btn6;
	
	public CKButton btn0;
	
	/// <summary>
	/// Shows the cooldown as HH:MM:SS while a timer runs. When none runs it is reset to "24:00:00"
	/// and hidden.
	/// </summary>
	public UILabel cutDownLabel;
	
	public UIeff eff;
	
	/// <summary>
	/// free_in and free are set to opposite states: free_in shows with the countdown, and free
	/// shows when the ad reward can be claimed.
	/// </summary>
	public GameObject free_in;
	
	public GameObject free;
	

    protected override void DoInit()
    {
									        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
								            Shadow2 = transform.Find("Shadow2").gameObject;
								            Ts = transform.Find("GameObject").GetComponent<TweenScale>();
								            Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
								            Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
								            // Each ShopN button sends OnBuyCoins with N minus 1;
								            // for example, Shop3 sends 2.
								            btn1 = transform.Find("GameObject/Shop1/btn").GetComponent<CKButton>();
								            btn2 = transform.Find("GameObject/Shop2/btn").GetComponent<CKButton>();
								            btn3 = transform.Find("GameObject/Shop3/btn").GetComponent<CKButton>();
								            btn4 = transform.Find("GameObject/Shop4/btn").GetComponent<CKButton>();
								            btn5 = transform.Find("GameObject/Shop5/btn").GetComponent<CKButton>();
								            btn6 = transform.Find("GameObject/Shop6/btn").GetComponent<CKButton>();
								            btn0 = transform.Find("GameObject/Shop0/btn").GetComponent<CKButton>();
								            // cutDownLabel, eff, free_in and free all sit under
								            // the Shop0 button, so hiding that slot's parent hides
								            // them too.
								            cutDownLabel = transform.Find("GameObject/Shop0/btn/label").GetComponent<UILabel>();
								            eff = transform.Find("GameObject/Shop0/btn/EFF").GetComponent<UIeff>();
								            free_in = transform.Find("GameObject/Shop0/btn/free_in").gameObject;
								            free = transform.Find("GameObject/Shop0/btn/free").gameObject;
								}

}
