/*
 * Lazily creates one buff announcement window, queues buff types and shows them one after another.
 * SetDataAndShow starts a sequence when the list is empty and otherwise only appends unseen types.
 * Each Show sets the label, plays the tweens and sound, and the end of eff_buff_jinbi_1's effect
 * calls toNext. toNext advances curIndex until the list runs out, then Hide clears it. Types other
 * than AtkSpeed, Three and Five are skipped straight to the next entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class BuffEffectWindow : BuffEffectWindowAutoProduce
{
    public Action OnEnd;
    GameObject goEff_jinbuyu;
    #region ------------Var-------------
    static string UIPath { get { return "BuffEffectWindow"; } }

    private static BuffEffectWindow _inst;

    public static BuffEffectWindow inst
    {
        get
        {
            // On first access the prefab is loaded, parented under UIManager's messageParent and
            // given this component, then init wires up its children.
            if (_inst == null)
            {
                GameObject go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                go.SetParent(SingerObject<UIManager>.inst.messageParent);
                _inst = go.AddComponent<BuffEffectWindow>();
                _inst.init();
            }
            return _inst;
        }
    }
    #endregion
    #region ------------Unity--------------
    void init()
    {
        goEff_jinbuyu = transform.Find("eff_jinbuyu_1").gameObject;
        DoInit();
        // Hooking the effect's end to toNext is what drives the queue; without it only the first
        // queued buff would ever be shown.
        eff_buff_jinbi_1.OnEnd = () =>
        {
            toNext();
        };
    }
    int curIndex;
    List<BuffManager.BuffType> curBuffType = new List<BuffManager.BuffType>();
    void toNext()
    {
        curIndex++;
        if (curIndex >= curBuffType.Count)
        {
            Hide();
        }
        else
        {
            Show(curBuffType[curIndex]);
        }
    }


    #endregion
    #region 数据
    public void SetDataAndShow(BuffManager.BuffType buffType)
    {
        // While a sequence is running the list is non-empty, so new types are only appended, with
        // duplicates dropped, and are shown when their turn comes.
        if (curBuffType.Count != 0)
        {
            if (!curBuffType.Contains(buffType))
            {
                curBuffType.Add(buffType);
            }
            return;
        }
        curBuffType.Add(buffType);
        curIndex = 0;
        Show(buffType);
	}
    #endregion

    #region 显示

    void Show(BuffManager.BuffType buffType)
    {
        string text;
        if (buffType == BuffManager.BuffType.AtkSpeed)
        {
            text = SingerObject<LanguageManager>.inst.GetTxt("speed x2");
        }
        else if (buffType == BuffManager.BuffType.Three)
        {
            text = SingerObject<LanguageManager>.inst.GetTxt("coins x3");
            // Coin buffs also spawn a copy of the eff_jinbuyu_1 child next to the window,
            // destroyed after 120 seconds.
            GameObject go = Instantiate(goEff_jinbuyu);
            go.transform.SetParent(this.transform.parent);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            Destroy(go, 120f);
        }
        else if (buffType == BuffManager.BuffType.Five)
        {
            text = SingerObject<LanguageManager>.inst.GetTxt("coins x5");
            GameObject go = Instantiate(goEff_jinbuyu);
            go.transform.SetParent(this.transform.parent);
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            Destroy(go, 120f);
        }
        else
        {
            // Unhandled types skip ahead. Because toNext calls Show again, a run of such entries
            // is passed over within one call.
            toNext();
            return;
        }
        if (!string.IsNullOrEmpty(text))
        {
            txt.text = text;
        }
        UtilsGameObject.SetActive(gameObject, true);
        UtilsGameObject.SetActive(eff_buff_jinbi_1, true);
        UtilsNGUI.PlayTween(tp_icon);
        UtilsNGUI.PlayTween(ta_icon);
        SingerMonoObject<SoundManager>.inst.PlaySe(SoundClassify.SeType.GetBuffNew);
    }
    void Hide()
    {

		if (gameObject.activeSelf)
		{
            UtilsGameObject.SetActive(gameObject, false);
        }
        // Clearing the list lets the next SetDataAndShow start a fresh sequence at index 0.
        curBuffType.Clear();
    }

    #endregion
}
