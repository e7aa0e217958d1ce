using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board on the main window: one slot object per board slot (from the "Thing" prefab) with a
/// label (the warrior's level, "egg", or "locked") and a ThingAnimationComponent. A click hatches an
/// egg or offers a locked battle slot (Page_BattleGridUnlockPanel); dropping a slot on another
/// merges or swaps (SceneThingManager.DragThing). A click on the battle area calls OnTriggerEvent.
/// </summary>
public class MouseDragManager : MonoBehaviour
{
    public Action OnTriggerEvent;

    const float SLOT_SIZE = 150f;

    Transform board;
    GameObject thingToScenePrefab;
    Dictionary<GameObject, SceneAndIndex> slots = new Dictionary<GameObject, SceneAndIndex>();
    Dictionary<SceneThingManager.SmallSceneType, GameObject[]> slotGos = new Dictionary<SceneThingManager.SmallSceneType, GameObject[]>();

    SceneThingManager stm { get { return SingerObject<SceneThingManager>.inst; } }

    SceneThingManager.BigMapType curMap { get { return SingerObject<GameSceneManager>.inst.curMap; } }

    /// <summary>
    /// Slots are named "combine0".."combine11" (four in a row) and "battle0".."battle3" (one row
    /// above them).
    /// </summary>
    public void Init(Transform _board, Transform battleArea)
    {
        board = _board;
        GameObject prefab = SingerObject<AssetsManager>.inst.Load<GameObject>("Thing");
        for (int s = 0; s < (int)SceneThingManager.SmallSceneType.wtf; s++)
        {
            SceneThingManager.SmallSceneType sst = (SceneThingManager.SmallSceneType)s;
            GameObject[] gos = new GameObject[stm.GetSlotCount(sst)];
            for (int i = 0; i < gos.Length; i++)
            {
                GameObject go = Instantiate(prefab, board);
                go.name = sst.ToString().ToLower() + i;
                go.transform.localPosition = sst == SceneThingManager.SmallSceneType.Battle
                    ? new Vector3((i - 1.5f) * SLOT_SIZE, SLOT_SIZE, 0)
                    : new Vector3((i % 4 - 1.5f) * SLOT_SIZE, -(i / 4) * SLOT_SIZE, 0);
                go.SetActive(true);
                UIEventListener listener = UIEventListener.Get(go);
                listener.onClick = OnSlotClick;
                listener.onDrop = OnSlotDrop;
                SceneAndIndex sai = new SceneAndIndex();
                sai.smallScene = sst;
                sai.index = i;
                slots[go] = sai;
                gos[i] = go;
            }
            slotGos[sst] = gos;
        }
        UIEventListener.Get(battleArea.gameObject).onClick = (go) =>
        {
            UtilsEvent.Excute(OnTriggerEvent);
        };

        SingerObject<CombineEffectManager>.inst.Init(SingerObject<AssetsManager>.inst.Load<GameObject>("CombineEffectComponent"), board);
        SingerObject<BackHomeEffectManager>.inst.Init(board, SingerObject<AssetsManager>.inst.Load<GameObject>("BackHomeEffectComponent"));
        thingToScenePrefab = SingerObject<AssetsManager>.inst.Load<GameObject>("ThingToSceneComponent");

        stm.OnBoardChange += Refresh;
        stm.OnProduce += FlyToSlot;
        stm.OnNewMaxLvl += OfferRareBox;
        Refresh();
    }

    void Refresh()
    {
        foreach (var kv in slots)
        {
            SceneAndIndex sai = kv.Value;
            int lvl = stm.GetThing(curMap, sai.smallScene, sai.index);
            bool locked = sai.smallScene == SceneThingManager.SmallSceneType.Battle && stm.IsBattleSlotLocked(curMap, sai.index);
            kv.Key.GetComponent<UILabel>().text = locked ? "locked" : lvl > 0 ? lvl.ToString() : lvl < 0 ? "egg" : string.Empty;
            kv.Key.GetComponent<ThingAnimationComponent>().ChangeStatus(locked ? 0 : lvl);
        }
    }

