/*
 * Pairs a money amount, kept as a string, with a unit string.
 */
using UnityEngine;

public class BattleGridMoney
{
    public string moneyValue;
    public string unit;
}
