/*
 * A modal unlock prompt: a lazily created singleton window that opens and closes its scaled panel
 * through the shared UI helpers, shows a cost label and runs a caller-supplied action when unlock
 * is pressed. Callers set unlockAction, SetMoneyValue and SetButtonState; DoInit finds the widgets
 * by child path and wires both buttons.
 */
using System;
using UnityEngine;

public class Page_BattleGridUnlockPanel : Window
{
    private static Page_BattleGridUnlockPanel _inst;

    private static string UIPath => "Page_BattleGridUnlockPanel";

    public static Page_BattleGridUnlockPanel inst
    {
        get
        {
            // The first access loads the UIPath prefab and adds this component; later accesses
            // reuse _inst while it is still alive.
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_BattleGridUnlockPanel>();
            }
            return _inst;
        }
    }

    /// <summary>
    /// While this is null, an unlock click does nothing at all, and the window stays open.
    /// </summary>
    public System.Action unlockAction;
    public CKButton closeBtn;
    public CKButton unlockBtn;
    public TweenScale Ts;
    public GameObject Shadow;
    public GameObject Shadow2;
    public UILabel money;

    protected override void DoShow()
    {
        base.DoShow();
        UIUtils.OpenWindows(Ts, this, Shadow2);
    }

    protected override void DoHide()
    {
        base.DoHide();
    }

    protected override void DoInit()
    {
        base.DoInit();
        closeBtn = transform.Find("GameObject/close").GetComponent<CKButton>();
        unlockBtn = transform.Find("GameObject/unlock").GetComponent<CKButton>();
        Ts = transform.Find("GameObject").GetComponent<TweenScale>();
        money = transform.Find("GameObject/unlock/label").GetComponent<UILabel>();

        Shadow2 = transform.Find("Shadow2").gameObject;
        closeBtn.OnClick = (GameObject btn) =>
        {
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };

        unlockBtn.OnClick = (GameObject btn) =>
        {
            if (this.unlockAction != null)
            {
                this.unlockAction();
                SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.Buy);
                UIUtils.CloseWindows(Ts, this, Shadow2);
            }
        };
    }

    public void SetMoneyValue(string moneyValue)
    {
        // moneyValue is used as a language key, so the label shows whatever GetTxt returns for it.
        SetText(money, SingerObject<LanguageManager>.inst.GetTxt(moneyValue));
    }

    protected override void DoTop()
    {
        base.DoTop();
    }

    protected override void ReLoad()
    {
        base.ReLoad();
    }

    public void SetButtonState(bool isClick)
    {
        // The UIButton state and the collider are switched together, so a disabled button also
        // stops taking clicks.
        unlockBtn.GetComponent<UIButton>().isEnabled = isClick;
        unlockBtn.GetComponent<BoxCollider>().enabled = isClick;

        Color color = new Color();
        if (isClick)
        {
            ColorUtility.TryParseHtmlString("#19825FFF", out color);
        }else
        {
            ColorUtility.TryParseHtmlString("#42404E", out color);
        }
        money.effectColor = color;
    }
}
