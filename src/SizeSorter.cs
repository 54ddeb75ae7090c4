/// <summary>
/// Formats and compares entries by their size.
/// </summary>
internal sealed class SizeSorter : IItemFormatter
{
    // See the interface.
    public string ID
    {
        get { return "Size"; }
    }

    // See the interface.
    public string DisplayName
    {
        get { return CursorResources.SizeSorterName; }
    }

    // See the interface.
    public int Width
    {
        get { return 100; }
    }

    // See the interface.
    public HeaderStyle Alignment
    {
        // Right alignment lines up the formatted sizes by their last digit.
        get { return HeaderStyle.Right; }
    }

    // See the interface.
    public string FormatText(FileEntry entry)
    {
        // The cell shows formatted text, but ordering uses the raw number, so "900 KB" still sorts
        // below "1 MB".
        return DisplayFormatter.FormatSize(entry.Size());
    }

    // See the interface.
    public int Compare(FileEntry entry, FileEntry other)
    {
        // Comparing numbers avoids the text order where "10" would precede "9".
        return entry.Size().CompareTo(other.Size());
    }
}
