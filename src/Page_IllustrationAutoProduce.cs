/*
 * Base window for the collection page that binds its tab buttons, labels, both list views and
 * their containers to prefab children by fixed paths. Page_Illustration calls this DoInit before
 * it binds its handlers.
 */
using UnityEngine;
public class Page_IllustrationAutoProduce :Window
{
	public CKButton Shadow;
	public GameObject Shadow2;
	public TweenScale Ts;
	public LanguageComponent Title;
	public CKButton Close;
	public CKButton Characters;
	public LanguageComponent CharacterLan;
	public CKButton Level;
	public LanguageComponent LevelLan;
	public ListView CharacterView;
	public ListView LevelView;
	public GameObject CharacterContainer;
	public GameObject LevelContainer;

	/// <summary>
	/// A missing path makes Find return null and the chained call throw, so these strings must
	/// follow the prefab hierarchy.
	/// </summary>
	protected override void DoInit ()
	{
		Shadow = transform.Find ("Shadow").GetComponent< CKButton >();
		Shadow2 = transform.Find ("Shadow2").gameObject;
		Ts = transform.Find ("GameObject").GetComponent< TweenScale >();
		Title = transform.Find ("GameObject/BG/Sprite/Title").GetComponent< LanguageComponent >();
		Close = transform.Find ("GameObject/BG/Close").GetComponent< CKButton >();
		Characters = transform.Find ("GameObject/Character").GetComponent< CKButton >();
		CharacterLan = transform.Find ("GameObject/Character/Label").GetComponent< LanguageComponent >();
		Level = transform.Find ("GameObject/Level").GetComponent< CKButton >();
		LevelLan = transform.Find ("GameObject/Level/Label").GetComponent< LanguageComponent >();
		CharacterView = transform.Find ("GameObject/CharacterView").GetComponent< ListView >();
		LevelView = transform.Find ("GameObject/LevelView").GetComponent< ListView >();
		CharacterContainer = transform.Find ("GameObject/CharacterContainer").gameObject;
		LevelContainer = transform.Find ("GameObject/LevelContainer").gameObject;
	}
}
