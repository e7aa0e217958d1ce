using System;

/// <summary>
/// Clock and time text.
/// </summary>
public class UtilsTime
{
    /// <summary>
    /// Now in Unix seconds.
    /// </summary>
    public static long GetNowSecond()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Seconds as "HH:MM:SS" (hours may pass 24), e.g. 86400 gives "24:00:00".
    /// </summary>
    public static string GetHHMMSSString(int seconds)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
