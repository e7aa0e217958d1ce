/*
 * A window for guide steps. On init it finds its parts by fixed child paths under its own
 * transform: the mask controller on "bg", the effect object, the click, drag and slide fingers,
 * and the token with its sprite and label.
 */
using UnityEngine;

public class GuideWindowAutoProduce :Window{
    public GuideMaskController maskController;
    //显示效果的特效
    public GameObject pointEff;
    public GameObject clickFinger;//点击似的手指
    public DragFinger dragFinger;//拖拽似的手指
    public GameObject slideFinger;//拖拽似的手指
    public Transform guideToken;
    public Transform guideTf;
    public UILabel guideTxt;


    /// <summary>
    /// Each path must exist in the prefab. Find returns null for a missing child, so the
    /// GetComponent or gameObject call after it would throw.
    /// </summary>
    protected override void DoInit()
    {
        maskController = transform.Find("bg").GetComponent<GuideMaskController>();
        pointEff = transform.Find("pointEff").gameObject;
        clickFinger = transform.Find("clickFinger").gameObject;
        dragFinger = transform.Find("dragFinger").GetComponent<DragFinger>();
        slideFinger = transform.Find("slideFinger").gameObject;
        guideToken = transform.Find("guideToken").GetComponent<Transform>();
        guideTf = transform.Find("guideToken/Sprite").GetComponent<Transform>();
        guideTxt = transform.Find("guideToken/Sprite/guideTxt").GetComponent<UILabel>();
    }
}
