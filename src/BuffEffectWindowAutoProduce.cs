/*
 * Finds the eff_buff_jinbi_1 child and caches its EffectLife, the position and alpha tweens on its
 * Texture child, and the label beneath that. DoInit must run before these fields are used.
 */
using UnityEngine;

public class BuffEffectWindowAutoProduce : Window
{

    public EffectLife eff_buff_jinbi_1;
    public TweenPosition tp_icon;
    public TweenAlpha ta_icon;
    public UILabel txt;

    protected override void DoInit()
    {
        eff_buff_jinbi_1 = transform.Find("eff_buff_jinbi_1").GetComponent<EffectLife>();
        tp_icon = transform.Find("eff_buff_jinbi_1/Texture").GetComponent<TweenPosition>();
        ta_icon = transform.Find("eff_buff_jinbi_1/Texture").GetComponent<TweenAlpha>();
        txt = transform.Find("eff_buff_jinbi_1/Texture/txt").GetComponent<UILabel>();
    }
}
