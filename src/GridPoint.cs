/// <summary>
/// Integer cell position. X and Y are grid indices.
/// </summary>
internal struct GridPoint
{
	public int X;
	public int Y;
}
