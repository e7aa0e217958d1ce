/*
 * Holds references to the parts of a dialogue window: a background, a bottom-left icon, a talk
 * bubble with its text label, and a forward object. Each part is found by its child path once, in
 * DoInit.
 */
using UnityEngine;

public class TalkWindowAutoProduce : Window
{
    public GameObject bg;
    public UISprite icon;
    public UIListComponent coms_icon;
    public UIListComponent coms_talkBg;
    public UILabel content;
    public GameObject forward;

    protected override void DoInit()
    {
        this.bg = base.transform.Find("bg").gameObject;
        this.icon = base.transform.Find("bottom_left/icon").GetComponent<UISprite>();
        // The icon node has both a UISprite and a UIListComponent, and both are read from the same
        // child. Transform.Find returns null for a missing path, so the chained member access
        // would then fail.
        this.coms_icon = base.transform.Find("bottom_left/icon").GetComponent<UIListComponent>();
        this.coms_talkBg = base.transform.Find("bottom_left/tw_talkBg").GetComponent<UIListComponent>();
        this.content = base.transform.Find("bottom_left/tw_talkBg/content").GetComponent<UILabel>();
        this.forward = base.transform.Find("forward").gameObject;
    }
}
