/*
 * Looks up children by fixed hierarchy paths and caches the effect, alpha-tween and scale-tween
 * components of the bossComeOn and new_scene panels, plus two eff_biaoti children as plain
 * GameObjects. If a child is renamed or missing, Find returns null and the chained GetComponent
 * throws.
 */
using UnityEngine;

public class BossWarningWindowAutoProduce : Window
{

    public EffectLife bossComeOn;
    public TweenAlpha ta_boss;
    public TweenScale ts_boss;
    public EffectLife new_scene;
    public TweenAlpha ta_new;
    public TweenScale ts_new;
    public EffectLife eff_biaoti;
    public GameObject eff_biaoti1;
    public GameObject eff_biaoti2;

    protected override void DoInit()
    {
        bossComeOn = transform.Find("bossComeOn").GetComponent<EffectLife>();
        // The alpha and scale tweens sit on the same Sprite child, so the fade and the zoom act on
        // one object.
        ta_boss = transform.Find("bossComeOn/Sprite").GetComponent<TweenAlpha>();
        ts_boss = transform.Find("bossComeOn/Sprite").GetComponent<TweenScale>();
        new_scene = transform.Find("new_scene").GetComponent<EffectLife>();
        ta_new = transform.Find("new_scene/Sprite").GetComponent<TweenAlpha>();
        ts_new = transform.Find("new_scene/Sprite").GetComponent<TweenScale>();
        eff_biaoti = transform.Find("new_scene/eff_biaoti").GetComponent<EffectLife>();
        eff_biaoti1 = transform.Find("new_scene/eff_biaoti_1").gameObject;
        eff_biaoti2 = transform.Find("new_scene/eff_biaoti_2").gameObject;
    }
}
