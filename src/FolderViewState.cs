/// <summary>
/// Per-folder view settings, bundled so they can be remembered as one unit.
/// </summary>
internal struct FolderViewState
{
	public TreeItem ViewMode;
	public ColumnHeader SortMode;
	public FileKind Location;
	public bool ShowHiddenFiles;
	public bool ShowThumbnails;
	public bool ShowTips;
	public bool RememberSettings;
}
