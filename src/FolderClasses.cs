/*
 * Models folders as a tree of named nodes, each linked to its parent, and rebuilds a node's full
 * path by walking up those links. FolderEntry reads a directory's name, short name, times and
 * attributes once in Load and then serves them from fields. Later changes on disk are not seen
 * until Load runs again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

internal abstract class PathNode
{
    protected string name;
    protected PathNode parent;

    protected PathNode() { }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public PathNode GetParent()
    {
        return parent;
    }

    public void SetParent(PathNode value)
    {
        parent = value;
    }

    public abstract string GetFullPath();
}

sealed class FolderEntry : NodeContainer
{
    // Directory only
    public FolderEntry(string path)
    {
        // The result of Load is ignored, so a directory that cannot be read yields an entry whose
        // fields keep their defaults.
        Load(path);
    }

    public bool Load(string path)
    {
        try
        {
            DirectoryInfo dinfo = new DirectoryInfo(path);
            this.name = dinfo.Name;
            // The short path's last part is kept only when it differs from the long name.
            // Otherwise it is set to empty, so GetShortName returns empty for folders whose short
            // and long names match.
            _shortName = Path.GetFileName(FileSystemHelper.GetShortPath(path));
            if (_shortName == name) _shortName = string.Empty;
            _creationTime = dinfo.CreationTime;
            _lastWriteTime = dinfo.LastWriteTime;
            _attributes = dinfo.Attributes;
            return true;
        }
        catch
        {
            // Any exception makes Load return false; fields assigned before the throw keep their
            // new values.
            return false;
        }
    }

    DateTime _creationTime;
    public DateTime GetCreationTime()
    {
        return _creationTime;
    }

    public void SetCreationTime(DateTime value)
    {
        _creationTime = value;
    }

    DateTime _lastWriteTime;
    public DateTime GetLastWriteTime()
    {
        return _lastWriteTime;
    }

    public void SetLastWriteTime(DateTime value)
    {
        _lastWriteTime = value;
    }

    string _shortName;
    public string GetShortName()
    {
        return _shortName;
    }

    FileAttributes _attributes;
    public FileAttributes GetAttributes()
    {
        return _attributes;
    }

    public override string GetFullPath()
    {
        // Recurses up to the root, whose name must hold the full path: a root named C:\ with a
        // child Docs gives C:\Docs.
        if (parent != null) return Path.Combine(parent.GetFullPath(), name);
        else return name;
    }

    public bool IsHiddenOrSystem()
    {
        if ((_attributes & FileAttributes.Hidden) == FileAttributes.Hidden) return true;
        return (_attributes & FileAttributes.System) == FileAttributes.System;
    }
}
