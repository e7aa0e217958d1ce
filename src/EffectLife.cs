using System;
using UnityEngine;

/// <summary>
/// An effect that lives life seconds from when it is shown (or Reset): then it hides itself and
/// OnEnd runs.
/// </summary>
public class EffectLife : MonoBehaviour
{
    public Action OnEnd;
    public float life = 1f;

    private float leftTime;

    void OnEnable()
    {
        Reset();
    }

    public void Reset()
    {
        leftTime = life;
    }

    void Update()
    {
        leftTime -= Time.deltaTime;
        if (leftTime <= 0)
        {
            gameObject.SetActive(false);
            UtilsEvent.Excute(OnEnd);
        }
    }
}
