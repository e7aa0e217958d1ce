using System;

/// <summary>
/// Row of LanguageIOSList (table/LanguageIOS). No code reads its rows, so it has no fields.
/// </summary>
[Serializable]
public class LanguageIOS
{
}
