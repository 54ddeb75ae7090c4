using System;

/// <summary>
/// Sorter for the last write time column
/// </summary>
internal sealed class DateColumnSorter : IItemFormatter
{
	#region Constructors

	public DateColumnSorter()
	{
	}

	#endregion

	#region Overrides

	public string ID
	{
		get { return "LastWriteTime"; }
	}

	public string DisplayName
	{
		get { return CursorResources.bfi(); }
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
		return entry.LastWriteTime().ToString();
	}

	// This comparison method uses the last write time.

	public int Compare(FileEntry entry, FileEntry other)
	{
		// Compares DateTime values, so the order is chronological, not the order of the formatted
		// text.
		return entry.LastWriteTime().CompareTo(other.LastWriteTime());
	}

	#endregion
}

/// <summary>
/// Sorter for the last access time column
/// </summary>
internal sealed class TimeColumnSorter : IItemFormatter
{
	#region Constructors

	public TimeColumnSorter()
	{
	}

	#endregion

	#region Overrides

	/// <summary>
	/// FormatText and Compare both use the last access time.
	/// </summary>
	public string ID
	{
		get { return "LastAccessTime"; }
	}

	public string DisplayName
	{
		get { return CursorResources.bfg(); }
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
		return entry.LastAccessTime().ToString();
	}

	// This comparison method uses the last access time.

	public int Compare(FileEntry entry, FileEntry other)
	{
		return entry.LastAccessTime().CompareTo(other.LastAccessTime());
	}

	#endregion
}

/// <summary>
/// Sorter for the attributes column
/// </summary>
internal sealed class AttributesColumnSorter : IItemFormatter
{
	#region Constructors

	public AttributesColumnSorter()
	{
	}

	#endregion

	#region Overrides

	public string ID
	{
		get { return "Attributes"; }
	}

	public string DisplayName
	{
		get { return CursorResources.bff(); }
	}

	public int Width
	{
		get { return 75; }
	}

	public HeaderStyle Alignment
	{
		get { return HeaderStyle.Static; }
	}

	public string FormatText(FileEntry entry)
	{
		return entry.AttributeText();
	}

	// This comparison method uses the attribute text.

	public int Compare(FileEntry entry, FileEntry other)
	{
		// Case-insensitive and culture-invariant, so the order does not change with the user's
		// locale.
		return String.Compare(entry.AttributeText(), other.AttributeText(), true, System.Globalization.CultureInfo.InvariantCulture);
	}

	#endregion
}
