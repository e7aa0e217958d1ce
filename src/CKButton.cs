using System;
using UnityEngine;

/// <summary>
/// A button: OnClick runs with the clicked object when NGUI sends OnClick to it (through
/// UIEventListener, hooked in Awake, i.e. when the object first becomes active).
/// </summary>
public class CKButton : MonoBehaviour
{
    public Action<GameObject> OnClick;

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick += Click;
    }

    void Click(GameObject go)
    {
        UtilsEvent.Excute(OnClick, go);
    }
}
