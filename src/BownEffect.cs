/*
 * A pooled sprite effect. Play sets the sprite depth and starts its tween and sprite animation.
 * When the tween finishes, the object hands itself back to BownManager's pool.
 */
using UnityEngine;


public class BownEffect : MonoBehaviour
{
    private UITweener tw;
    private UISpriteAnimation ani;
    private UISprite sp;

    public int id;

    public void Play(int depth)
    {
        UtilsNGUI.SetDepth(sp, depth);
        UtilsNGUI.PlayTween(tw);
        UtilsNGUI.PlayAnimatiob(ani);
    }

    void Awake()
    {
        tw = gameObject.GetComponent<UITweener>();
        ani = gameObject.GetComponent<UISpriteAnimation>();
        sp = gameObject.GetComponent<UISprite>();
        UtilsNGUI.AddTweenFinishEvent(tw, (_tw) =>
        {
            SingerObject<BownManager>.inst.ReturnPool(this);
        });
    }
}
