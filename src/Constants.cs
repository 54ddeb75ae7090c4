/// <summary>
/// Names shared by the per-folder store files.
/// </summary>
internal static class Constants
{
	// Extension of the per-volume store files, also used to find them for deletion
	public const string DATA_FILENAME_EXTENSION = ".dat";
}
