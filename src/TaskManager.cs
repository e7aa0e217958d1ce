/*
 * Tracks progress and status for the configured tasks. Init loads tasks and categories from the
 * static tables, restores per-task status and per-type best values from the cache, and subscribes
 * to the CheckTaskCanComplete event. Progress arrives as a (type, value) pair. Every
 * not-yet-completed task of that type whose threshold is at or below the value is completed, and
 * the best value per type is recorded. Completion sets CanGetAward and, when AutoGetAward is on,
 * grants the reward at once. Changes are written to the cache only by Save.
 */
using System.Collections.Generic;
using UnityEngine;

// 任务管理
public class TaskManager : SingerObject<TaskManager>
{
    // 领取任务奖励时的通知  
    public const string NotifyTaskGetAward = "NotifyTaskGetAward";

    // 目标任务
    public Dictionary<int, Task> tasks = new Dictionary<int, Task>();
    /// <summary>
    /// Status is compared numerically: IsCompleted tests for at least CanGetAward and IsGetAward
    /// for more than CanGetAward, so the enum values must stay in this order.
    /// </summary>
    private Dictionary<int, int> taskStatus = new Dictionary<int, int>();           // 任务所处的状态  未完成:0 完成:1 领取奖励:2    使用Int值  方便遍历
    private Dictionary<int, TaskClassify> taskTypes = new Dictionary<int, TaskClassify>();  // 任务类型  
    /// <summary>
    /// Only ever raised by RecordType, never lowered.
    /// </summary>
    private Dictionary<int, int> taskTypeValue = new Dictionary<int, int>();     // 任务依据的值   最大

    /// <summary>
    /// ReloadFromTable and Save must use the same key names, so the cached data round-trips.
    /// </summary>
    private string CacheStatusName = Application.productName + "_" + "TaskStatus";
    private string CacheMaxValueName = Application.productName + "_" + "TaskRecordValue";

    /// <summary>
    /// When true, completing a task grants its reward immediately, and IsGetAward treats any
    /// completed task as already claimed.
    /// </summary>
    public bool AutoGetAward = true;

    public void Init()
    {
        // 从静态表中读取配置
        ReloadFromTable();
        // Init should run before progress events arrive. Calling it again re-reads the tables,
        // replaces in-memory status with the cached copy (dropping unsaved changes), and calls
        // AddEvent again.
        SingerObject<EventDispatcher>.inst.AddEvent(EventKey.CheckTaskCanComplete, CheckTaskCanComplete);
    }

    // 根据ID获取目标任务
    public Task GetTask(int id)
    {
        Task task = null;
        tasks.TryGetValue(id, out task);
        return task;
    }

    // 获取当前等级任务的描述  
    public string GetDesc(Task task)
    {
        if (task == null)
        {
            return string.Empty;
        }
        TaskClassify tc = taskTypes.GetByKey(task.type);
        if (tc == null)
        {
            return string.Empty;
        }
        // The localized description is a format string whose placeholder receives the task's
        // threshold value.
        return string.Format(LanguageManager.inst.GetTxt(tc.desc), task.value); ;
    }

    /// <summary>
    /// 是否有可以领取的奖励任务
    /// </summary>
    /// <returns></returns>
    public bool HasCanGetAwardTask()
    {
        foreach (var item in taskStatus.Values)
        {
            if (item == (int)TaskStatus.CanGetAward)
            {
                return true;
            }
        }
        return false;
    }

    // 是否已完成
    public bool IsCompleted(Task task)
    {
        if (task == null)
        {
            return false;
        }
        return taskStatus.GetByKey(task.id) >= (int)TaskStatus.CanGetAward;
    }

    // 是否可领取
    public bool CanGetAward(Task task)
    {
        if (task == null)
        {
            return false;
        }
        return taskStatus.GetByKey(task.id) == (int)TaskStatus.CanGetAward;
    }

    // 是否已领取
    public bool IsGetAward(Task task)
    {
        if (task == null)
        {
            return false;
        }
        if (AutoGetAward)
        {
            // With automatic awarding, CanGetAward exists only briefly inside CompleteTask, so
            // being completed counts as claimed.
            return IsCompleted(task);
        }
        return taskStatus.GetByKey(task.id) > (int)TaskStatus.CanGetAward;
    }

    // 通知检测任务完成情况接口 
    public void NotifyCheckCanComplete(int type, int val)
    {
        // Packs the arguments into the int[] shape the handler expects: index 0 is the type and
        // index 1 the reported value.
        CheckTaskCanComplete(new int[] { type, val });
    }

