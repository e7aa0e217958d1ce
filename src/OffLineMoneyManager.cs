using UnityEngine;

/// <summary>
/// Offline earnings: at Init, the board's income (without buffs) for each second since the time
/// last saved is offered in Page_Offline; TakeOffLineMoneyKown pays it once.
/// </summary>
public class OffLineMoneyManager : SingerObject<OffLineMoneyManager>
{
    string SAVE_KEY { get { return Application.productName + "_offLineTime"; } }

    bool taken = true;

    public void Init()
    {
        string last = PlayerPrefs.GetString(SAVE_KEY);
        // The time is written at once, so a run that ends without Save is not paid twice.
        Save();
        if (string.IsNullOrEmpty(last))
        {
            return;
        }
        long seconds = UtilsTime.GetNowSecond() - long.Parse(last);
        string money = SLongNumberCalculator.multiply(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SingerObject<GameSceneManager>.inst.curMap, false), (int)seconds);
        if (SLongNumberCalculator.num1BiggerThanNum2(money, "0") > 0)
        {
            taken = false;
            Page_Offline.inst.SetDataAndShow(money);
        }
    }

    /// <summary>
    /// Pays money x times; only the first call after the offer pays.
    /// </summary>
    public void TakeOffLineMoneyKown(string money, int times)
    {
        if (taken)
        {
            return;
        }
        taken = true;
        SingerObject<SLongMoneyManager>.inst.AddMoney(SLongNumberCalculator.multiply(money, times));
    }

    /// <summary>
    /// Keeps the time now as the start of the next time away.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetString(SAVE_KEY, UtilsTime.GetNowSecond().ToString());
    }
}
