using System;
using System.Collections.Generic;

/// <summary>
/// The rank top list; Tools_JsonUtility wraps the server's array as {"rankingLists":[...]}.
/// </summary>
[Serializable]
public class RankingList
{
    public List<RankingListInfo> rankingLists;
}
