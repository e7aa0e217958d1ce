/*
 * Maps the device's system language to a LanguageManager.LanguageType and stores it in lt. Init
 * must run before lt is read; LanguageManager calls it when it follows the system language. Only
 * the listed languages get their own type.
 */
using UnityEngine;

public class LanguageChecker : SingerObject<LanguageChecker>
{
    /// <summary>
    /// 语言类型
    /// </summary>
    public LanguageManager.LanguageType lt;

    public void Init()
    {
        SystemLanguage language = Application.systemLanguage;
        switch (language)
        {
            case SystemLanguage.French:
                lt = LanguageManager.LanguageType.FRAN;
                break;
            case SystemLanguage.German:
                lt = LanguageManager.LanguageType.GER;
                break;
            case SystemLanguage.Japanese:
                lt = LanguageManager.LanguageType.JAP;
                break;
            case SystemLanguage.Korean:
                lt = LanguageManager.LanguageType.KOR;
                break;
            case SystemLanguage.ChineseSimplified:
                lt = LanguageManager.LanguageType.CN;
                break;
            case SystemLanguage.ChineseTraditional:
                lt = LanguageManager.LanguageType.HANT;
                break;
            // Generic Chinese is treated as simplified Chinese.
            case SystemLanguage.Chinese:
                lt = LanguageManager.LanguageType.CN;
                break;
            // Every other system language, including unknown, falls back to English.
            default:
                lt = LanguageManager.LanguageType.EN;
                break;

        }
    }
}
