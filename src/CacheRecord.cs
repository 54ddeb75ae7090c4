/*
 * Keeps a named byte block with its own start offset and the offsets of the records before and
 * after it, and gives a rough size for it. The same file holds a column sorter that shows an
 * entry's short name and orders entries by short name, then by short extension, ignoring case.
 */
using System;

/// <summary>
/// Holds a named block of data with its offset and the offsets of its previous and next records.
/// </summary>
internal sealed class CacheRecord
{
    #region Data members

    private string name;
    private byte[] data;
    private long startOffset;
    private long previousOffset;
    private long nextOffset;

    #endregion

    #region Constructors

    public CacheRecord()
    {
    }

    /// <summary>
    /// Offsets start at zero. Only name and data are set here, and the parameterless constructor
    /// leaves both null.
    /// </summary>
    public CacheRecord(string name, byte[] data)
    {
        this.name = name;
        this.data = data;
    }

    #endregion

    #region Public properties

    public string Name()
    {
        return name;
    }
    public void Name(string value)
    {
        name = value;
    }

    public byte[] Data()
    {
        return data;
    }

    public void Data(byte[] value)
    {
        data = value;
    }

    /// <summary>
    /// The start offset of the record and the start offsets of its previous and next records.
    /// </summary>
    public long StartOffset()
    {
        return startOffset;
    }

    public void StartOffset(long value)
    {
        startOffset = value;
    }

    public long PreviousOffset()
    {
        return previousOffset;
    }

    public void PreviousOffset(long value)
    {
        previousOffset = value;
    }

    public long NextOffset()
    {
        return nextOffset;
    }

    public void NextOffset(long value)
    {
        nextOffset = value;
    }

    /// <summary>
    /// Counts 24 fixed bytes, two per name character and one per data byte: name "abc" with 10 data
    /// bytes gives 24 + 6 + 10 = 40. Both name and data must be set, or reading Length throws.
    /// </summary>
    public int EstimateSize()
    {
        int size = 24;
        size += (Name().Length * 2);
        size += Data().Length;
        return size;
    }

    #endregion
}

/// <summary>
/// Sorter for the short name column
/// </summary>
internal sealed class ShortNameColumnSorter : IItemFormatter
{
    #region Constructors

    public ShortNameColumnSorter()
    {
    }

    #endregion

    #region Overrides

    public string ID
    {
        get { return ColumnKeys.COL_SHORT_NAME; }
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

    public string FormatText(FileEntry entry)
    {
        return entry.ShortName();
    }

    public int Compare(FileEntry entry, FileEntry other)
    {
        string name1 = entry.ShortNameWithoutExtension();
        string name2 = other.ShortNameWithoutExtension();

        // Ignores case under the invariant culture, so "readme" and "README" tie and fall through
        // to the extension.
        int result = string.Compare(name1, name2, true, System.Globalization.CultureInfo.InvariantCulture);

        // Only a tie on the bare name reaches the extension, so "a.zip" sorts before "b.txt"
        // whatever the extensions.
        if (result == 0)
            result = String.Compare(entry.ShortExtension(), other.ShortExtension(), true, System.Globalization.CultureInfo.InvariantCulture);

        return result;
    }

    #endregion
}
