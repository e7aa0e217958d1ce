/*
 * Defines serializable row types and two lazily loaded tables, one for tasks and one for task
 * categories. On first access, each inst getter loads a TextAsset from Resources and parses it
 * with JsonUtility. A missing or empty asset gives an empty list instead. The result is cached in
 * a static field, so the asset is read only once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Task
{
    /// <summary>
    /// Fields are filled by name from the JSON rows. TaskManager compares reported progress against
    /// value to decide completion.
    /// </summary>
    public int id;
    public int type;
    public int value;
    public int rewardId;
    public int rewardCount;
    public int value2;
}

[Serializable]
public class TaskClassify
{
    public int id;
    public string desc;
    public string desc2;
}

[Serializable]
public class TaskClassifyList
{
    public List<TaskClassify> list;

    // 单实例
    private static TaskClassifyList _inst;

    public static TaskClassifyList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/TaskClassify");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    // JsonUtility only parses objects, so the asset must be an object with a list
                    // field holding the rows.
                    _inst = JsonUtility.FromJson<TaskClassifyList>(text.text);
                }
                else
                {
                    _inst = new TaskClassifyList();
                    _inst.list = new List<TaskClassify>();
                }
            }
            return _inst;
        }
    }
}

[Serializable]
public class TaskList
{
    public List<Task> list;

    // 单实例
    private static TaskList _inst;

    public static TaskList inst
    {
        get
        {
            if (_inst == null)
            {
                TextAsset text = Resources.Load<TextAsset>("table/Task");
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    _inst = JsonUtility.FromJson<TaskList>(text.text);
                }
                else
                {
                    _inst = new TaskList();
                    _inst.list = new List<Task>();
                }
            }
            return _inst;
        }
    }
}
