/*
 * Binds the task window's widgets in DoInit by fixed hierarchy paths, which Page_Task runs before
 * adding its handlers; a missing node makes Find return null and init fail.
 */
using UnityEngine;

public class Page_TaskAutoProduce : Window
{
    public Page_TaskAutoProduce()
    {
    }

    protected override void DoInit()
    {
        Shadow = this.transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = this.transform.Find("Shadow2").gameObject;
        Tp = this.transform.Find("GameObject").GetComponent<TweenPosition>();
        Title = this.transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
        Close = this.transform.Find("GameObject/BG/Sprite/Close").GetComponent<CKButton>();
        listView = this.transform.Find("GameObject/listView").GetComponent<ListView>();
        Container = this.transform.Find("GameObject/Container").gameObject;
        // Passing true also searches inactive children, so this returns the first ListItem found
        // in hierarchy order even while hidden.
        ShareTaskItem = base.gameObject.GetComponentInChildren<ListItem>(true);
    }

    public CKButton Shadow;

    public GameObject Shadow2;

    public TweenPosition Tp;

    public LanguageComponent Title;

    public CKButton Close;

    public ListView listView;

    public GameObject Container;

    public ListItem ShareTaskItem;
}
