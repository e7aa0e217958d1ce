/*
 * A tip dialog that shows a translated message; the OK, close and backdrop buttons all close it
 * through the Ts tween, and isClose stops the pause key from closing it twice.
 */
using UnityEngine;

public class Page_Tips : Page_TipsAutoProduce
{
    public Page_Tips()
    {
    }

    private static string UIPath
    {
        get
        {
            return "Page_Tips";
        }
    }

    public static Page_Tips inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true).AddComponent<Page_Tips>();
            }
            return _inst;
        }
    }

    protected override void DoInit()
    {
        base.DoInit();
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = delegate(GameObject go)
            {
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2, null);
            };
        }
        Close.OnClick = delegate(GameObject go)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2, null);
        };
        OK.OnClick = delegate(GameObject go)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2, null);
        };
    }

    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2, null, true);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(OKLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(OKLan.key));
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// Shows the window first, then writes Content, so the text is set after DoShow runs; _content
    /// is a language key passed to GetTxt, not display text.
    /// </summary>
    public void SetDataAndShow(string _content)
    {
        Show();
        SetText(Content, SingerObject<LanguageManager>.inst.GetTxt(_content));
    }

    /// <summary>
    /// Unlike Page_Skill, guiding mode does not block this; it closes at most once until the next
    /// show resets isClose.
    /// </summary>
    public override void DoPauseKey()
    {
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2, null);
        }
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }

    private static Page_Tips _inst;

    private bool isClose;
}
