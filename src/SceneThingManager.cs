using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board of each map: merge slots (Combine) and battle slots (Battle). A slot holds 0 when
/// empty, the level of its warrior, or minus the level of an egg. Battle slots after the first are
/// locked until bought. Loaded on first use, written by Save.
/// </summary>
public class SceneThingManager : SingerObject<SceneThingManager>
{
    public enum BigMapType
    {
        Earth,
        wtf,
    }

    public enum SmallSceneType
    {
        Combine,
        Battle,
        wtf,
    }

    public const int CombineCount = 12;
    public const int BattleCount = 4;

    /// <summary>
    /// Coin price of each battle slot; "0" is open from the start.
    /// </summary>
    static readonly string[] battleSlotPrices = { "0", "500", "5000", "50000" };

    public List<SkillManager> skillManagers;

    public Action OnBoardChange;
    /// <summary>
    /// A warrior or egg was put on the board (the SceneAndIndex is only valid during the call).
    /// </summary>
    public Action<SceneAndIndex> OnProduce;
    /// <summary>
    /// A map reached a new highest warrior level.
    /// </summary>
    public Action<BigMapType, int> OnNewMaxLvl;

    Dictionary<BigMapType, Dictionary<SmallSceneType, int[]>> things;
    Dictionary<BigMapType, int[]> battleOpen;
    Dictionary<int, int> maxLvls;
    AutoOpenEggCtrl autoOpenEggCtrl;

    string MAX_LVL_KEY { get { return Application.productName + "_boardMaxLvl"; } }

    string BoardKey(BigMapType bmt, SmallSceneType sst)
    {
        return Application.productName + "_board_" + (int)bmt + "_" + (int)sst;
    }

    string GridKey(BigMapType bmt)
    {
        return Application.productName + "_battleGrid_" + (int)bmt;
    }

    public SceneThingManager()
    {
        things = new Dictionary<BigMapType, Dictionary<SmallSceneType, int[]>>();
        battleOpen = new Dictionary<BigMapType, int[]>();
        maxLvls = UtilsTableData.GetIntIntDatasFromCache(MAX_LVL_KEY);
        skillManagers = new List<SkillManager>();
        for (int i = 0; i < (int)BigMapType.wtf; i++)
        {
            BigMapType bmt = (BigMapType)i;
            things[bmt] = new Dictionary<SmallSceneType, int[]>();
            things[bmt][SmallSceneType.Combine] = Load(BoardKey(bmt, SmallSceneType.Combine), CombineCount);
            things[bmt][SmallSceneType.Battle] = Load(BoardKey(bmt, SmallSceneType.Battle), BattleCount);
            battleOpen[bmt] = Load(GridKey(bmt), BattleCount);
            for (int k = 0; k < BattleCount; k++)
            {
                if (battleSlotPrices[k] == "0")
                {
                    battleOpen[bmt][k] = 1;
                }
            }
            SkillManager sm = new SkillManager();
            sm.Init(i);
            skillManagers.Add(sm);
        }
    }

    int[] Load(string key, int count)
    {
        int[] arr = new int[count];
        foreach (var kv in UtilsTableData.GetIntIntDatasFromCache(key))
        {
            arr[kv.Key] = kv.Value;
        }
        return arr;
    }

