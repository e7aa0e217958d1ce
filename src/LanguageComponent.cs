/*
 * Keeps a UILabel on the same object showing the text for key in the current language. It fills
 * the label on Awake, refills it whenever the dispatcher raises the language-change event, and
 * unsubscribes on destroy.
 */
using UnityEngine;

public class LanguageComponent : MonoBehaviour
{
    public string key;
    private UILabel txt;
    

    /// <summary>
    /// The context-menu entry lets the label be refreshed from the editor.
    /// </summary>
    [ContextMenu("确定")]
    void Agree()
    {
        FindTxt();
        UtilsNGUI.SetText(txt,SingerObject<LanguageManager>.inst.GetTxt(key));
    }

    private void Awake()
    {
        Agree();
        SingerObject<EventDispatcher>.inst.AddEvent(LanguageManager.OnLanguageChangeKey, OnLanguageChange);
    }

    private void OnLanguageChange(object obj)
    {
        Agree();
    }

    private void OnDestroy()
    {
        SingerObject<EventDispatcher>.inst.RemoveEvent(LanguageManager.OnLanguageChangeKey, OnLanguageChange);
    }

    private void FindTxt()
    {
        if (txt == null)
        {
            txt = GetComponent<UILabel>();
        }
    }
}
