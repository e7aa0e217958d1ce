using UnityEngine;

/// <summary>
/// Base of the moving parts: FixedUpdate calls DoFixedUpdate.
/// </summary>
public class GameElement : MonoBehaviour
{
    protected void FixedUpdate()
    {
        DoFixedUpdate();
    }

    protected virtual void DoFixedUpdate()
    {
    }
}
