/*
 * Holds the localization table and the current language. Init runs once. It takes the language
 * either from the system through LanguageChecker, or from the saved PlayerPrefs value, whose
 * default is parsed from the languageSet text. It then indexes the LanguageList rows by key. Both
 * GetTxt overloads call Init themselves, so lookups work even if Init was never called. Setting
 * languageType saves the choice and notifies listeners through both the Action and the dispatcher.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LanguageManager : SingerObject<LanguageManager>
{
    public enum LanguageType
    {
        EN = 0,
        CN,
        HANT,
        GER,
        FRAN,
        JAP,
        KOR
    }

    public static string OnLanguageChangeKey = "OnLanguageChange";

    public Action OnLanguageChange;

    Dictionary<string, Language> languages;
    public  bool UseSystemLanguage=true;
    private bool isInit;
    /// <summary>
    /// The order must match the LanguageType values, because GetLanguageTitle passes each index as
    /// the type. For example, index 2, "HANT", is looked up in HANT.
    /// </summary>
    public static List<string> languageTitle =new List<string>(){ "English","CN","HANT","GER","FRAN","JAP","KOR" };
    private List<string> _languageTitle;
    private string[] _languageTitleArr;
    private LanguageType _languageType;
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        if(UseSystemLanguage)
        {
            SingerObject<LanguageChecker>.inst.Init();
            _languageType = SingerObject<LanguageChecker>.inst.lt;
        }
        else
        {
            // The default text must parse as an integer or int.Parse throws. A saved PlayerPrefs
            // value takes precedence over it.
            _languageType=(LanguageType) PlayerPrefs.GetInt("_languageType", int.Parse(SingerObject<AssetsManager>.inst.LoadText("languageSet", "0")));
        }
        languages = new Dictionary<string, Language>();
        UtilsCollections.ListDoSomething(LanguageList.inst.list, (lan, ind) =>
        {
            // A repeated key keeps the last row.
            languages[lan.key] = lan;
        });
    }
    public List<string> GetLanguageTitle()
    {
        // Built once and cached. Each title is given in its own language rather than the current
        // one.
        if (_languageTitle == null)
        {
            _languageTitle = new List<string>();
            UtilsCollections.ListDoSomething(languageTitle, (key, i) =>
            {
                _languageTitle.Add(SingerObject<LanguageManager>.inst.GetTxt(key, (LanguageType)i));
            });
        }
           return  _languageTitle; 
    }

    public string[] GetLanguageTitleArray()
    {
        if(_languageTitleArr==null)
        {
            _languageTitleArr = GetLanguageTitle().ToArray();
        }
        return _languageTitleArr;
    }

    /// <summary>
    /// 当前的语言类型
    /// </summary>
    public LanguageType languageType
    {
        get
        {
            return _languageType;
        }
        set
        {
            _languageType = value;
            // Init reads this saved value back only when UseSystemLanguage is false.
            PlayerPrefs.SetInt("_languageType", (int)languageType);
            UtilsEvent.Excute(OnLanguageChange);
            SingerObject<EventDispatcher>.inst.DispatchEvent(OnLanguageChangeKey, null);
        }
    }

    /// <summary>
    /// 根据key获得当前语言对应的文字
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetTxt(string key)
    {
        Init();
        return GetTxt(key, languageType);
    }

    public string GetTxt(string key, LanguageType type)
    {
        Init();
        if (string.IsNullOrEmpty(key))
        {
            Debug.LogError("string.IsNullOrEmpty (key)");
            return string.Empty;
        }
        Language lan = UtilsCollections.GetByKey(languages, key);
        if (lan == null)
        {
            Debug.LogError("没有对应语言,key=" + key);
            // When no row matches, the key itself is returned, so a missing entry shows its key on
            // screen.
            return key;
        }
        switch (type)
        {
            case LanguageType.CN:
                return lan.cn;
            case LanguageType.HANT:
                return lan.hant;
            case LanguageType.GER:
                return lan.ger;
            case LanguageType.FRAN:
                return lan.fran;
            case LanguageType.JAP:
                return lan.jap;
            case LanguageType.KOR:
                return lan.kor;
            // EN, and any value outside the enum, falls back to English.
            default:
                return lan.en;
        }
    }
}
