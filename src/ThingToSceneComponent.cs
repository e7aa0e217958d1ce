/*
 * Flies a figure from a start position to a target's world position using position and scale
 * tweens. It hides itself and invokes OnEnd when the position tween finishes.
 */
using System;
using UnityEngine;

public class ThingToSceneComponent : MonoBehaviour
{
    public Action OnEnd;

    public ThingAnimationComponent ani;

    public TweenPosition tp;
    public TweenScale ts;

    void Start()
    {
        tp.worldSpace = true;

        tp.SetTweenFinishEvent((tw) =>
        {
            gameObject.SetActive(false);
            UtilsEvent.Excute(OnEnd); 
        });
    }

    public void MoveToTarget(int lvlId, Vector3 startPos, GameObject target)
    {
        // Selects the figure through ChangeStatus with no animation name, so it plays idle, or
        // drop for negative ids.
        ani.ChangeStatus(lvlId);
        gameObject.SetActive(true);
        gameObject.transform.position = startPos;
        tp.transform.localPosition = Vector3.one;
        tp.from = startPos;
        tp.to = target.transform.position;
        tp.PlayTween();

        ts.PlayTween();
    }
}
