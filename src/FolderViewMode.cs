/// <summary>
/// The two folder views; List is member zero, the default value.
/// </summary>
internal enum FolderViewMode
{
	List,
	Details
}
