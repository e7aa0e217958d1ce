/*
 * Binds the skill panel's widgets in DoInit by walking fixed hierarchy paths under the window's
 * transform, so Page_Skill can use them after calling base.DoInit. The hierarchy holds a backdrop
 * pair, a tweened root, a title, a close button and four rows, Skill1 to Skill4, that share one
 * layout: name, desc, level/level, level/levelUp, buy, buy/money, Lv/label and two effects under
 * skill. Every path must match the prefab; if a node is missing, Find returns null and the
 * following GetComponent call throws NullReferenceException during init.
 */
using UnityEngine;

public class Page_SkillAutoProduce : Window
{
    public Page_SkillAutoProduce()
    {
    }

    /// <summary>
    /// Page_Skill calls this first from its own DoInit, and every handler it sets up relies on
    /// these fields being assigned.
    /// </summary>
    protected override void DoInit()
    {
        // Shadow is the tappable backdrop; Shadow2 is only passed as a GameObject to
        // UIUtils.OpenWindows and CloseWindows.
        Shadow = this.transform.Find("Shadow").GetComponent<CKButton>();
        Shadow2 = this.transform.Find("Shadow2").gameObject;
        // Tp is the TweenPosition on the root node that UIUtils uses when opening and closing the
        // window.
        Tp = this.transform.Find("GameObject").GetComponent<TweenPosition>();
        // Title's LanguageComponent key is translated into the UILabel on the same node each time
        // the window is shown.
        Title = this.transform.Find("GameObject/BG/Sprite/Title").GetComponent<LanguageComponent>();
        Close = this.transform.Find("GameObject/BG/Close").GetComponent<CKButton>();
        // GetComponent<Transform> returns the node's own transform; InitSkill looks the row's
        // children up again by relative path from these roots.
        Skill1 = this.transform.Find("GameObject/SkillWindow/Skill1").GetComponent<Transform>();
        name1 = this.transform.Find("GameObject/SkillWindow/Skill1/name").GetComponent<UILabel>();
        desc1 = this.transform.Find("GameObject/SkillWindow/Skill1/desc").GetComponent<UILabel>();
        level1 = this.transform.Find("GameObject/SkillWindow/Skill1/level/level").GetComponent<UILabel>();
        levelUp1 = this.transform.Find("GameObject/SkillWindow/Skill1/level/levelUp").GetComponent<UILabel>();
        // The buy node carries both the CKButton bound here and the UISprite and BoxCollider that
        // InitSkill toggles.
        buy1 = this.transform.Find("GameObject/SkillWindow/Skill1/buy").GetComponent<CKButton>();
        money1 = this.transform.Find("GameObject/SkillWindow/Skill1/buy/money").GetComponent<UILabel>();
        Skill2 = this.transform.Find("GameObject/SkillWindow/Skill2").GetComponent<Transform>();
        name2 = this.transform.Find("GameObject/SkillWindow/Skill2/name").GetComponent<UILabel>();
        desc2 = this.transform.Find("GameObject/SkillWindow/Skill2/desc").GetComponent<UILabel>();
        level2 = this.transform.Find("GameObject/SkillWindow/Skill2/level/level").GetComponent<UILabel>();
        levelUp2 = this.transform.Find("GameObject/SkillWindow/Skill2/level/levelUp").GetComponent<UILabel>();
        buy2 = this.transform.Find("GameObject/SkillWindow/Skill2/buy").GetComponent<CKButton>();
        money2 = this.transform.Find("GameObject/SkillWindow/Skill2/buy/money").GetComponent<UILabel>();
        Skill3 = this.transform.Find("GameObject/SkillWindow/Skill3").GetComponent<Transform>();
        name3 = this.transform.Find("GameObject/SkillWindow/Skill3/name").GetComponent<UILabel>();
        desc3 = this.transform.Find("GameObject/SkillWindow/Skill3/desc").GetComponent<UILabel>();
        level3 = this.transform.Find("GameObject/SkillWindow/Skill3/level/level").GetComponent<UILabel>();
        levelUp3 = this.transform.Find("GameObject/SkillWindow/Skill3/level/levelUp").GetComponent<UILabel>();
        buy3 = this.transform.Find("GameObject/SkillWindow/Skill3/buy").GetComponent<CKButton>();
        money3 = this.transform.Find("GameObject/SkillWindow/Skill3/buy/money").GetComponent<UILabel>();
        Skill4 = this.transform.Find("GameObject/SkillWindow/Skill4").GetComponent<Transform>();
        name4 = this.transform.Find("GameObject/SkillWindow/Skill4/name").GetComponent<UILabel>();
        desc4 = this.transform.Find("GameObject/SkillWindow/Skill4/desc").GetComponent<UILabel>();
        level4 = this.transform.Find("GameObject/SkillWindow/Skill4/level/level").GetComponent<UILabel>();
        levelUp4 = this.transform.Find("GameObject/SkillWindow/Skill4/level/levelUp").GetComponent<UILabel>();
        buy4 = this.transform.Find("GameObject/SkillWindow/Skill4/buy").GetComponent<CKButton>();
        money4 = this.transform.Find("GameObject/SkillWindow/Skill4/buy/money").GetComponent<UILabel>();
        // Each Lv label also carries the TweenScale that Page_Skill plays after a purchase.
        lv1 = this.transform.Find("GameObject/SkillWindow/Skill1/Lv/label").GetComponent<UILabel>();
        lv2 = this.transform.Find("GameObject/SkillWindow/Skill2/Lv/label").GetComponent<UILabel>();
        lv3 = this.transform.Find("GameObject/SkillWindow/Skill3/Lv/label").GetComponent<UILabel>();
        lv4 = this.transform.Find("GameObject/SkillWindow/Skill4/Lv/label").GetComponent<UILabel>();
        // The first effect of each row, shown and restarted after a purchase; its OnEnd starts the
        // second effect of the same row.
        juqi1 = this.transform.Find("GameObject/SkillWindow/Skill1/skill/eff_wangzishengji_juqi").GetComponent<EffectLife>();
        juqi2 = this.transform.Find("GameObject/SkillWindow/Skill2/skill/eff_wangzishengji_juqi").GetComponent<EffectLife>();
        juqi3 = this.transform.Find("GameObject/SkillWindow/Skill3/skill/eff_wangzishengji_juqi").GetComponent<EffectLife>();
        juqi4 = this.transform.Find("GameObject/SkillWindow/Skill4/skill/eff_wangzishengji_juqi").GetComponent<EffectLife>();
        // The second effect of each row, shown when the first one ends.
        shenji1 = this.transform.Find("GameObject/SkillWindow/Skill1/skill/eff_wangzishengji_shenji").GetComponent<EffectLife>();
        shenji2 = this.transform.Find("GameObject/SkillWindow/Skill2/skill/eff_wangzishengji_shenji").GetComponent<EffectLife>();
        shenji3 = this.transform.Find("GameObject/SkillWindow/Skill3/skill/eff_wangzishengji_shenji").GetComponent<EffectLife>();
        shenji4 = this.transform.Find("GameObject/SkillWindow/Skill4/skill/eff_wangzishengji_shenji").GetComponent<EffectLife>();
    }

