using System.Globalization;

/// <summary>
/// Formats and compares entries by the label of their file type.
/// </summary>
internal sealed class TypeSorter : IItemFormatter
{
    // See the interface.
    public string ID
    {
        get { return "Type"; }
    }

    // See the interface.
    public string DisplayName
    {
        get { return CursorResources.NameSorterName; }
    }

    // See the interface.
    public int Width
    {
        get { return 200; }
    }

    // See the interface.
    public HeaderStyle Alignment
    {
        get { return HeaderStyle.Left; }
    }

    // See the interface.
    public string FormatText(FileEntry entry)
    {
        // Entries whose extension has no known label show the unknown-file-type text instead of an
        // empty cell.
        return FileTypeLabels.GetFileTypeLabel(entry.Extension(),
                                               CursorResources.UnknownFileType);
    }

    // See the interface.
    public int Compare(FileEntry entry, FileEntry other)
    {
        // Both sides resolve through the same label lookup, so the order matches what the column
        // shows, compared case-insensitively under the invariant culture.
        string first = FileTypeLabels.GetFileTypeLabel(entry.Extension(),
                                                       CursorResources.UnknownFileType);
        return string.Compare(first,
                              FileTypeLabels.GetFileTypeLabel(other.Extension(),
                                                              CursorResources.UnknownFileType),
                              true, CultureInfo.InvariantCulture);
    }
}
