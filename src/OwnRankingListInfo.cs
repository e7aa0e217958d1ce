using System;

/// <summary>
/// The player's own rank as the server sends it: {"Data":{"Rank":"..","ScoreStr":".."}}.
/// </summary>
[Serializable]
public class OwnRankingListInfo
{
    public OwnData Data;
}
