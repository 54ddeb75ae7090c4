/// <summary>
/// Native rectangle by its four edges, as the image list reports an image's bounds.
/// </summary>
internal struct NativeRect
{
	private int left;
	private int top;
	private int right;
	private int bottom;
}
