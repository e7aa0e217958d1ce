using UnityEngine;

/// <summary>
/// A rectangle around the object's local position: left/right bound x, bottom/top bound y.
/// </summary>
public class DragZone : MonoBehaviour
{
    public float left;
    public float right;
    public float top;
    public float bottom;
}
