/*
 * Keeps a snapshot of one file's metadata read through FileInfo, plus text values derived from it.
 * Refresh loads the fields and clears the derived values, and the getters rebuild those lazily and
 * cache them. The full path is the parent node's path joined with the file name. The setters
 * change only the stored values, never the file on disk.
 */
using System;
using System.IO;

internal sealed class FileEntry : PathNode
{
    private DateTime creationTime;
    private DateTime lastWriteTime;
    private DateTime lastAccessTime;
    private long size;
    private System.IO.FileAttributes attributes;
    private string extension;
    private string attributeText;
    private string shortName;
    private string nameWithoutExtension;
    private string shortNameWithoutExtension;
    private string shortExtension;
    private LeafItem leaf;

    /// <summary>
    /// The bool result of Refresh is ignored here, so an unreadable path gives an entry with
    /// default fields.
    /// </summary>
    public FileEntry(string path)
    {
        this.Refresh(path);
    }

    public bool Refresh(string path)
    {
        try
        {
            System.IO.FileInfo info = new System.IO.FileInfo(path);
            this.name = info.Name;
            // Emptied when it equals the long name, so a non-empty shortName means the file has a
            // distinct short form.
            this.shortName = Path.GetFileName(FileSystemHelper.GetShortPath(path));
            if (this.shortName == this.name)
            {
                this.shortName = string.Empty;
            }
            // The extension is stored with a resource-defined prefix removed.
            this.extension = StringHelper.TrimPrefix(info.Extension, ResourceStrings.GetString(102193039));
            this.creationTime = info.CreationTime;
            this.lastWriteTime = info.LastWriteTime;
            this.lastAccessTime = info.LastAccessTime;
            this.size = info.Length;
            this.attributes = info.Attributes;
            // Values built from the name and the attributes are built again on their next read.
            this.nameWithoutExtension = null;
            this.attributeText = null;
            this.shortNameWithoutExtension = null;
            this.shortExtension = null;
            return true;
        }
        catch
        {
        }
        // Reached after any exception, such as a missing file or denied access. Fields assigned
        // before the failure keep their new values, and the rest keep their old ones.
        return false;
    }

    public DateTime CreationTime()
    {
        return this.creationTime;
    }

    public void CreationTime(DateTime value)
    {
        this.creationTime = value;
    }

    public DateTime LastWriteTime()
    {
        return this.lastWriteTime;
    }

    public void LastWriteTime(DateTime value)
    {
        this.lastWriteTime = value;
    }

    public DateTime LastAccessTime()
    {
        return this.lastAccessTime;
    }

    public void LastAccessTime(DateTime value)
    {
        this.lastAccessTime = value;
    }

    public long Size()
    {
        return this.size;
    }

    public void Size(long value)
    {
        this.size = value;
    }

    public System.IO.FileAttributes Attributes()
    {
        return this.attributes;
    }

    public string AttributeText()
    {
        // Built on first read and then cached. An empty result, such as a file with none of the
        // six flags checked, is rebuilt on every call because the test is IsNullOrEmpty.
        if (string.IsNullOrEmpty(this.attributeText))
        {
            this.BuildAttributeText();
        }
        return this.attributeText;
    }

    public string ShortName()
    {
        return this.shortName;
    }

    public string NameWithoutExtension()
    {
        if (string.IsNullOrEmpty(this.nameWithoutExtension))
        {
            this.nameWithoutExtension = Path.GetFileNameWithoutExtension(this.name);
        }
        return this.nameWithoutExtension;
    }

    public string ShortNameWithoutExtension()
    {
        // When shortName is empty this stays empty and is recomputed on each call.
        if (string.IsNullOrEmpty(this.shortNameWithoutExtension))
        {
            this.shortNameWithoutExtension = Path.GetFileNameWithoutExtension(this.shortName);
        }
        return this.shortNameWithoutExtension;
    }

    public string ShortExtension()
    {
        if (string.IsNullOrEmpty(this.shortExtension))
        {
            // Path.GetExtension keeps the leading period, and no prefix is stripped here as in
            // Refresh.
            this.shortExtension = Path.GetExtension(this.shortName);
        }
        return this.shortExtension;
    }

    public LeafItem Leaf()
    {
        return this.leaf;
    }

    public void Leaf(LeafItem value)
    {
        this.leaf = value;
    }

    public bool IsImageFile()
    {
        return ImageLoader.IsImageFile(this.name);
    }

    public string Extension()
    {
        return this.extension;
    }

    public override string GetFullPath()
    {
        // The parent field must be set before this is called.
        return Path.Combine(this.parent.GetFullPath(), this.name);
    }


    /// <summary>
    /// Appends one mark per set flag in a fixed order: read-only, hidden, system, archive,
    /// compressed, encrypted. For example, Hidden|Archive gives the hidden mark followed by the
    /// archive mark.
    /// </summary>
    private void BuildAttributeText()
    {
        this.attributeText = string.Empty;
        if ((this.attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
        {
            this.attributeText += CursorResources.ReadOnlyMark();
        }
        if ((this.attributes & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden)
        {
            this.attributeText += CursorResources.HiddenMark();
        }
        if ((this.attributes & System.IO.FileAttributes.System) == System.IO.FileAttributes.System)
        {
            this.attributeText += CursorResources.SystemMark();
        }
        if ((this.attributes & System.IO.FileAttributes.Archive) == System.IO.FileAttributes.Archive)
        {
            this.attributeText += CursorResources.ArchiveMark();
        }
        if ((this.attributes & System.IO.FileAttributes.Compressed) == System.IO.FileAttributes.Compressed)
        {
            this.attributeText += CursorResources.CompressedMark();
        }
        if ((this.attributes & System.IO.FileAttributes.Encrypted) == System.IO.FileAttributes.Encrypted)
        {
            this.attributeText += CursorResources.EncryptedMark();
        }
    }

    public bool IsHidden()
    {
        if ((this.attributes & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden)
        {
            return true;
        }
        // A file with the System flag counts as hidden even without the Hidden flag.
        return ((this.attributes & System.IO.FileAttributes.System) == System.IO.FileAttributes.System);
    }
}
