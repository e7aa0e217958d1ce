/// <summary>
/// Task state as stored by TaskManager (ints 0, 1, 2); the order must stay ascending.
/// </summary>
public enum TaskStatus
{
    UnCompleted = 0,
    CanGetAward = 1,
    GetAwarded = 2,
}
