using UnityEngine;

/// <summary>
/// The wallet: coins (Money1), diamonds and Sp as decimal strings. Loaded from PlayerPrefs on first
/// use, written by Save.
/// </summary>
public class SLongMoneyManager : SingerObject<SLongMoneyManager>
{
    public enum MoneyType
    {
        Money1 = 0,
        Diamond = 1,
        Sp = 2,
        Max = 3,
    }

    string[] moneys;

    string SaveKey(MoneyType mt)
    {
        return Application.productName + "_money_" + mt;
    }

    public SLongMoneyManager()
    {
        // A new player starts with nothing.
        moneys = new string[(int)MoneyType.Max];
        for (int i = 0; i < moneys.Length; i++)
        {
            string saved = PlayerPrefs.GetString(SaveKey((MoneyType)i));
            moneys[i] = string.IsNullOrEmpty(saved) ? "0" : saved;
        }
    }

    public void AddMoney(string value, MoneyType mt = MoneyType.Money1)
    {
        moneys[(int)mt] = SLongNumberCalculator.add(moneys[(int)mt], value);
    }

    /// <summary>
    /// Takes the value off without a check; callers ask IsEnoughMoney first.
    /// </summary>
    public void UseMoney(string value, MoneyType mt)
    {
        moneys[(int)mt] = SLongNumberCalculator.sub(moneys[(int)mt], value);
    }

    public bool IsEnoughMoney(string value, MoneyType mt)
    {
        return SLongNumberCalculator.num1BiggerThanNum2(moneys[(int)mt], value) >= 0;
    }

    public string GetMoney(MoneyType mt)
    {
        return moneys[(int)mt];
    }

    public void Save()
    {
        for (int i = 0; i < moneys.Length; i++)
        {
            PlayerPrefs.SetString(SaveKey((MoneyType)i), moneys[i]);
        }
    }
}