    /// <summary>
    /// Closes the window when tapped, if UIUtils.CanClose was true at init.
    /// </summary>
    public CKButton Shadow;

    public GameObject Shadow2;

    public TweenPosition Tp;

    public LanguageComponent Title;

    public CKButton Close;

    /// <summary>
    /// Row roots handed to InitSkill; row n shows skillValue[n - 1].
    /// </summary>
    public Transform Skill1;

    public UILabel name1;

    public UILabel desc1;

    public UILabel level1;

    public UILabel levelUp1;

    /// <summary>
    /// Buy buttons; Page_Skill sets their click handlers and InitSkill enables or disables their
    /// colliders.
    /// </summary>
    public CKButton buy1;

    public UILabel money1;

    public Transform Skill2;

    public UILabel name2;

    public UILabel desc2;

    public UILabel level2;

    public UILabel levelUp2;

    public CKButton buy2;

    public UILabel money2;

    public Transform Skill3;

    public UILabel name3;

    public UILabel desc3;

    public UILabel level3;

    public UILabel levelUp3;

    public CKButton buy3;

    public UILabel money3;

    public Transform Skill4;

    public UILabel name4;

    public UILabel desc4;

    public UILabel level4;

    public UILabel levelUp4;

    public CKButton buy4;

    public UILabel money4;

    public UILabel lv1;

    public UILabel lv2;

    public UILabel lv3;

    public UILabel lv4;

    public TweenScale t1;

    public TweenScale t2;

    public TweenScale t3;

    public TweenScale t4;

    /// <summary>
    /// Hidden on every show and shown again only by a purchase in that row.
    /// </summary>
    public EffectLife juqi1;

    public EffectLife juqi2;

    public EffectLife juqi3;

    public EffectLife juqi4;

    /// <summary>
    /// Hidden on every show and shown only when the matching first effect ends.
    /// </summary>
    public EffectLife shenji1;

    public EffectLife shenji2;

    public EffectLife shenji3;

    public EffectLife shenji4;
}
