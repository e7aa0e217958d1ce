/*
 * Plays every UITweener on this object and its children each time the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class TweenEffectComponent : MonoBehaviour
{
    public List<UITweener> tws;

	void Start()
    {
    }

    void Update()
    {
		  
	}

    void OnEnable()
    {
        // Tweeners, including inactive ones, are collected only when the list is empty, so a list
        // filled in the inspector is used as it is.
        if (tws == null || tws.Count == 0)
        {
            tws = new List<UITweener>();
            tws.AddRange(GetComponentsInChildren<UITweener>(true));
        }
        tws.PlayTweens();
    }
}
