/*
 * Spawns a copy of the first child and, over 1.5 seconds, shrinks it to nothing while moving it
 * between two fixed positions. It then triggers the merge effect and destroys the copy.
 */
using UnityEngine;


public class TweenExpDown : MonoBehaviour
{
    public Transform tf_root;
    private GameObject goChild;
    private Vector3 posBegin = new Vector3(-76, 83, 0);
    private Vector3 posEnd = new Vector3(291, -535, 0);
  
    void Start()
    {
        // OnPlayAnima relies on Start having run, so the template child is set.
        goChild = transform.GetChild(0).gameObject;
    }

    void OnEnable()
    {

    }
    public void OnPlayAnima(Transform tfRoot)
    {
        GameObject go = GameObject.Instantiate(goChild);
        // The copy goes under tfRoot's parent, not tfRoot itself, and the fixed tween positions
        // apply within that parent.
        go.transform.SetParent(tfRoot.parent);
        TweenScale ts = go.AddComponent<TweenScale>();
        ts.from = Vector3.one;
        ts.to = Vector3.zero;
        ts.duration = 1.5f;
        ts.ResetToBeginning();

        TweenPosition tp = go.AddComponent<TweenPosition>();
        tp.from= posBegin;
        tp.to= posEnd;
        tp.duration = 1.5f;
        tp.ResetToBeginning();
        tp.AddOnFinished(()=>{
            EffHeCheng.instance.onPlayEffHeCheng();
            GameObject.Destroy(go);
        });

    }

}
