using UnityEngine;

/// <summary>
/// UI layers: messageParent is the root that message pop-ups (BuffEffectWindow) sit under.
/// </summary>
public class UIManager : SingerObject<UIManager>
{
    private GameObject _messageParent;

    public GameObject messageParent
    {
        get
        {
            if (_messageParent == null)
            {
                _messageParent = new GameObject("messageParent");
                DontDestroyOnLoad(_messageParent);
            }
            return _messageParent;
        }
    }
}
