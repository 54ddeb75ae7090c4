/// <summary>
/// Formats and compares entries by their creation time.
/// </summary>
internal sealed class DateSorter : IItemFormatter
{
    // See the interface.
    public string ID
    {
        get { return "CreationTime"; }
    }

    // See the interface.
    public string DisplayName
    {
        get { return CursorResources.DateSorterName; }
    }

    // See the interface.
    public int Width
    {
        get { return 150; }
    }

    // See the interface.
    public HeaderStyle Alignment
    {
        get { return HeaderStyle.Left; }
    }

    // See the interface.
    public string FormatText(FileEntry entry)
    {
        // The cell shows the creation time formatted under the current culture.
        return entry.CreationTime().ToString();
    }

    // See the interface.
    public int Compare(FileEntry entry, FileEntry other)
    {
        // Ordering uses the time value itself, so it does not depend on the culture-specific text
        // shown.
        return entry.CreationTime().CompareTo(other.CreationTime());
    }
}
