using UnityEngine;

/// <summary>
/// Marker component of the guide/talk windows; it is only fetched with GetComponent.
/// </summary>
public class DragFinger : MonoBehaviour
{
}
