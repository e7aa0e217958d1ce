// Stand-in for the game's rank server: it keeps the submitted scores (the latest per username) in a
// file under Application.persistentDataPath and answers the top list and a player's own entry as the
// JSON the game reads (Tools_JsonUtility.jsonInfo and ownJsonInfo).
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text.Json;
using UnityEngine;

/// <summary>The rank server: scores are decimal strings of any size, ranked by value, best first.</summary>
public static class RankServer
{
    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "rank_server.json"); }
    }

    /// <summary>Records the player's score, replacing the one submitted before.</summary>
    public static void Submit(string username, string score)
    {
        Dictionary<string, string> scores = Load();
        scores[username] = score;
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, JsonSerializer.Serialize(scores));
    }

    /// <summary>The best 'count' scores: [{"no":"1","username":..,"scorestr":..},...].</summary>
    public static string GetTopJson(int count)
    {
        List<KeyValuePair<string, string>> ranked = Ranked();
        List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
        for (int i = 0; i < ranked.Count && i < count; i++)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            row["no"] = (i + 1).ToString();
            row["username"] = ranked[i].Key;
            row["scorestr"] = ranked[i].Value;
            rows.Add(row);
        }
        return JsonSerializer.Serialize(rows);
    }

    /// <summary>{"Data":{"Rank":"<1-based position>","ScoreStr":..}}, or {"Data":null} for an unknown player.</summary>
    public static string GetOwnJson(string username)
    {
        List<KeyValuePair<string, string>> ranked = Ranked();
        Dictionary<string, string> data = null;
        for (int i = 0; i < ranked.Count; i++)
        {
            if (ranked[i].Key == username)
            {
                data = new Dictionary<string, string>();
                data["Rank"] = (i + 1).ToString();
                data["ScoreStr"] = ranked[i].Value;
                break;
            }
        }
        Dictionary<string, Dictionary<string, string>> own = new Dictionary<string, Dictionary<string, string>>();
        own["Data"] = data;
        return JsonSerializer.Serialize(own);
    }

    /// <summary>All entries, the highest score first (equal scores by username).</summary>
    private static List<KeyValuePair<string, string>> Ranked()
    {
        List<KeyValuePair<string, string>> ranked = new List<KeyValuePair<string, string>>(Load());
        ranked.Sort((a, b) =>
        {
            int c = BigInteger.Parse(b.Value).CompareTo(BigInteger.Parse(a.Value));
            return c != 0 ? c : string.CompareOrdinal(a.Key, b.Key);
        });
        return ranked;
    }

    private static Dictionary<string, string> Load()
    {
        if (!File.Exists(FilePath))
        {
            return new Dictionary<string, string>();
        }
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
    }
}
