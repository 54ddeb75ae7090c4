using System.Globalization;

/// <summary>
/// Formats entries by their name and compares them by their name without extension.
/// </summary>
internal sealed class NameThenExtensionSorter : IItemFormatter
{
    // See the interface.
    public string ID
    {
        get { return "Name"; }
    }

    // See the interface.
    public string DisplayName
    {
        get { return CursorResources.NameThenIdSorterName; }
    }

    // See the interface.
    public int Width
    {
        get { return 300; }
    }

    // See the interface.
    public HeaderStyle Alignment
    {
        get { return HeaderStyle.Left; }
    }

    // See the interface.
    public string FormatText(FileEntry entry)
    {
        return entry.GetName();
    }

    // See the interface.
    public int Compare(FileEntry entry, FileEntry other)
    {
        // The order follows the name without extension while the cell shows the result of GetName,
        // so the visible text and the order can differ.
        int result = string.Compare(entry.NameWithoutExtension(),
                                    other.NameWithoutExtension(),
                                    true, CultureInfo.InvariantCulture);

        // Further sort by extension if both items have the same name without extension.
        if (result == 0)
            result = string.Compare(entry.Extension(), other.Extension(), true,
                                    CultureInfo.InvariantCulture);
        return result;
    }
}
