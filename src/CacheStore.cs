/*
 * Keeps one open CacheFile per key in a static dictionary, opening it lazily under the backup path
 * the first time the key is used. ReadItem and WriteItem map a path to a page in that file and
 * turn the page bytes into a CacheItem and back. RemoveEntry and FlushAll save files before
 * dropping them from the dictionary. DeleteCacheFiles flushes first and then deletes every file
 * with the data extension.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class CacheStore
{
    static Dictionary<string, CacheFile> cacheFiles = new Dictionary<string, CacheFile>();

    private static CacheFile GetCacheFile(string key)
    {
        CacheFile file = null;

        // Normalizing lets "abc " and "ABC" share one CacheFile and one file name, ABC plus the
        // data extension.
        key = key.ToUpper().Trim();

        if (cacheFiles.ContainsKey(key) == false)
        {
            file = new CacheFile();
            file.Open(Path.Combine(Program.GetBackupPath(), key + Constants.DATA_FILENAME_EXTENSION));
            cacheFiles.Add(key, file);                
        }
        else
            file = cacheFiles[key];            

        return file;
    }

    public static CacheItem ReadItem(string key, string path)
    {
        byte[] data;
        CacheFile file = null;

        file = GetCacheFile(key);
        // Page names are lower-cased here and in WriteItem, so paths that differ only in case
        // reach the same page.
        data = file.GetPage(path.ToLower());

        // A missing or empty page gives null rather than an empty item.
        if (Helpers.IsNullOrEmpty(data) == true)
            return null;
        else
        {
            CacheItem item = new CacheItem();
            item.SetData(data);
            return item;
        }
    }

    public static void WriteItem(string key, string path, CacheItem item)
    {
        CacheFile file;

        file = GetCacheFile(key);

        byte[] data = item.Serialize();

        file.SetPage(path.ToLower(), data);
    }

    public static void RemoveEntry(string key)
    {
        CacheFile file = cacheFiles[key];

        if (file != null)
        {
            // Saved before removal so its pages reach disk before the dictionary lets go of it.
            file.Save();
            cacheFiles.Remove(key);
        }
    }

    public static void FlushAll()
    {
        foreach (CacheFile file in cacheFiles.Values)
        {
            file.Save();
        }

        // After clearing, the next GetCacheFile for any key reopens its file from disk.
        cacheFiles.Clear();
    }

    public static void DeleteCacheFiles()
    {
        // Flushing clears the dictionary, so a later FlushAll cannot write deleted files back.
        FlushAll();

        string[] files = Directory.GetFiles(Program.GetBackupPath(), "*" + Constants.DATA_FILENAME_EXTENSION);

        foreach (string file in files)
        {
            File.Delete(file);
        }
    }
}
