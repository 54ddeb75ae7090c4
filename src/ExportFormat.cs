/// <summary>
/// How the wallpaper is placed on the desktop.
/// </summary>
internal enum ExportFormat
{
	Center,
	Tile,
	Stretch
}
