/// <summary>
/// How the wallpaper is placed on the desktop.
/// </summary>
internal enum WallpaperStyle
{
	Center,
	Tile,
	Stretch
}
