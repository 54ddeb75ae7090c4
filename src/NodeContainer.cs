using System;
using System.Collections.Generic;
using System.Linq;

internal abstract partial class NodeContainer : PathNode
{
    private TreeItem viewOptions;
    /// <summary>
    /// Both dictionaries are keyed by the lower-cased name, so lookups ignore case. Adding two
    /// names that differ only by case throws.
    /// </summary>
    private Dictionary<String, FolderEntry> filesRegistered = new Dictionary<string, FolderEntry>();
    private Dictionary<String, FileEntry> foldersRegistered = new Dictionary<string, FileEntry>();

    protected NodeContainer() 
    {
    }

    public TreeItem GetViewOptions()
    {
        return viewOptions;
    }

    public void SetViewOptions(TreeItem value)
    {
        viewOptions = value;
    }

    public Dictionary<String, FolderEntry> GetFiles()
    {
        return filesRegistered;
    }

    public Dictionary<String, FileEntry> GetFolders()
    {
        return foldersRegistered;
    }

    public FolderEntry FindFile(string name)
    {
        name = name.ToLower();
        if (filesRegistered.ContainsKey(name)) return filesRegistered[name];
        return null;
    }

    public FileEntry FindFolder(string name)
    {
        name = name.ToLower();
        if (foldersRegistered.ContainsKey(name)) return foldersRegistered[name];
        return null;
    }

    /// <summary>
    /// Scans every file using the filter's match rule. The search is linear, unlike FindFile.
    /// </summary>
    public FolderEntry SearchFile(string name)
    {
        NameFilter filter = new NameFilter();
        filter.name = name;
        return filesRegistered.Values.FirstOrDefault(filter.Matches);
    }

    public FileEntry SearchFolder(string name)
    {
        FolderNameFilter filter = new FolderNameFilter();
        filter.name = name;
        return foldersRegistered.Values.FirstOrDefault(filter.Matches);
    }

    public FolderEntry GetFile(string name)
    {
        // Try the registered name first, then search all files.
        name = name.ToLower();
        // Falls back to a full scan when the key misses. The name passed to the scan has already
        // been lower-cased.
        if (filesRegistered.ContainsKey(name)) return filesRegistered[name];
        return SearchFile(name);
    }

    public FileEntry GetFolder(string name)
    {
        // Try the registered name first, then search all folders.
        name = name.ToLower();
        if (foldersRegistered.ContainsKey(name)) return foldersRegistered[name];
        return SearchFolder(name);
    }

    public void AddFile(FolderEntry file)
    {
        // The parent is set before the add, so if the add throws on a duplicate name, the entry is
        // left pointing at this container without being registered.
        file.SetParent(this);
        filesRegistered.Add(file.GetName().ToLower(), file);
    }

    public void AddFolder(FileEntry folder)
    {
        folder.SetParent(this);
        foldersRegistered.Add(folder.GetName().ToLower(), folder);
    }

    public void RemoveFile(FolderEntry file)
    {
        // Removal is by name, so an entry registered under another object with the same name would
        // be removed instead.
        file.SetParent(null);
        filesRegistered.Remove(file.GetName().ToLower());
    }

    public void RemoveFolder(FileEntry folder)
    {
        folder.SetParent(null);
        foldersRegistered.Remove(folder.GetName().ToLower());
    }

    private sealed partial class NameFilter
    {
        public string name;
    }

    private sealed partial class FolderNameFilter
    {
        public string name;
    }
}
