/*
 * Popup that plays an unlock sequence: PlayPrinceUnLock shows it only for level 3 on a win and
 * starts the "attack" animation on both skeletons. When the leader skeleton's animation completes,
 * PlayEnd turns on the effects, loops "idle" on a second track and starts ShowSkill, which reveals
 * the four skill icons one by one and finally the close button. DoShow first hides all of these,
 * so each showing starts from the same state. OnClosrClick is raised both by the close button,
 * with the clicked object, and by DoHide, with null.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Page_PrinceUnLockPanel : Window
{
    private static Page_PrinceUnLockPanel _inst;

    private static string UIPath
    {
        get
        {
            return "Page_PrinceUnLockPanel";
        }
    }
    public static Page_PrinceUnLockPanel inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_PrinceUnLockPanel>();
            }
            return _inst;
        }
    }

    public GameObject shadow;
    public SkeletonAnimation princeUnLock;
    public SkeletonAnimation princeTeXiaoUnLock;
    public UIeff EFF;
    public GameObject EFF1;
    public CKButton closeBtn;
    public GameObject skill1;
    public GameObject skill2;
    public GameObject skill3;
    public GameObject skill4;
    public TweenScale ts;
    public TweenAlpha ta1;
    public TweenAlpha ta2;
    public TweenAlpha ta3;
    public TweenAlpha ta4;
    public TweenScale ts1;
    public TweenScale ts2;
    public TweenScale ts3;
    public TweenScale ts4;
    /// <summary>
    /// Optional listener; handlers must accept a null argument because DoHide passes null.
    /// </summary>
    public Action<GameObject> OnClosrClick;

    protected override void DoInit() 
    {
        base.DoInit();
        init();
    }

    void init()
    {
        shadow = transform.Find("BG/Shadow").gameObject;
        princeUnLock = transform.Find("BG/LeaderSkeletonAnimation").GetComponent<SkeletonAnimation>();
        princeTeXiaoUnLock = transform.Find("BG/LeaderTeXiaoSkeletonAnimation").GetComponent<SkeletonAnimation>();
        EFF = transform.Find("BG/EFF").GetComponent<UIeff>();
        EFF1 = transform.Find("BG/EFF1").gameObject;
        closeBtn = transform.Find("BG/Close").GetComponent<CKButton>();
        skill1 = transform.Find("BG/skill1").gameObject;
        skill2 = transform.Find("BG/skill2").gameObject;
        skill3 = transform.Find("BG/skill3").gameObject;
        skill4 = transform.Find("BG/skill4").gameObject;

        ta1 = skill1.transform.GetComponent<TweenAlpha>();
        ta2 = skill2.transform.GetComponent<TweenAlpha>();
        ta3 = skill3.transform.GetComponent<TweenAlpha>();
        ta4 = skill4.transform.GetComponent<TweenAlpha>();

        ts1 = skill1.transform.GetComponent<TweenScale>();
        ts2 = skill2.transform.GetComponent<TweenScale>();
        ts3 = skill3.transform.GetComponent<TweenScale>();
        ts4 = skill4.transform.GetComponent<TweenScale>();

        ts = transform.Find("BG/title").GetComponent<TweenScale>();

        // The listener runs before the close animation starts.
        closeBtn.OnClick = (go) => {
            if (OnClosrClick != null)
            {
                OnClosrClick(go);
            }
            UIUtils.CloseWindows(ts, this, shadow);
        };
    }

    protected override void DoShow()
    {
        base.DoShow();
        skill1.SetActive(false);
        skill2.SetActive(false);
        skill3.SetActive(false);
        skill4.SetActive(false);
        EFF1.gameObject.SetActive(false);
        EFF.gameObject.SetActive(false);
        // The close button reappears only at the end of ShowSkill, so it can't dismiss the panel
        // partway through the sequence.
        closeBtn.gameObject.SetActive(false);
        UIUtils.OpenWindows(ts, this, shadow);
    }
    
    protected override void DoHide()
    {
        base.DoHide();
        if (OnClosrClick != null)
        {
            OnClosrClick(null);
        }
        UIUtils.CloseWindows(ts, this, shadow);
    }
    //解锁天职特效
    public void PlayPrinceUnLock(int level , bool isWin)
    {
        // Any other level, or a loss, does nothing, not even Show.
        if (level.Equals(3) && isWin)
        {
            Show();
            princeUnLock.state.SetAnimation(0, "attack", false);
            // A handler is added on each unlock and removed again in PlayEnd, so only one PlayEnd
            // handler is attached at a time.
            princeUnLock.AnimationState.Complete += PlayEnd;
            princeTeXiaoUnLock.state.SetAnimation(0, "attack", false);
        }
    }

    //天职解锁人物播完结束回调
    void PlayEnd(TrackEntry trackEntry)
    {
        EFF.gameObject.SetActive(true);
        EFF.Init();
        EFF1.gameObject.SetActive(true);
        // This idle runs on track 1 and loops, so Complete would fire again at each loop end; the
        // unsubscribe below keeps PlayEnd from running again for those.
        princeUnLock.state.SetAnimation(1, "idle", true);
        StartCoroutine(ShowSkill());
        princeUnLock.AnimationState.Complete -= PlayEnd;
    }

    //显示天职技能
    IEnumerator ShowSkill()
    {
        // Timing after PlayEnd: skill1 at 0 s, skill2 at 0.5 s, skill3 at 1 s, skill4 at 1.5 s and
        // the close button at 2 s; each icon fades and scales in through its own tweens.
        skill1.gameObject.SetActive(true);
        UtilsNGUI.PlayTween(ta1);
        UtilsNGUI.PlayTween(ts1);
        yield return new WaitForSeconds(0.5f);
        skill2.gameObject.SetActive(true);
        UtilsNGUI.PlayTween(ta2);
        UtilsNGUI.PlayTween(ts2);
        yield return new WaitForSeconds(0.5f);
        skill3.gameObject.SetActive(true);
        UtilsNGUI.PlayTween(ta3);
        UtilsNGUI.PlayTween(ts3);
        yield return new WaitForSeconds(0.5f);
        skill4.gameObject.SetActive(true);
        UtilsNGUI.PlayTween(ta4);
        UtilsNGUI.PlayTween(ts4);
        yield return new WaitForSeconds(0.5f);
        closeBtn.gameObject.SetActive(true);
    }
}
