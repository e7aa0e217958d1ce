/*
 * A serializable row pairing a text key with its string in each supported language.
 */
using System;

[Serializable]
public class Language
{
    public string key;
    public string en;
    public string cn;
    public string hant;
    public string ger;
    public string fran;
    public string jap;
    public string kor;
}