    // 更新任务完成情况
    private void CheckTaskCanComplete(object obj)
    {
        if (obj != null)
        {
            // The payload must be an int[]; the cast throws for any other type.
            int[] paras = (int[])obj;
            if (paras != null && paras.Length >= 2)
            {
                int type = paras[0];
                int val = paras[1];
                SingerObject<TaskManager>.inst.GetTypeAllTask(type).ListDoSomething((Task t, int ind) =>
                {
                    // Example: tasks of one type with values 5, 10 and 20 and a report of 12
                    // complete the 5 and 10 tasks and leave 20. A repeated report skips tasks
                    // already completed.
                    if (t.value <= val && !IsCompleted(t))
                    {
                        // 完成任务  
                        CompleteTask(t);
                    }
                });
                // 记录最大值
                RecordType(type, val);
            }
        }
    }

    public int GetTypeValue(int type)
    {
        return taskTypeValue.GetByKey(type);
    }

    // 当完成任务时  
    public void CompleteTask(Task t)
    {
        // Status is set before NotifyTaskComplete is dispatched, so listeners already see
        // IsCompleted as true.
        taskStatus[t.id] = (int)TaskStatus.CanGetAward;
        SingerObject<EventDispatcher>.inst.DispatchEvent(EventKey.NotifyTaskComplete, t);
        if (AutoGetAward)
        {
            GetTaskAward(t);
        }
    }

    // 获取奖励  
    public void GetTaskAward(Task t)
    {
        // The status moves to GetAwarded before the reward is handed out. Nothing here checks the
        // previous status, so callers decide whether the award is still due.
        taskStatus[t.id] = (int)TaskStatus.GetAwarded;
        SingerObject<EventDispatcher>.inst.DispatchEvent(NotifyTaskGetAward, t);
        if (SingerObject<ItemManager>.inst.IsMoney(t.rewardId))
        {
            // Money rewards are item ids offset by 20000. For example, rewardId 20003 is cast to
            // MoneyType value 3 and shown in the money window instead of being added as an item.
            GetMoneyWindow.inst.SetDataAndShow(t.rewardCount.ToString(), (SLongMoneyManager.MoneyType)(t.rewardId - 20000));
        }
        else
        {
            SingerObject<ItemManager>.inst.AddItem(t.rewardId, t.rewardCount);
        }
    }

    /// <summary>
    /// Scans all tasks and returns a fresh list on each call, so the caller can iterate it while
    /// CompleteTask changes statuses.
    /// </summary>
    private List<Task> GetTypeAllTask(int type)
    {
        List<Task> _tasks = new List<Task>();
        tasks.DicDoSomething((k, v) =>
        {
            if (v != null)
            {
                if (v.type == type)
                {
                    _tasks.Add(v);
                }
            }
        });

        return _tasks;
    }

    private void ReloadFromTable()
    {
        // Only the table dictionaries are cleared here. Status and best values are replaced
        // wholesale by the cached dictionaries read below.
        tasks.Clear();
        taskTypes.Clear();

        TaskList taskList = TaskList.inst;
        if (taskList != null)
        {
            taskList.list.ListDoSomething((t, ind) =>
            {
                if (t != null)
                {
                    // A later row with the same id overwrites an earlier one.
                    tasks[t.id] = t;
                }
            });
        }
        TaskClassifyList taskClassifyList = TaskClassifyList.inst;
        if (taskClassifyList != null)
        {
            taskClassifyList.list.ListDoSomething((t, ind) =>
            {
                if (t != null)
                {
                    taskTypes[t.id] = t;
                }
            });
        }

        // 从缓存中读取是否已经完成的状态 
        taskStatus = UtilsTableData.GetIntIntDatasFromCache( CacheStatusName );
        taskTypeValue = UtilsTableData.GetIntIntDatasFromCache(CacheMaxValueName);
    }

    private void RecordType(int type, int value)
    {
        // Keeps the maximum: reports of 8 then 5 leave 8 stored, and a value equal to the stored
        // one changes nothing.
        int oldVal = GetTypeValue(type);
        if (oldVal >= value)
        {
            return;
        }
        taskTypeValue[type] = value;
    }

    // 保存现有任务状态  
    public void Save()
    {
        // ReloadFromTable restores only what was last written here.
        UtilsTableData.SaveDatas(CacheStatusName, taskStatus);
        UtilsTableData.SaveDatas(CacheMaxValueName, taskTypeValue);
    }
}