    void OnSlotClick(GameObject go)
    {
        SceneAndIndex sai = slots[go];
        if (sai.smallScene == SceneThingManager.SmallSceneType.Battle && stm.IsBattleSlotLocked(curMap, sai.index))
        {
            SceneThingManager.BigMapType bmt = curMap;
            int index = sai.index;
            string price = stm.GetBattleSlotPrice(index);
            Page_BattleGridUnlockPanel panel = Page_BattleGridUnlockPanel.inst;
            panel.unlockAction = () =>
            {
                stm.UnlockBattleSlot(bmt, index);
            };
            panel.Show();
            panel.SetMoneyValue(SingerObject<SLongUnitTransform>.inst.Transform(price));
            panel.SetButtonState(SingerObject<SLongMoneyManager>.inst.IsEnoughMoney(price, SLongMoneyManager.MoneyType.Money1));
        }
        else if (stm.GetThing(curMap, sai.smallScene, sai.index) < 0)
        {
            stm.OpenEgg(curMap, sai.smallScene, sai.index, true);
        }
    }

    /// <summary>
    /// go: the slot dropped on; dragged: the slot dragged.
    /// </summary>
    void OnSlotDrop(GameObject go, GameObject dragged)
    {
        SceneAndIndex to = slots[go], from;
        if (!slots.TryGetValue(dragged, out from))
        {
            return;
        }
        int lvl = stm.GetThing(curMap, from.smallScene, from.index);
        int result = stm.DragThing(curMap, from.smallScene, from.index, to.smallScene, to.index);
        if (result > 0)
        {
            SingerObject<CombineEffectManager>.inst.PlayEffect(go.transform.position, (int)to.smallScene * 100 + to.index, lvl, lvl, (int)to.smallScene);
            SingerObject<CombineTaskManager>.inst.UpdateTimes(result);
            CacheDate.instance.UpdateDailyTask(CacheDate.DailyTask.Synthesis);
        }
        else if (result == 0)
        {
            // The warrior flies from the slot it left to its new home (BackHomeEffectComponent
            // tweens from "to" back to "from").
            SingerObject<BackHomeEffectManager>.inst.PlayEffect(go.transform.position, dragged.transform.position, lvl, to.index);
        }
    }

    /// <summary>
    /// A new warrior or egg flies from the board's centre to its slot.
    /// </summary>
    void FlyToSlot(SceneAndIndex sai)
    {
        if (sai.bigMap != curMap)
        {
            return;
        }
        GameObject go = Instantiate(thingToScenePrefab, board);
        ThingToSceneComponent com = go.GetComponent<ThingToSceneComponent>();
        com.OnEnd = () =>
        {
            Destroy(go);
        };
        com.MoveToTarget(stm.GetThing(sai.bigMap, sai.smallScene, sai.index), board.position, slotGos[sai.smallScene][sai.index]);
    }

    /// <summary>
    /// Each new highest level, once LevelUnlockMananger's RareBox function is open at it, offers a
    /// rare box: a warrior box_IncLv levels above the produce level, for its diamond price or an ad.
    /// </summary>
    void OfferRareBox(SceneThingManager.BigMapType bmt, int maxLvl)
    {
        if (!SingerObject<LevelUnlockMananger>.inst.IsUnlock(LevelUnlockMananger.UnlockFunction.RareBox, maxLvl))
        {
            return;
        }
        int lvl = stm.GetProduceLvl(bmt) + CTProjectEntry.gameSetting.box_IncLv;
        Page_RareBox.inst.SetDataAndShow(lvl, SingerObject<CombineThingDataManager>.inst.thingData[lvl].tableData.diamondBuy.ToString(), () =>
        {
            // AwardPlaneManager keeps the warrior (saved) until a slot is free.
            SingerObject<AwardPlaneManager>.inst.AddPlane(1);
            SingerObject<AwardPlaneManager>.inst.CreateToGame();
        }, null);
    }
}
