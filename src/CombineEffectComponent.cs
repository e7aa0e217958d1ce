/*
 * Plays a merge animation for two items. PlayEffect shows the left and right item sprites moving
 * by their position tweens while a mask is shown. When the left tween finishes, the particle
 * effect plays, the pair is hidden and the result item scales in. When that scale tween ends, the
 * object and mask hide and CombineEffectManager.RemoveEff is called. RemoveEff in turn calls
 * ExcuteEnd, which raises both end callbacks with the stored data and scene index.
 */
using System;
using UnityEngine;


public class CombineEffectComponent : MonoBehaviour
{
    public Action<int,int> OnCombineEnd;
    
    public TweenPosition leftTw;
    public TweenPosition rightTw;
    public TweenScale ts;
    public ThingAnimationComponent leftAni;
    public ThingAnimationComponent rightAni;
    public ThingAnimationComponent bigAni;
    public GameObject maskGo;

    private int intData;
    private int sceneIndex;
    void Start()
    {
        UtilsNGUI.SetTweenFinishEvent(leftTw, (_tw) =>
       {
           playEff();
           UtilsGameObject.SetActive(leftAni, false);
           UtilsGameObject.SetActive(rightAni, false);
           UtilsGameObject.SetActive(bigAni, true);
           UtilsNGUI.PlayTween(ts);
       });

        UtilsNGUI.SetTweenFinishEvent(ts, (_tw) =>
        {
            UtilsGameObject.SetActive(gameObject, false);
            UtilsGameObject.SetActive(maskGo, false);
            UtilsGameObject.SetActive(bigAni, false);
            SingerObject<CombineEffectManager>.inst.RemoveEff(intData);
        });
    }

    /// <param name="pos">播放的位置</param>
    /// <param name="lId">左侧物体Id</param>
    /// <param name="rId">右侧物体Id</param>
    public void PlayEffect(Vector3 pos,int data,int lId,int rId,int _sceneIndex)
    {
        intData = data;
        sceneIndex = _sceneIndex;
        UtilsGameObject.SetActive(gameObject, true);
        transform.position = pos;
        // The result is set to status rId + 1, so rId 3 shows 4. It stays hidden until the left
        // tween finishes.
        bigAni.ChangeStatus(rId +1);
        UtilsGameObject.SetActive(bigAni, false);

        UtilsNGUI.PlayTween(leftTw);
        UtilsNGUI.PlayTween(rightTw);

        UtilsGameObject.SetActive(maskGo, true);
        leftAni.ChangeStatus(lId);
        rightAni.ChangeStatus(rId);
        SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.Combine);
    }

    public void ExcuteEnd()
    {
        OnCombineEnd?.Invoke(intData,sceneIndex);
        SingerObject<CombineEffectManager>.inst.ExcuteEnd(intData,sceneIndex);
    }

    void playEff() {
        SingerObject<EffectManager>.inst.PlayEffectOnece(SingerObject<EffectManager>.inst.hechengEff, transform.parent.gameObject, transform.position);
    }
}
