/*
 * Hands out pooled BackHomeEffectComponent objects made from a template and takes them back when
 * their flight ends. Init must run first, since parenting a new instance reads parent.
 */
using UnityEngine;

public class BackHomeEffectManager : SingerObject<BackHomeEffectManager>
{
    const string PREFAB_NAME = "BackHomeEffectComponent";

    public System.Action<int> OnBackHome;


    Transform parent;
    GameObject sources;

    public void Init(Transform _parent, GameObject _sources)
    {
        // The template is hidden so it never shows in the scene; instances appear only when Play
        // activates them.
        _sources.SetActive(false);
        parent = _parent;
        sources = _sources;
    }

    public void PlayEffect(Vector3 from, Vector3 to, int id, int ind)
    {
        GetComponent().Play(from, to, id, ind);
    }

    BackHomeEffectComponent GetComponent()
    {
        var go = GameObjectPoolManager.inst.GetGameObjectFromPool(sources, PREFAB_NAME);
        if (go.transform.parent == null)
        {
            UtilsGameObject.SetParent(go, parent.gameObject);
        }
        return go.GetComponent<BackHomeEffectComponent>();
    }

    public void returnPool(BackHomeEffectComponent com)
    {
        GameObjectPoolManager.inst.ReturnGameObjectPool(com.gameObject, PREFAB_NAME);
    }
}
