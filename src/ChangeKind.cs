/// <summary>
/// Kind of a change that FolderWatcher records and ItemMonitor applies.
/// </summary>
internal enum ChangeKind
{
	Changed,
	Created,
	Deleted,
	Renamed
}
