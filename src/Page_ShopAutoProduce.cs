/*
 * Binds the shop window's backdrop, position tween, title, close button, role list view and role
 * container to public fields by fixed child paths. Page_Shop calls this first in its DoInit.
 */
using UnityEngine;

public class Page_ShopAutoProduce : Window
{
    public CKButton Shadow;
    public GameObject Shadow2;
    public TweenPosition Tp;
    public LanguageComponent Title;
    public CKButton Close;
    public ListView roleView;
    public GameObject RoleContainer;
    /// <summary>
    /// Every path must exist; otherwise Find returns null and the chained call throws.
    /// </summary>
    protected override void DoInit()
    {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = transform.Find("Shadow2").gameObject;
        Tp = transform.Find("GameObject").GetComponent<TweenPosition>();
        Title = transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
        Close = transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
        roleView = transform.Find("GameObject/roleView").GetComponent<ListView>();
        RoleContainer = transform.Find("GameObject/RoleContainer").gameObject;
    }
}
