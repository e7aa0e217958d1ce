/*
 * Tests whether a point lies inside the inherited left, right, top and bottom bounds after
 * shifting it by this object's local position. Points on an edge count as inside.
 */
using UnityEngine;

public class TriggerZone : DragZone
{
    public bool IsInZone(Vector3 pos)
    {
        pos -= transform.localPosition;
        return pos.x >= this.left && pos.x <= this.right && pos.y <= this.top && pos.y >= this.bottom;
    }

    public bool IsInZone(Vector2 pos)
    {
        // The 2D overload shifts by x and y only.
        pos -= new Vector2(transform.localPosition.x, transform.localPosition.y);
        return (pos.x >= this.left && pos.x <= this.right && pos.y <= this.top && pos.y >= this.bottom);
    }
}
