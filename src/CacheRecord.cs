using System;

/// <summary>
/// Holds a named block of data with its offsets and checksum.
/// </summary>
internal sealed class CacheRecord
{
    #region Data members

    private string key;
    private byte[] children;
    private long createTime;
    private long accessTime;
    private long writeTime;

    #endregion

    #region Constructors

    public CacheRecord()
    {
    }

    public CacheRecord(string key, byte[] children)
    {
        this.key = key;
        this.children = children;
    }

    #endregion

    #region Public properties

    public string Name()
    {
        return key;
    }
    public void Name(string value)
    {
        key = value;
    }

    public byte[] Data()
    {
        return children;
    }

    public void Data(byte[] value)
    {
        children = value;
    }

    /// <summary>
    /// The start offset, end offset and checksum are kept in fields named for times; the accessor
    /// names give their meaning here.
    /// </summary>
    public long StartOffset()
    {
        return createTime;
    }

    public void StartOffset(long value)
    {
        createTime = value;
    }

    public long EndOffset()
    {
        return accessTime;
    }

    public void EndOffset(long value)
    {
        accessTime = value;
    }

    public long Checksum()
    {
        return writeTime;
    }

    public void Checksum(long value)
    {
        writeTime = value;
    }

    public int EstimateSize()
    {
        // 24 is a fixed allowance for the record itself; each name character counts 2 bytes as
        // UTF-16. A 5-character name with 100 data bytes gives 24 + 10 + 100 = 134. Throws if the
        // name or data is null.
        int size = 24;
        size += (Name().Length * 2);
        size += Data().Length;
        return size;
    }

    #endregion
}

/// <summary>
/// Sorter for the name column
/// </summary>
internal sealed class PathColumnSorter : IItemFormatter
{
    #region Constructors

    public PathColumnSorter()
    {
    }

    #endregion

    #region Overrides

    public string ID
    {
        get { return "ExtenFileName"; }
    }

    public string DisplayName
    {
        get { return CursorResources.bfk(); }
    }

    public int Width
    {
        get { return 150; }
    }

    public HeaderStyle Alignment
    {
        get { return HeaderStyle.Static; }
    }

    public string FormatName(FileEntry fsd)
    {
        return fsd.ShortName();
    }

    public int Compare(FileEntry arg1, FileEntry arg2)
    {
        string type1 = arg1.ShortNameWithoutExtension();
        string type2 = arg2.ShortNameWithoutExtension();

        // Sorts by base name first and uses the extension only to break ties, so "a.txt" comes
        // before "ab.doc".
        int result = string.Compare(type1, type2, true, System.Globalization.CultureInfo.InvariantCulture);

        if (result == 0)
            result = String.Compare(arg1.ShortExtension(), arg2.ShortExtension(), true, System.Globalization.CultureInfo.InvariantCulture);

        return result;
    }

    #endregion
}
