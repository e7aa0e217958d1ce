/// <summary>
/// Task kinds, stored as Task.type / TaskClassify.id in table/Task and table/TaskClassify.
/// Every other type (100 + level) is a merge task of one level (Task.value2 = the level).
/// </summary>
public enum TaskType
{
    LevelUp = 1,        // battle level reached
    BossKillTimes = 2,  // bosses killed
    GetDiamond = 3,     // diamonds gained
}
