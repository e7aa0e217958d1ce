/*
 * Builds the table once, in the constructor. For every TableThing row, a CombineThingData keeps
 * the row and copies its money and attack-rate fields, keyed by the row's id, so a repeated id
 * keeps the last row.
 */
using System.Collections.Generic;

/// <summary>
/// The warriors' data by level (1..n), built from table/Thing.
/// </summary>
public class CombineThingDataManager : SingerObject<CombineThingDataManager>
{
    public Dictionary<int, CombineThingData> thingData;

    public CombineThingDataManager()
    {
        thingData = new Dictionary<int, CombineThingData>();
        foreach (TableThing t in TableThingList.inst.list)
        {
            CombineThingData data = new CombineThingData();
            data.tableData = t;
            data.moneyPerSec = t.moneyPerSec;
            data.moneyBuyStart = t.moneyBuyStart;
            data.atkSpeedRate = t.atkSpeedRate;
            data.atkRate = t.atkRate;
            thingData[t.id] = data;
        }
    }
}
