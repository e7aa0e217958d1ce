/*
 * Caches downloaded ranking pictures as files under the persistent data folder. It keeps a
 * key-to-file-name map that is saved on request. Init must run first, because it creates the
 * folder and loads the map.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class PictureCache : SingerObject<PictureCache>
{
    private string CacheName = Application.persistentDataPath + "/_RankPicture";
    private bool IsDateChange = false;
    public Dictionary<string, string> _pirctures;

    public void Init()
    {
        IsDateChange = false;
        if (!Directory.Exists(CacheName))
        {
            Directory.CreateDirectory(CacheName);
        }

        _pirctures = UtilsTableData.GetStringStringDatasFromCache(CacheName);
    }

    /// <summary>
    /// Writes the map only if Add was called after Init, and reports whether it wrote.
    /// </summary>
    public bool Save()
    {
        if (IsDateChange)
        {
            UtilsTableData.SaveDatas(CacheName, _pirctures);
            return true;
        }
        return false;
    }

    public void Add(string _key, byte[] _data)
    {
        string _name = _key.Replace();
        IsDateChange = true;
        _pirctures[_key] = _name;
        // An existing file with the same name is kept, and the new bytes are not written over it.
        if (!File.Exists(CacheName + "/" + _name + ".byte"))
        {
            File.Create(CacheName + "/" + _name + ".byte").Close();
            File.WriteAllBytes(CacheName + "/" + _name + ".byte", _data);
        }
    }

    /// <summary>
    /// Returns null when the key is unknown or its file is missing.
    /// </summary>
    public byte[] GetPicture(string _key)
    {
        if (_pirctures.ContainsKey(_key))
        {
            if (File.Exists(CacheName + "/" + _pirctures[_key] + ".byte"))
            {
                return File.ReadAllBytes(CacheName + "/" + _pirctures[_key] + ".byte");
            } else {
                return null;
            }
        }else{
            return null;
        }
    }
}
