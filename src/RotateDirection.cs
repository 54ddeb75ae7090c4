/// <summary>
/// Direction of a quarter turn of the viewed picture.
/// </summary>
internal enum RotateDirection
{
	Left,
	Right
}
