/// <summary>
/// A price as CTBuyManager.GetBuyMoney gives it to Page_Shop. moneyType: -3 locked, -2 needs a
/// level (moneyValue is that level), -1 free by ad, 0 coins, 1 diamonds.
/// </summary>
public class Money
{
    public int moneyType;
    public string moneyValue;
}
