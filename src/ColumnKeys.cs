/// <summary>
/// Keys of the column formatters that the comparer treats specially.
/// </summary>
internal static class ColumnKeys
{
	// The column whose ties are not broken by name and extension
	public const string COL_SHORT_NAME = "ExtenFileName";
}
