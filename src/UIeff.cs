using UnityEngine;

/// <summary>
/// A UI effect; Init restarts it (shows it again from its start).
/// </summary>
public class UIeff : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
