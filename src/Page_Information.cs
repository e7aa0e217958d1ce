/*
 * Shows a player info and settings window with the player name, current income per second and
 * toggles for music and sound effects. The toggles flip SoundManager flags and pick each button
 * sprite from _onoff by the flag's value. DoShow sets both sprites from the stored flags, so they
 * match settings changed elsewhere.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 页面
/// </summary>
public partial class Page_Information : Page_InformationAutoProduce
{
    /// <summary>
    /// 获取UI路径
    /// </summary>
    static string UIPath
    {
        get { return "Page_Information"; }
    }

    /// <summary>
    /// 单例
    /// </summary>
    static Page_Information _inst;
    /// <summary>
    /// Created on first access from the prefab at UIPath; later calls return the same instance.
    /// </summary>
    public static Page_Information inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Information>();
            }
            return _inst;
        }
    }

    float _award;
    float _awardNo;

    /// <summary>
    /// 这个方法用于组件获取与事件绑定
    /// </summary>
    protected override void DoInit()
    {
        base.DoInit();
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = (o) =>
            {
                isClose = true;
                UIUtils.CloseWindows(Ts, this, Shadow2);
            };
        }

        Close.OnClick = (o) =>
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        };

        // Flips the music flag first and then reads it back, so the sprite shows the new state.
        Music.OnClick = (o) =>
        {
            SingerMonoObject<SoundManager>.inst.IsOpenBGM = !SingerMonoObject<SoundManager>.inst.IsOpenBGM;
            SetSprite(Music.gameObject.GetComponent<UISprite>(), _onoff[(Convert.ToInt32(SingerMonoObject<SoundManager>.inst.IsOpenBGM))]);
        };

        Sound.OnClick = (o) =>
        {
            SingerMonoObject<SoundManager>.inst.IsOpenSe = !SingerMonoObject<SoundManager>.inst.IsOpenSe;
            SetSprite(Sound.gameObject.GetComponent<UISprite>(), _onoff[(Convert.ToInt32(SingerMonoObject<SoundManager>.inst.IsOpenSe))]);
        };
    }

    /// <summary>
    /// Indexed by Convert.ToInt32 of a flag: false gives 0, the off sprite, and true gives 1, the
    /// on sprite. The order must stay off, then on.
    /// </summary>
    List<string> _onoff = new List<string>() { "ui_information_button_off", "ui_information_button_on" };

    /// <summary>
    /// 这个方法用于界面显示时候的初始化
    /// </summary>
    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        isClose = false;
        UIUtils.OpenWindows(Ts, this, Shadow2, null, true);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(SoundLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(SoundLan.key));
        SetText(MusicLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(MusicLan.key));
        SetText(LabelLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(LabelLan.key));
        SetText(SECLan.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(SECLan.key));
        SetSprite(Sound.gameObject.GetComponent<UISprite>(), _onoff[(Convert.ToInt32(SingerMonoObject<SoundManager>.inst.IsOpenSe))]);
        SetSprite(Music.gameObject.GetComponent<UISprite>(), _onoff[(Convert.ToInt32(SingerMonoObject<SoundManager>.inst.IsOpenBGM))]);
        SetText(Name, SingerObject<PlayerInfo>.inst.GetName());
        // Income comes from GetMoneyPerSecond with false and is formatted by SLongUnitTransform,
        // with "/" appended.
        SetText(Money, SingerObject<SLongUnitTransform>.inst.Transform(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(false)) + "/");
    }

    /// <summary>
    /// 这个方法用于重新加载界面
    /// </summary>
    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    bool isClose = false;
    /// <summary>
    /// Closes only if no close is under way, so the pause key does not repeat a close already
    /// started.
    /// </summary>
    public override void DoPauseKey()
    {
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Ts, this, Shadow2);
        }
    }

    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }
}
