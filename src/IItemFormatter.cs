using MultiViewTree;

/// <summary>
/// Supplies the display text and sort order for one column of file entries.
/// </summary>
internal interface IItemFormatter
{
	/// <summary>
	/// The key the formatter is registered and looked up under.
	/// </summary>
	string ID
	{
		get;
	}

	int Width
	{
		get;
	}

	HeaderStyle Alignment
	{
		get;
	}

	string DisplayName
	{
		get;
	}

	string FormatText(FileEntry fileEntry);

	/// <summary>
	/// Follows the usual comparer sign convention: negative, zero or positive.
	/// </summary>
	int Compare(FileEntry fileEntry1, FileEntry fileEntry2);
}
