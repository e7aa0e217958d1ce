/*
 * Shows an upgrade panel for four skills of the current map and lets the player buy one level at a
 * time. DoInit wires the close paths, the four buy buttons and the effect chain, and builds
 * skillValue, the ordered list of skill ids whose first four entries feed the four rows. Init
 * redraws every row through InitSkill and runs on each show and after each successful purchase. An
 * idle event reuses LevelUpPrinceEvent to announce when any shown skill can be bought. isClose
 * lets the pause key skip closing once a close has begun.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Page_Skill : Page_SkillAutoProduce
{
    public Page_Skill()
    {
    }

    private static string UIPath
    {
        get
        {
            return "Page_Skill";
        }
    }

    /// <summary>
    /// Loads the prefab and attaches this component on first access; later calls reuse the same
    /// instance while _inst is non-null.
    /// </summary>
    public static Page_Skill inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, true).AddComponent<Page_Skill>();
            }
            return _inst;
        }
    }

    protected override void DoInit()
    {
        base.DoInit();
        // UIUtils.CanClose is read only here, so the backdrop either closes the window for its
        // whole life or never does; changing the flag later has no effect.
        if (UIUtils.CanClose)
        {
            Shadow.OnClick = delegate(GameObject go)
            {
                isClose = true;
                UIUtils.CloseWindows(Tp, this, Shadow2, null);
            };
        }
        Close.OnClick = delegate(GameObject go)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, null);
        };
        // Each buy handler runs the same steps: read the price, try UpgradeLvl for one level, and
        // only on success charge Money1 (skipped in test mode), pulse the level label, redraw all
        // rows and start the row's first effect.
        buy1.OnClick = delegate(GameObject go)
        {
            Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill((SkillManager.SkillType)skillValue[0]);
            // The price is read before UpgradeLvl so the charge matches what the button showed
            // when clicked, in case the upgrade changes what the skill reports.
            string moneyValue = skill.GetUpLvlMoneyValue();
            if (SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].UpgradeLvl((SkillManager.SkillType)skillValue[0], 1))
            {
                // In test mode upgrades cost nothing; InitSkill also enables every buy button
                // then.
                if (!CTProjectEntry.inst.IsTest)
                {
                    SingerObject<SLongMoneyManager>.inst.UseMoney(moneyValue, SLongMoneyManager.MoneyType.Money1);
                }
                UtilsNGUI.PlayTween(lv1.GetComponent<TweenScale>(), false);
                Init();
                SetActive(juqi1.gameObject, true);
                juqi1.Reset();
                SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SkillLevelUp);
            }
        };
        buy2.OnClick = delegate(GameObject go)
        {
            Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill((SkillManager.SkillType)skillValue[1]);
            string moneyValue = skill.GetUpLvlMoneyValue();
            if (SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].UpgradeLvl((SkillManager.SkillType)skillValue[1], 1))
            {
                if (!CTProjectEntry.inst.IsTest)
                {
                    SingerObject<SLongMoneyManager>.inst.UseMoney(moneyValue, SLongMoneyManager.MoneyType.Money1);
                }
                UtilsNGUI.PlayTween(lv2.GetComponent<TweenScale>(), false);
                Init();
                SetActive(juqi2.gameObject, true);
                juqi2.Reset();
                SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SkillLevelUp);
            }
        };
        buy3.OnClick = delegate(GameObject go)
        {
            Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill((SkillManager.SkillType)skillValue[2]);
            string moneyValue = skill.GetUpLvlMoneyValue();
            if (SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].UpgradeLvl((SkillManager.SkillType)skillValue[2], 1))
            {
                if (!CTProjectEntry.inst.IsTest)
                {
                    SingerObject<SLongMoneyManager>.inst.UseMoney(moneyValue, SLongMoneyManager.MoneyType.Money1);
                }
                UtilsNGUI.PlayTween(lv3.GetComponent<TweenScale>(), false);
                Init();
                SetActive(juqi3.gameObject, true);
                juqi3.Reset();
                SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SkillLevelUp);
            }
        };
        buy4.OnClick = delegate(GameObject go)
        {
            Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill((SkillManager.SkillType)skillValue[3]);
            string moneyValue = skill.GetUpLvlMoneyValue();
            if (SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].UpgradeLvl((SkillManager.SkillType)skillValue[3], 1))
            {
                if (!CTProjectEntry.inst.IsTest)
                {
                    SingerObject<SLongMoneyManager>.inst.UseMoney(moneyValue, SLongMoneyManager.MoneyType.Money1);
                }
                UtilsNGUI.PlayTween(lv4.GetComponent<TweenScale>(), false);
                Init();
                SetActive(juqi4.gameObject, true);
                juqi4.Reset();
                SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.SkillLevelUp);
            }
        };
        // Built once here, from the map current at init; later lookups use these ids against
        // whichever map is current then. Enum.GetValues yields values in ascending underlying
        // order, so rows follow that order, skipping None and any type this map has no skill for.
        // Init, the buy handlers and the idle event read indices 0 to 3, so at least four skills
        // must qualify or they throw ArgumentOutOfRangeException.
        skillValue = new List<int>();
        foreach (object value in Enum.GetValues(typeof(SkillManager.SkillType)))
        {
            SkillManager.SkillType type = (SkillManager.SkillType)value;
            if (type != SkillManager.SkillType.None && SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill(type) != null)
            {
                skillValue.Add((int)type);
            }
        }
        // On each idle event, dispatches LevelUpPrince at most once, stopping at the first of the
        // four skills that is affordable and below max.
        GameWindow.inst.idleCom.ExcuteEvent += delegate()
        {
            for (int i = 0; i < 4; i++)
            {
                if (LevelUpPrinceEvent(skillValue[i]))
                {
                    SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.LevelUpPrince, null);
                    return;
                }
            }
        };
        // When a row's first effect ends, its second effect is shown and restarted, so one
        // purchase plays both in sequence.
        juqi1.OnEnd = delegate()
        {
            SetActive(shenji1.gameObject, true);
            shenji1.Reset();
        };
        juqi2.OnEnd = delegate()
        {
            SetActive(shenji2.gameObject, true);
            shenji2.Reset();
        };
        juqi3.OnEnd = delegate()
        {
            SetActive(shenji3.gameObject, true);
            shenji3.Reset();
        };
        juqi4.OnEnd = delegate()
        {
            SetActive(shenji4.gameObject, true);
            shenji4.Reset();
        };
    }

    /// <summary>
    /// Redraws the rows, opens the window, then hides all eight effects so none left from an
    /// earlier visit keep playing.
    /// </summary>
    protected override void DoShow()
    {
        AdsManager.Instance.onShowBanner();
        Init();
        isClose = false;
        UIUtils.OpenWindows(Tp, this, Shadow2, null, true);
        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetActive(juqi1.gameObject, false);
        SetActive(juqi2.gameObject, false);
        SetActive(juqi3.gameObject, false);
        SetActive(juqi4.gameObject, false);
        SetActive(shenji1.gameObject, false);
        SetActive(shenji2.gameObject, false);
        SetActive(shenji3.gameObject, false);
        SetActive(shenji4.gameObject, false);
    }

    protected override void ReLoad()
    {
        SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
    }

    /// <summary>
    /// Redraws rows one to four from skillValue[0] to skillValue[3], so levels, prices and button
    /// states stay current after any change.
    /// </summary>
    private void Init()
    {
        InitSkill(Skill1, skillValue[0]);
        InitSkill(Skill2, skillValue[1]);
        InitSkill(Skill3, skillValue[2]);
        InitSkill(Skill4, skillValue[3]);
    }

    /// <summary>
    /// Fills one row from the skill with the given type id in the current map, looking children up
    /// by path relative to the row root.
    /// </summary>
    private void InitSkill(Transform it, int id)
    {
        Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill((SkillManager.SkillType)id);
        // curLvl is shown plus one, so a curLvl of 0 reads "LV 1".
        SetText(it.Find("Lv/label").GetComponent<UILabel>(), "LV " + (skill.curLvl + 1));
        SetText(it.Find("name").GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(skill.name));
        SetText(it.Find("desc").GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(skill.desc));
        string signal = string.Empty;
        // AtkCd is the only type shown with a minus sign; a GetCurAddValue of 15 reads "-15%" for
        // AtkCd and "+15%" for every other type.
        if (id != (int)SkillManager.SkillType.AtkCd)
        {
            signal = "+";
        }
        else
        {
            signal = "-";
        }
        SetText(it.Find("level/level").GetComponent<UILabel>(), signal + skill.GetCurAddValue() + "%");
        SetText(it.Find("buy/money").GetComponent<UILabel>(), SingerObject<SLongUnitTransform>.inst.Transform(skill.GetUpLvlMoneyValue()));
        // At max level the next-value label and the buy button are hidden; otherwise both are
        // shown and the label gets the next value.
        if (skill.IsMax())
        {
            it.Find("level/levelUp").gameObject.SetActive(false);
            it.Find("buy").gameObject.SetActive(false);
        }
        else
        {
            it.Find("buy").gameObject.SetActive(true);
            it.Find("level/levelUp").gameObject.SetActive(true);
            SetText(it.Find("level/levelUp").GetComponent<UILabel>(), skill.GetNextAddValue() + "%");
        }
        // Button sprite, label outline and collider follow affordability; with its BoxCollider off
        // NGUI cannot hit the button, so its OnClick does not fire for an unaffordable skill.
        if (CTProjectEntry.inst.IsTest || SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(skill.GetUpLvlMoneyValue(), SLongMoneyManager.MoneyType.Money1))
        {
            SetSprite(it.Find("buy").GetComponent<UISprite>(), "ui_common_button_green");
            it.Find("buy/money").GetComponent<UILabel>().effectColor = UIUtils.HexToColor("237A5EFF");
            it.Find("buy").GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            SetSprite(it.Find("buy").GetComponent<UISprite>(), "ui_common_button_gray");
            it.Find("buy/money").GetComponent<UILabel>().effectColor = UIUtils.HexToColor("42404EFF");
            it.Find("buy").GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// True when the skill's next level is affordable in Money1 and it is not at max; unlike
    /// InitSkill, test mode is not considered.
    /// </summary>
    public bool LevelUpPrinceEvent(int id)
    {
        Skill skill = SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap].GetSkill((SkillManager.SkillType)id);
        return SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(skill.GetUpLvlMoneyValue(), SLongMoneyManager.MoneyType.Money1) && !skill.IsMax();
    }

    /// <summary>
    /// Does nothing while guiding; otherwise closes at most once until the next show resets
    /// isClose.
    /// </summary>
    public override void DoPauseKey()
    {
        if (CTProjectEntry.inst.IsGuiding)
        {
            return;
        }
        if (!isClose)
        {
            isClose = true;
            UIUtils.CloseWindows(Tp, this, Shadow2, null);
        }
    }

    /// <summary>
    /// Hides the banner that DoShow shows.
    /// </summary>
    protected override void DoHide()
    {
        base.DoHide();
        AdsManager.Instance.onHideBanner();
    }

    private static Page_Skill _inst;

    /// <summary>
    /// Skill type ids as ints, in row order; only the first four are shown.
    /// </summary>
    private List<int> skillValue;

    private bool isClose;
}
