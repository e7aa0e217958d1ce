/*
 * The first read of inst loads the page prefab. DoInit finds the parts and routes Close, and the
 * shadow when allowed, to DoPauseKey. DoShow re-arms closing, opens the page with
 * UIUtils.OpenWindows and shows the vip_back text from LanguageManager.
 */
using UnityEngine;

/// <summary>
/// Shown after the VIP subscription is bought; Close, the shadow or the back key close it.
/// </summary>
public class Page_VipBack : Window
{
    private static Page_VipBack _inst;
    public static Page_VipBack inst
    {
        get
        {
            if (_inst == null)
            {
                var go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                _inst = go.AddComponent<Page_VipBack>();
            }
            return _inst;
        }
    }

    private static string UIPath { get { return "Page_VipBack"; } }

    CKButton Shadow;
    GameObject Shadow2;
    TweenScale Ts;
    UILabel Content;
    CKButton Close;
    bool isClose = false;

    protected override void DoInit()
    {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = transform.Find("Shadow2").gameObject;
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();
        Content = transform.Find("GameObject/Content").GetComponent<UILabel>();
        Close = transform.Find("GameObject/Close").GetComponent<CKButton>();
        // CanClose is read once, in DoInit, so a later change to it neither adds nor removes the
        // shadow's handler.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = delegate (GameObject go)
            {
                DoPauseKey();
            };
        }
        Close.OnClick = delegate (GameObject go)
        {
            DoPauseKey();
        };
    }

    protected override void DoShow()
    {
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2);
        SetText(Content, SingerObject<LanguageManager>.inst.GetTxt("vip_back"));
    }

    public override void DoPauseKey()
    {
        // isClose lets the close run once per showing: further clicks or back presses during the
        // closing animation do nothing until DoShow resets the flag.
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }
}
