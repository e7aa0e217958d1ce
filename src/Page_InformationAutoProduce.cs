/*
 * Base window for the info page that binds its buttons, labels and language components to prefab
 * children by fixed paths. Page_Information calls this DoInit before it wires its toggles.
 */
using UnityEngine;
public class Page_InformationAutoProduce :Window
{
	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	public CKButton Close;
	public LanguageComponent Title;
	public GameObject Award;
	public UILabel Name;
	public LanguageComponent SoundLan;
	public CKButton Sound;
	public LanguageComponent MusicLan;
	public CKButton Music;
	public UILabel Money;
	public LanguageComponent SECLan;
	public LanguageComponent LabelLan;

	/// <summary>
	/// Sound and Music are the Btn children under their language-labelled parent objects. Any
	/// changed path makes Find return null and the chained call throw.
	/// </summary>
	protected override void DoInit ()
	{
		Shadow = transform.Find ("Shadow").GetComponent< CKButton >();
		Shadow2 = transform.Find ("Shadow2").gameObject;
		Ts = transform.Find ("GameObject").GetComponent< TweenScale >();
		Close = transform.Find ("GameObject/BG/Close").GetComponent< CKButton >();
		Title = transform.Find ("GameObject/BG/Title").GetComponent<LanguageComponent >();
		Award = transform.Find ("GameObject/Window/FB/Award").gameObject;
		Name = transform.Find ("GameObject/Window/Name/Label").GetComponent< UILabel >();
		SoundLan = transform.Find ("GameObject/Window/Sound").GetComponent< LanguageComponent >();
		Sound = transform.Find ("GameObject/Window/Sound/Btn").GetComponent< CKButton >();
		MusicLan = transform.Find ("GameObject/Window/Music").GetComponent< LanguageComponent >();
		Music = transform.Find ("GameObject/Window/Music/Btn").GetComponent< CKButton >();
		Money = transform.Find ("GameObject/Money/Label1").GetComponent< UILabel >();
		SECLan = transform.Find ("GameObject/Money/Label2").GetComponent< LanguageComponent >();
		LabelLan = transform.Find ("GameObject/Money/Label3").GetComponent< LanguageComponent >();
	}
}
