/// <summary>
/// The board's income: each warrior's moneyPerSec, times the running coin buffs when asked; paid
/// into the wallet once a second by DoUpdate.
/// </summary>
public class GetMoneyManager : SingerObject<GetMoneyManager>
{
    float time;

    public string GetMoneyPerSecond(bool withBuffs)
    {
        return GetMoneyPerSecond(SingerObject<GameSceneManager>.inst.curMap, withBuffs);
    }

    public string GetMoneyPerSecond(SceneThingManager.BigMapType bmt, bool withBuffs)
    {
        SceneThingManager stm = SingerObject<SceneThingManager>.inst;
        string money = "0";
        for (int s = 0; s < (int)SceneThingManager.SmallSceneType.wtf; s++)
        {
            SceneThingManager.SmallSceneType sst = (SceneThingManager.SmallSceneType)s;
            for (int i = 0; i < stm.GetSlotCount(sst); i++)
            {
                int lvl = stm.GetThing(bmt, sst, i);
                if (lvl > 0)
                {
                    money = SLongNumberCalculator.add(money, SingerObject<CombineThingDataManager>.inst.thingData[lvl].moneyPerSec);
                }
            }
        }
        if (withBuffs)
        {
            // The coin buffs: Three pays x3, Five x5 (BuffEffectWindow's "coins x3"/"coins x5").
            if (SingerObject<BuffManager>.inst.GetBuffTimeF(BuffManager.BuffType.Three) > 0)
            {
                money = SLongNumberCalculator.multiply(money, 3);
            }
            if (SingerObject<BuffManager>.inst.GetBuffTimeF(BuffManager.BuffType.Five) > 0)
            {
                money = SLongNumberCalculator.multiply(money, 5);
            }
        }
        return money;
    }

    public void DoUpdate(float deltaTime)
    {
        time += deltaTime;
        while (time >= 1)
        {
            time -= 1;
            SingerObject<SLongMoneyManager>.inst.AddMoney(GetMoneyPerSecond(true));
        }
    }
}
