using UnityEngine;

/// <summary>
/// The player's VIP state and name, kept in PlayerPrefs (written when set).
/// </summary>
public class PlayerInfo : SingerObject<PlayerInfo>
{
    string VIP_KEY { get { return Application.productName + "_isVip"; } }
    string NAME_KEY { get { return Application.productName + "_playerName"; } }

    public bool IsVip
    {
        get { return PlayerPrefs.GetInt(VIP_KEY) == 1; }
        set { PlayerPrefs.SetInt(VIP_KEY, value ? 1 : 0); }
    }

    /// <summary>
    /// The first call makes a name ("Player" and six digits) and keeps it.
    /// </summary>
    public string GetName()
    {
        string name = PlayerPrefs.GetString(NAME_KEY);
        if (string.IsNullOrEmpty(name))
        {
            name = "Player" + Random.Range(100000, 1000000);
            PlayerPrefs.SetString(NAME_KEY, name);
        }
        return name;
    }
}
