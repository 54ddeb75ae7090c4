/// <summary>
/// Axis the viewed picture is mirrored on.
/// </summary>
internal enum FlipAxis
{
	Horizontal,
	Vertical
}
