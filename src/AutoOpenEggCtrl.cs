/*
 * Opens eggs automatically after a delay. Init takes the delay from gameSetting.autoOpenCD, builds
 * an empty timer table for each BigMapType and SmallSceneType below wtf, and starts a countdown of
 * checkTime seconds whose end runs Check. AddEgg gives an egg the full delay. Each Check lowers
 * every timer by checkTime and opens, through SceneThingManager, the eggs whose time has reached
 * zero.
 */
using System.Collections.Generic;

public class AutoOpenEggCtrl : CutDown
{
    private Dictionary<SceneThingManager.BigMapType,
        Dictionary<SceneThingManager.SmallSceneType, Dictionary<int, float>>> eggs;
    private float checkTime = 2;
    private float openTime = 5;

    private List<int> wouldOpenEggs = new List<int>();
    private List<int> keys = new List<int>();

    public void Init()
    {
        openTime = CTProjectEntry.gameSetting.autoOpenCD;


        eggs = new Dictionary<SceneThingManager.BigMapType, Dictionary<SceneThingManager.SmallSceneType, Dictionary<int, float>>>();
        // Casting the wtf member gives the count, which treats the enum values as running from 0
        // up to wtf. AddEgg and OpenEgg index eggs[bmt][sst] directly and fail for any pair not
        // built here.
        int bmtCount = (int)SceneThingManager.BigMapType.wtf;
        int sstCount = (int) SceneThingManager.SmallSceneType.wtf;  
        for (int i = 0; i < bmtCount; i++)
        {
            eggs[(SceneThingManager.BigMapType)i] = new Dictionary<SceneThingManager.SmallSceneType, Dictionary<int, float>>();
            for (int k = 0; k < sstCount; k++)
            {
                eggs[(SceneThingManager.BigMapType)i][(SceneThingManager.SmallSceneType)k] = new Dictionary<int, float>();
            }
        }

        StartCutDown();
    }

    public void StartCutDown()
    {
        OnTimeEnd = (_cd) =>
        {
            Check();
        };
        StartCutDown(checkTime);
    }

    public void AddEgg(SceneThingManager.BigMapType bmt, SceneThingManager.SmallSceneType sst, int ind)
    {
        if (eggs == null)
        {
            return;
        }

        // Adding an index again resets its timer to the full openTime. Before Init, eggs is null
        // and the egg is ignored.
        eggs[bmt][sst][ind] = openTime;
    }

    void OpenEgg(SceneThingManager.BigMapType bmt, SceneThingManager.SmallSceneType sst, int ind)
    {
        if (eggs == null)
        {
            return;
        }

        if (eggs[bmt][sst].ContainsKey(ind))
        {
            SingerObject<SceneThingManager>.inst.OpenEgg(bmt, 
                sst, ind, false);
            eggs[bmt][sst].Remove(ind);
        }
    }

    void Check()
    {
        eggs.DicDoSomething((bmt,scenes) =>
        {
            scenes.DicDoSomething((sst,eggTimes) =>
            {
                if (wouldOpenEggs.Count > 0)
                {
                    wouldOpenEggs.Clear();
                }

                if (keys.Count > 0)
                {
                    keys.Clear();
                }

                eggTimes.DicDoSomething((ind, time) =>
                {
                    // Keys are copied first because OpenEgg removes entries from eggTimes, which
                    // must not change while it is being walked.
                    keys.Add(ind);
                });

                keys.ListDoSomething((ind,i) =>
                {
                    eggTimes[ind] -= checkTime;
                    // For example, with openTime 5 and checkTime 2 the timer goes 3, then 1, then
                    // -1, so the egg opens on the third Check.
                    if (eggTimes[ind] <= 0)
                    {
                        OpenEgg(bmt, sst, ind);
                    }
                });
            });
        });
    }

}
