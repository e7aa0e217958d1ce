/*
 * Counts award planes waiting to enter the scene. Init loads and Save stores the count in
 * PlayerPrefs, so AddPlane alone is not persisted.
 */
using UnityEngine;

public class AwardPlaneManager : SingerObject<AwardPlaneManager>
{
    public System.Action<SceneAndIndex> OnCreateToGame;

    private int count;
    private string SAVE_KEY
    {
        get
        {
            return Application.productName + "_awardPlaneCount";
        }
    }

    public void Init()
    {
        count = PlayerPrefs.GetInt(SAVE_KEY);
    }

    public void AddPlane(int _count)
    {
        count += _count;
    }

    public bool CreateToGame()
    {
        // Each success places a thing on the highest unlocked map, box_IncLv levels above its
        // production level. It then recurses until the count reaches zero or ProduceNewThing
        // returns null, and false is returned on every path.
        if (count > 0)
        {
            var maxMapType = SceneThingManager.inst.GetUnlockMaxBigMap();
            var lvl = SceneThingManager.inst.GetProduceLvl(maxMapType);
            SceneAndIndex sceneAndIndex = SceneThingManager.inst.ProduceNewThing(maxMapType, lvl + CTProjectEntry.gameSetting.box_IncLv, true);
            if (sceneAndIndex != null)
            {
                OnCreateToGame.Excute(sceneAndIndex);
                count--;
                ObjectPoolManager.inst.ReturnPool<SceneAndIndex>(sceneAndIndex);
                CreateToGame();
            }
        }
        return false;
    }

    public void Save()
    {
        PlayerPrefs.SetInt(SAVE_KEY, count);
    }
}
