using System;
using UnityEngine;

/// <summary>
/// The flying gift: StartMove shows it and flies it round a circle about where it stands for
/// flyTime seconds; then, or when StopMove is called, it returns to its place, hides and OnEnd runs.
/// </summary>
public class FlyRoundLineComponent : MonoBehaviour
{
    public Action OnEnd;
    public float flyTime = 10f;
    public float radius = 150f;
    /// <summary>
    /// Radians a second.
    /// </summary>
    public float angleSpeed = 1f;

    private bool isMoving;
    private float time;
    private Vector3 center;

    public void StartMove()
    {
        if (!isMoving)
        {
            center = transform.localPosition;
        }
        isMoving = true;
        time = 0;
        gameObject.SetActive(true);
    }

    public void StopMove()
    {
        isMoving = false;
        transform.localPosition = center;
        gameObject.SetActive(false);
        UtilsEvent.Excute(OnEnd);
    }

    void Update()
    {
        if (!isMoving)
        {
            return;
        }
        time += Time.deltaTime;
        float angle = time * angleSpeed;
        transform.localPosition = center + new Vector3((float)Math.Cos(angle) * radius - radius, (float)Math.Sin(angle) * radius, 0f);
        if (time >= flyTime)
        {
            StopMove();
        }
    }
}
