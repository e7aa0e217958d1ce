/// <summary>
/// Task kinds, stored as Task.type / TaskClassify.id in table/Task and table/TaskClassify.
/// Every value other than LevelUp, BossKillTimes and GetDiamond is a merge task of one level
/// (Task.value2 = the level); the merge values are 100 + that level.
/// </summary>
public enum TaskType
{
    LevelUp = 1,        // battle level reached
    BossKillTimes = 2,  // bosses killed
    GetDiamond = 3,     // diamonds gained
    Combine2 = 102,     // merges into a level-2 warrior
    Combine3 = 103,
    Combine4 = 104,
    Combine5 = 105,
    Combine6 = 106,
}
