/*
 * Holds a node's child folders and files in two dictionaries keyed by lowercased name, plus the
 * tree item that shows the node. Find methods do an exact keyed lookup after lowercasing, and
 * Search methods scan every value with a filter object. Get methods try the key first and fall
 * back to the scan. Adding or removing a child also sets or clears its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal abstract partial class NodeContainer : PathNode
{
    private TreeItem treeNode;
    private Dictionary<String, FolderEntry> foldersRegistered = new Dictionary<string, FolderEntry>();
    private Dictionary<String, FileEntry> filesRegistered = new Dictionary<string, FileEntry>();

    protected NodeContainer() 
    {
    }

    public TreeItem GetTreeNode()
    {
        return treeNode;
    }

    public void SetTreeNode(TreeItem value)
    {
        treeNode = value;
    }

    public Dictionary<String, FolderEntry> GetFolders()
    {
        return foldersRegistered;
    }

    public Dictionary<String, FileEntry> GetFiles()
    {
        return filesRegistered;
    }

    public FolderEntry FindFolder(string name)
    {
        name = name.ToLower();
        if (foldersRegistered.ContainsKey(name)) return foldersRegistered[name];
        return null;
    }

    public FileEntry FindFile(string name)
    {
        name = name.ToLower();
        if (filesRegistered.ContainsKey(name)) return filesRegistered[name];
        return null;
    }

    /// <summary>
    /// Scans every folder using the filter's match rule. The search is linear, unlike FindFolder.
    /// </summary>
    public FolderEntry SearchFolder(string name)
    {
        FolderNameFilter filter = new FolderNameFilter();
        filter.name = name;
        return foldersRegistered.Values.FirstOrDefault(filter.Matches);
    }

    public FileEntry SearchFile(string name)
    {
        FileNameFilter filter = new FileNameFilter();
        filter.name = name;
        return filesRegistered.Values.FirstOrDefault(filter.Matches);
    }

    public FolderEntry GetFolder(string name)
    {
        // Try the registered name first, then search all folders.
        name = name.ToLower();
        // Because name was lowercased above, the fallback search also receives the lowercased
        // name.
        if (foldersRegistered.ContainsKey(name)) return foldersRegistered[name];
        return SearchFolder(name);
    }

    public FileEntry GetFile(string name)
    {
        // Try the registered name first, then search all files.
        name = name.ToLower();
        if (filesRegistered.ContainsKey(name)) return filesRegistered[name];
        return SearchFile(name);
    }

    public void AddFolder(FolderEntry folder)
    {
        folder.SetParent(this);
        // Dictionary.Add throws on a duplicate key, so two folders whose names differ only in case
        // cannot both be added.
        foldersRegistered.Add(folder.GetName().ToLower(), folder);
    }

    public void AddFile(FileEntry file)
    {
        file.SetParent(this);
        filesRegistered.Add(file.GetName().ToLower(), file);
    }

    public void RemoveFolder(FolderEntry folder)
    {
        folder.SetParent(null);
        // The key comes from the current name, so the name must be unchanged since AddFolder for
        // the entry to be removed.
        foldersRegistered.Remove(folder.GetName().ToLower());
    }

    public void RemoveFile(FileEntry file)
    {
        file.SetParent(null);
        filesRegistered.Remove(file.GetName().ToLower());
    }

    private sealed partial class FolderNameFilter
    {
        /// <summary>
        /// Compared against each candidate by the filter's Matches.
        /// </summary>
        public string name;
    }

    private sealed partial class FileNameFilter
    {
        public string name;
    }
}
