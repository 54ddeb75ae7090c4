/// <summary>
/// Native point in pixels, as the image list takes it for drag images.
/// </summary>
internal struct NativePoint
{
	public int X;
	public int Y;
}
