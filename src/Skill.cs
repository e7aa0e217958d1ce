/// <summary>
/// One prince skill of a map: its level, the percent it adds per level and its level-up price.
/// </summary>
public class Skill
{
    public SkillManager.SkillType type;
    public int curLvl;
    public int maxLvl;
    /// <summary>
    /// Language keys.
    /// </summary>
    public string name;
    public string desc;
    /// <summary>
    /// Percent added by each level.
    /// </summary>
    public int addValue;
    /// <summary>
    /// Price of the first level-up; it doubles with each level.
    /// </summary>
    public string price;

    public string GetUpLvlMoneyValue()
    {
        return SLongNumberCalculator.multiply(price, 1 << curLvl);
    }

    public int GetCurAddValue()
    {
        return curLvl * addValue;
    }

    public int GetNextAddValue()
    {
        return (curLvl + 1) * addValue;
    }

    public bool IsMax()
    {
        return curLvl >= maxLvl;
    }
}
