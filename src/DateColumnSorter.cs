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

	public string FormatName(FileEntry fsd)
	{
		return fsd.LastWriteTime().ToString();
	}

	// This comparison method uses the last write time.

	public int Compare(FileEntry arg1, FileEntry arg2)
	{
		// Compares DateTime values, so the order is chronological, not the order of the formatted
		// text.
		return arg1.LastWriteTime().CompareTo(arg2.LastWriteTime());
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
	/// The field name says creation time, but FormatName and Compare both use the last access time.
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

	public string FormatName(FileEntry fsd)
	{
		return fsd.LastAccessTime().ToString();
	}

	// This comparison method uses the last access time.

	public int Compare(FileEntry arg1, FileEntry arg2)
	{
		return arg1.LastAccessTime().CompareTo(arg2.LastAccessTime());
	}

	#endregion
}

/// <summary>
/// Sorter for the attributes column
/// </summary>
internal sealed class NameColumnSorter : IItemFormatter
{
	#region Constructors

	public NameColumnSorter()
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

	public string FormatName(FileEntry fsd)
	{
		return fsd.AttributeText();
	}

	// This comparison method uses the attribute text.

	public int Compare(FileEntry arg1, FileEntry arg2)
	{
		// Case-insensitive and culture-invariant, so the order does not change with the user's
		// locale.
		return String.Compare(arg1.AttributeText(), arg2.AttributeText(), true, System.Globalization.CultureInfo.InvariantCulture);
	}

	#endregion
}
