/*
 * Raises OnTriggerEvent whenever any collider enters this object's trigger.
 */
using UnityEngine;
using System;

public class CollisionZone : MonoBehaviour
{
    public Action OnTriggerEvent;

    void OnTriggerEnter(Collider col)
    {
        if (OnTriggerEvent != null)
        {
            OnTriggerEvent();
        }
    }
}
