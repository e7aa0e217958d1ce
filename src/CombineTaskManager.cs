/*
 * Indexes every task whose type is not LevelUp, BossKillTimes or GetDiamond by its value2.
 * UpdateTimes raises, through TaskManager, the count for the type of the task whose value2 equals
 * lvl by one.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombineTaskManager : SingerObject<CombineTaskManager>
{
    public Dictionary<int, Task> combineTasks;

    public void Init() {
        combineTasks = new Dictionary<int, Task>();
        TaskList.inst.list.ListDoSomething((t,ind)=> {
            if (t.type != (int)TaskType.LevelUp && t.type != (int)TaskType.BossKillTimes && t.type != (int)TaskType.GetDiamond)
            {
                // If two tasks share a value2, the later one in TaskList replaces the earlier one.
                combineTasks[t.value2] = t;
            }
        });
	}

    public bool IsComplected(Task t) {
        return SingerObject<TaskManager>.inst.IsCompleted(t);
	}

    public int GetTaskIdByLvl(int lvl) {
        // The index is built lazily on first lookup. A missing level returns -1, and UpdateTimes
        // then does nothing.
        if(combineTasks == null) {
            Init();
        }
        if (combineTasks.ContainsKey(lvl)) {
            return combineTasks[lvl].id;
        }
        return -1;
    }

    public void UpdateTimes(int lvl) {
        int taskId = GetTaskIdByLvl(lvl);
        if(taskId != -1) {
            Task task = SingerObject<TaskManager>.inst.GetTask(taskId);
            if(task != null) {
                SingerObject<TaskManager>.inst.NotifyCheckCanComplete(task.type, SingerObject<TaskManager>.inst.GetTypeValue(task.type) + 1);
            }
        }
    }
}
