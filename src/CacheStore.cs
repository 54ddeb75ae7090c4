using System.Collections.Generic;
using System.IO;

internal sealed class CacheStore
{
    /// <summary>
    /// One open cache file per key, normalized to upper case and trimmed, kept until saved and
    /// removed.
    /// </summary>
    static Dictionary<string, CacheFile> treeSettings = new Dictionary<string, CacheFile>();

    private static CacheFile GetTreeSetting(string key)
    {
        CacheFile x = null;

        // Normalized so keys differing in case or surrounding spaces share one file.
        key = key.ToUpper().Trim();

        if (treeSettings.ContainsKey(key) == false)
        {
            x = new CacheFile();
            x.Open(Path.Combine(Program.GetBackupPath(), key + Constants.DATA_FILENAME_EXTENSION));
            treeSettings.Add(key, x);                
        }
        else
            x = treeSettings[key];            

        return x;
    }

    public static CacheItem ReadItem(string key, string path)
    {
        byte[] data;
        CacheFile setting = null;

        setting = GetTreeSetting(key);
        // Page keys are lower-cased, so lookups ignore path case.
        data = setting.GetPage(path.ToLower());

        // A missing or empty page reads as no item.
        if (Helpers.IsNullOrEmpty(data) == true)
            return null;
        else
        {
            CacheItem x = new CacheItem();
            x.SetData(data);
            return x;
        }
    }

    public static void WriteItem(string key, string path, CacheItem s)
    {
        CacheFile setting;

        setting = GetTreeSetting(key);

        byte[] x = s.Serialize();

        setting.SetPage(path.ToLower(), x);
    }

    /// <summary>
    /// Expects the normalized key; an unknown key throws from the indexer rather than returning.
    /// </summary>
    public static void RemoveEntry(string key)
    {
        CacheFile val = treeSettings[key];

        if (val != null)
        {
            val.Save();
            treeSettings.Remove(key);
        }
    }

    /// <summary>
    /// Saves every open file and drops them all; the next access reopens from disk.
    /// </summary>
    public static void FlushAll()
    {
        foreach (CacheFile val in treeSettings.Values)
        {
            val.Save();
        }

        treeSettings.Clear();
    }

    public static void DeleteCacheFiles()
    {
        // Flushed first so no open file writes its pages back after deletion.
        FlushAll();

        string[] settings = Directory.GetFiles(Program.GetBackupPath(), "*" + Constants.DATA_FILENAME_EXTENSION);

        foreach (string s in settings)
        {
            File.Delete(s);
        }
    }
}
