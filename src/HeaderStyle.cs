/// <summary>
/// Alignment of a column and of its cells.
/// </summary>
internal enum HeaderStyle
{
	Left,
	Right,
	Center,
	Static
}
