/*
 * Describes one battle level: its number, enemy count and icon sprite name.
 */
using UnityEngine;

public class BattleLvlData
{
    public int lvl;
    public int enemyCount;
    public string icon;
}
