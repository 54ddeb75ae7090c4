/// <summary>
/// Size of a system image list, as SHGetImageList numbers it.
/// </summary>
internal enum ImageListSize
{
	Large = 0,
	Small = 1,
	ExtraLarge = 2
}
