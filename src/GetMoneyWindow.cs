/*
 * The first read of inst loads the window prefab. DoInit finds the parts by child path and lets a
 * click on Shadow hide the window, as the back key also does. SetDataAndShow credits the amount to
 * SLongMoneyManager before showing, so the wallet changes even if the window closes at once. It
 * then shows the formatted amount with a diamond or a coin icon.
 */
using UnityEngine;

/// <summary>
/// Shows money just gained: SetDataAndShow adds the amount to the wallet and shows it; the window
/// closes after a moment or when clicked.
/// </summary>
public class GetMoneyWindow : Window
{
    private static GetMoneyWindow _inst;

    private static string UIPath
    {
        get
        {
            return "GetMoneyWindow";
        }
    }

    public static GetMoneyWindow inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<GetMoneyWindow>();
            }
            return _inst;
        }
    }

    private float showTime = 2f;
    private CKButton Shadow;
    private UILabel Money;
    private UISprite Icon;

    protected override void DoInit()
    {
        Shadow = transform.Find("Shadow").GetComponent<CKButton>();
        Money = transform.Find("GameObject/Money").GetComponent<UILabel>();
        Icon = transform.Find("GameObject/Icon").GetComponent<UISprite>();
        Shadow.OnClick = (go) =>
        {
            Hide();
        };
    }

    public void SetDataAndShow(string money, SLongMoneyManager.MoneyType mt)
    {
        SingerObject<SLongMoneyManager>.inst.AddMoney(money, mt);
        Show();
        SetText(Money, SingerObject<SLongUnitTransform>.inst.Transform(money));
        SetSprite(Icon, mt == SLongMoneyManager.MoneyType.Diamond ? "ui_common_icon_diamond" : "ui_common_icon_coin");
        // Cancelling first restarts the timer, so a second gain shown soon after stays up for the
        // full showTime.
        CancelInvoke("AutoHide");
        Invoke("AutoHide", showTime);
    }

    void AutoHide()
    {
        Hide();
    }

    public override void DoPauseKey()
    {
        Hide();
    }
}
