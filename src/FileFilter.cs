using System;
using System.Linq;
using System.Text;
using System.IO;

sealed class FileFilter
{
    string _name;
    string[] _exts;
    bool _showsHiddenAndSystem;
    string[] _lowerCaseExts;

    public FileFilter() { }

    public FileFilter(string filterName, string[] filterExts)
    {
        _name = filterName;
        _exts = filterExts;
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public string[] GetExtensions()
    {
        return _exts;
    }

    public void SetExtensions(string[] extensions)
    {
        _exts = extensions;
        _lowerCaseExts = null;
    }

    public string[] GetLoweredExtensions()
    {
        if (_exts == null) return null;
        // The lowered list is built on first use and cached. SetExtensions and ParseExtensions reset
        // the cache so it never goes stale.
        if (_lowerCaseExts == null) _lowerCaseExts = CreateLoweredExtensions();
        return _lowerCaseExts;
    }

    public bool ShowsHiddenAndSystem()
    {
        return _showsHiddenAndSystem;
    }

    public void SetShowsHiddenAndSystem(bool value)
    {
        _showsHiddenAndSystem = value;
    }

    public string JoinExtensions(string separator)
    {
        if (string.IsNullOrEmpty(separator)) separator = ResourceStrings.GetString(102191923);
        if (_exts == null) return string.Empty;
        return string.Join(separator, _exts);
    }

    public void ParseExtensions(string text, string separator)
    {
        // Empty text leaves the current values unchanged instead of clearing them.
        if (string.IsNullOrEmpty(text)) return;
        if (string.IsNullOrEmpty(separator)) separator = ResourceStrings.GetString(102191923);
        // StringSplitOptions.None keeps empty entries, so a trailing separator adds an empty
        // extension.
        _exts = text.Split(new string[] { separator }, StringSplitOptions.None);
        _lowerCaseExts = null;
    }

    private string[] CreateLoweredExtensions()
    {
        if (_exts == null) return null;

        string[] exts = new string[_exts.Length];
        for (int i = 0; i <= _exts.Length - 1; i++)
            exts[i] = ResourceStrings.GetString(102193039) + _exts[i].ToLower();

        return exts;
    }

    /// <summary>
    /// A null isDirectory is resolved with Directory.Exists, so a path that does not exist is
    /// treated as a file. Hidden and System items are dropped only when the filter does not show
    /// them. No filter (null, shown as all files) includes everything.
    /// </summary>
    public static bool IsIncluded(string path, FileFilter filter, bool? isDirectory)
    {
        if (filter == null) return true;
        if (isDirectory == null) isDirectory = Directory.Exists(path);

        bool included = true;
        if (!isDirectory.Value)
        {
            // A filter with no extensions accepts every file.
            if (Helpers.IsNullOrEmpty(filter.GetExtensions())) included = true;
            else
            {
                string ext = Path.GetExtension(path);
                // Path.GetExtension returns the extension with its leading dot, and it is matched
                // against the cached lowered list using the comparer from SharedComparer.
                included = filter.GetLoweredExtensions().Contains(ext, SharedComparer.GetInstance());
            }
        }

        if (included && !filter.ShowsHiddenAndSystem())
        {
            if (isDirectory.Value)
            {
                DirectoryInfo di = new DirectoryInfo(path);
                if ((di.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) included = false;
                if (included && (di.Attributes & FileAttributes.System) == FileAttributes.System) included = false;
            }
            else
            {
                // A file that no longer exists keeps its match result because its attributes
                // cannot be read.
                if (File.Exists(path))
                {
                    FileInfo fi = new FileInfo(path);
                    if ((fi.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) included = false;
                    if (included && (fi.Attributes & FileAttributes.System) == FileAttributes.System)
                        included = false;
                }
            }
        }

        return included;
    }
}
