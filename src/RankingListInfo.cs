using System;

/// <summary>
/// One row of the rank top list. The server sends no, username and scorestr; scorevalue and
/// picture are only filled by Page_Rank's test list.
/// </summary>
[Serializable]
public class RankingListInfo
{
    public string no;
    public string username;
    public string scorestr;
    public string scorevalue;
    public string picture;
}
