/*
 * Destroys registered GameObjects after a per-object delay in seconds. The delays count down in
 * FixedUpdate, and the countdown pauses while the game engine reports isStop.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoDestroyManager : SingerMonoObject<AutoDestroyManager>
{
    public CKGame gameEngine;

    private bool isStop
    {
        get
        {
            return gameEngine != null && gameEngine.isStop;
        }
    }

    /// <summary>
    /// go_list and sec_list are parallel lists; an index must point to the same object in both.
    /// </summary>
    private List<GameObject> go_list = new List<GameObject>();
    private List<float> sec_list = new List<float>();
    private List<int> waitToAutoDestroy = new List<int>();

    public void Add(float second, GameObject go)
    {
        if (go != null)
        {
            // Adding an object that is already listed replaces its remaining time instead of
            // adding a second timer.
            if (go_list.Contains(go))
            {
                var index = go_list.IndexOf(go);
                sec_list[index] = second;
            }
            else
            {
                go_list.Add(go);
                sec_list.Add(second);
            }
        }
    }

    public void Add(float second, Component com)
    {
        if (com != null)
        {
            Add(second, com.gameObject);
        }
    }

    private void FixedUpdate()
    {
        if (isStop)
        {
            return;
        }

        sec_list.ListDoSomething((s, ind) =>
        {
            // Each fixed step subtracts fixedDeltaTime, and an object is collected once its time
            // reaches zero or below.
            sec_list[ind] -= Time.fixedDeltaTime;
            if (sec_list[ind] <= 0)
            {
                waitToAutoDestroy.Add(ind);
            }
        });

        if (waitToAutoDestroy.Count > 0)
        {
            // The indices are reversed so that, when collected in ascending order, they are
            // removed highest first. With [1, 3], removing 1 first would move the item at 3 to
            // index 2, and the wrong object would go.
            waitToAutoDestroy.Reverse();
            waitToAutoDestroy.ListDoSomething((cInd, ind) =>
            {
                sec_list.RemoveAt(cInd);
                var go = go_list[cInd];
                go_list.RemoveAt(cInd);
                Destroy(go);
            });
            waitToAutoDestroy.Clear();
        }
    }
}
