/*
 * A serializable pair of a player's rank and score, both kept as strings.
 */
using System;

[Serializable]
public class OwnData
{
    public string Rank;
    public string ScoreStr;
}
