using System.Numerics;

/// <summary>
/// Arithmetic on big whole numbers kept as decimal strings (money, attack, health).
/// </summary>
public class SLongNumberCalculator
{
    public static string add(string num1, string num2)
    {
        return (BigInteger.Parse(num1) + BigInteger.Parse(num2)).ToString();
    }

    public static string sub(string num1, string num2)
    {
        return (BigInteger.Parse(num1) - BigInteger.Parse(num2)).ToString();
    }

    public static string multiply(string num, int times)
    {
        return (BigInteger.Parse(num) * times).ToString();
    }

    /// <summary>
    /// 1 when num1 is bigger, 0 when both are equal, -1 when num1 is smaller.
    /// </summary>
    public static int num1BiggerThanNum2(string num1, string num2)
    {
        return BigInteger.Compare(BigInteger.Parse(num1), BigInteger.Parse(num2));
    }
}
