/*
 * Flies a role sprite between two world positions. When the tween ends, it hides itself, returns
 * to BackHomeEffectManager's pool and raises OnBackHome with the index given to Play.
 */
using UnityEngine;

public class BackHomeEffectComponent : MonoBehaviour
{
    public UISprite sp;
    public TweenPosition tp;
    int ind;

    public void Play(Vector3 from, Vector3 to, int id, int _ind)
    {
        // Ids of zero or below show nothing and leave the object as it was.
        if (id <= 0)
        {
            return;
        }
        ind = _ind;
        gameObject.transform.position = from;
        tp.from = from;
        tp.to = to;

        sp.SetSprite("role_" + id);
        gameObject.SetActive(true);
        UtilsNGUI.PlayTween(tp, false);
    }

    void Start()
    {
        tp.SetTweenFinishEvent((_tw) =>
        {
            gameObject.SetActive(false);
            BackHomeEffectManager.inst.returnPool(this);
            BackHomeEffectManager.inst.OnBackHome.Excute(ind);
        });
        tp.worldSpace = true;
    }
}