    void Save(string key, int[] arr)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < arr.Length; i++)
        {
            dic[i] = arr[i];
        }
        UtilsTableData.SaveDatas(key, dic);
    }

    /// <summary>
    /// Starts the egg timer (AutoOpenEggCtrl) and hands it the eggs left on the board.
    /// </summary>
    public void Init()
    {
        autoOpenEggCtrl = new GameObject("AutoOpenEggCtrl").AddComponent<AutoOpenEggCtrl>();
        autoOpenEggCtrl.Init();
        foreach (var map in things)
        {
            foreach (var scene in map.Value)
            {
                for (int i = 0; i < scene.Value.Length; i++)
                {
                    if (scene.Value[i] < 0)
                    {
                        autoOpenEggCtrl.AddEgg(map.Key, scene.Key, i);
                    }
                }
            }
        }
    }

    public int GetThing(BigMapType bmt, SmallSceneType sst, int index)
    {
        return things[bmt][sst][index];
    }

    public int GetSlotCount(SmallSceneType sst)
    {
        return sst == SmallSceneType.Combine ? CombineCount : BattleCount;
    }

    public bool IsBattleSlotLocked(BigMapType bmt, int index)
    {
        return battleOpen[bmt][index] == 0;
    }

    public string GetBattleSlotPrice(int index)
    {
        return battleSlotPrices[index];
    }

    /// <summary>
    /// Pays the slot's price in coins and opens it; nothing happens without the coins.
    /// </summary>
    public void UnlockBattleSlot(BigMapType bmt, int index)
    {
        if (!IsBattleSlotLocked(bmt, index) || !SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(battleSlotPrices[index], SLongMoneyManager.MoneyType.Money1))
        {
            return;
        }
        SingerObject<SLongMoneyManager>.inst.UseMoney(battleSlotPrices[index], SLongMoneyManager.MoneyType.Money1);
        battleOpen[bmt][index] = 1;
        UtilsEvent.Excute(OnBoardChange);
    }

    bool IsOpen(BigMapType bmt, SmallSceneType sst, int index)
    {
        return sst != SmallSceneType.Battle || !IsBattleSlotLocked(bmt, index);
    }

    /// <summary>
    /// Puts a warrior (or its egg) in the first free slot, merge slots first, and returns the slot
    /// from ObjectPoolManager (the caller returns it); null when the board is full.
    /// </summary>
    public SceneAndIndex ProduceNewThing(BigMapType bmt, int lvl, bool isEgg)
    {
        for (int s = 0; s < (int)SmallSceneType.wtf; s++)
        {
            SmallSceneType sst = (SmallSceneType)s;
            int[] slots = things[bmt][sst];
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i] == 0 && IsOpen(bmt, sst, i))
                {
                    slots[i] = isEgg ? -lvl : lvl;
                    if (isEgg)
                    {
                        autoOpenEggCtrl.AddEgg(bmt, sst, i);
                    }
                    else
                    {
                        CheckMaxLvl(bmt, lvl);
                    }
                    SceneAndIndex sai = ObjectPoolManager.inst.GetFromPool<SceneAndIndex>();
                    sai.bigMap = bmt;
                    sai.smallScene = sst;
                    sai.index = i;
                    UtilsEvent.Excute(OnProduce, sai);
                    UtilsEvent.Excute(OnBoardChange);
                    return sai;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Hatches the egg in the slot; a slot without an egg is left as it is. isClick: the player
    /// tapped it (false when AutoOpenEggCtrl opens it).
    /// </summary>
    public void OpenEgg(BigMapType bmt, SmallSceneType sst, int index, bool isClick)
    {
        int v = things[bmt][sst][index];
        if (v >= 0)
        {
            return;
        }
        things[bmt][sst][index] = -v;
        CheckMaxLvl(bmt, -v);
        UtilsEvent.Excute(OnBoardChange);
    }

    /// <summary>
    /// Drops the warrior of one slot on another: the same level merges into the next level in the
    /// target slot, another level or an empty slot swaps places. Eggs, empty sources and locked
    /// slots do nothing. Returns the merged level, 0 after a move or swap, -1 when nothing
    /// happened.
    /// </summary>
    public int DragThing(BigMapType bmt, SmallSceneType fromSst, int fromIndex, SmallSceneType toSst, int toIndex)
    {
        int[] from = things[bmt][fromSst];
        int[] to = things[bmt][toSst];
        int fromThing = from[fromIndex];
        int toThing = to[toIndex];
        if ((fromSst == toSst && fromIndex == toIndex) || fromThing <= 0 || toThing < 0 || !IsOpen(bmt, toSst, toIndex))
        {
            return -1;
        }
        if (fromThing == toThing)
        {
            // The highest level has nothing to merge into.
            if (!SingerObject<CombineThingDataManager>.inst.thingData.ContainsKey(fromThing + 1))
            {
                return -1;
            }
            from[fromIndex] = 0;
            to[toIndex] = fromThing + 1;
            CheckMaxLvl(bmt, fromThing + 1);
            UtilsEvent.Excute(OnBoardChange);
            return fromThing + 1;
        }
        from[fromIndex] = toThing;
        to[toIndex] = fromThing;
        UtilsEvent.Excute(OnBoardChange);
        return 0;
    }

    void CheckMaxLvl(BigMapType bmt, int lvl)
    {
        if (lvl > GetBigMapMaxLvl(bmt))
        {
            maxLvls[(int)bmt] = lvl;
            UtilsEvent.Excute(OnNewMaxLvl, bmt, lvl);
        }
    }

    /// <summary>
    /// Highest warrior level reached on the map (1 for a new player).
    /// </summary>
    public int GetBigMapMaxLvl(BigMapType bmt)
    {
        int lvl;
        maxLvls.TryGetValue((int)bmt, out lvl);
        return Mathf.Max(1, lvl);
    }

    /// <summary>
    /// The highest level the shop sells for coins: three below the highest reached, at least 1.
    /// </summary>
    public int GetProduceLvl(BigMapType bmt)
    {
        return Mathf.Max(1, GetBigMapMaxLvl(bmt) - 3);
    }

    /// <summary>
    /// Earth is the only map, so it is the highest one unlocked.
    /// </summary>
    public BigMapType GetUnlockMaxBigMap()
    {
        return BigMapType.Earth;
    }

    /// <summary>
    /// The warrior level in each open battle slot, 0 when empty or an egg.
    /// </summary>
    public List<int> GetBattleThingLvls(BigMapType bmt)
    {
        List<int> lvls = new List<int>();
        int[] slots = things[bmt][SmallSceneType.Battle];
        for (int i = 0; i < slots.Length; i++)
        {
            if (!IsBattleSlotLocked(bmt, i))
            {
                lvls.Add(Mathf.Max(0, slots[i]));
            }
        }
        return lvls;
    }

    public void Save()
    {
        foreach (var map in things)
        {
            foreach (var scene in map.Value)
            {
                Save(BoardKey(map.Key, scene.Key), scene.Value);
            }
            Save(GridKey(map.Key), battleOpen[map.Key]);
        }
        UtilsTableData.SaveDatas(MAX_LVL_KEY, maxLvls);
    }
}
