using System.Numerics;

/// <summary>
/// Short form of a big number with a unit: 1500 → 1.5K, 2000000 → 2M; below 1000 as is. Units K, M,
/// B, T, then aa, ab, ... az, ba, ...; at most two decimals, cut (not rounded).
/// </summary>
public class SLongUnitTransform : SingerObject<SLongUnitTransform>
{
    static readonly string[] units = { "K", "M", "B", "T" };

    public string Transform(string num)
    {
        BigInteger value = BigInteger.Parse(num);
        if (value < 1000)
        {
            return value.ToString();
        }
        int unit = -1;
        BigInteger scale = 1;
        while (value >= scale * 1000)
        {
            scale *= 1000;
            unit++;
        }
        // Two decimals, cut: 1999 → 1.99K.
        BigInteger hundredths = value * 100 / scale;
        string text = (hundredths / 100).ToString();
        int decimals = (int)(hundredths % 100);
        if (decimals != 0)
        {
            text += "." + (decimals % 10 == 0 ? (decimals / 10).ToString() : decimals.ToString("00"));
        }
        return text + UnitName(unit);
    }

    static string UnitName(int unit)
    {
        if (unit < units.Length)
        {
            return units[unit];
        }
        int k = unit - units.Length;
        return string.Empty + (char)('a' + k / 26) + (char)('a' + k % 26);
    }
}
