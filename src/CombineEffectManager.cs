/*
 * Maps each merge key (data) to a pooled CombineEffectComponent and plays the effect on it.
 * Replaying a key that is already in use reuses its component instead of taking another from the
 * pool. When the component's scale tween ends it calls RemoveEff, which runs ExcuteEnd, drops the
 * key and returns the object to GameObjectPoolManager. OnCombineEnd here is raised from the
 * component's ExcuteEnd, after the component's own callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class CombineEffectManager : SingerObject<CombineEffectManager>
{
    public Action<int, int> OnCombineEnd;

    Dictionary<int,CombineEffectComponent> usedIndex = new Dictionary<int, CombineEffectComponent>();

    Transform parent;
    GameObject sources;

    public void Init(GameObject _sources,Transform _parent = null)
    {
        UtilsGameObject.SetActive(_sources, false);
        parent = _parent;
        sources = _sources;
        // Without an explicit parent, new pool objects go under the template's own parent.
        if(parent == null && sources != null)
        {
            parent = sources.transform.parent;
        }
    }

    public void PlayEffect(Vector3 pos, int data, int lId, int rId,int _sceneIndex)
    {
        CombineEffectComponent com;
        if (usedIndex.ContainsKey(data))
        {
            com = usedIndex[data];
        }
        else
        {
            com = GetComponent();
            usedIndex[data] = com;
        }
        com.PlayEffect(pos, data, lId, rId,_sceneIndex);
    }

    public void RemoveAllEff()
    {
        usedIndex.Clear();
    }

    public void RemoveEff(int index)
    {
        if (usedIndex.ContainsKey(index))
        {
            CombineEffectComponent com = usedIndex[index];
            com.ExcuteEnd();
            usedIndex.Remove(index);
            returnPool(com);
        }
    }

    CombineEffectComponent GetComponent()
    {
        GameObject go = SingerMonoObject<GameObjectPoolManager>.inst.GetGameObjectFromPool(sources, "CombineEffectComponent");
        // An object is parented only if it comes from the pool without a parent.
        if(go.transform.parent == null)
        {
            UtilsGameObject.SetParent(go, parent.gameObject);
        }
        return go.GetComponent<CombineEffectComponent>();
    }

    public void returnPool(CombineEffectComponent com)
    {
        SingerMonoObject<GameObjectPoolManager>.inst.ReturnGameObjectPool(com.gameObject, "CombineEffectComponent");
    }

    public void ExcuteEnd(int data, int sceneIndex)
    {
        OnCombineEnd?.Invoke(data, sceneIndex);
    }
}
