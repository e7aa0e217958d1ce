using System.Text;

/// <summary>
/// String helpers.
/// </summary>
public static class StringExtensions
{
    /// <summary>
    /// Turns a key such as a URL into a safe file name: every character other than a letter, a
    /// digit, '-' or '_' becomes '_' (e.g. "http://a.b/c.png" gives "http___a_b_c_png").
    /// </summary>
    public static string Replace(this string key)
    {
        StringBuilder sb = new StringBuilder(key.Length);
        foreach (char c in key)
        {
            sb.Append(char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_');
        }
        return sb.ToString();
    }
}
